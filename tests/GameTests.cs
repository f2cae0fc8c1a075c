/*
 * Drives the game through the program's own text commands and checks the drawn lines, named
 * objects, prefs and console output that result. The engine, input, prefs and console are static
 * and shared, so the tests run one at a time. Each constructor resets that state and starts the
 * game anew.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game as the program does, from empty prefs in a file of its own, and drives
// it with the program's own commands.
public class GameTests
{
    /// <summary>
    /// This collects everything printed from the constructor on, and Printed filters it by prefix.
    /// </summary>
    readonly StringWriter output = new StringWriter();

    public GameTests()
    {
        // GetTempFileName creates an empty file, so the Load inside Start reads no lines and every
        // key starts at its default. The path must be set before Start.
        PlayerPrefs.path = Path.GetTempFileName();
        // Ended and acceleration outlive a test. Input.held needs no reset, because every frame
        // clears it.
        Engine.Ended = false;
        Input.acceleration = new Vector3();
        Console.SetOut(output);
        Program.Start();
    }

    static void Do(params string[] commands) => Array.ForEach(commands, Program.Command);

    /// <summary>
    /// This takes the first object with that name; First throws when none has it.
    /// </summary>
    static T Get<T>(string name) where T : Component => Engine.Objects.First(o => o.name == name).GetComponent<T>();

    /// <summary>
    /// Both wheel states are joined, for example "steer 0 motor 4 brake 0 / steer 0 motor 4 brake
    /// 0".
    /// </summary>
    static string Wheels(string side) => Get<WheelCollider>($"wheel_{side}_left") + " / " + Get<WheelCollider>($"wheel_{side}_right");

    string[] Printed(string prefix) => output.ToString().Split('\n').Where(l => l.StartsWith(prefix)).ToArray();

    [Fact]
    public void MainMenuShowsTheLoadTextClearsWinColoursOnceAndGreensAWonLevel()
    {
        PlayerPrefs.SetInt("level1_win_color", 1);
        Screen.width = 1000;
        // The first frame runs the menu's Start. A win colour set before it still shows white,
        // while one set after it shows green.
        Do("run 1");
        Assert.Equal(new[] { "box \"\" font 0", "button \"Level 1\" white" }, Engine.Drawn.Take(2));
        PlayerPrefs.SetInt("level1_win_color", 1);
        PlayerPrefs.SetString("load", "wait");
        Screen.width = 1001;
        Do("run 1");
        Assert.Equal(new[] { "box \"wait\" font 25", "button \"Level 1\" green" }, Engine.Drawn.Take(2));
    }

    [Fact]
    public void LevelOneLoadsAfterItsFrameAndRecordsItsIdAndTheLoadingText()
    {
        // The tap's frame asks for the level, and the scene changes at the end of that same frame,
        // so one command is enough.
        Do("tap Level 1");
        Assert.Equal("level1", Engine.Scene);
        Assert.Equal("level1", PlayerPrefs.GetString("level_id"));
        Assert.Equal("Please wait, loading level...", PlayerPrefs.GetString("load"));
    }

    [Fact]
    public void LockedLevelsChangeNothing()
    {
        Do("tap Only PRO", "tap soon");
        // Each tap still runs a frame; afterwards the scene, level id and end flag are unchanged.
        Assert.Equal(("Menu", "", false), (Engine.Scene, PlayerPrefs.GetString("level_id"), Engine.Ended));
    }

    [Fact]
    public void ExitGameSavesTheBlankLoadTextAndEnds()
    {
        Do("tap Exit Game");
        Assert.True(Engine.Ended);
        // Quit saves before ending, so reloading checks what reached the file: a single space.
        PlayerPrefs.Load();
        Assert.Equal(" ", PlayerPrefs.GetString("load"));
    }

    [Fact]
    public void TheMenuButtonBothKeysAndTheMainMenuFlagGoBackToTheMenu()
    {
        foreach (string command in new[] { "tap Menu", "key LeftShift", "key Menu", "run 1" })
        {
            // Each round enters level one and runs a frame, so the level's scripts have started.
            // The flag is 1 only for the plain frame, so the other three commands return on their
            // own.
            Do("tap Level 1", "run 1");
            PlayerPrefs.SetInt("MainMenu", command == "run 1" ? 1 : 0);
            Do(command);
            Assert.Equal("Menu", Engine.Scene);
        }
    }

    [Fact]
    public void GearAndTiltDriveTheWheels()
    {
        Do("tap Level 1", "tap 1", "tilt 0.5");
        Assert.Equal("steer 10 motor 1.6 brake 0 / steer 10 motor 1.6 brake 0", Wheels("front"));
        Assert.Equal("steer 0 motor 4 brake 0 / steer 0 motor 4 brake 0", Wheels("back"));
        Assert.Equal(10, PlayerPrefs.GetFloat("col_steerAngle"));
    }

    [Fact]
    public void NeutralBrakesOnlyTheBackWheelsAndTrackKillZeroesBothInputs()
    {
        string braked = "steer 0 motor 0 brake 20 / steer 0 motor 0 brake 20";
        // Neutral leaves the front wheels at steer 10 with no motor and brakes only the back pair
        // at 20.
        Do("tap Level 1", "tap 1", "tilt 0.5", "tap N", "run 1");
        Assert.Equal((braked, "steer 10 motor 0 brake 0 / steer 10 motor 0 brake 0"), (Wheels("back"), Wheels("front")));
        PlayerPrefs.SetInt("track_kill", 1);
        Do("tap 1", "run 1");
        Assert.Equal((braked, 0f), (Wheels("back"), PlayerPrefs.GetFloat("col_steerAngle")));
    }

    [Fact]
    public void MovingOffStartsTheEngineSoundOnceAndNeutralStopsIt()
    {
        Do("tap Level 1", "tap 1", "run 2");
        // In this output the one-shot comes before the looping play. The clip name ptssss is the
        // name of its field.
        Assert.Equal(new[] { "car: sound plays once ptssss", "car: sound plays" }, Printed("car:"));
        Do("tap N", "run 2");
        Assert.Equal("car: sound plays once ptssss_spot", Printed("car:").Last());
        Assert.False(Get<AudioSource>("car").isPlaying);
    }

    [Fact]
    public void GearsWriteTheirValueAndRedTextFromNeutral()
    {
        PlayerPrefs.SetFloat("fnb_movement", 1);
        Do("tap Level 1", "run 1");
        // The level's first frame resets the gear value from 1 to 0.
        Assert.Equal(0, PlayerPrefs.GetFloat("fnb_movement"));
        CarLeftRightMove move = Get<CarLeftRightMove>("car");
        GUIStyle[] styles = { move.fnbB, move.fnbN, move.fnb1, move.fnb2, move.fnb3 };
        // Each tuple holds the gear tapped, the value it should write, and the index in styles of
        // the one style that should be red. For example, tapping 3 after 2 writes 1.5, and only
        // fnb3 is red.
        foreach ((string gear, float value, int red) in new[] { ("R", -1, 0), ("1", 0.5f, 2), ("2", 1, 3), ("3", 1.5f, 4), ("2", 1, 3), ("N", 0, 1) })
        {
            Do("tap " + gear);
            Assert.Equal(value, PlayerPrefs.GetFloat("fnb_movement"));
            Assert.Equal(new[] { styles[red] }, styles.Where(s => s.normal.textColor == Color.red));
        }
    }

    [Fact]
    public void GearTwoIsRefusedFromNeutralAndReverseAndGearThreeFromOne()
    {
        Do("tap Level 1", "tap 2");
        Assert.Equal(0, PlayerPrefs.GetFloat("fnb_movement"));
        Do("tap R", "tap 2");
        Assert.Equal(-1, PlayerPrefs.GetFloat("fnb_movement"));
        Do("tap 1", "tap 3");
        Assert.Equal(0.5f, PlayerPrefs.GetFloat("fnb_movement"));
    }

    [Fact]
    public void EachCameraButtonEnablesExactlyItsCamera()
    {
        Do("tap Level 1");
        string[] cameras = { "camera_kabina", "camera_driver", "camera_map" };
        // CAM1 enables camera_kabina, CAM2 camera_driver, and CAM3 camera_map.
        for (int i = 0; i < 3; i++)
        {
            Do("tap CAM" + (i + 1));
            Assert.Equal(new[] { cameras[i] }, cameras.Where(c => Get<Camera>(c).enabled));
        }
    }

    [Fact]
    public void TheSteeringWheelFollowsTheSteerAngleWithoutReplayingItsClip()
    {
        Do("tap Level 1", "run 1", "tilt 0.5", "run 1", "tilt -0.5", "tilt 0.5", "tilt 0");
        Assert.Equal(new[] { "plays forward_state", "keeps forward_state", "plays to_right_from_forward_20",
            "plays to_left_from_forward_40", "plays to_right_from_forward_20", "plays forward_state" },
            Printed("steering_wheel: animation ").Select(l => l.Substring(26)));
    }

    [Fact]
    public void TheMiniMapIsDrawnOnEveryGuiPass()
    {
        Do("tap Level 1", "tap CAM1");
        // The map's texture is the blank one that Add named after its field.
        Assert.Contains("texture texture at 10,50 200x200", Engine.Drawn);
    }

    [Fact]
    public void TheGoalWinsLevelOneAndItStaysGreenAfterThePrefsAreReadBack()
    {
        Do("tap Level 1", "hit vpTrigger", "run 1");
        Assert.True(Printed("cab:").Length <= 1 && Printed("cab:").All(l => l.StartsWith("cab: sound plays once ydar_kabinu_")));
        // Start rereads the file, so the green button shows that the win was saved.
        Program.Start();
        Do("run 1");
        Assert.Contains("button \"Level 1\" green", Engine.Drawn);
    }

    [Fact]
    public void TheGoalRecordsTheWinOfLevelIdACrashNoneAndOtherContactsLeaveTheLevelRunning()
    {
        Do("tap Level 1");
        PlayerPrefs.SetString("level_id", "level2");
        // A contact with another name leaves the level running and the load text blank. The win is
        // recorded under level_id, which here is level2, not the scene's name.
        Do("hit tree");
        Assert.Equal(("level1", ""), (Engine.Scene, PlayerPrefs.GetString("load")));
        Do("hit vpTrigger");
        Assert.Equal((0, 1), (PlayerPrefs.GetInt("level1_win_color"), PlayerPrefs.GetInt("level2_win_color")));
        Do("tap Level 1", "hit crash");
        Assert.Equal(("Menu", 0), (Engine.Scene, PlayerPrefs.GetInt("level1_win_color")));
    }
}
