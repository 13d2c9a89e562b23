using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class CombatTests : Scene
{
    /// <summary>
    /// Makes a trigger cube with the given edge length, so the default of 1 spans half a unit each
    /// way from the position.
    /// </summary>
    static BoxCollider Box(Vector3 position, float size = 1)
    {
        BoxCollider b = new GameObject("box").AddComponent<BoxCollider>();
        b.transform.position = position;
        b.size = new Vector3(size, size, size);
        b.isTrigger = true;
        return b;
    }

    /// <summary>
    /// Gives the object the plank behaviour and a solid (non-trigger) collider at depth z, on the
    /// same z line as the enemies the tests place.
    /// </summary>
    static void Plank(GameObject plank, float z)
    {
        plank.AddComponent<woodenPlank>();
        plank.AddComponent<BoxCollider>();
        plank.transform.position = new Vector3(0, 0, z);
    }

    /// <summary>
    /// Builds an enemy with an agent and a solid box collider and starts it at 10 health, the base
    /// the damage assertions subtract from.
    /// </summary>
    static enemyAI Enemy(Vector3 position)
    {
        enemyAI e = Make<enemyAI>(position);
        e.gameObject.AddComponent<NavMeshAgent>();
        e.gameObject.AddComponent<BoxCollider>();
        e.health = 10;
        return e;
    }

    /// <summary>
    /// Checks forward to three decimals and requires a zero y part, so it passes only when the
    /// transform is turned level toward the given horizontal direction.
    /// </summary>
    static void Faces(Transform t, float x, float z)
    {
        Assert.Equal(x, t.forward.x, 3);
        Assert.Equal(0, t.forward.y, 3);
        Assert.Equal(z, t.forward.z, 3);
    }

    [Fact]
    public void AxeSwingCutsAPlankThenAfterItsCooldownHurtsTheEnemyBehindByThree()
    {
        axe a = Make<axe>();
        var plank = new GameObject();
        Plank(plank, 2);
        enemyAI e = Enemy(new Vector3(0, 0, 4));
        // The click while paused and the click during pauseMovement must both start nothing, as
        // the assertion after the second confirms.
        pause.isPaused = true;
        Tap(KeyCode.Mouse0);
        pause.isPaused = false;
        PlayerMovement.pauseMovement = true;
        Tap(KeyCode.Mouse0);
        Assert.False(a.axeAnim.GetBool("attack"));
        PlayerMovement.pauseMovement = false;
        Tap(KeyCode.Mouse0);
        Assert.True(a.axeAnim.GetBool("attack") && a.camBob.GetBool("axeSwing") && a.swing.isPlaying);
        // Exactly one of the three swing voices plays per swing.
        Assert.Single(new[] { a.swingVoice1, a.swingVoice2, a.swingVoice3 }, v => v.isPlaying);
        // The plank still stands 0.05 seconds after the swing and is gone by 0.1, which places the
        // cut inside that window; the plank at z 2 is cut while the enemy at z 4 keeps its health.
        Frames(0.05f);
        Assert.True(plank.activeSelf);
        Frames(0.05f);
        Assert.False(plank.activeSelf);
        a.axeAnim.ResetTrigger("attack");
        // This click comes 0.1 seconds after the first swing and starts nothing in the next half
        // second, so it falls inside the cooldown; the click a further 0.5 seconds on lands and
        // takes health from 10 to 7.
        Tap(KeyCode.Mouse0);
        Frames(0.5f);
        Assert.False(a.axeAnim.GetBool("attack"));
        Assert.Equal(10, e.health);
        Frames(0.5f);
        Tap(KeyCode.Mouse0);
        Frames(0.1f);
        Assert.Equal(7, e.health);
    }

    [Fact]
    public void PipeCutsThePlanksOfADoorEveryZeroPointSixSecondsThenHurtsByTwoAndEOpensTheDoor()
    {
        pipe w = Make<pipe>();
        w.cam.tag = "MainCamera";
        w.cam.gameObject.AddComponent<BoxCollider>();
        plankDoor d = Zone<plankDoor>(Vector3.zero);
        d.doorTrigger.SetActive(false);
        Plank(d.plank1, 2);
        Plank(d.plank2, 3);
        Plank(d.plank3, 4);
        enemyAI e = Enemy(new Vector3(0, 0, 6));
        // With all three planks still up, E leaves the door trigger off even after two seconds.
        Frame();
        Tap(KeyCode.E);
        Frames(2);
        Assert.False(d.doorTrigger.activeSelf);
        Tap(KeyCode.Mouse0);
        Assert.True(w.pipeAnim.GetBool("attack") && w.camBob.GetBool("pipeSwing") && w.swing.isPlaying);
        // The click at 0.3 seconds falls inside the 0.6-second swing interval: by 0.6 only plank1
        // is cut and plank2 still stands.
        Frames(0.3f);
        Tap(KeyCode.Mouse0);
        Frames(0.3f);
        Assert.False(d.plank1.activeSelf);
        Assert.True(d.plank2.activeSelf);
        // Three more swings 0.6 seconds apart cut plank2 and plank3 and then reach the enemy at z
        // 6, taking its health from 10 to 8; with the planks gone, E turns on the door trigger.
        for (int i = 0; i < 3; i++)
        {
            Tap(KeyCode.Mouse0);
            Frames(0.6f);
        }
        Assert.Equal(8, e.health);
        Tap(KeyCode.E);
        Assert.True(d.doorTrigger.activeSelf);
    }

    [Fact]
    public void ReachableEnemyRunsAtThePlayerWithWalkAnimationAndRisingFootsteps()
    {
        enemyAI e = Enemy(new Vector3(0, 0, 10));
        e.movementSpeed = 4;
        // After half a second of warm-up, one more frame moves the enemy by speed times frame
        // time, 4 × 1/60 ≈ 0.0667 units, toward smaller z.
        Frames(0.5f);
        float z = e.transform.position.z;
        Frame();
        Assert.Equal(4, e.ai.speed);
        Assert.True(e.enemyAnim.GetBool("walk"));
        Assert.True(e.footsteps.volume > 0.5f);
        Assert.Equal(z - 4 / 60f, e.transform.position.z, 4);
    }

    [Fact]
    public void EnemyInTheDetectionZoneStopsFacesThePlayerAndAttacksAgainAfterAttackTime()
    {
        enemyAI e = Enemy(new Vector3(0, 0, 3));
        e.movementSpeed = 4;
        e.attacktime = 1;
        e.enemyLoc.position = e.transform.position;
        // A 3-unit detection trigger centred on the enemy at z 3 overlaps the enemy's own 1-unit
        // box at once.
        Box(e.transform.position, 3).tag = "detection";
        Frames(0.05f);
        Assert.Equal(0, e.ai.speed);
        Assert.True(e.enemyAnim.GetBool("attack") && e.damageDealer.activeSelf);
        // Facing (0, 0, -1) means the enemy has turned toward smaller z.
        Faces(e.enemyLoc, 0, -1);
        e.enemyAnim.ResetTrigger("attack");
        // With attacktime 1, no new attack has started 0.9 seconds after the reset, but one has
        // 0.15 seconds later.
        Frames(0.9f);
        Assert.False(e.enemyAnim.GetBool("attack"));
        Frames(0.15f);
        Assert.True(e.enemyAnim.GetBool("attack"));
    }

    [Fact]
    public void EnemyTakesMeleeHitsOnlyInCameraRangeGunHitsAnywhereAndDiesAtZero()
    {
        enemyAI e = Enemy(new Vector3(0, 0, 5));
        e.health = 4;
        e.movementSpeed = 4;
        // triggerTension makes the first frame raise fightingTension.tensionPlay, and the enemy's
        // death clears it a frame later.
        e.triggerTension = true;
        e.gun.SetActive(false);
        e.ragdoll.SetActive(false);
        Frame();
        Assert.True(fightingTension.tensionPlay);
        // No MainCamera collider overlaps the enemy yet, so this melee hit is ignored and health
        // stays 4.
        e.Attack(2);
        Assert.Equal(4, e.health);
        BoxCollider cam = Box(e.transform.position);
        cam.tag = "MainCamera";
        Frames(0.05f);
        // With the camera box on the enemy the hit counts: 4 - 2 = 2, with a hit sound, blood
        // particles and the static blood flag.
        e.Attack(2);
        Assert.Equal(2, e.health);
        Assert.True(e.hit1.isPlaying || e.hit2.isPlaying);
        Assert.True(e.bloodParticles.isPlaying && showBlood.blood);
        // A hit stops the agent: the enemy stays put for 0.15 seconds and is back at speed 4 by
        // 0.25.
        Assert.Equal(0, e.ai.speed);
        Vector3 at = e.transform.position;
        Frames(0.15f);
        Assert.Equal(at, e.transform.position);
        Frames(0.1f);
        Assert.Equal(4, e.ai.speed);
        cam.transform.position = Vector3.zero;
        Frame();
        // With the gun active the hit counts even though the camera box has moved away; 2 - 2 = 0
        // kills the enemy, throws the ragdoll at -500 on z and adds one to the kills count.
        e.gun.SetActive(true);
        e.Attack(2);
        Assert.True(e.dead && e.ragdoll.activeSelf);
        Assert.False(e.model.activeSelf || e.hitbox.activeSelf || e.damageDealer.activeSelf);
        Assert.Equal(-500, e.ragdollRigidbody.velocity.z);
        Assert.Equal(1, PlayerPrefs.GetInt("kills"));
        Frame();
        Assert.False(fightingTension.tensionPlay);
    }

    [Fact]
    public void FollowerSendsItsAgentToThePlayerAndTurnsOnlyAboutTheVerticalAxis()
    {
        enemynahaneni f = Make<enemynahaneni>();
        // The expected facings treat the follower as standing at the origin: (3, 5, 4) has the
        // horizontal part (3, 4) of length 5, giving (0.6, 0, 0.8) with the height dropped, and
        // (-4, 0, 3) likewise gives (-0.8, 0, 0.6).
        f.player.position = new Vector3(3, 5, 4);
        Frame();
        Faces(f.enemyLoc, 0.6f, 0.8f);
        f.player.position = new Vector3(-4, 0, 3);
        Frame();
        Assert.Equal(f.player.position, f.ai.destination);
        Faces(f.enemyLoc, -0.8f, 0.6f);
    }

    [Fact]
    public void LookAtPlayerTurnsTheEnemyLevelTowardItsTarget()
    {
        LookAtPlayer l = Make<LookAtPlayer>();
        // The enemy at (0, 1, 0) and the target at (3, 5, 4) differ by (3, 4, 4); dropping y
        // leaves (3, 4), which normalises to (0.6, 0.8).
        l.enemylocation.position = Vector3.up;
        l.target.position = new Vector3(3, 5, 4);
        Frame();
        Faces(l.enemylocation, 0.6f, 0.8f);
    }

    [Fact]
    public void BodyThudsOnLayerThreeEveryTimeForTypeZeroOnceForTypeOne()
    {
        for (int type = 0; type < 2; type++)
        {
            enemyLayOnGround b = Zone<enemyLayOnGround>(new Vector3(0, 0, type * 10));
            b.type = type;
            // This box stays on the body through both rounds, yet no sound plays while the ground
            // is lifted, so only the layer-3 box sets off the thud.
            Box(b.transform.position);
            BoxCollider ground = Box(b.transform.position);
            ground.gameObject.layer = 3;
            for (int i = 0; i < 2; i++)
            {
                // Lifting the ground 5 units ends the overlap and lowering it back starts a new
                // one, so each round is a fresh landing: type 0 sounds on both, type 1 only on the
                // first.
                ground.transform.position = b.transform.position + Vector3.up * 5;
                Frame();
                Assert.False(b.hitGround.isPlaying);
                ground.transform.position = b.transform.position;
                Frame();
                Assert.Equal(i == 0 || type == 0, b.hitGround.isPlaying);
                b.hitGround.Stop();
            }
        }
    }

    [Fact]
    public void FightMusicStartsAtFullVolumeRisesWhileTenseAndFadesAfter()
    {
        fightingTension t = Make<fightingTension>();
        // One frame runs before tension is raised; a second of tension gives full music volume,
        // pitch 1.06 and volume weight 0.1, and a second without it drops the volume to about 0.5
        // and the weight below zero.
        Frame();
        fightingTension.tensionPlay = true;
        Frames(1);
        Assert.True(t.startSound.isPlaying && t.music.isPlaying);
        Assert.Equal(1, t.music.volume);
        Assert.Equal(1.06, t.music.pitch, 2);
        Assert.Equal(0.1, t.volumeFX.weight, 2);
        fightingTension.tensionPlay = false;
        Frames(1);
        Assert.Equal(0.5, t.music.volume, 1);
        Assert.True(t.volumeFX.weight < 0);
    }

    [Fact]
    public void BloodFlagGivesBothPipesAndTheHoodiesSecondSlotBloodyMaterials()
    {
        showBlood s = Make<showBlood>();
        // Putting one material object in both slots lets Assert.Same show exactly which slot gets
        // replaced.
        var cloth = new Material();
        s.hoodie.materials = new[] { cloth, cloth };
        Frame();
        Assert.Same(cloth, s.hoodie.materials[1]);
        showBlood.blood = true;
        Frame();
        Assert.Same(s.bloodyPipe, s.pipe1.material);
        Assert.Same(s.bloodyPipe, s.pipe2.material);
        Assert.Equal(new[] { cloth, s.bloodyHoodie }, s.hoodie.materials);
        // Plain materials put back while the flag is still true stay in place on the next frame,
        // so the bloody materials are applied once and not reapplied every frame.
        s.hoodie.materials = new[] { cloth, cloth };
        Frame();
        Assert.Same(cloth, s.hoodie.materials[1]);
    }
}
