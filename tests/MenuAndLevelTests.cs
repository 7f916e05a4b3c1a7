/*
 * Tests the main menu and a level's flow, each starting from the fresh scene that GameTest's
 * constructor sets up. MenuTests drive MenuController with GameStart and Host.Trigger, then assert
 * on its Animator flags, the VR mode and the active scene name. LevelTests build a level with
 * Host.Level in the constructor and keep its Timer. They then step through the night intro, item
 * finding, the time limit, game over and item placement. Each step alternates Host.Play with
 * Host.Trigger and checks which objects and components are active.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void MenuClearsLeftItemsAndLockedTriggerLoadsLevel()
    {
        // An Item-tagged object made before the menu must be gone after the menu's first half
        // second.
        Host.Make("LeftItem", "Item");
        var menu = Host.Menu();
        var anim = menu.GetComponent<Animator>();
        Host.Play(0.5f);
        Assert.Empty(GameObject.FindGameObjectsWithTag("Item"));
        // Before GameStart the menu is not locked, so a trigger leaves startGame false; only after
        // GameStart and 0.5 s, with inLock set, does a trigger set it.
        Host.Trigger();
        Assert.False(anim.GetBool("startGame"));

        menu.GameStart();
        Host.Play(0.5f);
        Assert.True(anim.GetBool("inLock"));
        Host.Trigger();
        Assert.True(anim.GetBool("startGame"));
        // The load is delayed: 2.5 s after the trigger the scene is still Test, and Level_01 is
        // active by 3 s.
        Host.Play(2.5f);
        Assert.Equal("Test", Scene);
        Host.Play(0.5f);
        Assert.Equal("Level_01", Scene);
    }

    [Fact]
    public void OtherButtonSwitchesVRModeAndSecondGazeUnlocks()
    {
        Host.Menu();
        // The test drives the object named VRButton; each trigger toggles VR mode, starting from
        // the true that GameTest sets.
        var vrMenu = GameObject.Find("VRButton").GetComponent<MenuController>();
        Host.Play(0.5f);
        vrMenu.GameStart();
        Host.Trigger();
        Assert.False(Cardboard.SDK.VRModeEnabled);
        Host.Trigger();
        Assert.True(Cardboard.SDK.VRModeEnabled);

        // A second GameStart on the same button unlocks it: the trigger no longer toggles VR,
        // inLock is false and the scene stays Test.
        vrMenu.GameStart();
        Host.Trigger();
        Assert.True(Cardboard.SDK.VRModeEnabled);
        Assert.False(vrMenu.GetComponent<Animator>().GetBool("inLock"));
        Assert.Equal("Test", Scene);
    }
}

public class LevelTests : GameTest
{
    readonly LevelsControllers level;
    readonly Timer timer;

    /// <summary>
    /// xUnit builds a new instance per test, so each test gets its own level and Timer.
    /// </summary>
    public LevelTests()
    {
        level = Host.Level();
        timer = level.timer.GetComponent<Timer>();
    }

    [Fact]
    public void NightIntroShowsTwoInstructionsThenStartsPlay()
    {
        // At 0.5 s the menu canvas shows with walking, camera and head tracking all off.
        // Instruction 1 is still hidden at 4 s and shown by 4.5 s, with the lantern clip loaded.
        Host.Play(0.5f);
        Assert.True(level.canvasMenu.activeSelf);
        Assert.False(level.autoWalk.enabled || level.camera.enabled || level.gvrHead.trackRotation || level.gvrHead.trackPosition);
        Host.Play(3.5f);
        Assert.False(level.instruccion1.activeSelf);
        Host.Play(0.5f);
        Assert.True(level.instruccion1.activeSelf);
        Assert.Same(level.lanternAudio, level.GetComponent<AudioSource>().clip);

        Host.Trigger();
        Assert.False(level.instruccion1.activeSelf);
        Assert.True(level.instruccion2.activeSelf);
        // This trigger comes too soon to start play. After a further second the next trigger hides
        // instruction 2 and turns on walking, camera, tracking, the timer and both effects.
        // StartPlay repeats this without the early trigger.
        Host.Trigger();
        Assert.False(level.autoWalk.enabled);
        Host.Play(1);
        Host.Trigger();
        Assert.False(level.instruccion2.activeSelf);
        Assert.True(level.autoWalk.enabled && level.camera.enabled && level.gvrHead.trackRotation && level.gvrHead.trackPosition);
        Assert.True(timer.startGame && level.bloom.enabled && level.tone.enabled);
    }

    [Fact]
    public void FifthFoundItemWinsAndTheTimeLimitThenPassesQuietly()
    {
        StartPlay();
        // Four finds only play the found-item sound; the win screen and timer.win come with the
        // fifth.
        for (int i = 0; i < 4; i++)
            level.FoundItem();
        Host.Play(0.5f);
        Assert.False(level.winScreen.activeSelf);
        Assert.Same(level.foundItemAudio, level.GetComponent<AudioSource>().clip);

        level.FoundItem();
        Host.Play(0.5f);
        Assert.True(level.winScreen.activeSelf && timer.win);
        Assert.False(level.autoWalk.enabled || level.gvrHead.trackRotation || level.gvrHead.trackPosition);
        // Waiting past timer.seconds after a win must not cause the time-out: the head stays
        // enabled and the papers stay visible.
        Host.Play(timer.seconds + 1);
        Assert.True(level.gvrHead.enabled && level.papers.activeSelf);
    }

    [Fact]
    public void TimerRunsOutOnlyOnceStartedThenTimeOutStopsThePlayer()
    {
        // With a 10 s limit, 20 s before play starts changes nothing, so the timer counts only
        // after StartPlay.
        timer.seconds = 10;
        Host.Play(20);
        Assert.True(level.papers.activeSelf);
        StartPlay();
        // At 8 s into play the player is still free; by 10 s the time-out has hidden the papers,
        // disabled walking, camera and head, and shown the menu canvas.
        Host.Play(8);
        Assert.True(level.papers.activeSelf && level.gvrHead.enabled);
        Host.Play(2);
        Assert.True(level.canvasMenu.activeSelf);
        Assert.False(level.papers.activeSelf || level.autoWalk.enabled || level.camera.enabled || level.gvrHead.enabled);
    }

    [Fact]
    public void GameOverShowsScreenThenTriggerReloadsMain()
    {
        StartPlay();
        // A trigger right after GameOver neither shows the screen nor loads a scene. Half a second
        // later the screen and canvas show with the player frozen, and only then does a trigger
        // load Main.
        level.GameOver();
        Host.Trigger();
        Assert.False(level.gameOver.activeSelf);
        Assert.Equal("Test", Scene);
        Host.Play(0.5f);
        Assert.True(level.gameOver.activeSelf && level.canvasMenu.activeSelf);
        Assert.False(level.autoWalk.enabled || level.camera.enabled || level.gvrHead.trackRotation || level.gvrHead.trackPosition);
        Host.Trigger();
        Assert.Equal("Main", Scene);
    }

    [Fact]
    public void ItemsGeneratorPlacesFiveItemsAtSpawnersOfTheirCategory()
    {
        // A fixed seed makes the item draw repeatable.
        Random.InitState(3);
        var items = GameObject.Find("ItemsGenerator").GetComponent<ItemsGenerator>();
        Host.Play(0.5f);
        var placed = GameObject.FindGameObjectsWithTag("Item");
        Assert.Equal(5, placed.Length);
        foreach (var item in placed)
        {
            // Each clone is matched to its prefab by name plus "(Clone)". Small items keep their
            // prefab rotation; the others take their spawner's rotation. Each item must sit on
            // exactly one spawner of its category, and anything that is neither small nor big
            // falls to the fly spawners.
            GameObject From(GameObject[] prefabs) => prefabs.FirstOrDefault(p => p.name + "(Clone)" == item.name);
            var small = From(items.smallItems);
            var spawners = small != null ? items.smallItems_Spawners
                : From(items.bigItems) != null ? items.bigItems_Spawners : items.flyItems_Spawners;
            var spawner = spawners.Single(s => s.position.Equals(item.transform.position));
            Assert.Equal(small != null ? small.transform.rotation : spawner.rotation, item.transform.rotation);
        }
    }
}
