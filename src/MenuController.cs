/*
 * Drives a menu button: GameStart toggles inLock, which is copied to the Animator's inLock flag
 * each frame, and a Cardboard trigger while inLock either starts the game (typeButton 0) or calls
 * vrController.ChangeValue.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
	//Menu
public class MenuController : MonoBehaviour {

	Animator anim;
    bool inLock;
    GameObject[] lostItems;
    public int typeButton;
    public VRController vrController;

    void Awake()
	{
		anim = GetComponent<Animator>();
	}
    void Start ()
    {
        // Destroys every object tagged Item that exists when the menu starts.
        lostItems = GameObject.FindGameObjectsWithTag("Item");

        if (lostItems != null)
        {
            foreach (GameObject lostItem in lostItems)
                {
                    Destroy(lostItem);
                }           
        }
        
    }
	void Update()
	{
		anim.SetBool("inLock", inLock);

        if (inLock && Cardboard.SDK.Triggered)
        {
            if (typeButton == 0)
            {
                anim.SetTrigger("startGame");
                StartCoroutine(GameScene());
            }
            else
            {
                vrController.ChangeValue();
            }
            
		}
        
	}

	public void GameStart ()
	{
		if (inLock == false) 
		{
			inLock = true;
		} else 
		{
			inLock = false;
		}
	}
    IEnumerator GameScene()
    {
        // Level_01 loads 3 seconds after the startGame trigger is set.
        yield return new WaitForSeconds (3);

        SceneManager.LoadScene("Level_01");
    }
}
