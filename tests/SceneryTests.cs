/*
 * Tests single scenery and input scripts, each built on the empty scene with Host.Make and only
 * the components and fields it needs. Doors are checked for animation value, sound, open count and
 * slam rules, and the night setup for volume, item flags and icons. Screenshots, firing and camera
 * following are driven by Input.Press or SendMessage, with Host.Play between steps.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SceneryTests : GameTest
{
    [Fact]
    public void DoorsOpenCloseCountAndSlamOnlyWhenOpen()
    {
        var master = Host.Make("Doors").AddComponent<Door_Master>();
        // Animator and AudioSource are added before Puerta, and both doors share one master.
        Puerta Door(string name, bool standard)
        {
            var gameObject = Host.Make(name);
            gameObject.AddComponent<Animator>();
            gameObject.AddComponent<AudioSource>();
            var puerta = gameObject.AddComponent<Puerta>();
            (puerta.master, puerta.puertaStandar) = (master.gameObject, standard);
            (puerta.openDoor, puerta.closedDoor, puerta.portazo) = (new AudioClip(), new AudioClip(), new AudioClip());
            return puerta;
        }
        var door = Door("Door", true);
        var other = Door("OtherDoor", false);
        var audio = door.GetComponent<AudioSource>();
        Host.Play(0.5f);

        door.ComenzarAnimacion();
        // Opening both doors leaves openDoors at 1, so only the standard door is counted here.
        other.ComenzarAnimacion();
        Host.Play(0.5f);
        Assert.Equal(0, door.GetComponent<Animator>().GetInteger("abrirV"));
        Assert.Same(door.openDoor, audio.clip);
        Assert.Equal(1, master.openDoors);
        door.ComenzarAnimacion();
        Assert.Equal(1, door.abrirV);
        Assert.Same(door.closedDoor, audio.clip);
        Assert.Equal(0, master.openDoors);

        // abrirV traces 1 when closed and 2 after a slam. A slam on a closed door leaves it at 1,
        // while a slam on an open door sets 2 with the slam clip and no open count. The next call
        // from 2 gives 0 again.
        door.Portazo();
        Assert.Equal(1, door.abrirV);
        door.ComenzarAnimacion();
        door.Portazo();
        Assert.Equal(2, door.abrirV);
        Assert.Same(door.portazo, audio.clip);
        Assert.Equal(0, master.openDoors);
        door.ComenzarAnimacion();
        Assert.Equal(0, door.abrirV);
    }

    [Fact]
    public void NightMarksEveryItemAndShowsTheChosenIcons()
    {
        // Volume starts at 0, so the later check shows the night setup raised it to 1.
        AudioListener.volume = 0;
        var items = new[] { Host.Make("Key", "Item").AddComponent<ItemReady>(), Host.Make("Ring", "Item").AddComponent<ItemReady>() };
        var chosen = Host.Make("Night_Icon_Master").AddComponent<Night_Icon>();
        (chosen.item0, chosen.item1, chosen.item2, chosen.item3, chosen.item4) = (4, 3, 0, 2, 1);
        var icons = Host.Make("Icons").AddComponent<Noght_Icon_Change>();
        icons.iconItem = Enumerable.Range(0, 5).Select(i => new Sprite()).ToArray();
        icons.iconImageObject = Enumerable.Range(0, 5).Select(i => Host.Make("Icon" + i).AddComponent<Image>()).ToArray();
        Host.Make("Night").AddComponent<Night_Generator>();
        Host.Play(0.5f);

        Assert.Equal(1, AudioListener.volume);
        Assert.All(items, item => Assert.True(item.isNight));
        Assert.Equal(new[] { 4, 3, 0, 2, 1 }.Select(i => icons.iconItem[i]), icons.iconImageObject.Select(image => image.sprite));
    }

    [Fact]
    public void Fire3SavesNumberedScreenshotsAndClickSavesLargeOne()
    {
        // Each run writes into a fresh temporary directory, so files from other runs can't satisfy
        // or break the checks.
        Directory.SetCurrentDirectory(Directory.CreateTempSubdirectory().FullName);
        var camera = Host.Make("Camera");
        camera.AddComponent<ScreenShots>();
        // Two presses give Screenshot1 and Screenshot2 and no third. The log reports the second at
        // 2x, and the mouse click writes ss.png at 4x.
        Input.Press("Fire3");
        Host.Play(1);
        Input.Press("Fire3");
        Host.Play(0.5f);
        camera.SendMessage("OnMouseDown");

        Assert.True(File.Exists("Screenshot1.png") && File.Exists("Screenshot2.png") && File.Exists("ss.png"));
        Assert.False(File.Exists("Screenshot3.png"));
        Assert.Contains("Screenshot Screenshot2.png at 2x", log.ToString());
        Assert.Contains("Screenshot ss.png at 4x", log.ToString());
    }

    [Fact]
    public void EachMousePressFiresOneBulletFromTheSpawnPoint()
    {
        var gun = Host.Make("Gun").AddComponent<PlayerActions>();
        // The template is inactive, so the single active Bullet found afterwards is the fired
        // copy.
        gun.bullet = Host.Make("Bullet", "Bullet", active: false);
        gun.bulletSpawnPoint = Host.Make("Muzzle").transform;
        gun.bulletSpawnPoint.position = new Vector3(1, 2, 3);
        // This is a half turn about the y axis, which the bullet must copy.
        gun.bulletSpawnPoint.rotation = new Quaternion(0, 1, 0, 0);
        Input.Press("mouse 0");
        Host.Play(1);

        var bullet = Assert.Single(GameObject.FindGameObjectsWithTag("Bullet"));
        Assert.Equal(gun.bulletSpawnPoint.position, bullet.transform.position);
        Assert.Equal(gun.bulletSpawnPoint.rotation, bullet.transform.rotation);
    }

    [Fact]
    public void CameraFollowsTargetZTenBehindAndStaysWithoutTarget()
    {
        var follow = Host.Make("Camera").AddComponent<PlayerFollow>();
        // With no target the camera stays at (1,1,1).
        follow.transform.position = new Vector3(1, 1, 1);
        Host.Play(0.5f);
        Assert.Equal(new Vector3(1, 1, 1), follow.transform.position);

        follow.target = Host.Make("Player").transform;
        // Target (4,5,25) puts the camera at (0,0,15): z ends 10 behind the target, while x and y
        // go to 0 rather than following the target.
        follow.target.position = new Vector3(4, 5, 25);
        Host.Play(0.5f);
        Assert.Equal(new Vector3(0, 0, 15), follow.transform.position);
    }
}
