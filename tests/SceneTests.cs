/*
 * Plays the game's scenes headlessly through typed console commands and checks what gets printed
 * and how objects end up. The constructor resets state, redirects Console output into one writer
 * and registers the commands. Play feeds each line to Program.Command and appends any reply to
 * that same writer, so Scene and the ad checks read everything printed since construction. Fly
 * unlocks levels through the "level" pref and drives the level selection into Flight. The mission
 * tests then steer with Throttle and Plane commands, use "wait" counts as time, and check dialogs,
 * prefs and printed ads.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The four scenes, loaded through the start (example/) and played with the player's typed commands.
public class SceneTests
{
    /// <summary>
    /// Holds both Console output and command replies, so a single ToString sees the whole run in
    /// order.
    /// </summary>
    readonly StringWriter m_Out = new StringWriter();

    public SceneTests()
    {
        Fresh.Start();
        // Output is redirected before Program.Register, so anything printed from registration
        // onward lands in m_Out.
        Console.SetOut(m_Out);
        Program.Register();
    }

    // Types the lines as the player does and returns all that was printed so far.
    string Play(params string[] lines)
    {
        foreach (string line in lines)
        {
            string answer = Program.Command(line);
            // A null reply is skipped, so commands that answer nothing add no blank line.
            if (answer != null) m_Out.WriteLine(answer);
        }
        return m_Out.ToString();
    }

    /// <summary>
    /// Takes the last match, so after several loads it names the current scene; with no "Scene
    /// loaded:" line yet, m.Count - 1 is -1 and the indexer throws. Trim drops a trailing '\r',
    /// since (.*) stops only at '\n'.
    /// </summary>
    string Scene { get { MatchCollection m = Regex.Matches(m_Out.ToString(), "Scene loaded: (.*)"); return m[m.Count - 1].Groups[1].Value.Trim(); } }
    static bool Shown(string name) { return GameObject.Find(name) != null; }
    /// <summary>
    /// GameObject.Find returns null for a missing or inactive object, so this then throws a
    /// NullReferenceException instead of returning null.
    /// </summary>
    static T Get<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }
    static float Alpha(string level) { return Get<Image>(level).color.a; }

    // From the main menu to the flight scene of that level, with the levels up to unlocked.
    void Fly(int level, int unlocked)
    {
        PlayerPrefs.SetInt("level", unlocked);
        Engine.Load(1);
        // ShowLevelInfo takes a zero-based index, so level 1 sends "ShowLevelInfo 0"; the final 60
        // waits give the loading scene time to reach Flight.
        Play("wait 1", "LevelSelection ShowLevelInfo " + (level - 1), "LevelSelection Play", "wait 60");
        Assert.Equal("Flight", Scene);
    }

    [Fact]
    public void MainMenuOpensEachPlaceAndShowsTheAd()
    {
        Engine.Load(0);
        string printed = Play("wait 1", "MainMenu MoreGames", "MainMenu ButtonClickSound", "MainMenu SelectionMenu", "wait 1");
        Assert.Contains("Ad: placeholder video ad", printed);
        Assert.Contains("Open URL: https://play.google.com/store/apps/developer?id=", printed);
        Assert.Equal("Level selection", Scene);
        // The object is present right after the switch to level selection and gone 50 waits later.
        Assert.True(Shown("New Game Object"));
        Play("wait 50");
        Assert.False(Shown("New Game Object"));

        Play("LevelSelection Back", "wait 1", "MainMenu EndlessMode", "wait 1");
        Assert.Equal("Loading", Scene);
        Play("wait 60");
        Assert.Equal("Flight", Scene);
        // Endless mode enters Flight with currentLevel 0 and no Arrow object.
        Assert.Equal(0, PlayerPrefs.GetInt("currentLevel"));
        Assert.False(Shown("Arrow"));
        // Exactly one object tagged MainCamera must exist after the scene change.
        Assert.Single(Engine.objects, go => go.tag == "MainCamera");
    }

    [Fact]
    public void LevelSelectionKeepsLockedLevelsAndLoadsTheOpenOne()
    {
        Engine.Load(0);
        Play("MainMenu SelectionMenu", "wait 2");
        Assert.Equal("Make the plane take off and reach to be 500 meter in height", Get<Text>("Info").text);
        Assert.Equal(1f, Alpha("Level 1"));
        // With nothing unlocked, level 1 is fully opaque and level 2 is dimmed to alpha 40/255,
        // compared to 3 decimal places.
        Assert.Equal(40 / 255f, Alpha("Level 2"), 3);

        // Index 2 is level 3, which is locked, so Play only changes the info text and the scene
        // stays put.
        Play("LevelSelection ShowLevelInfo 2", "LevelSelection Play", "wait 2");
        Assert.Equal("This level has been locked!", Get<Text>("Info").text);
        Assert.Equal("Level selection", Scene);

        Play("LevelSelection Back", "wait 1");
        Assert.Equal("Main menu", Scene);
        Play("MainMenu SelectionMenu", "wait 2", "LevelSelection ShowLevelInfo 0", "LevelSelection Play", "wait 1", "wait 25");
        Assert.Equal("Loading", Scene);
        // After 25 waits of loading, the progress fill sits near half; 30 more waits finish the
        // load.
        Assert.InRange(Get<Image>("Process").fillAmount, 0.4f, 0.6f);
        Play("wait 30");
        Assert.Equal("Flight", Scene);
    }

    [Fact]
    public void FlightControlsMoveThePlaneAndItsParts()
    {
        Fly(1, 1);
        Transform plane = GameObject.Find("Plane").transform;
        Play("Throttle value 1", "Plane DecreaseX", "wait 100");
        Assert.InRange(plane.position.z, 150, 200);
        // eulerAngles lie in 0..360, so 355..357 means the nose is pitched between 3 and 5 degrees
        // below level.
        Assert.InRange(plane.eulerAngles.x, 355, 357);
        // The height label shows y with one decimal, e.g. 12.34 appears as "12.3".
        Assert.Equal(plane.position.y.ToString("f1"), Get<Text>("Height").text);
        Assert.Equal(330, GameObject.Find("Elevator").transform.localEulerAngles.x, 1);
        Assert.True(GameObject.Find("Speed Needle").transform.eulerAngles.z < 119);
        Assert.True(GameObject.Find("Gas Needle").transform.eulerAngles.z < 120);
        Assert.NotEqual(new Vector3(0, 2, 5), GameObject.Find("Blade 1").transform.position - plane.position);

        Play("wait 200", "Plane UnDecreaseX", "Plane IncreaseZ", "wait 75");
        // Level pitch is checked on both sides of the 0/360 wrap.
        Assert.True(plane.eulerAngles.x < 1 || plane.eulerAngles.x > 359);
        Assert.InRange(plane.eulerAngles.z, 1, 15);
        Assert.InRange(plane.eulerAngles.y, 340, 360);
        Assert.InRange(GameObject.Find("Flap Left").transform.localEulerAngles.x, 329, 331);
        Assert.InRange(GameObject.Find("Rudder").transform.localEulerAngles.y, 29, 31);
        Play("Plane UnIncreaseZ", "Plane DecreaseZ", "wait 100", "Plane UnDecreaseZ", "Plane IncreaseX", "wait 10");
        Assert.InRange(plane.eulerAngles.z, 345, 359);
        Assert.InRange(plane.eulerAngles.x, 0.1f, 1);
        // The heading is saved so that Center can be shown to zero the roll without turning the
        // plane.
        float heading = plane.eulerAngles.y;
        Play("Plane UnIncreaseX", "Plane Center", "wait 20");
        Assert.Equal(0, plane.eulerAngles.z, 1);
        Assert.Equal(heading, plane.eulerAngles.y, 1);

        Assert.Equal("", Get<Text>("Warning").text);
        // After 1200 more waits, the obstacle warning replaces the empty text.
        Play("Plane UnCenter", "wait 1200");
        Assert.Equal("There is something in front of the object!", Get<Text>("Warning").text);
        Assert.NotNull(Camera.main.GetComponent<AudioSource>());
        Assert.Equal(2, Camera.main.GetComponentsInChildren<AudioSource>().Length);
    }

    /// <summary>
    /// Each moves string splits on '#' into the part before the goal and the part that completes
    /// it; '|' separates the commands within each part.
    /// </summary>
    [Theory]
    [InlineData(1, "Throttle value 1|Plane DecreaseX|wait 800#wait 100")]
    [InlineData(2, "Throttle value 1|wait 700#wait 100")]
    [InlineData(3, "Throttle value 1|wait 950#wait 100")]
    [InlineData(4, "Throttle value 1|wait 1510#Throttle value 0|wait 5")]
    [InlineData(5, "Throttle value 1|wait 1510#Throttle value 0|wait 5")]
    [InlineData(6, "Throttle value 1|wait 1510#Throttle value 0|wait 5")]
    [InlineData(7, "Throttle value 1|Plane DecreaseX|wait 900|Plane UnDecreaseX|wait 660#Throttle value 0|wait 600")]
    [InlineData(8, "Throttle value 1|Plane DecreaseX|wait 500#Throttle value 0|wait 500")]
    [InlineData(9, "Throttle value 1|wait 1510#Throttle value 0|wait 5")]
    [InlineData(10, "Throttle value 1|wait 700#wait 100")]
    public void EachMissionCompletesOnceAndUnlocksTheNext(int level, string moves)
    {
        Fly(level, level);
        string[] parts = moves.Split('#');
        Play(parts[0].Split('|'));
        Assert.False(Shown("Dialog"));
        Play(parts[1].Split('|'));
        Assert.True(Shown("Dialog"));
        Assert.False(Shown("Dialog Failed"));
        string printed = Play("wait 100");
        // Play returns all output, so this proves that exactly one interstitial was shown during
        // the whole test.
        Assert.Single(Regex.Matches(printed, "Ad: placeholder interstitial"));
        Assert.Equal(level + 1, PlayerPrefs.GetInt("level"));

        Play("Menu btnOK", "wait 2");
        Assert.Equal("Level selection", Scene);
        Assert.Equal(level + 1, PlayerPrefs.GetInt("level"));
        // Level 10 has no following level button to check.
        if (level == 10) return;
        Assert.Equal(1f, Alpha("Level " + (level + 1)));
        PlayerPrefs.path = PlayerPrefs.path;
        // Resetting the engine and reloading the selection scene shows that the unlock survives in
        // PlayerPrefs, not only in memory.
        Engine.Reset();
        Engine.Load(1);
        Play("wait 1");
        Assert.Equal(1f, Alpha("Level " + (level + 1)));
    }

    [Fact]
    public void LandingNeedsTheZoneAndNoThrottleAndAReplayUnlocksNothing()
    {
        Fly(4, 6);
        // Cutting the throttle after 1300 waits, flying on to 1700 and cutting again both leave no
        // success dialog, while the theory's cut at 1510 does complete level 4.
        Play("Throttle value 1", "wait 1300", "Throttle value 0", "wait 5");
        Assert.False(Shown("Dialog"));
        Play("Throttle value 1", "wait 400");
        Assert.False(Shown("Dialog"));
        Play("Throttle value 0", "wait 5");
        Assert.False(Shown("Dialog"));

        Fly(4, 6);
        Play("Throttle value 1", "wait 1510", "Throttle value 0", "wait 5", "Menu btnOK", "wait 2");
        // Replaying level 4 with 6 unlocked leaves the stored level at 6.
        Assert.Equal(6, PlayerPrefs.GetInt("level"));
    }

    [Fact]
    public void CrashOrRunningOutOfTimeFailsTheMission()
    {
        Fly(8, 8);
        Transform plane = GameObject.Find("Plane").transform;
        Play("Throttle value 1", "wait 2600");
        Assert.True(Shown("Dialog Failed"));
        Vector3 crashed = plane.position;
        // Full throttle for 2600 waits ends in a crash near z 4880..4900; the position then stays
        // frozen.
        Assert.InRange(crashed.z, 4880, 4900);
        Play("wait 50");
        Assert.Equal(crashed, plane.position);
        Assert.True(Shown("Explosion(Clone)"));

        Play("Menu btnPlayAgain", "wait 1");
        Assert.Equal("Loading", Scene);
        // 60 waits cover the reload, and 5990 more still show no failure, but 20 more do, so the
        // time limit falls between them.
        Play("wait 60", "wait 5990");
        Assert.False(Shown("Dialog Failed"));
        Play("wait 20");
        Assert.True(Shown("Dialog Failed"));
        Assert.False(Shown("Dialog"));
        Play("Menu btnOKFailed", "wait 1");
        Assert.Equal("Level selection", Scene);
    }

    [Fact]
    public void InGameMenuPausesMutesHelpsAndLeaves()
    {
        Fly(1, 1);
        Transform plane = GameObject.Find("Plane").transform;
        Play("Throttle value 1", "Menu Pause", "wait 50");
        // While paused, full throttle moves the plane nowhere; the second Pause resumes it.
        Assert.Equal(0, plane.position.z);
        Play("Menu Pause", "wait 50");
        Assert.True(plane.position.z > 0);

        Play("Menu Volume");
        // Volume toggles the listener between 0 and 1.
        Assert.Equal(0, AudioListener.volume);
        Play("Menu Volume");
        Assert.Equal(1, AudioListener.volume);

        Animator help = Get<Animator>("Help");
        Play("Menu Help");
        Assert.True(help.GetBool(Animator.StringToHash("on")));
        Play("Menu Help");
        Assert.False(help.GetBool(Animator.StringToHash("on")));

        // The first Change shows texture[1] and the second one returns to texture[0] for both
        // icons.
        foreach (string icon in new[] { "Pause", "Volume" })
        {
            Sprite[] sprites = Get<SwapTexture>(icon).texture;
            Play(icon + " Change");
            Assert.Same(sprites[1], Get<Image>(icon).sprite);
            Play(icon + " Change");
            Assert.Same(sprites[0], Get<Image>(icon).sprite);
        }

        Play("Menu MainMenu", "wait 1");
        Assert.Equal("Main menu", Scene);
    }
}
