/*
 * Ends the level when the player enters this trigger: ScarTime freezes head tracking and walking
 * and darkens the lantern, then after 2 seconds shows the scythe reaper, relights the lantern and
 * calls GameOver.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
//Level_01
public class Reaper_GameOver : MonoBehaviour {

	public CardboardHead gvrHead;
	public Autowalk autoWalk;
	public GameObject lantern;
	public LevelsControllers levelControllers;
    public Audio_Controller audioController;
    public GameObject hozReaper;

	void OnTriggerEnter (Collider other)
	{
		if (other.tag == "Player")
		{
			StartCoroutine(ScarTime());
		}
	}

	IEnumerator ScarTime()
	{
		gvrHead.trackRotation = false;
		gvrHead.trackPosition = false;
		audioController.isWalking = false;
		autoWalk.enabled = false;
		lantern.SetActive(false);
		yield return new WaitForSeconds(2);
		hozReaper.SetActive(true);
		lantern.SetActive(true);
		levelControllers.GameOver();
		// Deactivation stops this coroutine, so it comes last.
		gameObject.SetActive (false);
	}

}
