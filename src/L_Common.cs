/*
 * Holds the left track's state as strings (door status, game status and train side), the door
 * leaves found by tag, each leaf's starting z, and the z of the object named OuterLine. DoorOpen
 * and DoorClose read these through the getters and change them through the setters. The setters
 * refresh the control buttons only while the train side is Left. R_Common drives the same buttons,
 * found by the same names.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class L_Common : MonoBehaviour
{

    float OuterLine_zPosi;
    GameObject[] L_Left_Doors;
    GameObject[] L_Right_Doors;
    GameObject[] L_Left_Doors_F;
    GameObject[] L_Right_Doors_F;

    /// <summary>
    /// Public, but Start replaces them with objects found by name, so values set in the Inspector
    /// are overwritten.
    /// </summary>
    public GameObject Button_Home;
    public GameObject Button_Departure;
    public GameObject Button_Arrival;
    public GameObject Button_Passing;
    public GameObject Button_DoorOpen;
    public GameObject Button_DoorClose;
    GameObject OuterTrain;
    

    string L_Doors_Status = "Close";
    string L_Game_Status = "Stopping";
    /// <summary>
    /// Starts as Right, so button refreshes from the setters and door moves for this track stay off
    /// until TrainSideSet("Left").
    /// </summary>
    string L_Train_Side = "Right";

    /// <summary>
    /// Maps a leaf's hash code to its world z at Start; the door scripts add their offsets to these
    /// values.
    /// </summary>
    Dictionary<int, float> L_Door_posi_dict = new Dictionary<int, float>();
    void Start()
    {   
        GameObject OuterLine = GameObject.Find("OuterLine");
        OuterLine_zPosi = OuterLine.transform.position.z;

        L_Left_Doors = GameObject.FindGameObjectsWithTag("L_LeftDoor");
        L_Right_Doors = GameObject.FindGameObjectsWithTag("L_RightDoor");
        L_Left_Doors_F = GameObject.FindGameObjectsWithTag("L_LeftDoor_F");
        L_Right_Doors_F = GameObject.FindGameObjectsWithTag("L_RightDoor_F");
        Button_Home = GameObject.Find("Button_Home");
        Button_Departure = GameObject.Find("Button_Departure");
        Button_Arrival = GameObject.Find("Button_Arrival");
        Button_Passing  = GameObject.Find("Button_Passing");
        Button_DoorOpen= GameObject.Find("Button_DoorOpen");
        Button_DoorClose = GameObject.Find("Button_DoorClose");
        // Edit_Button here runs whatever the train side, so the buttons start from this track's
        // state.
        Door_posi();
        Edit_Button();
    }


    public void Door_posi()
    {
        foreach (var Door in L_Left_Doors)
        {
            // Indexer assignment, so calling Door_posi again overwrites earlier entries instead of
            // throwing, and every later open and close is based on the doors' z at that moment.
            L_Door_posi_dict[Door.GetHashCode()] = Door.transform.position.z;
        }

        foreach (var Door in L_Right_Doors)
        {
            L_Door_posi_dict[Door.GetHashCode()] = Door.transform.position.z;
        }

        foreach (var Door in L_Left_Doors_F)
        {
            L_Door_posi_dict[Door.GetHashCode()] = Door.transform.position.z;
        }

        foreach (var Door in L_Right_Doors_F)
        {
            L_Door_posi_dict[Door.GetHashCode()] = Door.transform.position.z;
        }
    }
    public Dictionary<int, float> GetDoorPosi()
    {
        // Returns the dictionary itself, not a copy, so callers see later changes.
        return L_Door_posi_dict;
    }


    public string L_DoorStatus()
    {
        return L_Doors_Status;
    }

    public float Get_OuterLine_zPosi(){
        return OuterLine_zPosi;
    }

    public string L_GameStatus()
    {
        return L_Game_Status;
    }
    public string L_TrainSide()
    {
        return L_Train_Side;
    }
    public GameObject[] L_LeftDoors()
    {
        return L_Left_Doors;
    }

    public GameObject[] L_RightDoors()
    {
        return L_Right_Doors;
    }



    public GameObject[] L_LeftDoors_F()
    {
        return L_Left_Doors_F;
    }

    public GameObject[] L_RightDoors_F()
    {
        return L_Right_Doors_F;
    }

    public void L_DoorStatusSet( string NowDoorStatus)
    {
        L_Doors_Status = NowDoorStatus;
        // Only the side in use updates the buttons, so this track's state changes leave them alone
        // while the side is elsewhere.
        if (L_Train_Side=="Left"){

            Edit_Button();
        }

    }

    public void L_GameStatusSet( string NowGameStatus)
    {
        L_Game_Status = NowGameStatus;
        if (L_Train_Side=="Left"){

            Edit_Button();
        }
    }


    public void TrainSideSet( string NowTrainSide)
    {
        L_Train_Side = NowTrainSide;
        if (L_Train_Side=="Left"){

            Edit_Button();
        }
    }
    
    public void Edit_Button()
    {   
        // The blocks below are separate ifs. A combination none of them matches, such as Stopping
        // with an unknown door status, leaves the buttons as they were, and Button_Home is never
        // changed.
        Debug.Log($"{L_Game_Status} {L_Doors_Status}");
        if ((L_Game_Status=="Stopping")&&((L_Doors_Status=="Open"))){
            Button_Departure.GetComponent<Button>().interactable = false;
            Button_Arrival.GetComponent<Button>().interactable = false;
            Button_Passing.GetComponent<Button>().interactable = false;
            Button_DoorOpen.GetComponent<Button>().interactable = true;
            Button_DoorClose.GetComponent<Button>().interactable = true;
        }

        // Closing enables the same buttons as Open, so Departure stays off until the close has
        // finished.
        if ((L_Game_Status=="Stopping")&&((L_Doors_Status=="Closing"))){
            Button_Departure.GetComponent<Button>().interactable = false;
            Button_Arrival.GetComponent<Button>().interactable = false;
            Button_Passing.GetComponent<Button>().interactable = false;
            Button_DoorOpen.GetComponent<Button>().interactable = true;
            Button_DoorClose.GetComponent<Button>().interactable = true;
        }
        
        // Only a fully closed stop allows Departure.
        if ((L_Game_Status=="Stopping")&&((L_Doors_Status=="Close"))){
            Button_Departure.GetComponent<Button>().interactable = true;
            Button_Arrival.GetComponent<Button>().interactable = false;
            Button_Passing.GetComponent<Button>().interactable = false;
            Button_DoorOpen.GetComponent<Button>().interactable = true;
            Button_DoorClose.GetComponent<Button>().interactable = true;
        }
 
        if ((L_Game_Status=="Departuring")||(L_Game_Status=="Passing")||(L_Game_Status=="Arriving"))
        {
            Button_Departure.GetComponent<Button>().interactable = false;
            Button_Arrival.GetComponent<Button>().interactable = false;
            Button_Passing.GetComponent<Button>().interactable = false;
            Button_DoorOpen.GetComponent<Button>().interactable = false;
            Button_DoorClose.GetComponent<Button>().interactable = false;
        }

        // Waiting allows Arrival and Passing only.
        if (L_Game_Status=="Waiting")
        {
            Button_Departure.GetComponent<Button>().interactable = false;
            Button_Arrival.GetComponent<Button>().interactable = true;
            Button_Passing.GetComponent<Button>().interactable = true;
            Button_DoorOpen.GetComponent<Button>().interactable = false;
            Button_DoorClose.GetComponent<Button>().interactable = false;
        }

    }
}
