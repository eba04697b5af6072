// The host's part, as the Unity editor's scenes hold it: the build list, and each scene's objects
// built in code with their names, tags and inspector values. Prefabs are objects outside the scene;
// sprites and sounds are blank placeholders.
using System.Collections.Generic;
using System.Linq;
using Assets.Pixelation.Scripts;
using InControl;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Builds each scene's objects in code; Host hands Build to the engine, and BuildList gives the
/// order that scene numbers index.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The position in this list is the scene number: 0 LanguageSelect, 1 MainMenu, 2 LevelSelect,
    /// 3–23 Level0–Level20, 24 GameOver, 25 GameWon, 26–46 Level0Bonus–Level20Bonus, 47
    /// LevelXBonus, 48 in all.
    /// </summary>
    public static string[] BuildList()
    {
        List<string> list = new List<string> { "LanguageSelect", "MainMenu", "LevelSelect" };
        // The bound is inclusive, so there are 21 levels, numbered 0 to 20, and the bonus loop
        // below matches them one for one.
        for (int i = 0; i <= 20; i++) list.Add("Level" + i);
        list.Add("GameOver");
        list.Add("GameWon");
        for (int i = 0; i <= 20; i++) list.Add("Level" + i + "Bonus");
        list.Add("LevelXBonus");
        return list.ToArray();
    }

    public static void Build(string scene)
    {
        // The scene name is written to standard output, so a command log shows where each scene
        // change happened.
        System.Console.WriteLine("Scene: " + scene);
        // The level camera goes to every name starting with "Level" except "LevelSelect", so
        // "Level3Bonus" and "LevelXBonus" get it as well.
        Camera(scene.StartsWith("Level") && scene != "LevelSelect");
        // Every scene, menus and levels alike, gets its own EventSystem object.
        Obj("EventSystem").AddComponent<EventSystem>();
        // Anything not matched here is built as a level, which covers every LevelN, LevelNBonus
        // and LevelXBonus name in the build list.
        if (scene == "LanguageSelect") LanguageSelect();
        else if (scene == "MainMenu") MainMenu();
        else if (scene == "LevelSelect") LevelSelect();
        else if (scene == "GameOver") GameOver();
        else if (scene == "GameWon") GameWon();
        else Level(scene);
    }

    /// <summary>
    /// Creates a named, tagged object at (x, y) on the z plane 0, with an optional parent and
    /// starting state; every object in these scenes comes through here.
    /// </summary>
    static GameObject Obj(string name, float x = 0f, float y = 0f, GameObject parent = null, string tag = "Untagged", bool active = true)
    {
        GameObject go = new GameObject(name) { tag = tag };
        go.transform.position = new Vector3(x, y, 0f);
        if (parent != null) go.transform.parent = parent.transform;
        // The object is deactivated only after its name, tag, position and parent are set, and
        // callers may still add components to it while it is inactive.
        if (!active) go.SetActive(false);
        return go;
    }

    /// <summary>
    /// The object is created through Obj and passed to Engine.Prefab, and callers add their
    /// components to the object it returns.
    /// </summary>
    static GameObject Prefab(string name) { return Engine.Prefab(Obj(name)); }
    /// <summary>
    /// Each sound is its own object holding one AudioSource, so a sound can be found and printed by
    /// its name.
    /// </summary>
    static AudioSource Sound(string name) { return Obj(name).AddComponent<AudioSource>(); }
    static Text Label(string name, float x = 0f, float y = 0f, bool active = true) { return Obj(name, x, y, null, "Untagged", active).AddComponent<Text>(); }
    /// <summary>
    /// Builds six texts in a fixed language order: Six("Sign") gives "Sign (en)", "Sign (fr)",
    /// "Sign (de)", "Sign (lb)", "Sign (es)", "Sign (pt)".
    /// </summary>
    static string[] Six(string what) { return new[] { "en", "fr", "de", "lb", "es", "pt" }.Select(l => what + " (" + l + ")").ToArray(); }

    /// <summary>
    /// A button is an object carrying the Button, with a child named after it plus "Text" that
    /// holds its Text; an inactive button's child starts out under an inactive parent.
    /// </summary>
    static Button Btn(string name, bool active = true)
    {
        GameObject go = Obj(name, 0f, 0f, null, "Untagged", active);
        Obj(name + "Text", 0f, 0f, go).AddComponent<Text>();
        return go.AddComponent<Button>();
    }

    /// <summary>
    /// Every scene gets a camera tagged MainCamera with Pixelation; only level scenes also get
    /// following, shaking and parallax.
    /// </summary>
    static void Camera(bool level)
    {
        GameObject cam = Obj("Main Camera", 0f, 0f, null, "MainCamera");
        // This overrides the z of 0 that Obj set, putting the camera at z −10.
        cam.transform.position = new Vector3(0f, 0f, -10f);
        cam.AddComponent<Camera>();
        cam.AddComponent<Pixelation>();
        if (!level) return;
        cam.AddComponent<ProCamera2D>();
        // CameraController looks up the ProCamera2D and ShakeObject in Awake, so both are added to
        // the same object, the first of them before it.
        cam.AddComponent<CameraController>().respawnShakeAmount = 0.3f;
        cam.AddComponent<ShakeObject>().shakeDecay = 1f;
        ParallaxController parallax = cam.AddComponent<ParallaxController>();
        parallax.smoothing = 10f;
        // The two backgrounds are top-level objects, not children of the camera; far is set to z 5
        // and near to z −2 below.
        parallax.backgrounds = new[] { Obj("BackgroundFar").transform, Obj("BackgroundNear").transform };
        parallax.backgrounds[0].position = new Vector3(0f, 0f, 5f);
        parallax.backgrounds[1].position = new Vector3(0f, 0f, -2f);
    }

    static void LanguageSelect()
    {
        GameObject gm = Obj("GameManager");
        gm.AddComponent<GameManager>();
        // The GameManager object carries an Image that starts disabled.
        gm.AddComponent<Image>().enabled = false;
        Obj("AndroidTV").AddComponent<AndroidTVController>();
    }

    static void MainMenu()
    {
        GameObject go = Obj("MainMenu");
        go.AddComponent<AudioSource>();
        // All of the menu's references are filled in here, because MainMenu gets them only from
        // these assignments.
        MainMenu menu = go.AddComponent<MainMenu>();
        menu.firstLevelToLoad = "Level0";
        menu.levelSelect = "LevelSelect";
        menu.baselineTextHolder = Label("Baseline");
        menu.startButton = Btn("NewGameButton");
        // Continue is the one menu button that starts inactive.
        menu.continueButton = Btn("ContinueGameButton", false);
        menu.optionsButton = Btn("OptionsButton");
        menu.controlsButton = Btn("ControlsButton");
        menu.quitButton = Btn("QuitButton");
        menu.hintsButton = Btn("HintsButton");
        menu.languageButton = Btn("LanguageButton");
        // The settings panel's widgets are active in the scene; its animator keeps them out of view.
        menu.hideTouchControlsButton = Btn("HideTouchControlsButton");
        menu.showTouchControlsButton = Btn("ShowTouchControlsButton");
        menu.currentSettingsText = Label("CurrentSettingsText");
        menu.creditsText = Label("Credits");
        menu.clouds = Obj("Clouds", 0f, 3f);
        menu.alternativeSound = Sound("AlternativeSound");
        menu.theControllerInstructions = Obj("ControllerInstructions");
        menu.xboxControllerInstructions = Obj("XboxControllerInstructions");
        menu.settingsPanel = Obj("SettingsPanel");
        menu.settingsPanel.AddComponent<Animator>();
        menu.settingsText = Label("SettingsText");
    }

    static void LevelSelect()
    {
        // The map gets a TouchManager, as each level does too.
        Obj("TouchManager").AddComponent<TouchManager>();
        Obj("HideSigiBonus").AddComponent<HideSigiBonus>();
        Obj("SigiHolder");
        Obj("BonusLevelEnter");
        Obj("BackgroundPlanes");
        Obj("MapCloud", 0f, 3f).AddComponent<MapClouds>().speed = 2f;
        GameObject go = Obj("LevelSelect");
        go.AddComponent<AudioSource>();
        LevelSelectController map = go.AddComponent<LevelSelectController>();
        // The 21 map points lie on a line two units apart, MapPoint0 at x 0 up to MapPoint20 at x
        // 40, one for each level.
        map.theLevels = Enumerable.Range(0, 21).Select(i => Obj("MapPoint" + i, i * 2f, 0f).transform).ToArray();
        map.smoothing = 8f;
        map.tunnel = Obj("Tunnel");
        // The pause panel starts inactive.
        map.pausePanel = Obj("PausePanel", 0f, 0f, null, "Untagged", false);
        map.levelsText = Label("LevelsText");
        map.coinText = Label("MapCoins");
        map.livesText = Label("MapLives");
    }

    /// <summary>
    /// Builds a ghost: a holder object with sound and controller, a moving body tagged Enemy with
    /// physics and animation, and the two points it is given at left and right.
    /// </summary>
    static GhostController Ghost(float x, float left, float right)
    {
        GameObject holder = Obj("GhostHolder", x);
        holder.AddComponent<AudioSource>();
        GhostController ghost = holder.AddComponent<GhostController>();
        // The body is a child of the holder, so the body is what carries the Enemy tag and the
        // collider, not the holder.
        ghost.ghostToMove = Obj("Ghost", x, 0f, holder, "Enemy");
        ghost.ghostToMoveRigidBody = ghost.ghostToMove.AddComponent<Rigidbody2D>();
        ghost.ghostToMove.AddComponent<BoxCollider2D>();
        ghost.ghostAnim = ghost.ghostToMove.AddComponent<Animator>();
        ghost.leftPoint = Obj("GhostLeft", left, 0f, holder).transform;
        ghost.rightPoint = Obj("GhostRight", right, 0f, holder).transform;
        ghost.moveSpeed = 2f;
        ghost.jumpForce = 5f;
        return ghost;
    }

    static void GameOver()
    {
        GameObject go = Obj("GameOver");
        go.AddComponent<AudioSource>();
        GameOver screen = go.AddComponent<GameOver>();
        screen.scoreTextUI = Label("TipText");
        screen.buttonText = Label("MainMenuButtonText");
        // The game-over ghost gets only its movement points, (0, −4, 4); unlike the level's ghost
        // it has no spook, shooting or candle set up.
        Ghost(0f, -4f, 4f);
    }

    static void GameWon()
    {
        GameObject go = Obj("GameWon");
        go.AddComponent<AudioSource>();
        GameWon screen = go.AddComponent<GameWon>();
        screen.scoreTextUI = Label("ScoreText");
        screen.buttonText = Label("MainMenuButtonText");
        screen.timeTitle = Label("TimeText");
        // CalculateGamePercentage writes "N%" into PercentText; this scene builds no GameManager,
        // which that method looks up.
        go.AddComponent<CalculateGamePercentage>().percentageText = Label("PercentText");
        go.AddComponent<SocialShare>();
    }

    /// <summary>
    /// Builds an enemy shot: a prefab tagged EnemyBullet with a collider, moving at 4 and giving 1
    /// damage.
    /// </summary>
    static GameObject Bullet(string name)
    {
        GameObject bullet = Prefab(name);
        // The tag is set after Prefab, so it replaces the default "Untagged" from Obj.
        bullet.tag = "EnemyBullet";
        bullet.AddComponent<BoxCollider2D>();
        EnemyBullet shot = bullet.AddComponent<EnemyBullet>();
        // EnemyBullet moves by −moveSpeed each frame, so a speed of 4 sends the shot left.
        shot.moveSpeed = 4f;
        shot.damageToGive = 1;
        return bullet;
    }

    static void Level(string scene)
    {
        // Every name ending in "Bonus" counts, LevelXBonus included, and it decides the cave
        // entrance, exit point and day-time music below.
        bool bonus = scene.EndsWith("Bonus");

        // The player, with his stomp box and thunder effect.
        GameObject player = Obj("Player", 0f, 0f, null, "Player");
        // Gravity is off for the player, so he does not fall between frames unless the game moves
        // him.
        player.AddComponent<Rigidbody2D>().gravityScale = 0f;
        player.AddComponent<SpriteRenderer>();
        player.AddComponent<Animator>();
        player.AddComponent<BoxCollider2D>();
        PlayerController pc = player.AddComponent<PlayerController>();
        // The thunder effect is an inactive child of the player.
        pc.thunder = Obj("Thunder", 0f, 0f, player, "Untagged", false);
        pc.flashInterval = 0.1f;
        pc.invincibilityLength = 1f;
        pc.knockBackForce = 5f;
        pc.knockBackLength = 0.2f;
        // SpawnDeadSigi instantiates this prefab at the player's position, so its body, sprite and
        // burst values are set on the prefab itself.
        pc.deadSigi = Prefab("SigiDead");
        pc.deadSigi.AddComponent<Rigidbody2D>();
        pc.deadSigi.AddComponent<SpriteRenderer>();
        SigiDead dead = pc.deadSigi.AddComponent<SigiDead>();
        dead.burstForceX = 3f;
        dead.burstForceY = 8f;
        dead.rotationForce = 180f;
        // The stomp box is a child half a unit below the player, with its own tag and collider, so
        // contacts can name it apart from the player.
        GameObject stomp = Obj("StompBox", 0f, -0.5f, player, "StompBox");
        stomp.AddComponent<BoxCollider2D>();
        stomp.AddComponent<ShakeCameraController>().shakeAmount = 0.2f;
        StompEnemy stompEnemy = stomp.AddComponent<StompEnemy>();
        stompEnemy.bounceForce = 12f;
        stompEnemy.stompParticle = Prefab("StompParticle");

        // The HUD and the level rules.
        GameObject lmObject = Obj("LevelManager");
        LevelManager lm = lmObject.AddComponent<LevelManager>();
        lm.waitToRespawn = 2f;
        lm.coinText = Label("CoinText", -8f, 3f);
        // The scale effects sit on the text objects themselves, and both get the same factor 1.5
        // and time 0.2 from the chained assignments below.
        lm.scaleCoinsText = lm.coinText.gameObject.AddComponent<ScaleEffect>();
        lm.livesText = Label("LivesText", -8f, 4f);
        lm.scaleLivesText = lm.livesText.gameObject.AddComponent<ScaleEffect>();
        lm.scaleCoinsText.scaleFactor = lm.scaleLivesText.scaleFactor = 1.5f;
        lm.scaleCoinsText.scaleTime = lm.scaleLivesText.scaleTime = 0.2f;
        lm.livesTextPosition = lm.livesText.gameObject;
        lm.heart1 = Obj("Heart1").AddComponent<Image>();
        lm.heart2 = Obj("Heart2").AddComponent<Image>();
        lm.heart3 = Obj("Heart3").AddComponent<Image>();
        lm.heartFull = new Sprite("HeartFull");
        lm.heartEmpty = new Sprite("HeartEmpty");
        // Three hearts match maxHealth 3, and the weapon level range is 0 to 4.
        lm.maxHealth = 3;
        lm.minLevelWeapon = 0;
        lm.maxLevelWeapon = 4;
        lm.startingLives = 5;
        lm.coinSound = Sound("CoinSound");
        lm.hurtPlayerSound = Sound("HurtSound");
        lm.healthUpSound = Sound("HealthUpSound");
        lm.collected4Sigis = Sound("Collected4SigisSound");
        lm.bonusEnter = Sound("BonusEnterSound");
        lm.livesSound = Sound("LivesSound");
        lm.killPlaneDeathSound = Sound("KillPlaneDeathSound");
        lm.gameOverJingle = Sound("GameOverJingle");
        // The thunder panel starts inactive.
        lm.thunderPanel = Obj("ThunderPanel", 0f, 0f, null, "Untagged", false);
        lm.speechText = Label("SpeechText");
        lm.bonusLevelEnter = Obj("BonusLevelEnter");
        // Only normal levels get the cave entrance at x 40 and the exit point at x 42; in bonus
        // scenes bonusLevelExitPoint is never set.
        if (!bonus)
        {
            Obj("CaveBonusEntranceLeft", 40f, 0f);
            lm.bonusLevelExitPoint = Obj("BonusLevelExitPointDef", 42f, 0f).transform;
        }
        // The four HUD letters sit at x −6, −5, −4 and −3 on y 4, with the same indices 0–3 as the
        // collectible letters built further down.
        for (int i = 0; i < 4; i++)
        {
            GameObject hud = Obj("Sigi" + i, -6f + i, 4f);
            hud.AddComponent<Image>();
            hud.AddComponent<AudioSource>();
            SigiBonusUI ui = hud.AddComponent<SigiBonusUI>();
            ui.myIndex = i;
            ui.bonusSprite = new Sprite("SigiLetter" + i);
            ui.collectSpeed = 10f;
            ui.livesToGive = 3;
        }

        GameObject music = Obj("Music");
        MusicController mc = music.AddComponent<MusicController>();
        // Three level tracks in the order dawn, day and night, the same order as the sprites given
        // to SpriteDaytime at the end.
        mc.levelMusic = new[] { Sound("MusicDawn"), Sound("MusicDay"), Sound("MusicNight") };
        mc.stingerMusic = Sound("StingerMusic");
        mc.alternativeLevelMusic = Sound("AlternativeMusic");
        // Bonus scenes turn off the time-of-day music choice.
        mc.useDayTime = !bonus;
        // Only LevelXBonus gets a MuteMusic object.
        if (scene == "LevelXBonus") Obj("MuteMusic").AddComponent<MuteMusic>();

        Obj("TouchManager").AddComponent<TouchManager>();
        // The tracker is a prefab, and the spawner object holds the reference to it;
        // ObjectsTrackingController's Awake destroys any other tracker.
        GameObject tracker = Prefab("ObjectsTrackingController");
        tracker.AddComponent<ObjectsTrackingController>();
        Obj("TrackingSpawner").AddComponent<TrackingControllerSpawner>().trackingController = tracker;
        // Only Level20 leads to GameWon; every other level leads back to LevelSelect, and so does
        // "Level20Bonus", which does not equal "Level20".
        Obj("LevelEnd", 60f, 0f).AddComponent<LevelEndSettings>().levelToLoad = scene == "Level20" ? "GameWon" : "LevelSelect";

        // Ground, water, kill plane and a player's shot, for the contacts the host hands in.
        Obj("Ground", 0f, -1f).AddComponent<BoxCollider2D>();
        // These tags are what the level scripts tell contacts apart by, so trigger and collide
        // commands can name Water, KillPlane, PlayerBullet or Rock; Ground stays untagged.
        Obj("Water", 20f, -3f, null, "Water").AddComponent<BoxCollider2D>();
        Obj("KillPlane", 0f, -20f, null, "KillPlane").AddComponent<BoxCollider2D>();
        Obj("PlayerBullet", 0f, 0f, null, "Bullet").AddComponent<BoxCollider2D>();
        Obj("Rock", 0f, 0f, null, "Rock").AddComponent<BoxCollider2D>();

        // One of each level object.
        for (int i = 0; i < 4; i++)
        {
            // The letters sit at x 2 to 5, one unit above the ground line, each with its own
            // index.
            GameObject letter = Obj("SigiLetter" + i, 2f + i, 1f);
            letter.AddComponent<BoxCollider2D>();
            letter.AddComponent<AudioSource>();
            SigiCollectible collectible = letter.AddComponent<SigiCollectible>();
            collectible.myIndex = i;
            collectible.collectSpeed = 20f;
        }

        GameObject zombieHolder = Obj("ZombieHolder", 7f);
        GameObject zombie = Obj("Zombie", 7f, 0f, zombieHolder, "Enemy");
        // The zombie has no gravity, and its ResetOnRespawn and ObjectLifeTracker sit on the body,
        // not on the holder.
        zombie.AddComponent<Rigidbody2D>().gravityScale = 0f;
        zombie.AddComponent<BoxCollider2D>();
        zombie.AddComponent<ObjectLifeTracker>();
        zombie.AddComponent<ResetOnRespawn>();

        GameObject box = Obj("TreasureBox", 12f);
        box.AddComponent<Rigidbody2D>();
        box.AddComponent<SpriteRenderer>().sprite = new Sprite("TreasureBoxClosed");
        box.AddComponent<AudioSource>();
        box.AddComponent<BoxCollider2D>();
        box.AddComponent<ShakeCameraController>().shakeAmount = 0.3f;
        box.AddComponent<ObjectLifeTracker>();
        TreasureBoxController treasureBox = box.AddComponent<TreasureBoxController>();
        // The treasure box opens after three hits and starts out grounded.
        treasureBox.hitsUntilOpen = 3;
        treasureBox.jumpForce = 4f;
        treasureBox.treasureBoxOpen = new Sprite("TreasureBoxOpen");
        treasureBox.treasureParticles = Prefab("TreasureParticles");
        treasureBox.flashLength = 0.1f;
        treasureBox.grounded = true;
        treasureBox.treasureHit = Sound("TreasureHitSound");
        treasureBox.allTreasures = new GameObject[20];
        // Twenty contents: indices 0–4 are "Weapon0"–"Weapon4", each with a WeaponCollectible
        // whose type is its index, and 5–19 are "Treasure5"–"Treasure19"; every one gets a
        // collider.
        for (int i = 0; i < 20; i++)
        {
            treasureBox.allTreasures[i] = Prefab(i < 5 ? "Weapon" + i : "Treasure" + i);
            treasureBox.allTreasures[i].AddComponent<BoxCollider2D>();
            if (i < 5) treasureBox.allTreasures[i].AddComponent<WeaponCollectible>().weaponType = i;
        }

        GameObject hidden = Obj("HiddenTreasure", 3f, 2f);
        hidden.AddComponent<BoxCollider2D>();
        HiddenTreasure hiddenTreasure = hidden.AddComponent<HiddenTreasure>();
        hiddenTreasure.myHealth = 3;
        hiddenTreasure.hiddenTreasureToSpawn = Prefab("HiddenGift");
        hiddenTreasure.particlesToSpawn = Prefab("HiddenTreasureParticles");
        hiddenTreasure.hitParticles = Prefab("HitParticles");
        // The hidden treasure spawns its gift at its own position, (3, 2).
        hiddenTreasure.spawnTransform = hidden.transform;
        hiddenTreasure.openSound = Sound("HiddenTreasureOpenSound");
        hiddenTreasure.hitSound = Sound("HiddenTreasureHitSound");

        GameObject weapon = Obj("WeaponPickup", 14f);
        weapon.AddComponent<BoxCollider2D>();
        // This pickup on the ground at x 14 gives weapon type 2.
        weapon.AddComponent<WeaponCollectible>().weaponType = 2;

        GameObject lamp = Obj("StreetLamp", 16f);
        lamp.AddComponent<SpriteRenderer>();
        lamp.AddComponent<AudioSource>();
        lamp.AddComponent<Animator>();
        lamp.AddComponent<BoxCollider2D>();
        lamp.AddComponent<ShakeCameraController>().shakeAmount = 0.1f;
        StreetLamp streetLamp = lamp.AddComponent<StreetLamp>();
        streetLamp.brokenLamp = new Sprite("BrokenLamp");
        streetLamp.particleBurst = Prefab("LampBurst");
        streetLamp.particleLamp = Prefab("LampParticles");
        streetLamp.coin = Prefab("Coin");
        // The glow is a child of the lamp, one unit above it at x 16.
        streetLamp.glow = Obj("Glow", 16f, 1f, lamp);

        GameObject tyre = Obj("Tyre", 18f);
        // The tyre has no collider here; a trigger or collide command naming it gets one a
        // BoxCollider2D through Host's Contact.
        tyre.AddComponent<Rigidbody2D>().gravityScale = 0f;
        tyre.AddComponent<Animator>();
        tyre.AddComponent<AudioSource>();
        tyre.AddComponent<ResetOnRespawn>();
        tyre.AddComponent<TireBounce>().tireBounceForce = 10f;

        GameObject platformHolder = Obj("MovingPlatform", 22f);
        MovingObject platform = platformHolder.AddComponent<MovingObject>();
        // The platform moves between its start at x 22 and its end at x 26, and both points are
        // children of the holder.
        platform.objectToMove = Obj("Platform", 22f, 0f, platformHolder);
        platform.startPoint = Obj("PlatformStart", 22f, 0f, platformHolder).transform;
        platform.endPoint = Obj("PlatformEnd", 26f, 0f, platformHolder).transform;
        platform.moveSpeed = 2f;

        // Enemies near the player's start, so that they see him.
        GhostController ghost = Ghost(6f, 3f, 9f);
        ghost.ghostSpookSound = Sound("GhostSpookSound");
        ghost.distanceToSpook = 6f;
        ghost.distanceToShoot = 10f;
        // The candle tip, candle and light are children of the ghost's holder at half a unit up,
        // and the shots start at the candle tip.
        ghost.shootSource = Obj("CandleTip", 6f, 0.5f, ghost.gameObject).transform;
        ghost.ghostBullet = Bullet("GhostBullet");
        ghost.candle = Obj("Candle", 6f, 0.5f, ghost.gameObject);
        ghost.candle.AddComponent<SpriteRenderer>();
        ghost.candleAnim = ghost.candle.AddComponent<Animator>();
        ghost.light = Obj("CandleLight", 6f, 0.5f, ghost.gameObject);
        ghost.shootParticle = Prefab("ShootParticle");
        ghost.canShootAfterSeconds = 3f;

        // The plant stands 4 units left of the player's start, inside its shootFromDistance of 6.
        GameObject plantHolder = Obj("GreenPlantHolder", -4f);
        GameObject plantObject = Obj("GreenPlant", -4f, 0f, plantHolder, "Enemy");
        plantObject.AddComponent<Animator>();
        plantObject.AddComponent<AudioSource>();
        plantObject.AddComponent<BoxCollider2D>();
        plantObject.AddComponent<ShakeCameraController>().shakeAmount = 0.2f;
        plantObject.AddComponent<ObjectLifeTracker>();
        GreenPlantController plant = plantObject.AddComponent<GreenPlantController>();
        plant.bullet = Bullet("PlantBullet");
        plant.spawnPosition = Obj("PlantMouth", -4f, 0.5f, plantObject);
        plant.deathParticle = Prefab("PlantDeathParticle");
        plant.greenParticle = Prefab("GreenParticle");
        plant.timeBetweenShots = 2f;
        plant.shootFromDistance = 6f;
        // The head starts inactive and hangs under the holder rather than under the plant body.
        plant.theHead = Obj("GreenPlantHead", -4f, 0.5f, plantHolder, "Untagged", false);
        plant.theHead.AddComponent<AudioSource>();
        plant.theHead.AddComponent<ShakeCameraController>().shakeAmount = 0.4f;
        GreenPlantHead head = plant.theHead.AddComponent<GreenPlantHead>();
        head.myCollider = plant.theHead.AddComponent<CircleCollider2D>();
        // The beep is the AudioSource just added to the head itself.
        head.beepSound = plant.theHead.GetComponent<AudioSource>();
        // The head reuses the plant's own particle prefabs rather than getting new ones.
        head.deathParticle = plant.deathParticle;
        head.greenParticle = plant.greenParticle;

        // The skull stands 5 units from the player's start, inside its shootFromDistance of 6.
        GameObject skullHolder = Obj("SkullHolder", 5f);
        GameObject skullObject = Obj("Skull", 5f, 0f, skullHolder, "Enemy");
        skullObject.AddComponent<Animator>();
        skullObject.AddComponent<AudioSource>();
        skullObject.AddComponent<BoxCollider2D>();
        skullObject.AddComponent<ShakeCameraController>().shakeAmount = 0.2f;
        SkullController skull = skullObject.AddComponent<SkullController>();
        // The skull's head and tombstone start inactive under the holder, next to the skull body.
        skull.theHead = Obj("SkullHead", 5f, 0f, skullHolder, "Untagged", false);
        skull.bullet = Bullet("SkullBullet");
        skull.spawnPosition = Obj("SkullMouth", 5f, 0.3f, skullObject);
        skull.deathParticle = Prefab("SkullDeathParticle");
        skull.tombstoneMark = Obj("Tombstone", 5f, 0f, skullHolder, "Untagged", false);
        skull.shootFromDistance = 6f;

        GameObject spiderHolder = Obj("SpiderHolder", 10f);
        // The holder carries a collider of its own besides the body's, and the body is the part
        // tagged Enemy.
        spiderHolder.AddComponent<BoxCollider2D>();
        SpiderController spider = spiderHolder.AddComponent<SpiderController>();
        spider.spiderToMove = Obj("SpiderBody", 10f, 0f, spiderHolder, "Enemy");
        spider.spiderToMoveRigidBody = spider.spiderToMove.AddComponent<Rigidbody2D>();
        spider.spiderToMoveRigidBody.gravityScale = 0f;
        spider.spiderToMove.AddComponent<BoxCollider2D>();
        spider.spiderToMove.AddComponent<ObjectLifeTracker>();
        spider.partsHolder = Obj("SpiderParts", 10f, 0f, spiderHolder);
        // The two body parts start inactive under the parts holder.
        spider.bodyParts = new[] { Obj("SpiderLeg", 10f, 0f, spider.partsHolder, "Untagged", false), Obj("SpiderHead", 10f, 0f, spider.partsHolder, "Untagged", false) };
        spider.particleBlast = Prefab("SpiderBlast");
        // The spider drops the same Coin prefab as the street lamp.
        spider.coin = streetLamp.coin;
        spider.moveSpeed = 3f;

        // The barrel sits at (20, 2), straight above the water at (20, −3), and WaterDeath gives
        // it the splash prefab.
        GameObject barrel = Obj("Barrel", 20f, 2f);
        barrel.AddComponent<BoxCollider2D>();
        barrel.AddComponent<WaterDeath>().waterSplashParticles = Prefab("WaterSplash");

        SignText sign = Obj("Sign", 28f).AddComponent<SignText>();
        sign.theTextfield = Label("SignTextField", 28f, 1f);
        // The sign gets one text per language in Six's order, and the speech trigger below gets
        // the same.
        sign.textToDisplay = Six("Sign");
        GameObject speech = Obj("SpeechTrigger", 30f);
        speech.AddComponent<BoxCollider2D>();
        speech.AddComponent<SpeechTextContent>().textToDisplay = Six("Speech");

        GameObject melusina = Obj("Melusina", 24f, 2f);
        melusina.AddComponent<Animator>();
        melusina.AddComponent<Rigidbody2D>().gravityScale = 0f;
        melusina.AddComponent<BoxCollider2D>();
        melusina.AddComponent<MelusinaAttached>().splash = Prefab("MelusinaSplash");
        GameObject diver = Obj("MelusinaDiver", 25f, 2f);
        diver.AddComponent<Animator>();
        MelusinaController melusinaController = diver.AddComponent<MelusinaController>();
        melusinaController.splashParticle = Prefab("DiverSplash");
        melusinaController.splashParticleSpawner = diver.transform;
        // The diver starts out both diving and splashing, with splashes spawned at its own
        // position.
        melusinaController.isDiving = true;
        melusinaController.isSplashing = true;
        // Every build-list name that reaches Level starts with "Level", so Build has already put a
        // ProCamera2D on "Main Camera"; the player and Melusina become its targets.
        GameObject.Find("Main Camera").GetComponent<ProCamera2D>().CameraTargets.AddRange(new[] { player.transform, melusina.transform });

        GameObject daytime = Obj("DaytimeSprite", 32f);
        daytime.AddComponent<SpriteRenderer>();
        // Dawn, day and night follow the same order as the music tracks above.
        daytime.AddComponent<SpriteDaytime>().mySprite = new[] { new Sprite("Dawn"), new Sprite("Day"), new Sprite("Night") };
    }
}
