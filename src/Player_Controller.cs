/*
 * Ends the level when the player touches an enemy: the hit plays the lantern sound, hides the
 * lantern and the enemy's parent object, then ScarTime freezes the player and, two seconds later,
 * shows the scythe reaper and calls LevelsControllers.GameOver.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
//Level_01
public class Player_Controller : MonoBehaviour {

	CardboardHead gvrHead;
	Autowalk autoWalk;
	GameObject lantern;
	LevelsControllers levelControllers;
	Audio_Controller audioController;
	AudioSource masterAudio;
	public AudioClip lanternAudio;
	public GameObject hozReaper;

	void Awake()
	{
		// References are found by scene object name and the Player tag, so those objects must
		// exist when this Awake runs.
		gvrHead = GameObject.Find("Head").GetComponent<CardboardHead>();
		autoWalk = GameObject.FindGameObjectWithTag("Player").GetComponent<Autowalk>();
		levelControllers = GameObject.Find("Master").GetComponent<LevelsControllers>();
		audioController = GameObject.FindGameObjectWithTag("Player").GetComponent<Audio_Controller>();
		lantern = GameObject.Find("Lantern");
		masterAudio = GameObject.Find("Master").GetComponent<AudioSource>();
	}

	void OnTriggerEnter (Collider other)
	{

		if (other.tag == "Enemy")
		{
			masterAudio.clip = lanternAudio;
            masterAudio.Play();
            lantern.SetActive(false);
			// Disables the parent, so each Enemy collider must sit under a parent object.
			other.transform.parent.gameObject.SetActive(false);
			StartCoroutine(ScarTime());
		}

	}

    IEnumerator tiempo()
    {
        yield return new WaitForSeconds(1);
        masterAudio.clip = lanternAudio;
        masterAudio.Play();
        lantern.SetActive(true);
    }

	IEnumerator ScarTime()
	{
		gvrHead.trackRotation = false;
		gvrHead.trackPosition = false;
		audioController.isWalking = false;
		autoWalk.enabled = false;
		yield return new WaitForSeconds(2);
		hozReaper.SetActive(true);
		masterAudio.clip = lanternAudio;
        masterAudio.Play();
        lantern.SetActive(true);
		levelControllers.GameOver();
		// Deactivating this object stops its coroutines, so this must stay the last step.
		gameObject.SetActive (false);
	}

}
