/*
 * Runs the car, side barriers, obstacles, enemy car and timed chase sequence through simulated
 * frames and checks steering flags, health, sounds and scene loads. Car() builds the player car
 * and runs one frame before a test presses keys. Keys pressed with Engine.Press are held across
 * the following frames until Engine.Release, so several frames can run with a key down. The long
 * test bounds enemy spawns and scene events by the seconds elapsed in Frames.
 */
using UnityEngine;
using Xunit;

public class DrivingTests : Scene
{
    /// <summary>
    /// Counts Awake calls; added to the inactive enemyT3 template, it counts the enemies spawned
    /// from it, and the template itself adds nothing while it stays inactive.
    /// </summary>
    class Spawned : MonoBehaviour
    {
        public static int n;
        void Awake() => n++;
    }

    static driving Car()
    {
        driving d = Make<driving>();
        d.tag = "Player";
        d.gameObject.AddComponent<BoxCollider>();
        d.carDoorScreech.Play();
        Frame();
        return d;
    }

    /// <summary>
    /// True only when the wheel, camera and car animators all hold the same steering flag.
    /// </summary>
    static bool Steers(driving d, string way) =>
        d.wheelAnim.GetBool(way) && d.camAnim.GetBool(way) && d.carAnim.GetBool(way);

    [Fact]
    public void ASteersLeftDRightAndBothOrNoneCenter()
    {
        driving d = Car();
        Engine.Press(KeyCode.A);
        Frame();
        Assert.Equal("left", d.direction);
        Assert.True(Steers(d, "left"));
        // One frame of left steering moves x by +20/60 ≈ 0.333, a lateral speed of 20 units per
        // second; with both keys down the car centres, and releasing A steers right, bringing x
        // back to 0.
        Assert.Equal(20f / 60, d.transform.position.x, 3);
        Engine.Press(KeyCode.D);
        Frame();
        Assert.Equal("center", d.direction);
        Assert.True(Steers(d, "center"));
        Engine.Release(KeyCode.A);
        Frame();
        Assert.Equal("right", d.direction);
        Assert.True(Steers(d, "right"));
        Assert.Equal(0, d.transform.position.x, 3);
        Engine.Release(KeyCode.D);
        Frame();
        Assert.Equal("center", d.direction);
    }

    [Fact]
    public void SteeringIntoASideBarrierScrapesUntilTheCarLeavesIt()
    {
        driving d = Car();
        carSideBarriers b = Zone<carSideBarriers>(default);
        Frame();
        Frame();
        Engine.Press(KeyCode.A);
        Frame();
        Frame();
        // Two frames against the left barrier cost 0.51 in all, 10 - 0.5 - 0.01 = 9.49, and the
        // car stays at x 0, blocked.
        Assert.Equal(10 - 0.5f - 0.01f, d.carHealth, 4);
        Assert.True(d.carHit.isPlaying && d.carDoorScreech.isPlaying);
        Assert.Equal(-0.6f, d.carDoorScreech.panStereo);
        Assert.True(d.carShake.GetBool("shakeStronger"));
        Assert.Equal(0, d.transform.position.x);
        // Moving the barrier 50 units away ends the overlap, clears blockLeft and stops the
        // screech; side 1 then repeats the scrape on the right, with the pan at +0.6 instead of
        // -0.6.
        b.transform.position = new Vector3(50, 0, 0);
        Frame();
        Assert.False(carSideBarriers.blockLeft);
        Assert.False(d.carDoorScreech.isPlaying);
        Engine.Release(KeyCode.A);
        b.side = 1;
        b.transform.position = d.transform.position;
        Frame();
        Engine.Press(KeyCode.D);
        Frame();
        Frame();
        Assert.Equal(0.6f, d.carDoorScreech.panStereo);
        Assert.True(d.carDoorScreech.isPlaying);
    }

    [Fact]
    public void AnObstacleHitCostsOneAndAHalfAndTheFinishNothing()
    {
        driving d = Car();
        carObstacle o = Zone<carObstacle>(default);
        // The obstacle's rb object starts off; a hit turns it on, hides the obstacle and costs 1.5
        // (10 to 8.5). Where a Finish-tagged collider sits on the obstacle, the obstacle still
        // breaks but the car takes no damage.
        o.rb.SetActive(false);
        Frame();
        Assert.True(o.rb.activeSelf);
        Assert.False(o.gameObject.activeSelf);
        Assert.Equal(8.5f, d.carHealth);
        Assert.True(d.carHit.isPlaying);
        Assert.True(d.pixelScreen.GetBool("shake"));
        carObstacle f = Zone<carObstacle>(new Vector3(50, 0, 0));
        f.rb.SetActive(false);
        new GameObject { tag = "Finish" }.AddComponent<BoxCollider>().transform.position = f.transform.position;
        Frame();
        Assert.True(f.rb.activeSelf);
        Assert.Equal(8.5f, d.carHealth);
    }

    [Fact]
    public void TheTimelineSpawnsEnemiesForFortySecondsThenDrivesOffToKonec()
    {
        Spawned.n = 0;
        driving d = Car();
        d.enemyT3.SetActive(false);
        d.enemyT3.AddComponent<Spawned>();
        d.pauseBlocker.SetActive(false);
        d.blackbars.SetActive(false);
        d.lastObst.SetActive(false);
        d.carAmb.Play();
        // No enemy spawns in the first 4.9 seconds; by 45.1 seconds 20 to 80 have spawned and the
        // target car has pulled ahead past z 9.
        Frames(4.9f);
        Assert.Equal(0, Spawned.n);
        Assert.Equal(0, d.targetCar.transform.position.z);
        Frames(40.2f);
        Assert.InRange(Spawned.n, 20, 80);
        Assert.True(d.targetCar.transform.position.z > 9);
        Assert.True(d.driveAway && d.driveoff.isPlaying && d.pauseBlocker.activeSelf && d.blackbars.activeSelf);
        // 11.5 seconds on, health is 999, the music is silent, the last obstacle is up and the
        // target car is gone; three more seconds bring the instant fade, and konec is then
        // expected to load with a 4.9-second delay.
        Frames(11.5f);
        Assert.Equal(999, d.carHealth);
        Assert.Equal(0, d.music.volume);
        Assert.True(d.lastObst.activeSelf);
        Assert.False(d.targetCar.activeSelf);
        Frames(3);
        Assert.Equal("instantIn", blackscreen.fading);
        Assert.False(d.carAmb.isPlaying);
        LoadsAfter("konec", 4.9f);
    }

    [Fact]
    public void NoHealthLeftCrashesAndLoadsNehodaAfterFourSeconds()
    {
        driving d = Car();
        d.music.Play();
        // Zero health crashes on the next frame: crash sound, music stopped, instant fade and
        // nehoda after 4 seconds.
        d.carHealth = 0;
        Frame();
        Assert.True(d.carCrash.isPlaying);
        Assert.False(d.music.isPlaying);
        Assert.Equal("instantIn", blackscreen.fading);
        LoadsAfter("nehoda", 4f);
    }

    [Fact]
    public void TheEnemyCarDodgesAwayFromTheFinishByTheFence()
    {
        moveEnemyCar m = Zone<moveEnemyCar>(default);
        // The fence starts 50 units away; with the Finish collider at the origin the car slides
        // past x 3 with the left flag, moving the fence onto it sends the car below x 0 with the
        // right flag, and side 1 flips that back.
        moveEnemyCarFence f = Zone<moveEnemyCarFence>(new Vector3(0, 0, 50));
        Transform car = m.targetCar.transform;
        var finish = new GameObject { tag = "Finish" };
        finish.AddComponent<BoxCollider>();
        Frames(0.5f);
        Assert.True(car.position.x > 3);
        Assert.True(m.carAnim.GetBool("left"));
        f.transform.position = default;
        Frames(1);
        Assert.True(car.position.x < 0);
        Assert.True(m.carAnim.GetBool("right"));
        m.side = f.side = 1;
        Frames(1);
        Assert.True(car.position.x > 0);
        Assert.True(m.carAnim.GetBool("left"));
        // Moving the Finish collider away sets the car's flag back to center.
        finish.transform.position = new Vector3(50, 0, 0);
        Frame();
        Assert.True(m.carAnim.GetBool("center"));
    }
}
