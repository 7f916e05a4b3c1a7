using UnityEngine;
//Level_01
public class Door_Master : MonoBehaviour {

	/// <summary>
	/// Standard doors open now, counted by Puerta.
	/// </summary>
	public int openDoors;

}
