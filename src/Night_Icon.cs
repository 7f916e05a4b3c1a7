/*
 * Stores five public item indexes, which Noght_Icon_Change reads as sprite indexes.
 */
using UnityEngine;
//Level_Night
public class Night_Icon : MonoBehaviour {

    public int item0;
    public int item1;
    public int item2;
    public int item3;
    public int item4;

}
