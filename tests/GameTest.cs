using System;
using System.IO;
using System.Reflection;
using CompleteProject;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on an empty scene, as a new start of the app: nothing saved, the store not yet initialized,
/// the ad and store services at their defaults. The log is kept for the assertions.
/// </summary>
public abstract class GameTest
{
    protected readonly StringWriter log = new StringWriter();

    protected GameTest()
    {
        SceneManager.LoadScene("Test");
        Console.SetOut(log);
        PlayerPrefs.DeleteAll();
        Advertisement.ready = true;
        Advertisement.result = ShowResult.Finished;
        UnityPurchasing.paid = false;
        Application.platform = RuntimePlatform.LinuxPlayer;
        Cardboard.SDK.VRModeEnabled = true;
        typeof(Purchaser).GetField("m_StoreController", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
    }

    protected static string Scene => SceneManager.GetActiveScene().name;

    /// <summary>The night intro of Host.Level: its first frame, instruction 1, instruction 2, then play.</summary>
    protected static void StartPlay()
    {
        Host.Play(4.5f);
        Host.Trigger();
        Host.Play(1);
        Host.Trigger();
    }
}
