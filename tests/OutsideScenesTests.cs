/*
 * Builds, for each script that no scene holds, the objects and references that script needs. Each
 * test then runs the engine's frame loop for a set number of steps and checks positions, angles,
 * flags and texts. Every test starts with Fresh.Start, because all tests share one static world
 * and one prefs file. Make creates an object at a position and adds one component. Set, from
 * Program, hands parts to a script under the member name given. Input is driven by writing Input's
 * axes, touches and mouse fields before each Engine.Run.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Vehicles.Aeroplane;
using Xunit;
using static Program;

// The scripts that are in no scene, each built as a scene would hold it.
public class OutsideScenesTests
{
    /// <summary>
    /// The position is set before the component is added, so the Awake that AddComponent sends at
    /// once already sees where the object stands.
    /// </summary>
    static T Make<T>(string name, Vector3 position = default(Vector3)) where T : Component
    {
        GameObject go = new GameObject(name);
        go.transform.position = position;
        return go.AddComponent<T>();
    }

    /// <summary>
    /// Mathf.DeltaAngle from 0 turns a 0 to 360 euler angle into its -180 to 180 form, so 357
    /// compares as -3 and 270 as -90.
    /// </summary>
    static float Signed(float angle) { return Mathf.DeltaAngle(0, angle); }

    static void Near(Vector3 expected, Vector3 actual)
    {
        Assert.True(Vector3.Distance(expected, actual) < 0.01f, "expected " + expected + ", got " + actual);
    }

    // A plane at height 10 with four propellers, gear, wheels, the warning UI and a main camera.
    static AirplaneController Airplane(out Scrollbar throttle, out Propeller[] propellers, out Text warning)
    {
        GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        camera.AddComponent<AudioSource>();
        throttle = Make<Scrollbar>("Throttle");
        warning = Make<Text>("Warning");
        AirplaneController plane = Make<AirplaneController>("Airplane", new Vector3(0, 10, 0));
        // Gravity is off, so the plane's height changes only through what its scripts do.
        plane.gameObject.AddComponent<Rigidbody>().useGravity = false;
        Make<Animator>("Gear").transform.parent = plane.transform;
        GameObject wheels = new GameObject("Wheels");
        wheels.transform.parent = plane.transform;
        // The wheel sits 2 below the plane's centre, under the Wheels object that becomes the
        // controller's rootCollider.
        Make<WheelCollider>("Wheel", new Vector3(0, 8, 0)).transform.parent = wheels.transform;
        propellers = new Propeller[4];
        for (int i = 0; i < 4; i++)
        {
            propellers[i] = Make<Propeller>("Propeller" + i, new Vector3(i - 1.5f, 10, 1));
            propellers[i].gameObject.AddComponent<AudioSource>();
            propellers[i].transform.parent = plane.transform;
            // Each value goes into the script's member of the given name, so the test wires up the
            // references a scene would supply.
            Set(propellers[i], "mThrottle", throttle);
            Set(propellers[i], "m_Propeller1", new GameObject("Blade1").transform);
            Set(propellers[i], "m_Propeller2", new GameObject("Blade2").transform);
        }
        Set(plane, "m_Scrollbar", throttle);
        Set(plane, "m_Propeller", propellers);
        Set(plane, "rootCollider", wheels);
        Set(plane, "tWarning", warning);
        Set(plane, "arWarning", Make<Animator>("WarningPanel"));
        return plane;
    }

    [Fact]
    public void FullThrottleReadiesPropellersAndPushesAirplaneForward()
    {
        Fresh.Start();
        AirplaneController plane = Airplane(out Scrollbar throttle, out Propeller[] propellers, out _);
        // A yaw of 90 turns the plane's forward from +z to +x, so the thrust checks below read
        // velocity.x and expect z to stay 0.
        plane.transform.eulerAngles = new Vector3(0, 90, 0);
        Engine.Run(5);
        // With the throttle still at 0, no propeller counts as ready after 5 runs.
        Assert.All(propellers, p => Assert.False(p.ready));

        throttle.value = 1;
        propellers[0].SetSpeed(30);
        Engine.Run(1);
        // From a set speed of 30, one run is expected to add 1. After 60 more runs every propeller
        // should stand at 40, so the speed stops climbing there.
        Assert.Equal(31, propellers[0].GetSpeed());
        Engine.Run(60);
        Assert.All(propellers, p => Assert.True(p.ready));
        Assert.All(propellers, p => Assert.Equal(40, p.GetSpeed()));
        Vector3 velocity = plane.GetComponent<Rigidbody>().velocity;
        Assert.True(velocity.x > 20, "velocity " + velocity);
        Assert.Equal(0, velocity.z, 0.001);
        // forceForward is expected to equal the plane's speed along its forward axis.
        Assert.Equal(velocity.x, plane.forceForward, 0.001);
    }

    [Fact]
    public void PitchAndBankButtonsTurnAirplaneAndCenterLevelsIt()
    {
        Fresh.Start();
        AirplaneController plane = Airplane(out _, out _, out _);
        Engine.Run(1);
        // Holding both raise buttons for 50 runs should leave pitch and bank at 3 degrees and the
        // heading below -2.5.
        plane.IncreaseX();
        plane.IncreaseZ();
        Engine.Run(50);
        Vector3 e = plane.transform.eulerAngles;
        Assert.Equal(3, Signed(e.x), 0.1);
        Assert.Equal(3, Signed(e.z), 0.1);
        Assert.True(Signed(e.y) < -2.5f, "heading " + e.y);

        // Each Un call releases the button it names. The opposite pair is then held for 100 runs
        // and should end at -3 on both axes.
        plane.UnIncreaseX();
        plane.UnIncreaseZ();
        plane.DecreaseX();
        plane.DecreaseZ();
        Engine.Run(100);
        plane.UnDecreaseX();
        plane.UnDecreaseZ();
        e = plane.transform.eulerAngles;
        Assert.Equal(-3, Signed(e.x), 0.1);
        Assert.Equal(-3, Signed(e.z), 0.1);

        // Center is expected to bring pitch and bank back to 0 within 300 runs and to keep the
        // heading reached so far.
        plane.Center();
        Engine.Run(300);
        Vector3 level = plane.transform.eulerAngles;
        Assert.Equal(0, Signed(level.x), 0.01);
        Assert.Equal(0, Signed(level.z), 0.01);
        Assert.Equal(Signed(e.y), Signed(level.y), 0.01);
    }

    [Fact]
    public void GearFollowsHeightAndObstacleAheadShowsWarning()
    {
        Fresh.Start();
        AirplaneController plane = Airplane(out _, out _, out Text warning);
        // The Gear Animator is the first one among the plane's children. The WarningPanel Animator
        // is a separate root object, so this lookup does not reach it.
        Animator gear = plane.GetComponentInChildren<Animator>();
        int open = Animator.StringToHash("open");
        Engine.Run(2);
        // At height 10 the open flag is set, at 50 it is cleared, and back at 10 it is set again.
        Assert.True(gear.GetBool(open));
        plane.transform.position = new Vector3(0, 50, 0);
        Engine.Run(1);
        Assert.False(gear.GetBool(open));
        plane.transform.position = new Vector3(0, 10, 0);
        Engine.Run(1);
        Assert.True(gear.GetBool(open));
        Assert.Equal("", warning.text);

        // A box 10 wide stands 500 along +z, the unrotated plane's forward, at the plane's own
        // height.
        Collider hill = Make<Collider>("Hill", new Vector3(0, 10, 500));
        hill.size = new Vector3(10, 10, 10);
        Animator panel = GameObject.Find("WarningPanel").GetComponent<Animator>();
        int on = Animator.StringToHash("on");
        // The warning text is expected after one run, but the panel's on flag only after the next.
        Engine.Run(1);
        Assert.Equal("There is something in front of the object!", warning.text);
        Engine.Run(1);
        Assert.True(panel.GetBool(on));
        // The alarm sound is looked up on an object with the default name, which the test expects
        // the controller to have made. The camera's AudioSource is on a named object, so it is not
        // counted.
        AudioSource sound = Assert.Single(GameObject.Find("New Game Object").GetComponents<AudioSource>());
        Assert.True(sound.isPlaying);

        // Once the hill is removed, 150 runs must clear the panel flag and stop the sound.
        Object.Destroy(hill.gameObject);
        Engine.Run(150);
        Assert.False(panel.GetBool(on));
        Assert.False(sound.isPlaying);
    }

    [Fact]
    public void BattlecraftFliesForwardTurnsWithAxesAndStaysAboveTerrain()
    {
        Fresh.Start();
        Make<Terrain>("Terrain");
        Battlecraft craft = Make<Battlecraft>("Battlecraft", new Vector3(0, 10, 0));
        Engine.Run(50);
        // With no input, the craft should move 90 along +z in 50 runs without changing height.
        Near(new Vector3(0, 10, 90), craft.transform.position);

        Input.axes["Vertical"] = 1;
        Engine.Run(40);
        // Full vertical input for 40 runs should pitch the craft by 40 degrees and leave its
        // height at the terrain's 0.
        Assert.Equal(40, Signed(craft.transform.eulerAngles.x), 0.01);
        Assert.Equal(0, craft.transform.position.y, 0.001);

        Input.axes["Vertical"] = 0;
        Input.axes["Horizontal"] = 1;
        Engine.Run(10);
        // Full horizontal input for 10 runs should roll the craft to -10 degrees, still at height
        // 0.
        Assert.Equal(-10, Signed(craft.transform.eulerAngles.z), 0.01);
        Assert.Equal(0, craft.transform.position.y, 0.001);
    }

    [Fact]
    public void PlaneThrottleFromVerticalAxisDrivesItForward()
    {
        Fresh.Start();
        GameObject go = new GameObject("Plane");
        Rigidbody body = go.AddComponent<Rigidbody>();
        body.useGravity = false;
        // The AeroplaneController and the Plane script share one body. Half vertical input for 51
        // runs should give a velocity of 20 along +z.
        go.AddComponent<AeroplaneController>();
        go.AddComponent<Plane>();
        Input.axes["Vertical"] = 0.5f;
        Engine.Run(51);
        Near(new Vector3(0, 0, 20), body.velocity);
    }

    [Fact]
    public void TouchShiftsPlaneSidewaysAndCameraLooksAtTarget()
    {
        Fresh.Start();
        TouchAndRotate plane = Make<TouchAndRotate>("Plane");
        plane.m_IsPlane = true;
        TouchAndRotate camera = Make<TouchAndRotate>("Camera");
        camera.m_IsCamera = true;
        Transform target = new GameObject("Target").transform;
        target.position = new Vector3(10, 0, 10);
        Set(camera, "m_Target", target);
        // A touch that has just begun should leave the plane in place while the camera turns to
        // the target. Seen from the origin, (10, 0, 10) lies at a yaw of 45 degrees, and the
        // camera should end up 100 from it.
        Input.touches = new[] { new Touch { phase = TouchPhase.Began, deltaPosition = new Vector2(10, 0) } };
        Engine.Run(1);
        Assert.Equal(Vector3.zero, plane.transform.position);
        Assert.Equal(45, camera.transform.eulerAngles.y, 0.01);
        Assert.Equal(100, Vector3.Distance(target.position, camera.transform.position), 0.01);

        // A moving touch of 10 to the right should shift the plane to x = -3 after three runs.
        Input.touches = new[] { new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(10, 0) } };
        Engine.Run(3);
        Near(new Vector3(-3, 0, 0), plane.transform.position);
    }

    [Fact]
    public void ThrottleLeverFollowsPointerOnlyAfterChange()
    {
        Fresh.Start();
        Throttle lever = Make<Throttle>("Throttle", new Vector3(100, 100, 0));
        // With the pointer held straight above the lever, the lever does not turn until Change is
        // called.
        Input.mouseHeld = true;
        Input.mousePosition = new Vector3(100, 200, 0);
        Engine.Run(2);
        Assert.Equal(0, lever.transform.eulerAngles.z, 0.01);
        lever.Change();
        Engine.Run(1);
        // The angle follows the pointer's direction from the lever's centre: an offset of (0, 100)
        // gives 90 degrees and (-100, 0) gives 180.
        Assert.Equal(90, lever.transform.eulerAngles.z, 0.01);
        Input.mousePosition = new Vector3(0, 100, 0);
        Engine.Run(1);
        Assert.Equal(180, lever.transform.eulerAngles.z, 0.01);
        // Once the pointer is released, moving it to the right leaves the lever at 180.
        Input.mouseHeld = false;
        Input.mousePosition = new Vector3(200, 100, 0);
        Engine.Run(1);
        Assert.Equal(180, lever.transform.eulerAngles.z, 0.01);
    }

    [Fact]
    public void NeedleTurnsToValuesAboveNegatedStartAngle()
    {
        Fresh.Start();
        Needle needle = Make<Needle>("Needle");
        // Starting at z = 240 makes -240 the lowest value the needle accepts. Set(100) turns it to
        // 100 and keeps x and y, while -300 lies below that limit and leaves it at 100.
        needle.transform.eulerAngles = new Vector3(10, 20, 240);
        Engine.Run(1);
        needle.Set(100);
        Engine.Run(1);
        Near(new Vector3(10, 20, 100), needle.transform.eulerAngles);
        needle.Set(-300);
        Engine.Run(1);
        Assert.Equal(100, needle.transform.eulerAngles.z, 0.01);
    }

    [Fact]
    public void SwapTextureAlternatesSprites()
    {
        Fresh.Start();
        Image image = Make<Image>("Button");
        SwapTexture swap = image.gameObject.AddComponent<SwapTexture>();
        swap.texture = new[] { new Sprite(), new Sprite() };
        Engine.Run(1);
        // Each Change is expected to flip the Image to the other sprite, starting with the second.
        swap.Change();
        Assert.Same(swap.texture[1], image.sprite);
        swap.Change();
        Assert.Same(swap.texture[0], image.sprite);
    }

    [Fact]
    public void DebugInfoShowsSteeringWheelTurnedByPointerAndReleased()
    {
        Fresh.Start();
        SteeringWheel wheel = Make<SteeringWheel>("Wheel", new Vector3(100, 100, 0));
        DebugInfo info = Make<DebugInfo>("Debug");
        info.debugText = Make<Text>("DebugText");
        info.steeringWheelController = wheel;
        Input.mouseHeld = true;
        // The press starts right of the wheel's centre and moves to straight below it, a quarter
        // turn. The wheel should then report 90 degrees, a z rotation of -90 and an input of 0.45.
        Input.mousePosition = new Vector3(200, 100, 0);
        Engine.Run(1);
        Input.mousePosition = new Vector3(100, 0, 0);
        Engine.Run(1);
        Assert.Equal(90, wheel.GetAngle(), 0.01);
        Assert.Equal(-90, Signed(wheel.transform.eulerAngles.z), 0.01);
        // The debug line is built from the same getters, with Pressed true while the pointer is
        // held.
        Assert.Equal("Input value: " + wheel.GetInput() + " Angle value: " + wheel.GetAngle() + " Pressed: True", info.debugText.text);
        Assert.Equal(0.45, wheel.GetInput(), 0.001);

        // Twenty runs after release, the wheel should be back at 0 and the line should show zeros
        // and Pressed: False.
        Input.mouseHeld = false;
        Engine.Run(20);
        Assert.Equal("Input value: 0 Angle value: 0 Pressed: False", info.debugText.text);
        Assert.Equal(0, Signed(wheel.transform.eulerAngles.z), 0.01);
    }

    [Fact]
    public void DestroyAfterCollisionSpawnsEffectOnceAtStart()
    {
        Fresh.Start();
        // The effect is kept out of the scene as a template. No clone exists until the missile
        // runs, and after three runs there must be exactly one.
        GameObject effect = Engine.KeepOutOfScene(new GameObject("Explosion"));
        Set(Make<DestroyAfterCollision>("Missile"), "mEffect", effect);
        Assert.Null(GameObject.Find("Explosion(Clone)"));
        Engine.Run(3);
        Assert.Single(Engine.objects, go => go.name == "Explosion(Clone)");
    }

    [Fact]
    public void DestroyAfterSecondRemovesObjectAfterOneSecond()
    {
        Fresh.Start();
        GameObject go = Make<DestroyAfterSecond>("Smoke").gameObject;
        // The checks place the one-second removal between 48 and 50 runs. The destroyed object
        // then compares equal to null through the == operator.
        Engine.Run(48);
        Assert.True(go != null);
        Engine.Run(2);
        Assert.True(go == null);
    }

    [Fact]
    public void CameraMiniMapStaysAboveTargetLookingDown()
    {
        Fresh.Start();
        Transform target = new GameObject("Plane").transform;
        CameraMiniMap map = Make<CameraMiniMap>("MiniMap");
        Set(map, "target", target);
        // The map camera should sit 100 above the moved target at the same x and z, pitched 90
        // degrees to look straight down.
        Engine.Run(1);
        target.position = new Vector3(20, 10, -5);
        Engine.Run(1);
        Near(new Vector3(20, 110, -5), map.transform.position);
        Assert.Equal(90, map.transform.eulerAngles.x, 0.1);
    }
}
