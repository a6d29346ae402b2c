using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The scene that Unity would load, made in code from the names that the scripts look up, with
/// each button's OnClick wired to its script as the scene has it.
/// </summary>
public class StationScene
{
    public static readonly string[] TrainButtons = { "Button_Departure", "Button_Arrival", "Button_Passing", "Button_DoorOpen", "Button_DoorClose" };
    public static readonly string[] DoorTags = { "R_LeftDoor", "R_RightDoor", "R_LeftDoor_F", "R_RightDoor_F", "L_LeftDoor", "L_RightDoor", "L_LeftDoor_F", "L_RightDoor_F" };

    public R_Common Inner;
    public L_Common Outer;
    public bool Quit;

    /// <summary>Builds the scene and runs its first frame, where every Start is called.</summary>
    public StationScene()
    {
        Engine.NewScene();
        Application.quitting += () => Quit = true;

        Inner = new GameObject("R_Common").AddComponent<R_Common>();
        Outer = new GameObject("L_Common").AddComponent<L_Common>();
        new GameObject("InnerLine");
        new GameObject("OuterLine").transform.position = new Vector3(4f, 0f, 0f);
        // Two doors a train, at z -3 and 3, and two _F doors at -9 and 9, each of two leaves half a
        // unit from its middle. Inner left leaves stand at the higher z; the outer train is mirrored.
        foreach (float middle in new[] { -3f, 3f })
        {
            Leaf("R_LeftDoor", 0f, middle + 0.5f); Leaf("R_RightDoor", 0f, middle - 0.5f);
            Leaf("R_LeftDoor_F", 0f, 3f * middle + 0.5f); Leaf("R_RightDoor_F", 0f, 3f * middle - 0.5f);
            Leaf("L_LeftDoor", 4f, middle - 0.5f); Leaf("L_RightDoor", 4f, middle + 0.5f);
            Leaf("L_LeftDoor_F", 4f, 3f * middle - 0.5f); Leaf("L_RightDoor_F", 4f, 3f * middle + 0.5f);
        }

        GameObject departure = Make("Button_Departure", "departure");
        Wire(departure, departure.AddComponent<Train_Departure>().Departure);
        GameObject arrival = Make("Button_Arrival", "arrival");
        Wire(arrival, arrival.AddComponent<Train_Arrival>().Arrival);
        GameObject passing = Make("Button_Passing", "passing");
        Wire(passing, passing.AddComponent<Train_Passing>().Passing);
        GameObject doorOpen = Make("Button_DoorOpen", "button", "door", "sway");
        Wire(doorOpen, doorOpen.AddComponent<DoorOpen>().DoorOpenMod);
        GameObject doorClose = Make("Button_DoorClose", "button", "door", "sway");
        Wire(doorClose, doorClose.AddComponent<DoorClose>().DoorCloseMod);
        GameObject home = Make("Button_Home");
        Wire(home, home.AddComponent<InitCamera>().InitPosition);
        GameObject camera = Make("Button_Camera");
        Wire(camera, camera.AddComponent<SwitchCamera>().ClickButton);
        GameObject slider = Make("Slider");
        slider.AddComponent<Slider>().value = 1f;
        slider.AddComponent<SwithTrain>();
        GameObject mainCamera = Make("Main Camera");
        mainCamera.AddComponent<Camera>();
        mainCamera.transform.position = new Vector3(3f, 1f, -7f);
        Make("Sub Camera").AddComponent<Camera>();
        Make("Railway").AddComponent<Railway_Repeat>();

        Make("board_main").AddComponent<Sound_Manage>();
        foreach (string text in new[] { "name_k_main", "name_h_main", "name_e_main", "name_k_left", "name_k_right" })
        {
            Make(text).AddComponent<Text>();
        }
        SoundBoard board = Make("SoundBoard").AddComponent<SoundBoard>();
        Wire(Make("B_R"), board.push_right_kick);
        Wire(Make("B_L"), board.push_left_kick);
        Wire(Make("bu_uchi"), board.push_uchi_kick);
        Wire(Make("bu_soto"), board.push_soto_kick);
        Wire(Make("bu_alert"), board.push_alert_kick);
        Wire(Make("bu_sound"), board.push_sound_kick);
        Wire(Make("bu_door"), board.push_door_kick);
        Wire(Make("bu_info"), board.push_info_kick);
        Make("so_alert", "alert");
        Make("so_sound").AddComponent<AudioSource>();
        Make("so_door").AddComponent<AudioSource>();
        Make("so_info").AddComponent<AudioSource>();
        Make("Canvas_board");

        Engine.Frame();
    }

    static void Leaf(string tag, float x, float z)
    {
        GameObject leaf = new GameObject(tag);
        leaf.tag = tag;
        leaf.transform.position = new Vector3(x, 0f, z);
    }

    /// <summary>An object with one AudioSource for each clip named.</summary>
    static GameObject Make(string name, params string[] clips)
    {
        GameObject made = new GameObject(name);
        foreach (string clip in clips)
        {
            made.AddComponent<AudioSource>().clip = new AudioClip(clip);
        }
        return made;
    }

    static void Wire(GameObject button, UnityAction onClick) => button.AddComponent<Button>().onClick.AddListener(onClick);

    /// <summary>A click goes through onClick only while the button is interactable, as in Unity.</summary>
    public void Click(string name)
    {
        Button button = GameObject.Find(name)?.GetComponent<Button>();
        if (button == null)
        {
            Console.WriteLine($"no button {name}");
        }
        else if (button.interactable)
        {
            button.onClick.Invoke();
        }
    }

    public void Wait(float seconds)
    {
        for (int frame = (int)Math.Round(seconds / Engine.FrameTime); frame > 0 && !Quit; frame--)
        {
            Engine.Frame();
        }
    }

    public static Button Button(string name) => GameObject.Find(name).GetComponent<Button>();

    public static string Text(string name) => GameObject.Find(name).GetComponent<Text>().text;

    public static float Z(string name) => GameObject.Find(name).transform.position.z;

    public static float[] LeafZ(string tag) => GameObject.FindGameObjectsWithTag(tag).Select(leaf => leaf.transform.position.z).ToArray();

    /// <summary>One command: a button's name clicks it, "Slider N" sets the slider, "wait S" runs S seconds of frames,
    /// "Camera X Y Z" moves the main camera as a player's view would.</summary>
    public void Command(string line)
    {
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        Func<int, float> number = i => float.Parse(words[i], CultureInfo.InvariantCulture);
        switch (words.FirstOrDefault())
        {
            case null: break;
            case "Slider": GameObject.Find("Slider").GetComponent<Slider>().value = number(1); break;
            case "wait": Wait(number(1)); break;
            case "Camera": GameObject.Find("Main Camera").transform.position = new Vector3(number(1), number(2), number(3)); break;
            default: Click(words[0]); break;
        }
    }
}
