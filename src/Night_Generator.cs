/*
 * Sets global audio volume to 1 on load, then in Start flags every object tagged Item as night
 * through ItemReady.isNight.
 */
using UnityEngine;
	//Level_Night
public class Night_Generator : MonoBehaviour {

	GameObject[] findingItems;
	GameObject nightIcon;

	void Awake()
	{
		AudioListener.volume = 1;
	}

	void Start()
	{
		findingItems = GameObject.FindGameObjectsWithTag("Item");
		ActiveNight();
	}

	void ActiveNight()
	{
		for (int i = 0; i < findingItems.Length; i++)
		{
			findingItems[i].GetComponent<ItemReady>().isNight = true;
		}
	}

}
