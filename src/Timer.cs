using UnityEngine;
//Level_01
public class Timer : MonoBehaviour {

    /// <summary>
    /// Seconds of play; LevelsControllers sets startGame when play starts and win when the fifth
    /// item is found.
    /// </summary>
    public float seconds = 120;
    public bool startGame;
    public bool win;
    bool timeOut;

    void Update()
    {
        if (startGame == true && timeOut == false)
        {
            seconds -= Time.deltaTime;

            if (seconds <= 0)
            {
                // Runs out once; a won game ends without TimeOut.
                timeOut = true;
                if (win == false)
                {
                    GameObject.Find("Master").GetComponent<LevelsControllers>().TimeOut();
                }
            }
        }
    }
}
