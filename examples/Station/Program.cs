/*
 * Runs a read-command-print loop over a single StationScene. The screen is printed once before any
 * input and again after each echoed command. The loop ends when input runs out or when the scene's
 * Quit flag is set through Application.quitting. Print only reads state, through StationScene's
 * static lookups, the scripts' status strings and the engine's object list.
 */
using System;
using System.Linq;
using UnityEngine;

// Plays the game on standard input, one command a line (see StationScene.Command), and prints the
// screen after each; the native dialog, when it asks, takes the next line as its answer.
StationScene scene = new StationScene();
Print();
string line;
// Quit is tested before reading, so no line is consumed after the game quits. ReadLine gives null
// at end of input.
while (!scene.Quit && (line = Console.ReadLine()) != null)
{
    Console.WriteLine($"> {line}");
    scene.Command(line);
    Print();
}

void Print()
{
    if (scene.Quit)
    {
        Console.WriteLine("the game has quit");
        return;
    }
    // Reads a Button's interactable flag. The name must exist in the scene, since Find yields null
    // for an unknown one.
    string On(string name) => StationScene.Button(name).interactable ? "on" : "off";
    Console.WriteLine("buttons: " + string.Join(", ", StationScene.TrainButtons.Select(name => $"{name.Replace("Button_", "")} {On(name)}")));
    Console.WriteLine($"inner: z {StationScene.Z("InnerLine"):0.00} {scene.Inner.R_GameStatus()} {scene.Inner.R_DoorStatus()} {scene.Inner.R_TrainSide()}");
    Console.WriteLine($"outer: z {StationScene.Z("OuterLine"):0.00} {scene.Outer.L_GameStatus()} {scene.Outer.L_DoorStatus()} {scene.Outer.L_TrainSide()}");
    Console.WriteLine("leaves: " + string.Join(", ", StationScene.DoorTags.Select(tag => tag + " " + string.Join(" ", StationScene.LeafZ(tag).Select(z => z.ToString("0.00"))))));
    Camera main = GameObject.Find("Main Camera").GetComponent<Camera>();
    Vector3 at = main.transform.position;
    Console.WriteLine($"camera: {(main.enabled ? "Main" : "Sub")} on, Main at ({at.x:0.##}, {at.y:0.##}, {at.z:0.##}); slider {GameObject.Find("Slider").GetComponent<UnityEngine.UI.Slider>().value}");
    // Railway copies are found by the "(Clone)" suffix that Instantiate appends. With none, both
    // ends print as 0.
    float[] rails = Engine.Objects.Where(o => o.name == "Railway(Clone)").Select(o => o.transform.position.z).ToArray();
    Console.WriteLine($"rails: {rails.Length} at z {rails.FirstOrDefault()}..{rails.LastOrDefault()}");
    Console.WriteLine($"board: {StationScene.Text("name_k_left")} < [{StationScene.Text("name_k_main")} / {StationScene.Text("name_h_main")} / {StationScene.Text("name_e_main")}] > {StationScene.Text("name_k_right")}; bu_uchi {On("bu_uchi")}, bu_soto {On("bu_soto")}");
}
