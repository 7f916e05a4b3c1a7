// The engine's part that no script holds: makes the objects each scene would hold, with the names and tags the
// scripts look up and the public fields set as the inspector would. No scene files are written.
using CompleteProject;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using UnityStandardAssets.CinematicEffects;

public static class Host
{
    public static AdsController CoinScreen()
    {
        var coinText = Make("CoinText").AddComponent<Text>();
        var arcade = Make("Arcade");
        arcade.AddComponent<Animator>();
        arcade.AddComponent<AudioSource>();
        var ads = arcade.AddComponent<AdsController>();
        ads.coinText = coinText;
        ads.startEffect = new AudioClip { name = "startEffect" };
        ads.infoPanel = Make("InfoPanel", active: false);
        Make("Store").AddComponent<Purchaser>().coinText = coinText;
        return ads;
    }

    /// <summary>"Main": the start button (typeButton 0) and a button that switches VR mode.</summary>
    public static MenuController Menu()
    {
        var vrButton = Make("VRButton");
        vrButton.AddComponent<Animator>();
        var vrMenu = vrButton.AddComponent<MenuController>();
        vrMenu.typeButton = 1;
        vrMenu.vrController = vrButton.AddComponent<VRController>();
        var startButton = Make("StartButton");
        startButton.AddComponent<Animator>();
        return startButton.AddComponent<MenuController>();
    }

    /// <summary>"Level_01": the player, the level's master, the night intro's screens, reapers and items.</summary>
    public static LevelsControllers Level()
    {
        var player = Make("Player", "Player");
        player.AddComponent<Collider>();
        player.AddComponent<Audio_Controller>();
        var lanternAudio = new AudioClip { name = "lantern" };
        var hozReaper = Make("HozReaperScare", active: false);
        var playerController = player.AddComponent<Player_Controller>();
        playerController.lanternAudio = lanternAudio;
        playerController.hozReaper = hozReaper;
        Make("Lantern");
        var master = Make("Master");
        master.AddComponent<AudioSource>();
        var level = master.AddComponent<LevelsControllers>();
        level.autoWalk = player.AddComponent<Autowalk>();
        level.camera = Make("Main Camera").AddComponent<Camera>();
        level.gvrHead = Make("Head").AddComponent<CardboardHead>();
        level.canvasMenu = Make("CanvasMenu", active: false);
        level.papers = Make("Papers");
        level.lanternAudio = lanternAudio;
        level.foundItemAudio = new AudioClip { name = "foundItem" };
        level.instruccion1 = Make("Instruccion1", active: false);
        level.instruccion2 = Make("Instruccion2", active: false);
        level.winScreen = Make("WinScreen", active: false);
        level.gameOver = Make("GameOver", active: false);
        level.timer = Make("Timer");
        level.timer.AddComponent<Timer>();
        level.bloom = level.camera.gameObject.AddComponent<Bloom>();
        level.tone = level.camera.gameObject.AddComponent<TonemappingColorGrading>();
        level.bloom.enabled = level.tone.enabled = false;
        level.isNight = true;

        // The scene holds the reapers active, so they find the lantern at Awake before the spawner hides them.
        var candleReapers = new[] { Reaper("CandleReaper1", false, hozReaper), Reaper("CandleReaper2", false, hozReaper),
            Reaper("CandleReaper3", false, hozReaper) };
        var hozReapers = new[] { Reaper("HozReaper1", true, hozReaper), Reaper("HozReaper2", true, hozReaper) };
        var reapers = Make("Reapers").AddComponent<ReaperSpawner>();
        reapers.candelReaper = candleReapers;
        reapers.hozReaper = hozReapers;

        var items = Make("ItemsGenerator").AddComponent<ItemsGenerator>();
        items.smallItems = new[] { Item("Key", 0), Item("Ring", 30) };
        items.bigItems = new[] { Item("Chest", 60), Item("Clock", 90) };
        items.flyItems = new[] { Item("Bat", 120) };
        items.smallItems_Spawners = new[] { Spawner(1, 15), Spawner(2, 15) };
        items.bigItems_Spawners = new[] { Spawner(3, 45), Spawner(4, 45) };
        items.flyItems_Spawners = new[] { Spawner(5, 90) };
        return level;
    }

    /// <summary>A reaper: its candle and its "Enemy" body (the collider the player touches) are its children.</summary>
    static GameObject Reaper(string name, bool scaryTime, GameObject hozReaper)
    {
        var reaper = Make(name);
        reaper.AddComponent<Animator>();
        reaper.AddComponent<NavMeshAgent>();
        var controller = reaper.AddComponent<Reaper_Controller>();
        controller.scaryTime = scaryTime;
        controller.hozReaper = hozReaper;
        controller.lanternAudio = new AudioClip { name = "lantern" };
        controller.candelT = Make(name + "Candle");
        controller.candelT.transform.parent = reaper.transform;
        var body = Make(name + "Body", "Enemy");
        body.AddComponent<Collider>();
        body.transform.parent = reaper.transform;
        return reaper;
    }

    /// <summary>A prefab: kept inactive, as an asset outside the scene.</summary>
    static GameObject Item(string name, float turn)
    {
        var item = Make(name, "Item", active: false);
        item.transform.rotation = Turn(turn);
        return item;
    }

    static Transform Spawner(float x, float turn)
    {
        var spawner = Make("Spawner" + x).transform;
        spawner.position = new Vector3(x, 0, x);
        spawner.rotation = Turn(turn);
        return spawner;
    }

    /// <summary>A turn of the given degrees about the vertical axis.</summary>
    static Quaternion Turn(float degrees)
    {
        var half = degrees * System.MathF.PI / 360;
        return new Quaternion(0, System.MathF.Sin(half), 0, System.MathF.Cos(half));
    }

    /// <summary>Runs frames of half a second for the given time.</summary>
    public static void Play(float seconds)
    {
        for (float t = 0; t < seconds; t += 0.5f)
            Engine.Frame(0.5f);
    }

    /// <summary>The player presses the Cardboard trigger: it is down for one frame.</summary>
    public static void Trigger()
    {
        Cardboard.SDK.Triggered = true;
        Engine.Frame(0.5f);
    }

    public static GameObject Make(string name, string tag = "Untagged", bool active = true)
    {
        var gameObject = new GameObject(name) { tag = tag };
        gameObject.SetActive(active);
        return gameObject;
    }
}
