/*
 * Tests for the coin screen and store: each builds the coin screen through Host, runs stub frames,
 * and checks coin text, PlayerPrefs, panel and animator state. Outcomes come from the stubs'
 * static switches (Advertisement.ready and result, UnityPurchasing.paid, Application.platform).
 * The tests read the log text and the Scene name through the GameTest base.
 */
using System.Text.RegularExpressions;
using CompleteProject;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using Xunit;

public class CoinScreenAndStoreTests : GameTest
{
    [Fact]
    public void WatchedAdAddsCoinAndInsertedCoinLoadsMain()
    {
        var ads = Host.CoinScreen();
        // The first frame runs Awake and Start, which fill in the coin text.
        Host.Play(0.5f);
        Assert.Equal("Coins: 0", ads.coinText.text);
        ads.ShowRewardedAd();
        Assert.Equal("Coins: 1", ads.coinText.text);
        Assert.Equal(1, PlayerPrefs.GetInt("Coins"));
        ads.ShowRewardedAd();

        // A second tap while the scene loads takes no second coin.
        ads.InsertCoin();
        ads.InsertCoin();
        var audio = ads.GetComponent<AudioSource>();
        // Two finished ads gave 2 coins; the first insert spends one, and the second, made while
        // the scene loads, spends none, which leaves 1.
        Assert.Equal(1, PlayerPrefs.GetInt("Coins"));
        Assert.True(ads.GetComponent<Animator>().GetBool("Play"));
        Assert.True(audio.isPlaying && audio.clip == ads.startEffect && !audio.loop);
        // Main loads only after 2.5 to 3 seconds of frames; until then the scene name stays
        // "Test".
        Host.Play(2.5f);
        Assert.Equal("Test", Scene);
        Host.Play(0.5f);
        Assert.Equal("Main", Scene);
    }

    [Fact]
    public void InsertCoinNeedsACoinOrInfiniteCoinsBoughtSinceTheScreenOpened()
    {
        var ads = Host.CoinScreen();
        Host.Play(0.5f);
        // With no coins, the insert does nothing: no Play trigger and no scene change.
        ads.InsertCoin();
        Host.Play(3);
        Assert.Equal("Test", Scene);
        Assert.False(ads.GetComponent<Animator>().GetBool("Play"));

        // InfiniteCoins is set after the screen opened and is still honoured, and the insert takes
        // no coin, so Coins stays 0.
        PlayerPrefs.SetInt("InfiniteCoins", 1);
        ads.InsertCoin();
        Assert.Equal(0, PlayerPrefs.GetInt("Coins"));
        Host.Play(3);
        Assert.Equal("Main", Scene);
    }

    [Fact]
    public void SkippedAdGivesNothingAndFailedOrMissingAdOpensInfoPanel()
    {
        var ads = Host.CoinScreen();
        Host.Play(0.5f);
        Advertisement.result = ShowResult.Skipped;
        ads.ShowRewardedAd();
        Assert.Equal("Coins: 0", ads.coinText.text);
        Assert.False(ads.infoPanel.activeSelf);

        Advertisement.result = ShowResult.Failed;
        ads.ShowRewardedAd();
        Assert.True(ads.infoPanel.activeSelf);
        ads.Okey();
        Assert.False(ads.infoPanel.activeSelf);

        // Once IsReady answers false, no ad is shown and the info panel opens instead.
        Advertisement.ready = false;
        ads.ShowRewardedAd();
        Assert.True(ads.infoPanel.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("Coins"));
    }

    [Fact]
    public void StoreInitializesOnceAndUnpaidPurchasesFail()
    {
        Host.CoinScreen();
        Host.Play(0.5f);
        var store = GameObject.Find("Store").GetComponent<Purchaser>();
        store.BuyConsumable();
        store.BuyNonConsumable();
        store.BuySubscription();
        // A second Purchaser made after the first one initialized logs no second OnInitialized, so
        // Single holds.
        Host.Make("StoreAfterReload").AddComponent<Purchaser>();
        Host.Play(0.5f);

        Assert.Single(Regex.Matches(log.ToString(), "OnInitialized: PASS"));
        foreach (var id in new[] { "consumable", "nonconsumable", "subscription" })
            Assert.Contains($"OnPurchaseFailed: FAIL. Product: '{id}', PurchaseFailureReason: PaymentDeclined", log.ToString());
        Assert.Equal(0, PlayerPrefs.GetInt("InfiniteCoins"));
    }

    [Fact]
    public void PaidNonConsumableGivesInfiniteCoins()
    {
        var ads = Host.CoinScreen();
        Host.Play(0.5f);
        // With paid set, InitiatePurchase goes to ProcessPurchase instead of OnPurchaseFailed.
        UnityPurchasing.paid = true;
        GameObject.Find("Store").GetComponent<Purchaser>().BuyNonConsumable();
        Assert.Equal(1, PlayerPrefs.GetInt("InfiniteCoins"));
        Assert.Equal("Infinite", ads.coinText.text);

        // LoadScene clears objects but not the in-memory PlayerPrefs, so the rebuilt screen still
        // reads InfiniteCoins.
        SceneManager.LoadScene("CoinScreen");
        ads = Host.CoinScreen();
        Host.Play(0.5f);
        Assert.Equal("Infinite", ads.coinText.text);
    }

    [Fact]
    public void BuyingOrRestoringBeforeInitializationOnlyLogsAndRestoreNeedsApple()
    {
        // No frame has run yet, so the store has not initialized; initialization happens during
        // the first frame.
        var store = Host.Make("Store").AddComponent<Purchaser>();
        store.BuyNonConsumable();
        store.RestorePurchases();
        Assert.Contains("BuyProductID FAIL. Not initialized.", log.ToString());
        Assert.Contains("RestorePurchases FAIL. Not initialized.", log.ToString());

        Host.Play(0.5f);
        store.RestorePurchases();
        // The stub platform defaults to LinuxPlayer, which is not an Apple platform.
        Assert.Contains("RestorePurchases FAIL. Not supported on this platform. Current = LinuxPlayer", log.ToString());
        Application.platform = RuntimePlatform.IPhonePlayer;
        // On an Apple platform the restore reaches the stub store, which always answers false.
        store.RestorePurchases();
        Assert.Contains("RestorePurchases continuing: False", log.ToString());
    }
}
