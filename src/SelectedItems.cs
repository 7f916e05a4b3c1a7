/*
 * Only holds five item, type and spawn indexes in public fields; Start and Update are empty.
 */
using UnityEngine;
//All-Scenes
public class SelectedItems : MonoBehaviour {
    [SerializeField]
    public int item0, item1, item2, item3, item4;
	public int typeItem0, typeItem1, typeItem2, typeItem3, typeItem4;
	public int spawn0, spawn1, spawn2, spawn3, spawn4;

	void Start()
	{
		
	}
	void Update()
	{
		
	}
}
