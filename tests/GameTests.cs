/*
 * Plays the game scene frame by frame and checks the rules it keeps: torque from keys and touch
 * zones, gravity toward the planet, the speed cut, growth from pickups and the caps that follow
 * from it, which camera is on top, the smile fade, the HUD, quitting, pickup cloning, the pivot,
 * the planet's spin and the projection. Each test builds a fresh scene through Game.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static Engine;

public class GameTests
{
    static Vector3 Spin(GameScene scene) => scene.Player.GetComponent<Rigidbody>().angularVelocity;

    [Fact]
    public void KeysTorqueTheBallAroundThePivotAxes()
    {
        var scene = Game();
        Run();
        var pivot = scene.Pivot.transform;
        var keys = new[] { (KeyCode.W, pivot.right), (KeyCode.S, -pivot.right), (KeyCode.A, pivot.up), (KeyCode.D, -pivot.up) };
        foreach (var (key, axis) in keys)
        {
            var before = Spin(scene);
            // The key is held for two frames and released before the next one, so each delta
            // belongs to a single key.
            PlayerLoop.SetKeys(key);
            Run(2);
            PlayerLoop.SetKeys();
            Near(axis * 200, Spin(scene) - before);
        }
    }

    [Fact]
    public void TouchesInTheBottomStripPressTheFourZonesAndAboveItNothing()
    {
        var scene = Game();
        Run();
        var pivot = scene.Pivot.transform;
        // The x values are the centres of the four 320-wide strips of the 1280 screen. Unity
        // counts touch positions from the bottom, so y = 50 falls in the boxes drawn at GUI y 700
        // to 800, while y = 700 lies above them and must add nothing.
        var zones = new[] { (160f, 50f, pivot.up), (480f, 50f, pivot.right), (800f, 50f, -pivot.right), (1120f, 50f, -pivot.up), (160f, 700f, Vector3.zero) };
        foreach (var (x, y, axis) in zones)
        {
            var before = Spin(scene);
            PlayerLoop.SetTouches(new Touch { position = new Vector2(x, y), phase = TouchPhase.Stationary });
            Run();
            PlayerLoop.SetTouches();
            Run();
            Near(axis * 100, Spin(scene) - before);
        }
    }

    [Fact]
    public void GravityPointsFromTheBallToThePlanetCentre()
    {
        var scene = Game();
        scene.Player.transform.position = new Vector3(30, 0, 40);
        Run();
        // (30, 0, 40) has length 50, so the unit direction back to the origin is (−0.6, 0, −0.8).
        Near(new Vector3(-0.6f, 0, -0.8f), Physics.gravity);
    }

    [Fact]
    public void AboveSpeedFourTheVelocityIsCutBy30Percent()
    {
        var scene = Game();
        var body = scene.Player.GetComponent<Rigidbody>();
        body.velocity = new Vector3(0, 5, 0);
        Run(2);
        // 5 × 0.7 = 3.5 after the first frame; the second frame leaves it as it is, since 3.5 is
        // not above 4.
        Near(new Vector3(0, 3.5f, 0), body.velocity);
    }

    [Fact]
    public void TouchingEnergyGrowsTheBallAndTouchingAnythingElseDoesNot()
    {
        var scene = Game();
        Run(102);
        var pickup = scene.Pickups.Last();
        // Hit(false) touches the last pickup, which then shrinks; the later Hit(true) touches
        // something else and must leave scale and mass where they are.
        scene.Hit(false);
        var ball = scene.Player;
        Assert.Equal(2.1f, ball.transform.localScale.x, 4);
        Assert.Equal(1.6f, ball.GetComponent<Rigidbody>().mass, 4);
        Near(-0.7f, scene.Cameras[0].transform.localPosition.z);
        Assert.True(ball.GetComponent<AudioSource>().isPlaying);
        Assert.Equal(10, EnergyControll.maxBallsCount);
        Assert.True(pickup.transform.localScale.x < 1);

        scene.Hit(true);
        Assert.Equal(2.1f, ball.transform.localScale.x, 4);
        Assert.Equal(1.6f, ball.GetComponent<Rigidbody>().mass, 4);
    }

    [Fact]
    public void TheCapFollowsTheScaleAndAbove100EachPickupCountsTwice()
    {
        var scene = Game();
        Run(102);
        var ball = scene.Player.transform;
        foreach (var (scale, cap) in new[] { (4f, 20), (9f, 30), (100f, 30) })
        {
            ball.localScale = new Vector3(scale, scale, scale);
            scene.Hit(false);
            Assert.Equal(cap, EnergyControll.maxBallsCount);
        }
        Assert.Equal(102.2f, ball.localScale.x, 3);
        // Three pickups added 100, 100 and 300 to the torque of 5000.
        var body = scene.Player.GetComponent<Rigidbody>();
        body.angularVelocity = Vector3.zero;
        PlayerLoop.SetKeys(KeyCode.W);
        Run();
        // One frame of W: by the stub's AddTorque, a torque of 5500 adds 5500 × fixedDeltaTime /
        // mass to the zeroed angular velocity.
        Near(5500 * Time.fixedDeltaTime / body.mass, body.angularVelocity.magnitude);
    }

    [Fact]
    public void TheCameraOnTopFollowsTheBallsScale()
    {
        var scene = Game();
        foreach (var (scale, top) in new[] { (20f, 0), (21f, 1), (151f, 2) })
        {
            scene.Player.transform.localScale = new Vector3(scale, scale, scale);
            Run();
            // Exactly one camera may sit at depth 0: camera 0 at scale 20, camera 1 at 21 and
            // camera 2 at 151.
            Assert.Equal(new[] { top }, Enumerable.Range(0, 3).Where(i => scene.Cameras[i].depth == 0));
        }
    }

    [Fact]
    public void PastScale98TheSmileShowsAndFadesOutOver1000Steps()
    {
        var scene = Game();
        scene.Player.transform.localScale = new Vector3(98, 98, 98);
        Run();
        Assert.DoesNotContain(PlayerLoop.Draws, d => d.texture == "smile");
        scene.Player.transform.localScale = new Vector3(99, 99, 99);
        Run(500);
        // Halfway through the 1000-step fade the alpha is 0.5, and the boxes stay opaque, so the
        // fade must not reach them; 1010 frames in, the smile is gone.
        Assert.Equal(0.5f, PlayerLoop.Draws.Single(d => d.texture == "smile").alpha, 2);
        Assert.All(PlayerLoop.Draws.Where(d => d.call == "Box"), d => Assert.Equal(1f, d.alpha));
        Run(510);
        Assert.DoesNotContain(PlayerLoop.Draws, d => d.texture == "smile");
    }

    [Fact]
    public void TheHudShowsTheScaleAndFourBoxesAlongTheBottom()
    {
        Game();
        Run(2);
        var hud = PlayerLoop.Draws.Take(5).Select(d => d.ToString());
        // Each box is a quarter of the 1280 width and fills the bottom 100 of the 800 height,
        // while the label spans the whole screen.
        Assert.Equal(new[]
        {
            "Label [0,0 1280x800] \"1\" font 20",
            "Box [0,700 320x100] \"Left\" font 20",
            "Box [320,700 320x100] \"Up\" font 20",
            "Box [640,700 320x100] \"Down\" font 20",
            "Box [960,700 320x100] \"Right\" font 20",
        }, hud);
    }

    [Fact]
    public void EscapeQuitsAndDestroysTheAds()
    {
        Game();
        Run();
        PlayerLoop.SetKeys(KeyCode.Escape);
        var output = Run();
        Assert.True(PlayerLoop.QuitRequested);
        Assert.Contains("[ads] banner destroyed", output);
        Assert.Contains("[ads] interstitial destroyed", output);
    }

    [Fact]
    public void PickupsSpinAndCloneUpToTheCapAndATouchedOneShrinksAway()
    {
        var scene = Game();
        var planet = scene.Planet.transform.position;
        float distance = (scene.Player.transform.position - planet).magnitude;
        Run(100);
        Assert.Single(scene.Pickups);
        Run();
        var clone = scene.Pickups.Last();
        var turn = clone.transform.rotation;
        Run();
        Assert.NotEqual(turn, clone.transform.rotation);
        Assert.Equal(2, scene.Pickups.Count);

        scene.Hit(false);
        Run(5);
        // Eleven pickups is the most the test expects after the hit; every pickup except the first
        // must lie 5% further from the planet than the ball started.
        Assert.Equal(8, scene.Pickups.Count);
        Run(10);
        Assert.Equal(11, scene.Pickups.Count);
        Assert.All(scene.Pickups.Skip(1), p => Near(distance * 1.05f, (p.transform.position - planet).magnitude));

        // Counted from the hit, the touched clone still has its script at 95 frames and is
        // destroyed by 105, and another pickup takes its place, so the count stays 11.
        Run(80);
        Assert.NotNull(clone.GetComponent<EnergyControll>());
        Run(10);
        Assert.Null(clone.GetComponent<EnergyControll>());
        Assert.Equal(11, scene.Pickups.Count);
        Assert.DoesNotContain(clone, scene.Pickups);
    }

    [Fact]
    public void ThePivotStaysTenAboveTheBallLookingAtIt()
    {
        var scene = Game();
        foreach (var ball in new[] { new Vector3(0, 10, 0), new Vector3(6, 0, -8), new Vector3(0, -10, 0) })
        {
            scene.Player.transform.position = ball;
            Run();
            var pivot = scene.Pivot.transform;
            // Each ball position is 10 from the origin, so ball × 2 puts the pivot 10 further out
            // on the same line, with its forward axis pointing back at the ball.
            Near(ball * 2, pivot.position);
            Near(-ball.normalized, pivot.rotation * new Vector3(0, 0, 1));
        }
    }

    [Fact]
    public void ThePlanetTurnsAPointZeroFiveDegreesAStep()
    {
        var scene = Game();
        Run(200);
        // 200 steps of 0.05° make 10°; only the y components are compared.
        Near(Quaternion.Euler(0, 10, 0).y, scene.Planet.transform.rotation.y);
    }

    [Fact]
    public void TheProjectionFollowsTheOrientationOnceTheSizeMatches()
    {
        var scene = Game();
        Run();
        float cot = 1 / MathF.Tan(MathF.PI / 6);
        Func<(float, float)> diagonal = () => (scene.Cameras[0].projectionMatrix[0, 0], scene.Cameras[0].projectionMatrix[1, 1]);
        // cot = 1 / tan 30° for the 60° field of view; in landscape, [0,0] is cot × 800 / 1280 and
        // [1,1] is cot.
        Assert.Equal((cot * 800 / 1280, cot), diagonal(), Tolerance);

        // Portrait on a landscape-sized screen keeps the old matrix; only 800 × 1280 switches the
        // diagonal, and the new matrix stays when the size goes back to 1280 × 800.
        PlayerLoop.SetScreen(1280, 800, ScreenOrientation.Portrait);
        Run();
        Assert.Equal((cot * 800 / 1280, cot), diagonal(), Tolerance);
        PlayerLoop.SetScreen(800, 1280, ScreenOrientation.Portrait);
        Run();
        Assert.Equal((cot, cot * 800 / 1280), diagonal(), Tolerance);
        PlayerLoop.SetScreen(1280, 800, ScreenOrientation.Portrait);
        Run();
        Assert.Equal((cot, cot * 800 / 1280), diagonal(), Tolerance);
    }

    /// <summary>
    /// Two pairs count as equal when both parts differ by less than 0.001.
    /// </summary>
    static readonly System.Collections.Generic.IEqualityComparer<(float, float)> Tolerance =
        System.Collections.Generic.EqualityComparer<(float, float)>.Create((a, b) => MathF.Abs(a.Item1 - b.Item1) < 1e-3f && MathF.Abs(a.Item2 - b.Item2) < 1e-3f);
}
