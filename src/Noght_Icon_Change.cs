/*
 * Shows five item icons: Awake copies the five indexes from the Night_Icon on the object named
 * Night_Icon_Master, and Start uses each as an index into iconItem for the matching Image.
 */
using UnityEngine;
using UnityEngine.UI;
	//Level_Night
public class Noght_Icon_Change : MonoBehaviour {

	int item0;
	int item1;
	int item2;
	int item3;
	int item4;
	public Sprite[] iconItem;
	public Image[] iconImageObject;
	GameObject nightIcon;
	void Awake ()
    {
		nightIcon = GameObject.Find("Night_Icon_Master");
        item0 = nightIcon.GetComponent<Night_Icon>().item0;
        item1 = nightIcon.GetComponent<Night_Icon>().item1;
        item2 = nightIcon.GetComponent<Night_Icon>().item2;
        item3 = nightIcon.GetComponent<Night_Icon>().item3;
        item4 = nightIcon.GetComponent<Night_Icon>().item4;
	}

	void Start ()
	{
		// Each index must lie within iconItem, and iconImageObject needs at least five entries.
		iconImageObject[0].sprite = iconItem[item0];
		iconImageObject[1].sprite = iconItem[item1];
		iconImageObject[2].sprite = iconItem[item2];
		iconImageObject[3].sprite = iconItem[item3];
		iconImageObject[4].sprite = iconItem[item4];
	}
}
