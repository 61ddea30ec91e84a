// The host's part, in place of the Unity player and its scenes: registers the four scenes of the
// build settings, each built in code from the project's classes with their serialized fields set
// as the scene sets them, loads scene 0, runs frames and takes the player's taps as typed lines:
//   wait N                    runs N frames of 0.02 s
//   OBJECT MEMBER [NUMBER]    calls a public method of the active object or its components (with
//                             the number as its argument), sets a field or property to the number,
//                             or prints it when no number is given
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        Register();
        Engine.Load(0);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string answer = Command(line);
            if (answer != null) Console.WriteLine(answer);
        }
    }

    public static void Register()
    {
        if (SceneManager.sceneCountInBuildSettings > 0) return;
        SceneManager.Register("Main menu", MainMenuScene);
        SceneManager.Register("Level selection", LevelSelectionScene);
        SceneManager.Register("Loading", LoadingScene);
        SceneManager.Register("Flight", FlightScene);
    }

    // Runs one typed line; what it prints, if anything, is returned.
    public static string Command(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 2 && words[0] == "wait" && int.TryParse(words[1], out int frames))
        {
            Engine.Run(frames);
            return null;
        }
        int end = words.Length;
        double? number = null;
        if (end > 2 && double.TryParse(words[end - 1], NumberStyles.Float, CultureInfo.InvariantCulture, out double n))
        {
            number = n;
            end--;
        }
        if (end < 2) return words.Length == 0 ? null : "Type: wait N, or OBJECT MEMBER [NUMBER]";
        string name = string.Join(" ", words, 0, end - 1), member = words[end - 1];
        GameObject go = GameObject.Find(name);
        if (go == null) return "No active object " + name;
        List<object> targets = new List<object> { go };
        targets.AddRange(go.GetComponents<Component>());
        try
        {
            foreach (object target in targets)
                foreach (MemberInfo m in target.GetType().GetMember(member, BindingFlags.Public | BindingFlags.Instance))
                {
                    if (m is MethodInfo method)
                    {
                        ParameterInfo[] parameters = method.GetParameters();
                        if (parameters.Length != (number.HasValue ? 1 : 0)) continue;
                        object result = method.Invoke(target, number.HasValue ? new[] { Convert.ChangeType(number.Value, parameters[0].ParameterType) } : null);
                        return method.ReturnType == typeof(void) ? null : name + " " + member + ": " + result;
                    }
                    FieldInfo field = m as FieldInfo;
                    PropertyInfo property = m as PropertyInfo;
                    if (field == null && property == null) continue;
                    if (!number.HasValue) return name + " " + member + ": " + (field != null ? field.GetValue(target) : property.GetValue(target));
                    object value = Convert.ChangeType(number.Value, field != null ? field.FieldType : property.PropertyType);
                    if (field != null) field.SetValue(target, value); else property.SetValue(target, value);
                    return null;
                }
        }
        catch (Exception e)
        {
            return (e.InnerException ?? e).Message;
        }
        return name + " has no member " + member + (number.HasValue ? " taking a number" : "");
    }

    static GameObject Make(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null)
    {
        GameObject go = new GameObject(name);
        go.transform.position = new Vector3(x, y, z);
        if (parent != null) go.transform.parent = parent.transform;
        return go;
    }

    // Sets serialized fields, given as name, value pairs, as the scene does.
    public static T Set<T>(T component, params object[] fields) where T : Component
    {
        for (int i = 0; i < fields.Length; i += 2)
            typeof(T).GetField((string)fields[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(component, fields[i + 1]);
        return component;
    }

    static void MainCamera(bool withAudio)
    {
        GameObject camera = Make("Main Camera", 0, 10, -30);
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        if (withAudio) camera.AddComponent<AudioSource>();
    }

    static void MainMenuScene()
    {
        MainCamera(true);
        Set(Make("MainMenu").AddComponent<MainMenu>(), "buttonClickSound", new AudioClip());
        Make("Ads").AddComponent<UnityADS>();
    }

    static void LevelSelectionScene()
    {
        MainCamera(false);
        Text info = Make("Info").AddComponent<Text>();
        Set(Make("LevelSelection").AddComponent<LevelSelection>(), "infoText", info, "buttonClickSound", new AudioClip());
        for (int i = 1; i <= 10; i++)
        {
            GameObject level = Make("Level " + i);
            level.AddComponent<Image>();
            level.AddComponent<LevelUnlock>();
        }
    }

    static void LoadingScene()
    {
        Set(Make("Loading").AddComponent<Loading>(), "process", Make("Process").AddComponent<Image>());
    }

    // The plane starts on the ground at z = 0 facing +z; checkpoints stand every 500 along +z, the
    // landing zones lie around z = 3000 and the mountain at z = 5000.
    static void FlightScene()
    {
        MainCamera(true);
        Make("Ground", 0, -50, 0).AddComponent<Collider>().size = new Vector3(100000, 100, 100000);
        GameController game = Make("GameController").AddComponent<GameController>();
        Scrollbar throttle = Make("Throttle").AddComponent<Scrollbar>();
        GameObject warning = Make("Warning");

        GameObject plane = Make("Plane", 0, 1, 0);
        plane.tag = "Plane";
        plane.AddComponent<Rigidbody>();
        plane.AddComponent<Collider>().size = new Vector3(10, 2, 10);
        Set(plane.AddComponent<PlaneController>(), "scr_Throttle", throttle, "tWarning", warning.AddComponent<Text>(),
            "arWarning", warning.AddComponent<Animator>(), "gamecontroller", game);
        Make("Gear", 0, 0, 0, plane).AddComponent<Animator>();
        Make("Elevator", 0, 1, -5, plane).AddComponent<Elevator>();
        Make("Rudder", 0, 2, -5, plane).AddComponent<Rudder>();
        GameObject flapLeft = Make("Flap Left", -4, 1, 0, plane), flapRight = Make("Flap Right", 4, 1, 0, plane);
        Set(flapLeft.AddComponent<TurnLeft>(), "lapRight", flapRight);
        Set(flapRight.AddComponent<TurnRight>(), "lapLeft", flapLeft);
        GameObject engine = Make("Engine", 0, 1, 5, plane);
        engine.AddComponent<AudioSource>();
        Set(engine.AddComponent<PlanePropeller>(), "m_Propeller1", Make("Blade 1", 0, 2, 5, engine).transform,
            "m_Propeller2", Make("Blade 2", 0, 0, 5, engine).transform);
        engine.AddComponent<PlaneAudio>();
        GameObject fire = Make("Fire", 0, 1, 0, plane);
        fire.SetActive(false);

        GameObject miniMap = Make("MiniMap");
        miniMap.AddComponent<Camera>();
        Set(miniMap.AddComponent<CameraMiniMap>(), "target", plane.transform);
        GameObject height = Make("Height");
        height.AddComponent<Text>();
        Set(height.AddComponent<Height>(), "mPlane", plane.transform);
        Set(Make("Speed").AddComponent<KMH>(), "mNeedle", Needle("Speed Needle"), "mPlaneController", plane.GetComponent<PlaneController>());
        Gas gas = Set(Make("Gas").AddComponent<Gas>(), "mNeedle", Needle("Gas Needle"));

        int[] checkpoints = { 0, 3, 4, 0, 5, 3, 0, 0, 2, 0 };
        GameObject[] levels = new GameObject[10];
        for (int i = 0; i < 10; i++)
        {
            levels[i] = Make("Checkpoints " + (i + 1));
            for (int k = 1; k <= checkpoints[i]; k++) Checkpoint("Checkpoint " + k, k * 500, game).transform.parent = levels[i].transform;
            levels[i].SetActive(false);
        }
        GameObject[] checkpointM10 = new GameObject[3];
        for (int k = 0; k < 3; k++)
        {
            checkpointM10[k] = Checkpoint("Checkpoint M10 " + (k + 1), (k + 1) * 500, game);
            checkpointM10[k].SetActive(false);
        }
        GameObject[] ends = new GameObject[5];
        string[] endNames = { "End 4", "End 5", "End 6", "End 7", "End 9" };
        for (int i = 0; i < ends.Length; i++)
        {
            ends[i] = Make(endNames[i], 0, 0, 3000);
            Trigger(ends[i], new Vector3(400, 20, 400)).AddComponent<EndCheckEvent>();
        }
        ends[2].SetActive(false);

        GameObject arrow = Make("Arrow");
        arrow.AddComponent<RectTransform>();
        arrow.AddComponent<Image>();
        GameObject radar = Make("Radar");
        Set(radar.AddComponent<RadarDirection>(), "mRadarDirection", arrow.transform, "mTarget", ends[0].transform, "mPlane", plane.transform);
        GameObject dialog = Make("Dialog"), dialogFailed = Make("Dialog Failed");
        dialog.SetActive(false);
        dialogFailed.SetActive(false);
        Set(Make("Menu").AddComponent<MenuInGame>(), "buttonClickSound", new AudioClip(), "mAnimator", Make("Help").AddComponent<Animator>());
        foreach (string icon in new[] { "Pause", "Volume" })
        {
            GameObject button = Make(icon);
            button.AddComponent<Image>();
            button.AddComponent<SwapTexture>().texture = new[] { new Sprite(), new Sprite() };
        }
        ChartboostExample chartboost = Make("Chartboost").AddComponent<ChartboostExample>();

        GameObject mountain = Make("Mountain", 0, 5000, 5000);
        mountain.AddComponent<Collider>().size = new Vector3(100000, 10000, 200);
        Set(mountain.AddComponent<Wall>(), "mEffect", Engine.KeepOutOfScene(new GameObject("Explosion")), "mBum", new AudioClip());

        Set(game, "dialog", dialog, "dialogFailed", dialogFailed, "Plane", plane.transform, "gas", gas, "checkpointLevel", levels,
            "direction", radar, "directionArrow", arrow, "thottle", throttle, "EndMission4", ends[0], "EndMission5", ends[1],
            "EndMission6", ends[2], "EndMission7", ends[3], "EndMission9", ends[4], "PartiCalFire", fire,
            "checkpointM10", checkpointM10, "mChartboostExample", chartboost);
    }

    static Image Needle(string name)
    {
        GameObject needle = Make(name);
        needle.AddComponent<RectTransform>();
        needle.transform.eulerAngles = new Vector3(0, 0, 120);
        return needle.AddComponent<Image>();
    }

    static GameObject Trigger(GameObject go, Vector3 size)
    {
        Collider collider = go.AddComponent<Collider>();
        collider.isTrigger = true;
        collider.size = size;
        return go;
    }

    // A gate across the flight path, from below the ground to 3000 up.
    static GameObject Checkpoint(string name, float z, GameController game)
    {
        GameObject checkpoint = Trigger(Make(name, 0, 1000, z), new Vector3(2000, 4000, 20));
        Set(checkpoint.AddComponent<EventCheckPoint>(), "gameContoller", game);
        return checkpoint;
    }
}
