/*
 * Drives the enemy scripts of a new game's first level through the host's text commands and checks
 * what they do: where they move, what they spawn, which sounds and animator triggers they start
 * and what dies. Each test starts from NewGame, advances time with "wait" and fakes contacts with
 * "trigger" and "collide". State is read straight from components, or through Print, which returns
 * the text after the host's "path = " prefix. Spawned copies are counted by their "(Clone)" names.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The enemies.
public class EnemyTests : GameTest
{
    /// <summary>
    /// Each GameObject gets exactly one Transform in its constructor, so counting Transforms by
    /// name counts the objects with that name.
    /// </summary>
    static int Count(string name) { return Object.FindObjectsOfType<Transform>().Count(t => t.name == name); }

    [Fact]
    public void TheGhostPatrolsHopsLaughsAndShootsAtThePlayer()
    {
        NewGame();
        GhostController ghost = Get<GhostController>("GhostHolder");
        float highest = -100f, lowest = 100f, left = 100f;
        // 300 steps of 0.02 s sample six seconds. The running extremes must show a hop above y
        // 0.5, a low point below it and a patrol that passes left of x 6.
        for (int i = 0; i < 300; i++)
        {
            Run("wait 0.02");
            Vector3 at = ghost.ghostToMove.transform.position;
            highest = System.Math.Max(highest, at.y);
            lowest = System.Math.Min(lowest, at.y);
            left = System.Math.Min(left, at.x);
        }
        Assert.True(highest > 0.5f);
        Assert.True(lowest < 0.5f);
        Assert.True(left < 6f);
        Assert.True(Count("GhostBullet(Clone)") > 0);
        Assert.Contains("Shoot", ghost.ghostAnim.triggers);
        Assert.True(Get<AudioSource>("GhostSpookSound").isPlaying);
        Assert.InRange(Get<AudioSource>("GhostSpookSound").pitch, 1.4f, 1.6f);
    }

    [Fact]
    public void OnTheGameOverScreenTheGhostOnlyWandersAndHops()
    {
        NewGame();
        // GameOver is loaded as a menu button would load it. A second passes so that scene's ghost
        // exists before it is fetched.
        Run("click GameManager.LoadSceneByName GameOver", "wait 1");
        GhostController ghost = Get<GhostController>("GhostHolder");
        Run("wait 3");
        // A nonzero x velocity after three seconds means it still wanders. The x range keeps it
        // between -5 and 5, and the missing Shoot trigger means it never attacks here.
        Assert.NotEqual(0f, ghost.ghostToMoveRigidBody.velocity.x);
        Assert.InRange(ghost.ghostToMove.transform.position.x, -5f, 5f);
        Assert.DoesNotContain("Shoot", ghost.ghostAnim.triggers);
    }

    [Fact]
    public void ThePlantFacesThePlayerSpitsAndDiesIntoItsExplodingHead()
    {
        NewGame();
        Run("wait 0.5");
        // After half a second the plant is mirrored (x scale -1). The test expects its spit's x to
        // grow even though the spit's moveSpeed is -4.
        Assert.Equal(-1f, Engine.FindAny("GreenPlant").transform.localScale.x);
        EnemyBullet spit = Object.FindObjectsOfType<EnemyBullet>().First(b => b.name == "PlantBullet(Clone)");
        Assert.Equal(-4f, spit.moveSpeed);
        float x = spit.transform.position.x;
        Run("wait 0.1");
        Assert.True(spit.transform.position.x > x);

        // A PlayerBullet contact removes the plant within 0.05 s, shows its head and spawns
        // exactly one GreenParticle.
        Run("trigger GreenPlant PlayerBullet", "wait 0.05");
        Assert.Null(Engine.FindAny("GreenPlant"));
        Assert.Equal("True", Print("GreenPlantHead.GameObject.activeSelf"));
        Assert.Equal(1, Count("GreenParticle(Clone)"));
        // Landing on Ground starts the head's sound. 0.6 s later the head is on the Bullets layer
        // with a collider radius of 2.4, and 0.1 s after that the whole holder is gone with two
        // death particles.
        Run("collide GreenPlantHead Ground");
        Assert.True(Get<AudioSource>("GreenPlantHead").isPlaying);
        Run("wait 0.6");
        Assert.Equal(LayerMask.NameToLayer("Bullets"), Engine.FindAny("GreenPlantHead").layer);
        Assert.Equal(2.4f, Get<CircleCollider2D>("GreenPlantHead").radius);
        Run("wait 0.1");
        Assert.Null(Engine.FindAny("GreenPlantHolder"));
        Assert.Equal(2, Count("PlantDeathParticle(Clone)"));
        // The dead holder's name is recorded in objectsToKill, the list that the bonus cave test
        // in LevelTests relies on to keep dealt objects gone.
        Assert.Equal(new[] { "GreenPlantHolder" }, Object.FindObjectOfType<ObjectsTrackingController>().objectsToKill);
    }

    [Fact]
    public void TheSkullSpitsAtThePlayerAndLeavesItsTombstone()
    {
        NewGame();
        Run("wait 0.3");
        EnemyBullet spit = Object.FindObjectsOfType<EnemyBullet>().First(b => b.name == "SkullBullet(Clone)");
        // The skull's spit moves at +4, the opposite sign to the plant's -4.
        Assert.Equal(4f, spit.moveSpeed);
        // A Rock contact removes the skull, shows its tombstone and head, and starts a camera
        // shake.
        Run("trigger Skull Rock", "wait 0.05");
        Assert.Null(Engine.FindAny("Skull"));
        Assert.Equal("True", Print("Tombstone.GameObject.activeSelf"));
        Assert.Equal("True", Print("SkullHead.GameObject.activeSelf"));
        Assert.True(Get<ShakeObject>("Main Camera").shakeAmount > 0);
    }

    [Fact]
    public void TheSpiderWakesOnThePlayerRunsAndBreaksWhenStomped()
    {
        NewGame();
        Transform body = Engine.FindAny("SpiderBody").transform;
        Run("wait 0.5");
        // Left alone, the spider body stays at x 10. Once the Player enters its holder's trigger,
        // the body runs left below x 9 and the holder's box collider is switched off.
        Assert.Equal(10f, body.position.x);
        Run("trigger SpiderHolder Player", "wait 0.5");
        Assert.True(body.position.x < 9f);
        Assert.False(Get<BoxCollider2D>("SpiderHolder").enabled);

        // A stomp destroys the body, shows a leg, spawns one blast and one stomp particle, and
        // bounces the player up faster than 10.
        Run("trigger StompBox SpiderBody", "wait 0.1");
        Assert.Null(Engine.FindAny("SpiderBody"));
        Assert.Equal("True", Print("SpiderLeg.GameObject.activeSelf"));
        Assert.Equal(1, Count("SpiderBlast(Clone)"));
        Assert.Equal(1, Count("StompParticle(Clone)"));
        Assert.True(Get<Rigidbody2D>("Player").velocity.y > 10f);
    }

    [Fact]
    public void TheSpiderDiesInAKillPlane()
    {
        NewGame();
        Run("trigger SpiderHolder KillPlane", "wait 0.05");
        Assert.Null(Engine.FindAny("SpiderHolder"));
    }

    [Fact]
    public void AnEnemyBulletHurtsThePlayerAndIsGone()
    {
        NewGame();
        // Waiting 0.3 s lets the skull spit first, so a SkullBullet(Clone) exists to touch the
        // player. Health drops from 3 to 2.
        Run("wait 0.3", "trigger Player SkullBullet(Clone)", "wait 0.05");
        Assert.Equal(2, Object.FindObjectOfType<LevelManager>().currentHealth);
        Assert.Null(Engine.FindAny("SkullBullet(Clone)"));
    }

    [Fact]
    public void AnObjectInWaterSplashesAndIsHidden()
    {
        NewGame();
        // The barrel is hidden, not removed: Print still reaches it and reads activeSelf as False.
        Run("trigger Barrel Water");
        Assert.Equal("False", Print("Barrel.GameObject.activeSelf"));
        Assert.Equal(1, Count("WaterSplash(Clone)"));
    }
}
