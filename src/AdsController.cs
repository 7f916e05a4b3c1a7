/*
 * Keeps a coin balance in PlayerPrefs, adds one coin for each rewarded ad watched to the end, and
 * spends one coin to start the Main scene. Awake loads the balance and the infinite-coins flag,
 * and every later change is saved at once. InsertCoin plays the start animation and sound, then a
 * coroutine loads Main three seconds later. The info panel opens when an ad is not ready or fails,
 * and Okey closes it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using System.Collections;

public class AdsController : MonoBehaviour
{
    public Text coinText;
    public AudioClip startEffect;
    public GameObject infoPanel;

    int coins;
    int infiniteCoins;
    bool coinInserted;
    Animator anim;
    AudioSource audioSource;

    private void Awake()
    {
        anim = GetComponent<Animator>();
        audioSource = GetComponent<AudioSource>();
        // GetInt returns 0 for a missing key, so a first run starts with zero coins and infinite
        // mode off.
        coins = PlayerPrefs.GetInt("Coins");
        infiniteCoins = PlayerPrefs.GetInt("InfiniteCoins");

        if (infiniteCoins == 0)
        {
            coinText.text = "Coins: " + coins.ToString();
        }
        else
        {
            coinText.text = "Infinite";
        }
    }

    public void ShowRewardedAd()
    {
        if (Advertisement.IsReady("rewardedVideo"))
        {
            // HandleShowResult runs when the ad closes, and it adds a coin only for a finished
            // view.
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        }
        else
        {
            infoPanel.SetActive(true);
        }     
    }

    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                coins++;
                PlayerPrefs.SetInt("Coins", coins);
                coinText.text = "Coins: " + coins.ToString();
                break;
            case ShowResult.Skipped:
                break;
            case ShowResult.Failed:
                infoPanel.SetActive(true);
                break;
        }
    }

    public void InsertCoin()
    {
        // The flag is read again here, so a value saved to PlayerPrefs after Awake still counts.
        infiniteCoins = PlayerPrefs.GetInt("InfiniteCoins");

        // One coin a game: taps while the scene is loading take no more.
        if (coinInserted == false && (coins > 0 || infiniteCoins > 0))
        {
            coinInserted = true;
            // With infinite coins no coin is spent.
            if (infiniteCoins == 0)
            {
                // For example, 3 coins become 2, and the new count is saved before the scene
                // changes.
                coins--;
                PlayerPrefs.SetInt("Coins", coins);
                coinText.text = "Coins: " + coins.ToString();
            }
            anim.SetTrigger("Play");
            audioSource.clip = startEffect;
            audioSource.loop = false;
            audioSource.Play();

            StartCoroutine(GameScene());
        }
    }

    IEnumerator GameScene()
    {
        // The delay lets the Play animation and start sound run before Single mode replaces this
        // scene.
        yield return new WaitForSeconds(3.0f);
        SceneManager.LoadScene("Main", LoadSceneMode.Single);
    }

    public void Okey()
    {
        infoPanel.SetActive(false);
    }
}
