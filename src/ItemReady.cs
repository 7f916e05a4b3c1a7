/*
 * Holds one public night flag and has no behaviour of its own.
 */
using UnityEngine;
//Level_Night
public class ItemReady : MonoBehaviour {

	public bool isNight;

}
