/*
 * Builds the game's scene in its constructor. It gives each object its components and sets their
 * non-public reference fields by reflection. Afterwards Hit makes the ball collide with a pickup
 * or the planet and runs one frame, and Status reads the scene back as text lines. The touched set
 * they share decides which pickups Status lists as shrinking.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The game's scene as Unity would load it: its objects, their components and the serialized
/// fields wired as the Inspector would.
/// </summary>
public class GameScene
{
    public readonly GameObject Planet = new GameObject("Planet");
    public readonly GameObject Player = new GameObject("Player");
    public readonly GameObject Pivot = new GameObject("PlayerPivitPOint");
    public readonly Camera[] Cameras = new Camera[3];
    public readonly GameObject Ads = new GameObject("Ads");

    public GameScene()
    {
        Planet.AddComponent<Slowrotate>();
        Planet.AddComponent<Collider>();

        Player.transform.position = new Vector3(0, 10, 0);
        Player.AddComponent<Rigidbody>();
        Player.AddComponent<AudioSource>();
        Player.AddComponent<Collider>();
        var player = Player.AddComponent<PlayerControll>();
        // Named so that a GUI draw of this texture is recorded as texture smile rather than
        // (unnamed).
        player.textureSmile = new Texture2D(1, 1, TextureFormat.ARGB32, false) { name = "smile" };

        var pivot = Pivot.AddComponent<PlayerPivitPOint>();
        Wire(pivot, "playerTransform", Player.transform, "planetTransform", Planet.transform);

        for (int i = 0; i < 3; i++)
        {
            var camera = new GameObject("Camera " + (i + 1));
            camera.transform.position = new Vector3(0, 30 + 20 * i, 0);
            Cameras[i] = camera.AddComponent<Camera>();
            camera.AddComponent<DROPABLE_RecalculateCameraMatrixForAndroidScreenAutorotate>();
        }
        Wire(Cameras[0].gameObject.AddComponent<CameraMove>(), "playerTransform", Player.transform, "planetTransform", Planet.transform);
        Wire(player, "palnetTransform", Planet.transform, "cameraTr", Cameras[0].transform,
            "camera1", Cameras[0], "camera2", Cameras[1], "camera3", Cameras[2]);

        var energy = new GameObject("energy");
        energy.AddComponent<Collider>();
        // Pickups finds objects by this exact name, so renaming it hides the pickup from Hit and
        // Status.
        Wire(energy.AddComponent<EnergyControll>(), "palnetTransform", Planet.transform, "playerTransform", Player.transform);

        Ads.AddComponent<DROPABLE_ShowInterstitionalWithIntervar>();
        Ads.AddComponent<DROPABLE_ShowInterstitionalOnlyIfLoaded>();
        Ads.AddComponent<NS_AdMobVelvavel.NS_API.DROPABLE_SowHideAdMobBaner>();
        Ads.AddComponent<PathtogoogleplayservicesinAndroidSDK>();
    }

    // Sets serialized fields by name, as the Inspector does: name, value, name, value...
    static void Wire(Component component, params object[] fieldsAndValues)
    {
        // Reads name, value pairs. An odd count throws IndexOutOfRangeException. A name the type
        // does not declare makes GetField return null, so SetValue then throws
        // NullReferenceException.
        for (int i = 0; i < fieldsAndValues.Length; i += 2)
            component.GetType().GetField((string)fieldsAndValues[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .SetValue(component, fieldsAndValues[i + 1]);
    }

    // The pickups that still run their EnergyControll.
    public List<GameObject> Pickups =>
        PlayerLoop.Objects.Where(o => o.name == "energy" && o.GetComponent<EnergyControll>() != null).ToList();

    // The pickups the ball has touched: they shrink. A clone of a shrinking pickup copies its scale, not its shrinking.
    readonly HashSet<GameObject> touched = new HashSet<GameObject>();

    // The ball touches the newest live pickup not yet touched, or the planet (not named energy); one frame.
    public void Hit(bool other)
    {
        // With other, the planet is chosen even if it was touched before. Otherwise the choice is
        // the last untouched pickup in PlayerLoop.Objects order, so repeated hits work back
        // through older pickups until none is left.
        var target = other ? Planet : Pickups.LastOrDefault(p => !touched.Contains(p));
        if (target == null)
            throw new ArgumentException("no live, unshrinking energy pickup to touch");
        // Nothing removes entries, so each pickup is hit at most once.
        touched.Add(target);
        Player.SendMessage("OnCollisionEnter", new Collision(target.GetComponent<Collider>()));
        PlayerLoop.Frame();
    }

    public IEnumerable<string> Status()
    {
        var ball = Player.transform;
        var body = Player.GetComponent<Rigidbody>();
        float distance = (ball.position - Planet.transform.position).magnitude;
        var pickups = Pickups;
        // The camera with the greatest depth, as a 1-based number. OrderByDescending is stable, so
        // on a tie the lower index wins: depths 0, 1, 1 give camera 2.
        int onTop = Array.IndexOf(Cameras, Cameras.OrderByDescending(c => c.depth).First()) + 1;
        yield return "ball: position " + ball.position + ", velocity " + body.velocity + ", scale " + ball.localScale.x + ", mass " + body.mass + ", angular velocity " + body.angularVelocity;
        yield return "gravity " + Physics.gravity;
        yield return "on top: camera " + onTop;
        // A pickup counts when its distance over the ball's is within 0.001 of 1.05: with the ball
        // 10 away, 10.5 counts and 10.52 does not. With the ball at the planet's centre the ratio
        // is infinite or NaN and none counts.
        yield return "energy: " + pickups.Count + " live, cap " + EnergyControll.maxBallsCount + "; at 1.05x the ball's distance: "
            + pickups.Count(p => Math.Abs((p.transform.position - Planet.transform.position).magnitude / distance - 1.05f) < 0.001f)
            + "; shrinking: [" + string.Join(", ", pickups.Where(touched.Contains).Select(p => p.transform.localScale.x.ToString("0.00"))) + "]";
        yield return "pivot " + Pivot.transform.position + ", right " + Pivot.transform.right + ", up " + Pivot.transform.up
            + ", height above the ball " + (Pivot.transform.position - ball.position).magnitude.ToString("0.00");
        // The rotation angle is 2·acos(|w|). The absolute value treats q and -q as one rotation,
        // and Min stops rounding above 1 from making Acos return NaN; for example, w = 0.7071
        // gives 90.00 degrees.
        yield return "planet rotation " + (2 * Math.Acos(Math.Min(1, Math.Abs(Planet.transform.rotation.w))) * 180 / Math.PI).ToString("0.00") + " degrees";
        yield return "camera 1 at " + Cameras[0].transform.position + ", projection: m00 " + Cameras[0].projectionMatrix[0, 0].ToString("0.000") + ", m11 " + Cameras[0].projectionMatrix[1, 1].ToString("0.000");
    }
}
