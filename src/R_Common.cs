/*
 * Holds the right track's state as strings (door status, game status and train side), the door
 * leaves found by tag, each leaf's starting z, and the z of the object named InnerLine. DoorOpen
 * and DoorClose read these through getters, change them through setters, and look up each leaf's
 * base z through GetDoorPosi. The setters refresh the control buttons only while the train side is
 * Right, which is the initial value. L_Common drives the same buttons, found by the same names.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class R_Common : MonoBehaviour
{

    float InnerLine_zPosi;
    GameObject[] R_Left_Doors;
    GameObject[] R_Right_Doors;
    GameObject[] R_Left_Doors_F;
    GameObject[] R_Right_Doors_F;

    /// <summary>
    /// Public, but overwritten in Start by a name lookup, so Inspector assignments do not survive.
    /// </summary>
    public GameObject Button_Home;
    public GameObject Button_Departure;
    public GameObject Button_Arrival;
    public GameObject Button_Passing;
    public GameObject Button_DoorOpen;
    public GameObject Button_DoorClose;
    GameObject InnerTrain;
    

    string R_Doors_Status = "Close";
    string R_Game_Status = "Stopping";
    /// <summary>
    /// The initial value Right means this track controls the buttons and accepts door moves from
    /// the start.
    /// </summary>
    string R_Train_Side = "Right";
    /// <summary>
    /// Maps a leaf's hash code to the leaf's world z captured in Start; door targets are built from
    /// these values.
    /// </summary>
    Dictionary<int, float> R_Door_posi_dict = new Dictionary<int, float>();

    void Start()
    {   
        GameObject InnerLine = GameObject.Find("InnerLine");
        InnerLine_zPosi = InnerLine.transform.position.z;

        R_Left_Doors = GameObject.FindGameObjectsWithTag("R_LeftDoor");
        R_Right_Doors = GameObject.FindGameObjectsWithTag("R_RightDoor");
        R_Left_Doors_F = GameObject.FindGameObjectsWithTag("R_LeftDoor_F");
        R_Right_Doors_F = GameObject.FindGameObjectsWithTag("R_RightDoor_F");
        Button_Home = GameObject.Find("Button_Home");
        Button_Departure = GameObject.Find("Button_Departure");
        Button_Arrival = GameObject.Find("Button_Arrival");
        Button_Passing  = GameObject.Find("Button_Passing");
        Button_DoorOpen= GameObject.Find("Button_DoorOpen");
        Button_DoorClose = GameObject.Find("Button_DoorClose");
        Door_posi();
        // Runs here whatever the train side, so when both Common components start, the buttons
        // show the state of whichever ran its Start last.
        Edit_Button();
    }

    public void Door_posi()
    {
        foreach (var Door in R_Left_Doors)
        {
            // An existing key is overwritten, so repeated calls refresh the base z rather than
            // fail.
            R_Door_posi_dict[Door.GetHashCode()] = Door.transform.position.z;
        }

        foreach (var Door in R_Right_Doors)
        {
            R_Door_posi_dict[Door.GetHashCode()] = Door.transform.position.z;
        }

        foreach (var Door in R_Left_Doors_F)
        {
            R_Door_posi_dict[Door.GetHashCode()] = Door.transform.position.z;
        }

        foreach (var Door in R_Right_Doors_F)
        {
            R_Door_posi_dict[Door.GetHashCode()] = Door.transform.position.z;
        }
    }
    public Dictionary<int, float> GetDoorPosi()
    {
        // Hands out the live dictionary, not a copy.
        return R_Door_posi_dict;
    }


    public string R_DoorStatus()
    {
        return R_Doors_Status;
    }

    public float Get_InnerLine_zPosi(){
        return InnerLine_zPosi;
    }

    public string R_GameStatus()
    {
        return R_Game_Status;
    }
    public string R_TrainSide()
    {
        return R_Train_Side;
    }
    public GameObject[] R_LeftDoors()
    {
        return R_Left_Doors;
    }

    public GameObject[] R_RightDoors()
    {
        return R_Right_Doors;
    }



    public GameObject[] R_LeftDoors_F()
    {
        return R_Left_Doors_F;
    }

    public GameObject[] R_RightDoors_F()
    {
        return R_Right_Doors_F;
    }

    public void R_DoorStatusSet( string NowDoorStatus)
    {
        R_Doors_Status = NowDoorStatus;
        // The status is written even when the side is not Right; only the button refresh depends
        // on it.
        if (R_Train_Side=="Right"){

            Edit_Button();
        }

    }

    public void R_GameStatusSet( string NowGameStatus)
    {
        R_Game_Status = NowGameStatus;
        if (R_Train_Side=="Right"){

            Edit_Button();
        }
    }


    /// <summary>
    /// Switching away from Right leaves the buttons as they are.
    /// </summary>
    public void TrainSideSet( string NowTrainSide)
    {
        R_Train_Side = NowTrainSide;
        if (R_Train_Side=="Right"){

            Edit_Button();
        }
    }

    public void Edit_Button()
    {   
        // The blocks below are separate ifs that cannot overlap, so at most one applies; a state
        // none of them matches leaves the buttons unchanged.
        Debug.Log($"{R_Game_Status} {R_Doors_Status}");
        if ((R_Game_Status=="Stopping")&&((R_Doors_Status=="Open"))){
            Button_Departure.GetComponent<Button>().interactable = false;
            Button_Arrival.GetComponent<Button>().interactable = false;
            Button_Passing.GetComponent<Button>().interactable = false;
            Button_DoorOpen.GetComponent<Button>().interactable = true;
            Button_DoorClose.GetComponent<Button>().interactable = true;
        }

        if ((R_Game_Status=="Stopping")&&((R_Doors_Status=="Closing"))){
            Button_Departure.GetComponent<Button>().interactable = false;
            Button_Arrival.GetComponent<Button>().interactable = false;
            Button_Passing.GetComponent<Button>().interactable = false;
            Button_DoorOpen.GetComponent<Button>().interactable = true;
            Button_DoorClose.GetComponent<Button>().interactable = true;
        }
        
        // Departure is enabled only here, once the doors are fully Close.
        if ((R_Game_Status=="Stopping")&&((R_Doors_Status=="Close"))){
            Button_Departure.GetComponent<Button>().interactable = true;
            Button_Arrival.GetComponent<Button>().interactable = false;
            Button_Passing.GetComponent<Button>().interactable = false;
            Button_DoorOpen.GetComponent<Button>().interactable = true;
            Button_DoorClose.GetComponent<Button>().interactable = true;
        }
        
       // While the train is moving, every listed button is off, the door buttons included.
       if ((R_Game_Status=="Departuring")||(R_Game_Status=="Passing")||(R_Game_Status=="Arriving"))
        {
            Button_Departure.GetComponent<Button>().interactable = false;
            Button_Arrival.GetComponent<Button>().interactable = false;
            Button_Passing.GetComponent<Button>().interactable = false;
            Button_DoorOpen.GetComponent<Button>().interactable = false;
            Button_DoorClose.GetComponent<Button>().interactable = false;
        }

        // Waiting is the only state with Arrival and Passing enabled.
        if (R_Game_Status=="Waiting")
        {
            Button_Departure.GetComponent<Button>().interactable = false;
            Button_Arrival.GetComponent<Button>().interactable = true;
            Button_Passing.GetComponent<Button>().interactable = true;
            Button_DoorOpen.GetComponent<Button>().interactable = false;
            Button_DoorClose.GetComponent<Button>().interactable = false;
        }

    }
}
