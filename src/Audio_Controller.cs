/*
 * Holds one public walking flag and has no behaviour of its own.
 */
using UnityEngine;
//Level_01
public class Audio_Controller : MonoBehaviour {

	public bool isWalking;

}
