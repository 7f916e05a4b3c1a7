/*
 * Tests a level's reapers: the spawner's candle and scythe reapers, a chasing candle reaper, and
 * three paths that end in game over. The constructor builds the level and looks up the spawner,
 * the Player-tagged object and the lantern once per test. AssertFrozenThenGameOver holds the
 * shared ending. The player is frozen, the scare object shows after the given delay with the
 * lantern back on, and the game-over screen follows a second later.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class ReaperTests : GameTest
{
    readonly LevelsControllers level;
    readonly ReaperSpawner spawner;
    readonly GameObject player, lantern;

    public ReaperTests()
    {
        level = Host.Level();
        spawner = GameObject.Find("Reapers").GetComponent<ReaperSpawner>();
        player = GameObject.FindWithTag("Player");
        lantern = GameObject.Find("Lantern");
    }

    /// <summary>
    /// The delay counts from the call. The helper checks half a second before it and at it, so
    /// seconds = 4 checks at 3.5 s and 4 s, then game over at 5 s.
    /// </summary>
    void AssertFrozenThenGameOver(float seconds)
    {
        // The scare object is the Player_Controller's hozReaper, the same one the hand-built trap
        // is given below.
        var scare = player.GetComponent<Player_Controller>().hozReaper;
        Assert.False(level.autoWalk.enabled || level.gvrHead.trackRotation || level.gvrHead.trackPosition);
        Host.Play(seconds - 0.5f);
        Assert.False(scare.activeSelf);
        Host.Play(0.5f);
        Assert.True(scare.activeSelf && lantern.activeSelf);
        Host.Play(1);
        Assert.True(level.gameOver.activeSelf);
    }

    [Fact]
    public void SpawnerShowsTwoDifferentCandleReapersAndScaryTimeSwapsThem()
    {
        // With this seed the spawner's second draw first repeats the first one.
        Random.InitState(4);
        Host.Play(0.5f);
        // Two distinct candle reapers must be active despite the repeated draw, and no scythe
        // reaper yet.
        Assert.Equal(2, spawner.candelReaper.Count(r => r.activeSelf));
        Assert.DoesNotContain(spawner.hozReaper, r => r.activeSelf);

        // ScaryTime acts without any play time: the lantern goes out, the candle reapers hide and
        // every scythe reaper shows. The lantern is back after 2 s.
        spawner.ScaryTime();
        Assert.False(lantern.activeSelf);
        Assert.DoesNotContain(spawner.candelReaper, r => r.activeSelf);
        Assert.All(spawner.hozReaper, r => Assert.True(r.activeSelf));
        Host.Play(2);
        Assert.True(lantern.activeSelf);
    }

    [Fact]
    public void CandleReaperChasesPlayerInRangeThenPutsLanternOutAndVanishes()
    {
        Host.Play(1);
        var reaper = spawner.candelReaper.First(r => r.activeSelf);
        var controller = reaper.GetComponent<Reaper_Controller>();
        // A collider on the lantern rather than the player must not set playerInRange.
        reaper.SendMessage("OnTriggerEnter", lantern.AddComponent<Collider>());
        Assert.False(controller.playerInRange);

        // The player is moved first, so the destination checked half a second later must be this
        // new position, with auto braking off.
        player.transform.position = new Vector3(3, 0, 4);
        reaper.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
        Host.Play(0.5f);
        Assert.Equal(player.transform.position, reaper.GetComponent<NavMeshAgent>().destination);
        Assert.False(reaper.GetComponent<NavMeshAgent>().autoBraking);
        // Five seconds after contact the lantern is still lit; by 5.5 s both the lantern and the
        // reaper's candle are out.
        Host.Play(4.5f);
        Assert.True(lantern.activeSelf);
        Host.Play(0.5f);
        Assert.False(lantern.activeSelf || controller.candelT.activeSelf);
        // The reaper's one coroutine plays the lantern sound once, so an item's sound keeps playing.
        level.FoundItem();
        Host.Play(0.5f);
        Assert.Same(level.foundItemAudio, level.GetComponent<AudioSource>().clip);
        // One second after going out the lantern is lit again, the reaper is gone and no game over
        // follows.
        Host.Play(0.5f);
        Assert.True(lantern.activeSelf);
        Assert.False(reaper.activeSelf || level.gameOver.activeSelf);
    }

    [Fact]
    public void ScytheReaperInRangeFreezesPlayerAndEndsGameAfterFourSeconds()
    {
        StartPlay();
        // Scythe reapers show only through ScaryTime, and the 2 s wait covers the lantern coming
        // back before contact.
        spawner.ScaryTime();
        Host.Play(2);
        spawner.hozReaper[0].SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
        Host.Play(0.5f);
        // The helper starts 0.5 s after contact, so the scare is expected 4.5 s after contact.
        AssertFrozenThenGameOver(4);
        Assert.False(spawner.hozReaper[0].activeSelf);
    }

    [Fact]
    public void ReaperGameOverTriggerFreezesPlayerAndEndsGameAfterTwoSeconds()
    {
        StartPlay();
        // The trap is built by hand, so every field it uses is wired to the level's and the
        // player's objects. It acts at once, putting the lantern out before any play time.
        var trap = Host.Make("ReaperTrap").AddComponent<Reaper_GameOver>();
        trap.gvrHead = level.gvrHead;
        trap.autoWalk = level.autoWalk;
        trap.lantern = lantern;
        trap.levelControllers = level;
        trap.audioController = player.GetComponent<Audio_Controller>();
        trap.hozReaper = player.GetComponent<Player_Controller>().hozReaper;
        trap.gameObject.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
        Assert.False(lantern.activeSelf);
        AssertFrozenThenGameOver(2);
    }

    [Fact]
    public void PlayerTouchingEnemyHidesThatReaperAndEndsGameAfterTwoSeconds()
    {
        StartPlay();
        var reaper = spawner.candelReaper.First(r => r.activeSelf);
        // The contact comes from the collider on the object named after the reaper plus "Body". By
        // the end the player object itself is inactive.
        player.SendMessage("OnTriggerEnter", GameObject.Find(reaper.name + "Body").GetComponent<Collider>());
        Assert.False(reaper.activeSelf || lantern.activeSelf);
        AssertFrozenThenGameOver(2);
        Assert.False(player.activeSelf);
    }
}
