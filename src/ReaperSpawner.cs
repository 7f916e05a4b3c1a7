/*
 * Picks which reapers appear: Awake hides all of them, Start shows two different candle reapers at
 * random, and ScaryTime swaps every candle reaper for the scythe reapers while the lantern goes
 * dark for two seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
//Level_01
public class ReaperSpawner : MonoBehaviour {

	public GameObject[] candelReaper;
	public GameObject[] hozReaper;
	int candelReaper1;
	int candelReaper2;
	GameObject lantern;


	void Awake()
	{
		lantern = GameObject.Find("Lantern");

		for (int i = 0; i < candelReaper.Length; i++)
		{
			candelReaper[i].SetActive(false);
		}

		for (int i = 0; i < hozReaper.Length; i++)
		{
			hozReaper[i].SetActive(false);
		}
	}

	void Start () 
	{
		candelReaper1 = Random.Range(0, candelReaper.Length);
        candelReaper[candelReaper1].SetActive(true);

        candelReaper2 = Random.Range(0, candelReaper.Length);

        // Redraws until the two picks differ, so candelReaper needs at least two entries; with
        // one, every draw is 0 and the loop never ends.
        while (candelReaper2 == candelReaper1)
        {
            candelReaper2 = Random.Range(0, candelReaper.Length);
        }
        
		candelReaper[candelReaper2].SetActive(true);
	}

    public void ScaryTime()
    {
        // Tempo runs up to its first yield at once, so the lantern is off before the reapers are
        // swapped.
        StartCoroutine(Tempo());

        if (candelReaper != null)
        {
            for (int i = 0; i < candelReaper.Length; i++)
            {
                candelReaper[i].SetActive(false);
            }
        }

        if (hozReaper != null)
        {
            for (int i = 0; i < hozReaper.Length; i++)
            {
                hozReaper[i].SetActive(true);
            }
        }

    }

    IEnumerator Tempo()
    {
        lantern.SetActive(false);
        yield return new WaitForSeconds(2);
        lantern.SetActive (true);
    }
}
