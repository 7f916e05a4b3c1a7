/*
 * Runs a level's opening and ending. The first frame freezes movement and shows the menu canvas;
 * setting isNight starts a two-step instruction sequence advanced by Cardboard triggers, whose
 * last step hands control to the player and starts the Timer. Other scripts call FoundItem,
 * GameOver and TimeOut; five found items show the win screen, and after game over a trigger
 * reloads the Main scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CinematicEffects;

//Level_01
public class LevelsControllers : MonoBehaviour {

    public Autowalk autoWalk;
    public Camera camera;
    public CardboardHead gvrHead;
    public GameObject canvasMenu;
    GameObject playerCapsule;
    GameObject mainCamera;
    GameObject head;
    public GameObject papers;
    public AudioClip lanternAudio;
    public AudioClip foundItemAudio;
    public GameObject instruccion1;
    public GameObject instruccion2;
    public GameObject winScreen;
    public GameObject gameOver;
    public GameObject timer;
    /// <summary>
    /// Instruction stage: 10 means start the night, 9 waiting, 0 first instruction shown, 1 second
    /// instruction shown.
    /// </summary>
    int numeroInstrucciones;
    bool noMasInstrucciones;
    bool paper;
    bool firstFrameDone;
    bool isGameOver;
    bool win;
    public bool isNight;
    public int foundedItems;
    public Bloom bloom;
    public TonemappingColorGrading tone;

    void Update()
    {
        // isNight is consumed and reset here, so raising it again restarts the sequence from 10.
        if (isNight == true)
        {
            numeroInstrucciones = 10;
            isNight = false;
        }

        if (firstFrameDone == false)
        {
            canvasMenu.SetActive(true);

            autoWalk.enabled = false;
            camera.enabled = false;
            gvrHead.trackRotation = false;
            gvrHead.trackPosition = false;

            firstFrameDone = true;
        }

        if (numeroInstrucciones == 10)
        {
            StartCoroutine(StartNight());
            // Moving to 9 at once keeps StartNight from being started again on later frames during
            // its 4-second wait.
            numeroInstrucciones = 9;
        }

        if (Cardboard.SDK.Triggered && noMasInstrucciones == false && numeroInstrucciones == 0)
        {
            instruccion1.SetActive(false);
            instruccion2.SetActive(true);
            // Espera sets stage 1 only after a second, so the same trigger cannot also pass the
            // next check and skip the second instruction; a trigger within that second starts
            // another Espera, which sets the same value.
            StartCoroutine(Espera());
        }

        if (Cardboard.SDK.Triggered && noMasInstrucciones == false && numeroInstrucciones == 1)
        {
            instruccion1.SetActive(false);
            instruccion2.SetActive(false);
            // noMasInstrucciones blocks both instruction branches from now on.
            noMasInstrucciones = true;
            autoWalk.enabled = true;
            camera.enabled = true;
            gvrHead.trackRotation = true;
            gvrHead.trackPosition = true;
            timer.GetComponent<Timer>().startGame = true;
            bloom.enabled = true;
            tone.enabled = true;
        }

        if (Cardboard.SDK.Triggered && isGameOver == true)
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene("Main");
        }

        // Needs exactly 5; win is set here so the win screen shows once, and an earlier game over
        // keeps it from showing.
        if (foundedItems == 5 && isGameOver == false && win == false)
        {
            autoWalk.enabled = false;
            gvrHead.trackRotation = false;
            gvrHead.trackPosition = false;
            timer.GetComponent<Timer>().win = true;
            winScreen.SetActive (true);
            win = true;
        }

    }

    public void TimeOut()
    {
        canvasMenu.SetActive(true);
        papers.SetActive(false);
        autoWalk.enabled = false;
        camera.enabled = false;
        // Unlike the other stops, TimeOut disables the CardboardHead component itself rather than
        // its tracking flags.
        gvrHead.enabled = false;
    }

    IEnumerator Espera()
    {
        yield return new WaitForSeconds(1);
        numeroInstrucciones = 1;
    }

    IEnumerator Tempo ()
    {
        yield return new WaitForSeconds(1);
        canvasMenu.SetActive(true);
        gameOver.SetActive(true);
        autoWalk.enabled = false;
        camera.enabled = false;
        gvrHead.trackRotation = false;
        gvrHead.trackPosition = false;
        isGameOver = true;
    }

    IEnumerator StartNight()
    {
        yield return new WaitForSeconds(4);
        GetComponent<AudioSource>().clip = lanternAudio;
        GetComponent<AudioSource>().Play();
        instruccion1.SetActive(true);

        numeroInstrucciones = 0;
    }

    public void GameOver()
    {
        StartCoroutine(Tempo());
    }

    public void FoundItem()
    {
        foundedItems++;
        GetComponent<AudioSource>().clip = foundItemAudio;
        GetComponent<AudioSource>().Play();
    }

}
