// Does the engine's part for the scripts in src/: registers the scenes "Menu" and "level1" (the
// objects, components and inspector values of the engine's scene files, with blank placeholder
// clips, styles and textures), loads "Menu" and reads typed commands until Exit Game.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Holds the program's entry point, the setup that the tests also call, the text command handler,
/// and the builders for the two scenes.
/// </summary>
public static class Program
{
    static void Main()
    {
        Start();
        string line;
        // Ended is checked before each read, so Exit Game, which sets it through Application.Quit,
        // stops the loop without waiting for another line. The end of input gives null and also
        // stops it.
        while (!Engine.Ended && (line = Console.ReadLine()) != null)
            Command(line.Trim());
    }

    /// <summary>
    /// The prefs are read from the file before the menu is built, so the scripts see the saved
    /// values from their first frame on. Calling Start again rebuilds the menu and rereads the
    /// file, and the tests rely on that.
    /// </summary>
    public static void Start()
    {
        Engine.Scenes["Menu"] = Menu;
        Engine.Scenes["level1"] = Level1;
        Screen.width = 1280;
        Screen.height = 720;
        PlayerPrefs.Load();
        Engine.Load("Menu");
    }

    public static void Command(string line)
    {
        // The split limit of 2 keeps a label with spaces whole: "tap Level 1" gives the command
        // "tap" and the argument "Level 1". A word that fails to parse, such as "run x" or "key
        // Space", reaches the final else and is reported as unknown.
        string[] words = line.Split(' ', 2);
        string argument = words.Length > 1 ? words[1].Trim() : "";
        if (words[0] == "tap")
        {
            // The frame runs whether or not the button exists; false only means the layout pass
            // drew no button with that label.
            if (!Engine.Frame(argument))
                Console.WriteLine($"no button \"{argument}\" is drawn");
        }
        else if (words[0] == "tilt" && float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out float x))
        {
            // Only x is set; y and z stay zero.
            Input.acceleration = new Vector3 { x = x };
            Engine.Frame();
        }
        else if (words[0] == "key" && Enum.IsDefined(typeof(KeyCode), argument))
        {
            // A key lasts a single frame, because Frame sets Input.held back to null.
            Input.held = Enum.Parse<KeyCode>(argument);
            Engine.Frame();
        }
        else if (words[0] == "hit")
        {
            // The contact is kept until the next frame, so the Frame right after delivers it as
            // OnTriggerEnter.
            Engine.Hit(argument);
            Engine.Frame();
        }
        else if (words[0] == "run" && int.TryParse(argument, out int frames))
        {
            // It stops early once a frame ends the game.
            for (int i = 0; i < frames && !Engine.Ended; i++)
                Engine.Frame();
        }
        else if (words[0] == "show")
        {
            Console.WriteLine("scene " + Engine.Scene);
            // These are the lines drawn by the last GUI pass. Components whose ToString gives
            // null, as Component's does, are skipped.
            foreach (string drawn in Engine.Drawn)
                Console.WriteLine("  " + drawn);
            foreach (GameObject gameObject in Engine.Objects)
                foreach (Component component in gameObject.components)
                    if (component.ToString() != null)
                        Console.WriteLine($"  {gameObject.name}: {component}");
        }
        else if (line != "")
            Console.WriteLine($"unknown command \"{line}\"");
    }

    // The inspector's values: a white style in each style field, and a blank asset named after its
    // field in each clip, texture or material field.
    static T Add<T>(GameObject gameObject) where T : Component, new()
    {
        T component = gameObject.AddComponent<T>();
        // Only public fields that T declares itself are filled, not inherited ones. Fields of a
        // Component type, such as cameras and wheels, stay null for the scene builder. For
        // example, a Texture field named texture gets a Texture named "texture".
        foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
            if (field.FieldType == typeof(GUIStyle))
                field.SetValue(component, new GUIStyle { normal = { textColor = Color.white } });
            else if (field.FieldType.IsSubclassOf(typeof(UnityEngine.Object)) && !field.FieldType.IsSubclassOf(typeof(Component)))
            {
                UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance(field.FieldType);
                asset.name = field.Name;
                field.SetValue(component, asset);
            }
        return component;
    }

    /// <summary>
    /// Each wheel gets an object of its own, so it can be found by its name.
    /// </summary>
    static WheelCollider Wheel(string name) => new GameObject(name).AddComponent<WheelCollider>();

    static void Menu()
    {
        Add<MainMenu>(new GameObject("menu"));
    }

    static void Level1()
    {
        GameObject car = new GameObject("car");
        car.AddComponent<Rigidbody>();
        car.AddComponent<AudioSource>();
        CarController controller = Add<CarController>(car);
        controller.WColForward = new[] { Wheel("wheel_front_left"), Wheel("wheel_front_right") };
        controller.WColBack = new[] { Wheel("wheel_back_left"), Wheel("wheel_back_right") };
        controller.COM = new GameObject("COM").AddComponent<Transform>();
        CarLeftRightMove move = Add<CarLeftRightMove>(car);
        move.camera_driver = new GameObject("camera_driver").AddComponent<Camera>();
        move.camera_kabina = new GameObject("camera_kabina").AddComponent<Camera>();
        move.camera_map = new GameObject("camera_map").AddComponent<Camera>();
        // Only the driver camera starts enabled.
        move.camera_kabina.enabled = move.camera_map.enabled = false;
        Add<MainMenu_controller>(car);
        Add<MiniMap>(car);

        GameObject steeringWheel = new GameObject("steering_wheel");
        steeringWheel.AddComponent<Animation>();
        Add<RuleAnimations>(steeringWheel);

        GameObject cab = new GameObject("cab");
        cab.AddComponent<AudioSource>();
        Add<Cab_guard>(cab);
    }
}
