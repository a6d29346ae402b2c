/*
 * Closes the train's doors on either track. It reads the door leaves and state strings from
 * R_Common and L_Common, tweens each leaf with iTween back to the z recorded for it, and plays
 * three sounds. A side closes only when its doors are Open, its game state is Stopping and its
 * train side matches, and its status becomes Closing at once. Each finished tween calls r_complete
 * or l_complete, which count the leaves down and set Close when the last one lands.
 */
using UnityEngine;
 
public class DoorClose : MonoBehaviour
{
    //easeTypeで選べるタイプ一覧
    //入出力の一覧はドキュメント参照出来るため、割愛させていただきます。　iTween
    public iTween.EaseType mEaseType;
    private Vector3 basePosition;
    /// <summary>
    /// Never assigned, so it stays 0 and every close target is exactly the recorded z: a leaf
    /// recorded at 5.0 goes back to 5.0, whatever offset it was opened by.
    /// </summary>
    private float z_val;
    private float z_val_f;
    private float speed = 0.15f;  //前回の実装では0.15f
    private float speed_f = 0.22f; //前回の実装では0.22f
    private string easeType = "easeOutExpo";  //easeFunction
    private string easeType_f = "easeOutQuad"; //easeFunction
    private double delay = 0.1; //前回の実装では0.1
    /// <summary>
    /// Left at 0, so the front leaves start at once while the main leaves wait 0.1 s.
    /// </summary>
    private double delay_f;
    private GameObject R_commonObj;
    private R_Common r_common;
    private GameObject[] R_LeftDoors;
    private GameObject[] R_RightDoors;
    private GameObject[] R_LeftDoors_F;
    private GameObject[] R_RightDoors_F;  
    private GameObject L_commonObj;
    private L_Common l_common;
    private GameObject[] L_LeftDoors;
    private GameObject[] L_RightDoors;
    private GameObject[] L_LeftDoors_F;
    private GameObject[] L_RightDoors_F;  
    private int r_closing; // leaves of the right track's close still moving
    /// <summary>
    /// Same count for the left track; both counters are overwritten, not added to, each time a
    /// close starts.
    /// </summary>
    private int l_closing;
    AudioSource[] audioSources;
    AudioSource sound01, sound02, sound03;
    /// <summary>
    /// Needs at least three AudioSource components on this object, or the indexing below throws;
    /// objects named R_Common and L_Common must also exist.
    /// </summary>
    void Start()
    {   
        R_commonObj = GameObject.Find("R_Common");
        r_common = R_commonObj.GetComponent<R_Common>();
        L_commonObj = GameObject.Find("L_Common");
        l_common = L_commonObj.GetComponent<L_Common>();

        // 前回の実装から移動
        audioSources = GetComponents<AudioSource>();
        sound01 = audioSources[0];
        sound02 = audioSources[1]; //ドア閉開音
        sound03 = audioSources[2]; //揺れ音
        
    }

    /// <summary>
    /// The door arrays are fetched again on every call, so they follow whatever the Common
    /// components hold now. Both tracks are checked on each press, so one press can close both and
    /// play the sounds twice.
    /// </summary>
    public void DoorCloseMod(){
        R_LeftDoors = r_common.R_LeftDoors();
        R_RightDoors = r_common.R_RightDoors();
        R_LeftDoors_F = r_common.R_LeftDoors_F();
        R_RightDoors_F = r_common.R_RightDoors_F();
        L_LeftDoors = l_common.L_LeftDoors();
        L_RightDoors = l_common.L_RightDoors();
        L_LeftDoors_F = l_common.L_LeftDoors_F();
        L_RightDoors_F = l_common.L_RightDoors_F();
        // Requiring Open means a second press during Closing does nothing.
        if(r_common.R_DoorStatus()=="Open"&&r_common.R_GameStatus()=="Stopping"&&r_common.R_TrainSide()=="Right"){
            r_common.R_DoorStatusSet("Closing");
            // Counted before any tween starts, since each leaf's completion decrements it; with no
            // leaves at all nothing calls back and the status stays Closing.
            r_closing = R_LeftDoors.Length + R_RightDoors.Length + R_LeftDoors_F.Length + R_RightDoors_F.Length;
            // Left and right door leaves take opposite signs, so they move toward each other. For
            // the left track the signs are reversed below.
            r_door_method(R_LeftDoors, 1f * z_val, speed, easeType, delay);
            r_door_method(R_RightDoors, -1f * z_val, speed, easeType, delay);
            r_door_method_F(R_LeftDoors_F, 1f * z_val_f, speed_f, easeType_f, delay_f);
            r_door_method_F(R_RightDoors_F, -1f * z_val_f, speed_f, easeType_f, delay_f);
            sound01.PlayOneShot(sound01.clip); //ボタン音
            sound02.PlayOneShot(sound02.clip); //ドア閉開音
            sound03.PlayOneShot(sound03.clip); //揺れ音    
        }
        // L_Common starts with train side Right, so this branch runs only after
        // TrainSideSet("Left") has been called on it.
        if(l_common.L_DoorStatus()=="Open"&&l_common.L_GameStatus()=="Stopping"&&l_common.L_TrainSide()=="Left"){
            l_common.L_DoorStatusSet("Closing");
            l_closing = L_LeftDoors.Length + L_RightDoors.Length + L_LeftDoors_F.Length + L_RightDoors_F.Length;
            l_door_method(L_LeftDoors, -1f * z_val, speed, easeType, delay);
            l_door_method(L_RightDoors, 1f * z_val, speed, easeType, delay);
            l_door_method_F(L_LeftDoors_F, -1f * z_val_f, speed_f, easeType_f, delay_f);
            l_door_method_F(L_RightDoors_F, 1f * z_val_f, speed_f, easeType_f, delay_f);
            sound01.PlayOneShot(sound01.clip); //ボタン音
            sound02.PlayOneShot(sound02.clip); //ドア閉開音
            sound03.PlayOneShot(sound03.clip); //揺れ音    
           
        }
            
    }

    public void r_door_method(GameObject[] Obj, float tmp_z_val, float tmp_speed, string tmp_easeType, double tmp_delay)
    {

        foreach (var obj in Obj)
        {
            // The leaf is looked up by the hash code under which its Common stored it in
            // Door_posi; a leaf not stored there makes the lookup throw.
            float z_value = r_common.GetDoorPosi()[obj.GetHashCode()] + tmp_z_val;
            r_itween_mod(obj, z_value, tmp_speed, tmp_easeType, tmp_delay);

        }

    }

    public void r_door_method_F(GameObject[] Obj, float tmp_z_val, float tmp_speed, string tmp_easeType, double tmp_delay)
    {

        foreach (var obj in Obj)
        {
            float z_value = r_common.GetDoorPosi()[obj.GetHashCode()] + tmp_z_val;
            r_itween_mod(obj, z_value, tmp_speed, tmp_easeType, tmp_delay);

        }

    }

    public void l_door_method(GameObject[] Obj, float tmp_z_val, float tmp_speed, string tmp_easeType, double tmp_delay)
    {

        foreach (var obj in Obj)
        {
            float z_value = l_common.GetDoorPosi()[obj.GetHashCode()] + tmp_z_val;
            l_itween_mod(obj, z_value, tmp_speed, tmp_easeType, tmp_delay);

        }

    }

    public void l_door_method_F(GameObject[] Obj, float tmp_z_val, float tmp_speed, string tmp_easeType, double tmp_delay)
    {

        foreach (var obj in Obj)
        {
            float z_value = l_common.GetDoorPosi()[obj.GetHashCode()] + tmp_z_val;
            l_itween_mod(obj, z_value, tmp_speed, tmp_easeType, tmp_delay);

        }

    }

    /// <summary>
    /// 一連のパス上を移動する(線分ではなく直線)
    /// </summary>
    /// <param name='Obj'>
    /// object asd
    /// </param>
    public void r_itween_mod(GameObject Obj, float tmp_z_val, float a_speed, string a_easeType, double a_delay)
    {
        // The oncomplete entry makes iTween call r_complete on this object as each leaf's tween
        // ends, which is what drives r_closing down.
        iTween.MoveTo(Obj, iTween.Hash(
         "z", tmp_z_val,
         "speed", a_speed,
         "delay", a_delay,
         "oncomplete", "r_complete",
         "oncompletetarget", this.gameObject,
         "easeType", a_easeType
        ));
    }

    public void l_itween_mod(GameObject Obj, float tmp_z_val, float a_speed, string a_easeType, double a_delay)
    {
        iTween.MoveTo(Obj, iTween.Hash(
         "z", tmp_z_val,
         "speed", a_speed,
         "delay", a_delay,
         "oncomplete", "l_complete",
         "oncompletetarget", this.gameObject,
         "easeType", a_easeType
        ));
    }

    /// <summary>
    /// Each call counts one door home. The call for the last door of the close marks the right
    /// track as Close and refreshes its buttons.
    /// </summary>
    public void r_complete()
    {
        // Pre-decrement: with 4 leaves the counter goes 3, 2, 1, 0, and only the fourth callback
        // gets past this line.
        if(--r_closing > 0) return;
        r_common.R_DoorStatusSet("Close");
        Debug.Log("R_Door Closed");
    }

    public void l_complete()
    {
        // Same countdown for the left track, using l_closing.
        if(--l_closing > 0) return;
        l_common.L_DoorStatusSet("Close");
        Debug.Log("L_Door Closed");
    }
}
