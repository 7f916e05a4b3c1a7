/*
 * Saves screenshots: Fire3 writes numbered files at twice screen size, and clicking this object's
 * collider writes ss.png at four times.
 */
using UnityEngine;
//Level_Night
public class ScreenShots : MonoBehaviour {

	int numberPhoto = 1;

	void Update()
	{
			if (Input.GetButtonDown("Fire3"))
			{
			Application.CaptureScreenshot("Screenshot" + numberPhoto + ".png", 2);
			numberPhoto = numberPhoto + 1;
			}
		}

	void OnMouseDown()
	{
			Application.CaptureScreenshot("ss.png", 4);
		}

}
