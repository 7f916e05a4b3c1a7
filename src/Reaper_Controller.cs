/*
 * Controls one candle reaper. Trigger callbacks track whether the player is inside its collider,
 * and while they are, Update steers the NavMeshAgent at the player and starts one coroutine.
 * Without scaryTime the reaper vanishes after a lantern flicker; with scaryTime it freezes the
 * player, shows the scythe reaper and calls LevelsControllers.GameOver. The Animator's Run flag
 * follows isRunning.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
//Level_01
public class Reaper_Controller : MonoBehaviour {

	public bool isRunning;
    public bool playerInRange;
    public bool scaryTime;
    CardboardHead gvrHead;
    Autowalk autoWalk;
	Animator anim;
	NavMeshAgent nav;
	Transform player;
	GameObject lantern;
	LevelsControllers levelControllers;
    Audio_Controller audioController;
    public GameObject candelT;
    public GameObject hozReaper;
    AudioSource masterAudio;
    public AudioClip lanternAudio;

	void Awake()
    {
        gvrHead = GameObject.Find("Head").GetComponent<CardboardHead>();
        autoWalk = GameObject.FindGameObjectWithTag("Player").GetComponent<Autowalk>();
        anim = GetComponent<Animator> ();
		player = GameObject.FindWithTag("Player").transform;
		lantern = GameObject.Find("Lantern");
		nav = GetComponent<NavMeshAgent>();
		// With autoBraking off the agent does not slow down near its destination, which is reset
		// to the player's position each frame.
		nav.autoBraking = false;
		levelControllers = GameObject.Find("Master").GetComponent<LevelsControllers>();
        audioController = GameObject.FindGameObjectWithTag("Player").GetComponent<Audio_Controller>();
        masterAudio = GameObject.Find("Master").GetComponent<AudioSource>();
    }
	
	// Update is called once per frame
	void Update ()
    {
	
		if (isRunning == false)
        {
			anim.SetBool("Run", false);
		} else
        {
            anim.SetBool ("Run", true);
		}

		if (playerInRange == true)
        {
			// The destination is only updated while the player is in range; after they leave, the
			// agent keeps heading to the last position set.
			nav.SetDestination (player.position);

            // isRunning is set with the first coroutine, so a reaper starts only one while it chases.
            if (isRunning == false && scaryTime == false)
            {
                isRunning = true;
                StartCoroutine(Tiempo());
            }

            else if (isRunning == false && scaryTime == true)
            {
                isRunning = true;
                // Once either coroutine has started, leaving range does not cancel it; isRunning
                // is never cleared in this class, and both coroutines end by deactivating the
                // reaper.
                StartCoroutine(ScarTime());
            }

        }
	}

	void OnTriggerEnter (Collider other)
	{
		if (other.tag == "Player") 
		{
			playerInRange = true;
		}
	}

	void OnTriggerStay (Collider other)
	{
		if (other.tag == "Player") 
		{
			// Stay repeats Enter, so playerInRange stays true while the player remains inside.
			playerInRange = true;
		}
	}

	void OnTriggerExit (Collider other)
	{
		if (other.tag == "Player") 
		{
			playerInRange = false;
		}
	}
	IEnumerator Tiempo()
	{
		// After a 5-second chase the lantern and candle go dark for 1 second, then the lantern
		// comes back on and this reaper is removed.
		yield return new WaitForSeconds(5);
        masterAudio.clip = lanternAudio;
        masterAudio.Play();
        lantern.SetActive(false);
        candelT.SetActive(false);
        yield return new WaitForSeconds(1);
        masterAudio.clip = lanternAudio;
        masterAudio.Play();
        lantern.SetActive(true);
        gameObject.SetActive (false);
	}

    IEnumerator ScarTime()
    {
        gvrHead.trackRotation = false;
        gvrHead.trackPosition = false;
        audioController.isWalking = false;
        autoWalk.enabled = false;
        yield return new WaitForSeconds(2);
        masterAudio.clip = lanternAudio;
        masterAudio.Play();
        lantern.SetActive(false);
        candelT.SetActive(false);
        yield return new WaitForSeconds(2);
        hozReaper.SetActive(true);
        masterAudio.clip = lanternAudio;
        masterAudio.Play();
        lantern.SetActive(true);
        levelControllers.GameOver();
        gameObject.SetActive(false);
    }

}
