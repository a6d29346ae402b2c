/*
 * Drives a fresh StationScene through clicks, commands and Wait, the way a player would. State is
 * checked through the scripts' status strings, object positions, Text and Button components, and
 * the console output, which is captured as the speaker. Wait turns seconds into frames of 0.02 s,
 * and iTween moves along its ease curves. The expected mid-move positions below are read off those
 * curves at the waited times.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in holds one scene, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the example's scene as a player does: clicks, the slider and waits of game time.</summary>
public class StationTests
{
    readonly StationScene scene;
    readonly StringWriter speaker = new StringWriter();

    /// <summary>
    /// xUnit makes a new instance for every test, so each test builds its own scene. The
    /// StationScene constructor replaces the engine's object list and then runs one frame, so every
    /// Start has already run.
    /// </summary>
    public StationTests()
    {
        // Redirected before the scene is built, so anything printed while it starts is captured as
        // well.
        Console.SetOut(speaker);
        scene = new StationScene();
    }

    /// <summary>Departure, Arrival, Passing, DoorOpen and DoorClose as 1 (on) or 0 (off).</summary>
    static string Buttons() => string.Concat(StationScene.TrainButtons.Select(name => StationScene.Button(name).interactable ? "1" : "0"));

    /// <summary>
    /// The clip currently set on so_info's AudioSource, or null. The board-sound tests read it to
    /// see which clip a button chose.
    /// </summary>
    static string InfoClip() => GameObject.Find("so_info").GetComponent<AudioSource>().clip?.name;

    static void AssertBoard(string kanji, string kana, string romaji, string left, string right)
    {
        // Order: the shown station's kanji, kana and romaji, then its left and right neighbours.
        Assert.Equal(new[] { kanji, kana, romaji, left, right },
            new[] { "name_k_main", "name_h_main", "name_e_main", "name_k_left", "name_k_right" }.Select(StationScene.Text));
    }

    /// <summary>How far each leaf with the tag stands from its rest z, as R_Common or L_Common recorded it.</summary>
    float[] Offsets(string tag) => GameObject.FindGameObjectsWithTag(tag)
        .Select(leaf => leaf.transform.position.z - (tag[0] == 'R' ? scene.Inner.GetDoorPosi() : scene.Outer.GetDoorPosi())[leaf.GetHashCode()]).ToArray();

    /// <summary>
    /// Each offset is the leaf's z minus the rest z that GetDoorPosi holds under its hash code,
    /// which is the instance ID. R_ tags use the inner record and other tags the outer one.
    /// Precision 2 compares after rounding to two decimals.
    /// </summary>
    void AssertLeaves(string tag, float offset) => Assert.All(Offsets(tag), moved => Assert.Equal(offset, moved, 2));

    void Depart()
    {
        scene.Click("Button_Departure");
        // 16.1 s is Math.Round(16.1 / 0.02) = 805 frames. The Departure test shows the train at z
        // 200 and Waiting by then, which is the state Arrival and Passing start from.
        scene.Wait(16.1f);
    }

    void OpenDoors()
    {
        scene.Click("Button_DoorOpen");
        // 300 frames, more than the 5.6 s after which the DoorOpen test finds every leaf at its
        // open offset.
        scene.Wait(6f);
    }

    [Fact]
    public void SceneStart_SetsButtonsRecordsLeavesLaysRailsAndShowsOsaki()
    {
        // Order is Departure, Arrival, Passing, DoorOpen, DoorClose: a stopped train allows
        // departing and both door buttons.
        Assert.Equal("10011", Buttons());
        // Eight rest positions per line: four tags times the two door middles that StationScene
        // builds.
        Assert.Equal(8, scene.Inner.GetDoorPosi().Count);
        Assert.Equal(8, scene.Outer.GetDoorPosi().Count);
        AssertLeaves("R_LeftDoor", 0f);
        AssertLeaves("L_RightDoor_F", 0f);
        // Twenty rail copies at z 1 through 20, in creation order.
        Assert.Equal(Enumerable.Range(1, 20).Select(z => (float)z),
            Engine.Objects.Where(o => o.name == "Railway(Clone)").Select(o => o.transform.position.z));
        AssertBoard("大 崎", "おおさき", "Ōsaki", "品 川", "五反田");
        Assert.False(StationScene.Button("bu_uchi").interactable);
    }

    [Fact]
    public void Departure_EasesInnerTrainOutThenWaits()
    {
        scene.Click("Button_Departure");
        Assert.Equal("Departuring", scene.Inner.R_GameStatus());
        Assert.Equal("00000", Buttons());
        // Make gave Button_Departure one AudioSource with the clip "departure", and playing it
        // prints this line.
        Assert.Contains("Button_Departure: departure", speaker.ToString());
        scene.Wait(8f);
        // easeInQuart is t⁴, so at t = 0.5 it gives 0.0625. The expected -3.125 is a move toward z
        // -50 halfway through its time. Precision 1 absorbs frame rounding.
        Assert.Equal(-50f * 0.0625f, StationScene.Z("InnerLine"), 1);
        scene.Wait(8.1f);
        Assert.Equal(200f, StationScene.Z("InnerLine"));
        Assert.Equal("Waiting", scene.Inner.R_GameStatus());
        Assert.Equal("01100", Buttons());
    }

    [Fact]
    public void Arrival_EasesInnerTrainToItsStop()
    {
        Depart();
        scene.Click("Button_Arrival");
        Assert.Equal("Arriving", scene.Inner.R_GameStatus());
        scene.Wait(8.5f);
        // easeOutCirc at t = 0.5 is sqrt(1 - 0.25) = sqrt(0.75) ≈ 0.866. A move from 200 to 0 then
        // stands near 200 × 0.134 ≈ 26.8. Precision 0 compares whole units.
        Assert.Equal(200f * (1f - (float)Math.Sqrt(0.75)), StationScene.Z("InnerLine"), 0);
        scene.Wait(8.6f);
        // Ease(1) is exactly 1, so the finished move lands on 0 with no rounding left.
        Assert.Equal(0f, StationScene.Z("InnerLine"));
        Assert.Equal("Stopping", scene.Inner.R_GameStatus());
        Assert.Equal("10011", Buttons());
    }

    [Fact]
    public void Passing_RunsThroughAndWaitsAgain()
    {
        Depart();
        scene.Click("Button_Passing");
        scene.Wait(5.5f);
        Assert.Equal("Passing", scene.Inner.R_GameStatus());
        Assert.InRange(StationScene.Z("InnerLine"), -45f, 199f);
        scene.Wait(5.6f);
        Assert.Equal(200f, StationScene.Z("InnerLine"));
        Assert.Equal("Waiting", scene.Inner.R_GameStatus());
        Assert.Equal("01100", Buttons());
    }

    [Fact]
    public void DoorOpen_OpensAtOnceAndSlidesLeavesApartMirroredOnTheOuterLine()
    {
        scene.Click("Button_DoorOpen");
        Assert.Equal("Open", scene.Inner.R_DoorStatus());
        Assert.Equal("00011", Buttons());
        // Carriage returns are removed so the \n-joined expectation matches where WriteLine ends
        // lines with \r\n. The three clips are the ones Make gave Button_DoorOpen.
        Assert.Contains("Button_DoorOpen: button\n♪ Button_DoorOpen: door\n♪ Button_DoorOpen: sway", speaker.ToString().Replace("\r", ""));
        scene.Wait(0.4f);
        AssertLeaves("R_LeftDoor", 0f);
        // After 0.4 s the main leaves are still at rest while the _F leaves have already moved.
        Assert.All(Offsets("R_LeftDoor_F"), moved => Assert.True(moved > 0.1f));
        scene.Wait(5.2f);
        AssertLeaves("R_LeftDoor", 0.74f);
        AssertLeaves("R_RightDoor", -0.74f);
        AssertLeaves("R_LeftDoor_F", 0.82f);
        AssertLeaves("R_RightDoor_F", -0.82f);

        // Changing the slider from 1 to 0 fires onValueChanged, which selects the Left side. The
        // outer leaves then open to negated offsets.
        scene.Command("Slider 0");
        OpenDoors();
        Assert.Equal("Open", scene.Outer.L_DoorStatus());
        AssertLeaves("L_LeftDoor", -0.74f);
        AssertLeaves("L_RightDoor", 0.74f);
        AssertLeaves("L_LeftDoor_F", -0.82f);
        AssertLeaves("L_RightDoor_F", 0.82f);
    }

    [Fact]
    public void DoorClose_ClosesWhenTheLastLeafArrives()
    {
        OpenDoors();
        scene.Click("Button_DoorClose");
        Assert.Equal("Closing", scene.Inner.R_DoorStatus());
        Assert.Equal("00011", Buttons());
        scene.Wait(3.8f);
        // The right _F leaf is home by 3.8 s, but status and buttons stay as while closing until
        // the last main leaf arrives within the next 1.5 s.
        AssertLeaves("R_RightDoor_F", 0f);
        Assert.Equal("Closing", scene.Inner.R_DoorStatus());
        Assert.Equal("00011", Buttons());
        scene.Wait(1.5f);
        AssertLeaves("R_LeftDoor", 0f);
        Assert.Equal("Close", scene.Inner.R_DoorStatus());
        Assert.Equal("10011", Buttons());
    }

    [Fact]
    public void Slider_ZeroChoosesTheOuterLineAndAnyOtherValueTheInner()
    {
        scene.Command("Slider 0");
        Assert.Equal(new[] { "Left", "Left" }, new[] { scene.Inner.R_TrainSide(), scene.Outer.L_TrainSide() });
        // The setter fires only on a change. Going from 0 to 0.5 already reads Right.
        scene.Command("Slider 0.5");
        Assert.Equal(new[] { "Right", "Right" }, new[] { scene.Inner.R_TrainSide(), scene.Outer.L_TrainSide() });
    }

    [Fact]
    public void CameraButton_SwapsMainAndSub()
    {
        Camera main = GameObject.Find("Main Camera").GetComponent<Camera>();
        Camera sub = GameObject.Find("Sub Camera").GetComponent<Camera>();
        Assert.True(main.enabled && !sub.enabled);
        scene.Click("Button_Camera");
        Assert.True(!main.enabled && sub.enabled);
        scene.Click("Button_Camera");
        Assert.True(main.enabled && !sub.enabled);
    }

    [Fact]
    public void Home_ResetsAMovedViewThenQuitsOnYes()
    {
        scene.Command("Camera 5 2 -7");
        scene.Command("Slider 0");
        scene.Click("Button_Home");
        // Vector3 == accepts a squared distance under 1e-10, so the reset need not be bit-exact.
        Assert.True(GameObject.Find("Main Camera").transform.position == new Vector3(3f, 1f, -7f));
        // Home puts the slider back to 1, and the side reads Right again.
        Assert.Equal(1f, GameObject.Find("Slider").GetComponent<Slider>().value);
        Assert.Equal("Right", scene.Inner.R_TrainSide());
        Assert.False(scene.Quit);

        // The dialog reads its answer from Console.In. Only this second Home click, with the view
        // now at home, asks. "Yes" equals the decide label, so the callback gets true and Quit is
        // set.
        Console.SetIn(new StringReader("Yes\n"));
        scene.Click("Button_Home");
        Assert.Contains("終了しますか? (Yes / No)", speaker.ToString());
        Assert.True(scene.Quit);
    }

    [Fact]
    public void Board_StepsRightToTheNextStation()
    {
        scene.Click("B_R");
        AssertBoard("五反田", "ごたんだ", "Gotanda", "大 崎", "目 黒");
    }

    [Fact]
    public void OuterMelodies_PickSotoAndDisableItsButton()
    {
        scene.Click("bu_soto");
        Assert.False(StationScene.Button("bu_soto").interactable);
        Assert.True(StationScene.Button("bu_uchi").interactable);
        scene.Click("bu_sound");
        // With bu_soto chosen, the clip name starts s_ rather than u_.
        Assert.Equal("s_大崎_m", InfoClip());
    }

    [Fact]
    public void DepartureMelody_PlaysTheShownStationsClip()
    {
        scene.Click("B_R");
        scene.Click("bu_sound");
        // After B_R the board shows Gotanda, and the melody follows the shown station.
        Assert.Equal("u_五反田_m", InfoClip());
        Assert.Contains("so_info: u_五反田_m", speaker.ToString());
    }

    [Fact]
    public void DoorChime_PlaysTheStationsChime()
    {
        scene.Click("bu_door");
        Assert.Equal("u_大崎_n", InfoClip());
    }

    [Fact]
    public void Announcement_AlternatesSeiretsuAndKinen()
    {
        string[] played = Enumerable.Range(0, 3).Select(_ => { scene.Click("bu_info"); return InfoClip(); }).ToArray();
        // Three clicks show the two announcements taking turns.
        Assert.Equal(new[] { "c_seiretsu", "c_kinen", "c_seiretsu" }, played);
    }

    [Fact]
    public void Alert_PlaysSoAlertsClip()
    {
        scene.Click("bu_alert");
        Assert.Contains("so_alert: alert", speaker.ToString());
    }

    [Fact]
    public void SecondArrivalDuringTheApproach_IsIgnored()
    {
        Depart();
        scene.Click("Button_Arrival");
        scene.Wait(5f);
        scene.Click("Button_Arrival");
        scene.Wait(12.1f);
        Assert.Equal("Stopping", scene.Inner.R_GameStatus());
        Assert.Equal(0f, StationScene.Z("InnerLine"));
        // Split on '\n' gives one entry per printed line. Exactly one carries the arrival sound,
        // so the second click played nothing.
        Assert.Single(speaker.ToString().Split('\n'), line => line.Contains("Button_Arrival: arrival"));
    }

    [Fact]
    public void DoorOpenDuringClosing_ReversesTheCloseForGood()
    {
        OpenDoors();
        scene.Click("Button_DoorClose");
        scene.Wait(1f);
        scene.Click("Button_DoorOpen");
        // Opening in the middle of a close gives Open at once, and six seconds later the leaves
        // stand at full open offsets.
        Assert.Equal("Open", scene.Inner.R_DoorStatus());
        scene.Wait(6f);
        Assert.Equal("Open", scene.Inner.R_DoorStatus());
        AssertLeaves("R_LeftDoor", 0.74f);
        AssertLeaves("R_RightDoor_F", -0.82f);
    }

    [Fact]
    public void Departure_IsRefusedWhileTheDoorsAreOpenOrClosing()
    {
        OpenDoors();
        scene.Click("Button_Departure");
        scene.Click("Button_DoorClose");
        scene.Wait(1f);
        scene.Click("Button_Departure");
        scene.Wait(1f);
        // Neither click moved the train: it is still Stopping at z 0.
        Assert.Equal("Stopping", scene.Inner.R_GameStatus());
        Assert.Equal(0f, StationScene.Z("InnerLine"));
    }

    [Fact]
    public void SliderAtZero_ButtonsDriveTheOuterTrainAndLeaveTheInnerStill()
    {
        scene.Command("Slider 0");
        scene.Click("Button_Departure");
        Assert.Equal("00000", Buttons());
        Depart();
        // The outer line departs to z -150 while the inner train stays put.
        Assert.Equal(-150f, StationScene.Z("OuterLine"));
        Assert.Equal("Waiting", scene.Outer.L_GameStatus());
        Assert.Equal("01100", Buttons());
        Assert.Equal(0f, StationScene.Z("InnerLine"));
        Assert.Equal("Stopping", scene.Inner.R_GameStatus());
    }

    [Fact]
    public void HomeAtHomeAnsweredNo_KeepsTheGameRunning()
    {
        // "No" differs from the decide label "Yes", so the callback gets false and play goes on.
        Console.SetIn(new StringReader("No\n"));
        scene.Click("Button_Home");
        Assert.Contains("終了しますか?", speaker.ToString());
        Assert.False(scene.Quit);
        scene.Click("Button_Departure");
        Assert.Equal("Departuring", scene.Inner.R_GameStatus());
    }

    [Fact]
    public void Board_WrapsAtBothEndsAndSpacesTwoCharacterNamesOnly()
    {
        scene.Click("B_L");
        // Two-character names such as 品 川 and 田 町 show with a space between, while three-character
        // ones such as 五反田 do not.
        AssertBoard("品 川", "しながわ", "Shinagawa", "田 町", "大 崎");
        scene.Click("B_R");
        AssertBoard("大 崎", "おおさき", "Ōsaki", "品 川", "五反田");
    }
}
