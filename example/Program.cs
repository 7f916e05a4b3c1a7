// Plays one session as the engine would: the coin screen, the VR menu and the level, to the win screen.
using UnityEngine;
using UnityEngine.SceneManagement;

// Registered before any load, so each LoadScene call by the game's scripts, which destroys every
// object and coroutine, is followed by the host rebuilding the named scene's objects; names other
// than Main and Level_01 get no objects.
SceneManager.sceneLoaded += (scene, mode) =>
{
    if (scene.name == "Main") Host.Menu();
    if (scene.name == "Level_01") Host.Level();
};

var ads = Host.CoinScreen();
Host.Play(0.5f);
Show("coin screen", ads.coinText.text);
// The stub ad finishes by default, so this adds one coin.
ads.ShowRewardedAd();
Show("after the ad", ads.coinText.text);
// Store purchases are declined while UnityPurchasing.paid is false, so this buys nothing and the
// coin inserted next is the one from the ad.
GameObject.Find("Store").GetComponent<CompleteProject.Purchaser>().BuyNonConsumable();
ads.InsertCoin();
Show("coin inserted, coins saved", PlayerPrefs.GetInt("Coins").ToString());
// The coin screen only loads Main after about three seconds of frames; in the tests, 2.5 seconds
// are not enough.
Host.Play(3);

var startButton = GameObject.Find("StartButton");
startButton.GetComponent<MenuController>().GameStart();
Host.Play(0.5f);
Show("gaze on the start button", "inLock " + startButton.GetComponent<Animator>().GetBool("inLock"));
Host.Trigger();
Host.Play(3);

var level = GameObject.Find("Master").GetComponent<LevelsControllers>();
// Level_01's objects were made by the sceneLoaded handler; this first frame runs their Awake and
// Start.
Host.Play(0.5f);
// Item prefabs are inactive and Find only sees active objects, so this counts the placed copies
// alone.
Show("items placed", GameObject.FindGameObjectsWithTag("Item").Length.ToString());
Show("menu canvas", level.canvasMenu.activeSelf + ", walking " + level.autoWalk.enabled);
Host.Play(4);
Show("instruction 1", level.instruccion1.activeSelf.ToString());
Host.Trigger();
Show("instruction 2", level.instruccion2.activeSelf.ToString());
Host.Play(1);
Host.Trigger();
Show("play started", "walking " + level.autoWalk.enabled + ", timer " + level.timer.GetComponent<Timer>().startGame);
// The array is taken once, so hiding an item inside the loop does not change which items it
// visits.
foreach (var item in GameObject.FindGameObjectsWithTag("Item"))
{
    // The item's gaze event in the scene reports it found and hides it.
    level.FoundItem();
    item.SetActive(false);
    Host.Play(0.5f);
    Show("items found", level.foundedItems.ToString());
}
Show("win screen", level.winScreen.activeSelf + ", walking " + level.autoWalk.enabled);

static void Show(string what, string state) => System.Console.WriteLine("> " + what + ": " + state);
