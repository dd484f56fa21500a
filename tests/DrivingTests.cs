/*
 * Checks player driving under keyboard, touch and debug input, and the kart's reaction to ground
 * type, obstacles and a bomb pickup. Driver builds a Player-tagged kart with a child Animator and
 * a PlayerKartContoller, with debug keys on or off; Mph reads the KartController's speed. Tests
 * set input through Input and TCKInput, step the engine, and compare speed, heading and animator
 * values. Engine.Reset starts each test and each HitObstacle call, so the two calls in one test
 * use empty scenes.
 */
using TouchControlsKit;
using UnityEngine;
using Xunit;

public class DrivingTests
{
    static PlayerKartContoller Driver(string name, bool debugKeys, Vector3 position)
    {
        GameObject kart = Scene.Kart(name, "Player", position);
        Scene.Add<Animator>(name + " model").transform.parent = kart.transform;
        var control = kart.AddComponent<PlayerKartContoller>();
        control.useDebugControls = debugKeys;
        return control;
    }

    static float Mph(Component c)
    {
        return c.GetComponent<KartController>().currentMPH;
    }

    [Fact]
    public void KeyboardSpeedsUpAndTurns()
    {
        Engine.Reset();
        PlayerKartContoller control = Driver("Kart", false, Vector3.zero);
        control.raceStarted = true;
        Input.SetAxis("Vertical", 1);
        Input.SetAxis("Horizontal", 1);
        Engine.Run(1);
        Assert.True(Mph(control) > 5);
        Assert.True(control.transform.forward.x > 0.3f);
        var anim = control.GetComponentInChildren<Animator>();
        Assert.Equal(1f, anim.GetFloat("Speed"));
        Assert.Equal(1f, anim.GetFloat("Direction"));
    }

    [Fact]
    public void ThrustWaitsForTheStartAndTouchSchemesReadTheirControls()
    {
        Engine.Reset();
        PlayerKartContoller control = Driver("Kart", false, Vector3.zero);
        var kart = control.GetComponent<KartController>();
        Input.SetAxis("Vertical", 1);
        Input.SetAxis("Horizontal", -1);
        Engine.Frame();
        // Before raceStarted is set, thrust is expected to stay 0 while steering already follows
        // the axis.
        Assert.Equal(0f, kart.Thrust);
        Assert.Equal(-1f, kart.Steering);

        control.raceStarted = true;
        // Each row pairs the thrust and steering touch controls of one scheme, in the same order
        // as the schemes array. The distinct values 0.1, 0.2 and 0.3 show which pair a frame
        // actually read.
        string[,] controls = { { "DPad0", "DPad1" }, { "Joystick0", "Joystick2" }, { "Joystick1", "SteeringWheel0" } };
        var schemes = new[] { PlayerKartContoller.ControlsManage.Pad, PlayerKartContoller.ControlsManage.Sticks, PlayerKartContoller.ControlsManage.Wheel };
        for (int i = 0; i < 3; i++)
        {
            TCKInput.SetAxis(controls[i, 0], "Vertical", 0.1f * (i + 1));
            TCKInput.SetAxis(controls[i, 1], "Horizontal", -0.1f * (i + 1));
        }
        for (int i = 0; i < 3; i++)
        {
            control.controlsManage = schemes[i];
            Engine.Frame();
            // A precision of 4 decimals absorbs float rounding in 0.1 × (i + 1).
            Assert.Equal(0.1f * (i + 1), kart.Thrust, 4);
            Assert.Equal(-0.1f * (i + 1), kart.Steering, 4);
        }
    }

    [Fact]
    public void DebugKeysReachTheKart()
    {
        Engine.Reset();
        PlayerKartContoller plain = Driver("Plain", false, new Vector3(-10, 0, 0));
        PlayerKartContoller debug = Driver("Debug", true, Vector3.zero);
        Transform t = debug.transform;
        // The race has not started, so J is expected not to lift the kart.
        Input.PressKey(KeyCode.J);
        Engine.Run(0.3f);
        Assert.Equal(0f, t.position.y);

        plain.raceStarted = debug.raceStarted = true;
        Input.SetAxis("Vertical", 1);
        Engine.Run(0.5f);
        // Both karts get the same Vertical input, so only the keys differ. P should slow the debug
        // kart below the plain one within 0.2 s, and B should then push it above within 1 s.
        Input.PressKey(KeyCode.P);
        Engine.Run(0.2f);
        Assert.True(Mph(debug) < Mph(plain));
        Input.PressKey(KeyCode.B);
        Engine.Run(1);
        Assert.True(Mph(debug) > Mph(plain));

        // The jump is expected to reach above 0.5 units by 0.3 s and to land back at y 0 by 0.8 s.
        Input.PressKey(KeyCode.J);
        Engine.Run(0.3f);
        Assert.True(t.position.y > 0.5f);
        Assert.True(debug.GetComponentInChildren<Animator>().GetBool("Jump 1"));
        Engine.Run(0.5f);
        Assert.Equal(0f, t.position.y, 3);

        // S should turn the kart to face −z within 1 s and back to +z by 2.1 s. W then briefly
        // yaws it right (forward.x above 0.2 at 0.26 s), and it ends facing straight along +z.
        Input.PressKey(KeyCode.S);
        Engine.Run(1);
        Assert.True(t.forward.z < -0.99f);
        Engine.Run(1.1f);
        Assert.True(t.forward.z > 0.99f);

        Input.PressKey(KeyCode.W);
        Engine.Run(0.26f);
        Assert.True(t.forward.x > 0.2f);
        Engine.Run(2);
        Assert.True(t.forward.z > 0.9999f);
    }

    [Fact]
    public void GroundIsSlowerThanRoad()
    {
        Engine.Reset();
        var karts = new KartController[2];
        string[] grounds = { "Ground", "Road" };
        for (int i = 0; i < 2; i++)
        {
            // Each kart has its own long slab below it, 20 units from the other. After 2 s of full
            // thrust, the kart over Ground must be below 60% of the Road kart's speed.
            Scene.Box(grounds[i], new Vector3(i * 20, -2, 0), new Vector3(10, 1, 1000));
            karts[i] = Scene.Kart("Kart " + i, "Player", new Vector3(i * 20, 0, 0)).GetComponent<KartController>();
            karts[i].gameObject.AddComponent<GroundSurfaces>();
            karts[i].Thrust = 1;
        }
        Engine.Run(2);
        Assert.True(karts[0].currentMPH < karts[1].currentMPH * 0.6f);
    }

    /// <summary>
    /// With drag 0 the kart keeps its speed along +z. The unit side trigger's front at z 0.5 must
    /// cover 1 unit to reach the wall face at z 1.5. That takes 0.2 s at 5 and about 0.07 s at 15,
    /// both within the 0.3 s run.
    /// </summary>
    static GameObject HitObstacle(float speed)
    {
        Engine.Reset();
        GameObject kart = Scene.Kart("Kart", "Player", Vector3.zero);
        kart.GetComponent<Rigidbody>().drag = 0;
        kart.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, speed);
        Scene.Properties(kart);
        var side = Scene.Box("Side", Vector3.zero, Vector3.one, true).AddComponent<CollisionAffection>();
        side.transform.parent = kart.transform;
        side.small_collFx_GO = Scene.Prefab("Small");
        side.big_ColFx_GO = Scene.Prefab("Big");
        Scene.Box("Wall", new Vector3(0, 0, 2), Vector3.one, false, "Obstacle");
        Engine.Run(0.3f);
        return kart;
    }

    [Fact]
    public void ObstacleWigglesSlowKartsAndSpinsFastOnes()
    {
        // A hit at 5 units/s should spawn only the small effect and a wobble. A hit at 15 should
        // spawn only the big effect and leave the kart facing −z 1.2 s in.
        GameObject kart = HitObstacle(5);
        Assert.Equal(1, Scene.Count("Small(Clone)"));
        Assert.Equal(0, Scene.Count("Big(Clone)"));
        Engine.Run(0.2f);
        Assert.True(Mathf.Abs(kart.transform.forward.x) > 0.1f);

        kart = HitObstacle(15);
        Assert.Equal(1, Scene.Count("Big(Clone)"));
        Assert.Equal(0, Scene.Count("Small(Clone)"));
        Engine.Run(0.9f);
        Assert.True(kart.transform.forward.z < -0.9f);
    }

    [Fact]
    public void BombSpawnsSpinFxAndPropertiesFollowTheKart()
    {
        Engine.Reset();
        GameObject kart = Scene.Kart("Kart", "Player", Vector3.zero);
        PlayerProperties properties = Scene.Properties(kart);
        var spin = Scene.Box("Spin", Vector3.zero, Vector3.one, true).AddComponent<SpinEffect>();
        spin.transform.parent = kart.transform;
        spin.spinFxGO = Scene.Prefab("SpinFx");
        // At unit size the bomb at z 0.8 already overlaps the spin trigger at the origin, and the
        // kart moves a further 0.24 units in 0.04 s.
        Scene.Box("Pickups_Bomb", new Vector3(0, 0, 0.8f), Vector3.one);
        kart.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 6);
        // currentLap is static, so this value is expected to show up as the lap text without any
        // checkpoint being passed.
        CheckpointController.currentLap = 2;
        Engine.Run(0.04f);
        Assert.Equal(1, Scene.Count("SpinFx(Clone)"));
        Assert.Equal(kart.GetComponent<KartController>().currentMPH, properties.mph);
        Assert.Equal("2", properties.playerLapsTextUI.text);
    }
}
