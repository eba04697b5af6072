/*
 * Tests for the objects placed in a level: the treasure box, the hidden treasure, the weapon
 * pickup, the street lamp, the tyre, the moving platform, parallax backgrounds, map clouds, camera
 * shake, Melusina and the artefact flags. Each test starts a new game or opens the map, then fires
 * triggers, collisions or method calls through `Run`. It checks the component state, spawned
 * clones, animator triggers and log lines that follow. `Count` finds spawned effects by name
 * prefix, so a `(Clone)` suffix is enough to tell spawned copies apart.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The level objects.
public class ObjectTests : GameTest
{
    /// <summary>
    /// Counts every `Transform` in the scene whose name starts with `prefix`, so
    /// `HitParticles(Clone)` counts only spawned particle copies.
    /// </summary>
    static int Count(string prefix) { return Object.FindObjectsOfType<Transform>().Count(t => t.name.StartsWith(prefix)); }

    [Fact]
    public void TheTreasureBoxTakesThreeGroundedHitsAndOpensOnLandingWithItsLoot()
    {
        NewGame();
        TreasureBoxController box = Get<TreasureBoxController>("TreasureBox");
        Run("trigger TreasureBox PlayerBullet");
        // A hit bounces the box up at 4 and flashes it, with green at 0. After 0.2 s its color is
        // back to 1.
        Assert.Equal(4f, box.GetComponent<Rigidbody2D>().velocity.y);
        Assert.Equal(0f, box.GetComponent<SpriteRenderer>().color.g);
        Run("trigger TreasureBox PlayerBullet", "wait 0.2");
        // The second hit comes with no landing between the two hits, and only one of the two
        // counts, so two hits remain.
        Assert.Equal(2, box.hitsUntilOpen);
        Assert.Equal(1f, box.GetComponent<SpriteRenderer>().color.g);
        // Each later hit follows a ground contact and counts. After the third counted hit, the box
        // launches at 12 but stays closed until it lands.
        Run("collide TreasureBox Ground", "trigger TreasureBox PlayerBullet", "collide TreasureBox Ground", "trigger TreasureBox PlayerBullet");
        Assert.Equal(12f, box.GetComponent<Rigidbody2D>().velocity.y);
        Assert.Equal("TreasureBoxClosed", Print("TreasureBox.SpriteRenderer.sprite"));
        string log = Run("collide TreasureBox Ground");
        Assert.Equal("TreasureBoxOpen", Print("TreasureBox.SpriteRenderer.sprite"));
        Assert.Contains("FoundTreasure", log);
        // On opening, the counter is set to 10 and the box moves to the Inactive layer, so further
        // hits do nothing.
        Assert.Equal(10, box.hitsUntilOpen);
        Assert.Equal(LayerMask.NameToLayer("Inactive"), box.gameObject.layer);
        // Loot is any clone named `Treasure` or `Weapon` followed by digits. Between two and three
        // pieces are expected.
        int loot = Object.FindObjectsOfType<Transform>().Count(t => System.Text.RegularExpressions.Regex.IsMatch(t.name, @"^(Treasure|Weapon)\d+\(Clone\)$"));
        Assert.InRange(loot, 2, 3);
        Assert.Contains("TreasureBox", Object.FindObjectOfType<ObjectsTrackingController>().objectsToKill);
    }

    [Fact]
    public void TheHiddenTreasureBreaksAfterItsHitsFromACloseShooterOnly()
    {
        NewGame();
        // With the player 50 units away, the three hits leave the treasure's health at 3, so hits
        // from afar are ignored.
        Engine.FindAny("Player").transform.position = new Vector3(50f, 0f, 0f);
        Run("wait 0.6", "trigger HiddenTreasure PlayerBullet", "trigger HiddenTreasure PlayerBullet", "trigger HiddenTreasure PlayerBullet");
        Assert.Equal(3, Get<HiddenTreasure>("HiddenTreasure").myHealth);
        Engine.FindAny("Player").transform.position = Vector3.zero;
        Run("wait 0.6", "trigger HiddenTreasure PlayerBullet", "trigger HiddenTreasure PlayerBullet");
        // Back at the origin, each close hit spawns one hit-particle effect: two hits give two
        // effects.
        Assert.Equal(2, Count("HitParticles(Clone)"));
        Run("trigger HiddenTreasure PlayerBullet", "wait 0.05");
        // The third close hit destroys it, spawns one gift and shakes the camera by about 1.
        Assert.Null(Engine.FindAny("HiddenTreasure"));
        Assert.Equal(1, Count("HiddenGift(Clone)"));
        Assert.Equal(1f, Get<ShakeObject>("Main Camera").shakeAmount, 1);
    }

    [Fact]
    public void TheWeaponPickupArmsThePlayerAndIsKept()
    {
        NewGame();
        // The pickup sets weapon 2 on both the player and `Game.currentWeapon`. Loading Level1
        // then checks that the weapon carries over.
        Run("trigger WeaponPickup Player", "wait 0.05");
        Assert.Equal(2, Get<PlayerController>("Player").activeWeapon);
        Assert.Equal(2, Game.currentWeapon);
        Assert.Null(Engine.FindAny("WeaponPickup"));
        Run("click GameManager.LoadSceneByName Level1", "wait 1");
        Assert.Equal(2, Get<PlayerController>("Player").activeWeapon);
    }

    [Fact]
    public void TheStreetLampBreaksOnce()
    {
        NewGame();
        // Two hits are sent but only one lamp burst appears, so a lamp already on the Inactive
        // layer ignores further hits.
        Run("trigger StreetLamp PlayerBullet", "trigger StreetLamp PlayerBullet", "wait 0.05");
        Assert.Equal("BrokenLamp", Print("StreetLamp.SpriteRenderer.sprite"));
        Assert.Null(Engine.FindAny("Glow"));
        Assert.Equal(LayerMask.NameToLayer("Inactive"), Engine.FindAny("StreetLamp").layer);
        Assert.Equal(new[] { "Sway" }, Get<Animator>("StreetLamp").triggers);
        Assert.Equal(1, Count("LampBurst(Clone)"));
    }

    [Fact]
    public void TheTyreBouncesAndPlaysItsAnimation()
    {
        NewGame();
        Run("click Tyre.BounceTire", "click Tyre.BounceTireAnim");
        Assert.Equal(10f, Get<Rigidbody2D>("Tyre").velocity.y);
        // The bounce launches the tyre at 10 and plays its sound at a pitch between 1.3 and 1.6.
        // The animation triggers Bounce and then Land.
        Assert.InRange(Get<AudioSource>("Tyre").pitch, 1.3f, 1.6f);
        Run("wait 0.5");
        Assert.Equal(new[] { "Bounce", "Land" }, Get<Animator>("Tyre").triggers);
    }

    [Fact]
    public void ThePlatformMovesBackAndForth()
    {
        NewGame();
        Transform platform = Engine.FindAny("Platform").transform;
        float x = platform.position.x;
        Run("wait 0.5");
        // The platform moves at 2.2 units per second: +1.1 over 0.5 s. After it turns, it moves
        // -0.22 over 0.1 s.
        Assert.Equal(x + 1.1f, platform.position.x, 3);
        Run("wait 1.5");
        x = platform.position.x;
        Run("wait 0.1");
        Assert.Equal(x - 0.22f, platform.position.x, 3);
    }

    [Fact]
    public void TheBackgroundsMoveAgainstTheCameraByTheirDepth()
    {
        NewGame();
        // With the camera moved to x 1, the far background ends at 0.5 and the near one at -0.2.
        Engine.FindAny("Main Camera").transform.position = new Vector3(1f, 0f, -10f);
        Run("wait 0.02");
        Assert.Equal(0.5f, Engine.FindAny("BackgroundFar").transform.position.x, 3);
        Assert.Equal(-0.2f, Engine.FindAny("BackgroundNear").transform.position.x, 3);
    }

    [Fact]
    public void MapCloudsDriftAndWrapAtMinusSixteen()
    {
        ToMenu();
        Run("click GameManager.LoadSceneByName LevelSelect", "wait 0.6");
        Transform cloud = Engine.FindAny("MapCloud").transform;
        float x = cloud.position.x;
        Run("wait 0.1");
        Assert.True(cloud.position.x < x);
        // Map clouds wrap past -16 to just inside +16.
        cloud.position = new Vector3(-16.01f, 3f, 0f);
        Run("wait 0.1");
        Assert.InRange(cloud.position.x, 15.5f, 16f);
    }

    [Fact]
    public void TheCameraShakeDecays()
    {
        NewGame();
        Run("click Main Camera.Screenshake 0.5");
        ShakeObject shaker = Get<ShakeObject>("Main Camera");
        Run("wait 0.1");
        // A 0.5 shake has decayed to about 0.4 after 0.1 s. The camera is off its rest position
        // while shaking, and the shake is gone by 0.6 s.
        Assert.InRange(shaker.shakeAmount, 0.35f, 0.45f);
        Assert.NotEqual(new Vector3(0f, 0f, -10f), shaker.transform.position);
        Run("wait 0.5");
        Assert.True(shaker.shakeAmount <= 0);
    }

    [Fact]
    public void MelusinaFacesThePlayerDivesAndTheWaterSwitchesTheMusic()
    {
        NewGame();
        Animator anim = Get<Animator>("Melusina");
        // Melusina starts facing left. The dive clears that bool, turns on gravity and sends her
        // right at 8.
        Assert.True(anim.bools["Left"]);
        Run("click Melusina.Dive", "wait 0.02");
        Assert.Contains("Dive", anim.triggers);
        Assert.False(anim.bools["Left"]);
        Assert.Equal(1f, Get<Rigidbody2D>("Melusina").gravityScale);
        Assert.True(Get<Rigidbody2D>("Melusina").velocity.x == 8f);
        Run("trigger Melusina Water");
        // When she hits the water, she leaves the camera targets, splashes once and starts the day
        // music.
        Assert.DoesNotContain(Engine.FindAny("Melusina").transform, Get<ProCamera2D>("Main Camera").CameraTargets);
        Assert.Equal(1, Count("MelusinaSplash(Clone)"));
        Assert.True(Get<AudioSource>("MusicDay").isPlaying);

        // The diver's scene asks her to dive and splash once.
        Assert.True(Get<Animator>("MelusinaDiver").bools["IsDiving"]);
        Assert.Equal(1, Count("DiverSplash(Clone)"));
    }

    [Fact]
    public void HolyArtefactsAppleAndGoldenLadyAreFlaggedAndSaved()
    {
        NewGame();
        // The flags are checked after a quit and relaunch, so all five must have been saved, not
        // just set in memory.
        string log = Run("click GameManager.FoundHolyGrail", "click GameManager.FoundHolyCross", "click GameManager.FoundHolyCrown",
            "click GameManager.EatAnApple", "click GameManager.FoundGoldenLady", "quit");
        Assert.Contains("FoundHolyCrown", log);
        Launch();
        Assert.True(Game.grailFound && Game.crossFound && Game.crownFound && Game.appleEaten && Game.goldenLadyFound);
    }
}
