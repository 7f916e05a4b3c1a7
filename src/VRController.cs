using UnityEngine;
	//Menu
public class VRController : MonoBehaviour {

	/// <summary>
	/// Called by the menu's other buttons: switches the headset's VR mode on and off.
	/// </summary>
	public void ChangeValue()
	{
		Cardboard.SDK.VRModeEnabled = !Cardboard.SDK.VRModeEnabled;
	}
}
