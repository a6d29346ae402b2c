/*
 * Opens the train's doors on either track. When a side's doors are Close or Closing, its game
 * state is Stopping and its train side matches, the status is set to Open at once and each leaf is
 * tweened with iTween to its recorded z plus a fixed offset. Three sounds play for each side
 * opened. Unlike closing, nothing waits for the tweens, and their completion callback does
 * nothing.
 */
using UnityEngine;
 
public class DoorOpen : MonoBehaviour
{

    //easeTypeで選べるタイプ一覧
    //入出力の一覧はドキュメント参照出来るため、割愛させていただきます。　iTween
    public iTween.EaseType mEaseType;
    private Vector3 basePosition;
    /// <summary>
    /// Offset from the recorded z for the main leaves: a right-track left leaf recorded at 5.0
    /// opens to 5.74, and a right-track right leaf recorded at 5.0 opens to 4.26.
    /// </summary>
    private float z_val = 0.74f; //前回の実装では0.74f
    /// <summary>
    /// Front leaves open further, by 0.82, with their own speed and easing.
    /// </summary>
    private float z_val_f = 0.82f; //前回の実装では0.82f
    private float speed = 0.15f;  //前回の実装では0.15f
    private float speed_f = 0.22f; //前回の実装では0.22f
    private string easeType = "easeOutExpo";  //easeFunction
    private string easeType_f = "easeOutQuad"; //easeFunction
    private double delay = 0.5; //前回の実装では0.5
    /// <summary>
    /// Left at 0, so the front leaves move at once while the main leaves wait 0.5 s.
    /// </summary>
    private double delay_f;
    private GameObject R_commonObj;
    private R_Common r_common;
    private GameObject L_commonObj;
    private L_Common l_common;  
    private GameObject[] R_LeftDoors;
    private GameObject[] R_RightDoors;
    private GameObject[] R_LeftDoors_F;
    private GameObject[] R_RightDoors_F;  
    private GameObject[] L_LeftDoors;
    private GameObject[] L_RightDoors;
    private GameObject[] L_LeftDoors_F;
    private GameObject[] L_RightDoors_F;  
    AudioSource[] audioSources;
    AudioSource sound01, sound02, sound03;
    /// <summary>
    /// Needs three AudioSource components on this object and objects named R_Common and L_Common in
    /// the scene.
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

    public void DoorOpenMod()
    {   
        R_LeftDoors = r_common.R_LeftDoors();
        R_RightDoors = r_common.R_RightDoors();
        R_LeftDoors_F = r_common.R_LeftDoors_F();
        R_RightDoors_F = r_common.R_RightDoors_F();
        L_LeftDoors = l_common.L_LeftDoors();
        L_RightDoors = l_common.L_RightDoors();
        L_LeftDoors_F = l_common.L_LeftDoors_F();
        L_RightDoors_F = l_common.L_RightDoors_F();
        // Closing is accepted, so a press mid-close starts opening again; Open is not, so repeated
        // presses while open do nothing.
        if ((r_common.R_DoorStatus()=="Close")||(r_common.R_DoorStatus()=="Closing")){

            if (r_common.R_GameStatus()=="Stopping"&&r_common.R_TrainSide()=="Right"){
                
                // Set before any leaf moves, so the buttons refresh for Open right away.
                r_common.R_DoorStatusSet("Open");
                r_door_method(R_LeftDoors, 1f * z_val, speed, easeType, delay);
                r_door_method(R_RightDoors, -1f * z_val, speed, easeType, delay);
                r_door_method_F(R_LeftDoors_F, 1f * z_val_f, speed_f, easeType_f, delay_f);
                r_door_method_F(R_RightDoors_F, -1f * z_val_f, speed_f, easeType_f, delay_f);
                sound01.PlayOneShot(sound01.clip); //ボタン音
                sound02.PlayOneShot(sound02.clip); //ドア閉開音
                sound03.PlayOneShot(sound03.clip); //揺れ音    
                  
            }

        }
        if ((l_common.L_DoorStatus()=="Close")||(l_common.L_DoorStatus()=="Closing")){

            // L_Common starts with train side Right, so this needs TrainSideSet("Left") first.
            if (l_common.L_GameStatus()=="Stopping"&&l_common.L_TrainSide()=="Left"){
                
                l_common.L_DoorStatusSet("Open");
                l_door_method(L_LeftDoors, -1f * z_val, speed, easeType, delay);
                l_door_method(L_RightDoors, 1f * z_val, speed, easeType, delay);
                l_door_method_F(L_LeftDoors_F, -1f * z_val_f, speed_f, easeType_f, delay_f);
                l_door_method_F(L_RightDoors_F, 1f * z_val_f, speed_f, easeType_f, delay_f);
                sound01.PlayOneShot(sound01.clip); //ボタン音
                sound02.PlayOneShot(sound02.clip); //ドア閉開音
                sound03.PlayOneShot(sound03.clip); //揺れ音       
            }

        }
            
    }

    public void r_door_method(GameObject[] Obj, float tmp_z_val, float tmp_speed, string tmp_easeType, double tmp_delay)
    {

        foreach (var obj in Obj)
        {
            // The target is absolute (recorded z plus offset, not current z plus offset), so
            // opening again cannot push a leaf past its open spot.
            float z_value = r_common.GetDoorPosi()[obj.GetHashCode()] + tmp_z_val;
            itween_mod(obj, z_value, tmp_speed, tmp_easeType, tmp_delay);

        }

    }

    public void r_door_method_F(GameObject[] Obj, float tmp_z_val, float tmp_speed, string tmp_easeType, double tmp_delay)
    {

        foreach (var obj in Obj)
        {
            float z_value = r_common.GetDoorPosi()[obj.GetHashCode()] + tmp_z_val;
            itween_mod(obj, z_value, tmp_speed, tmp_easeType, tmp_delay);

        }

    }

    public void l_door_method(GameObject[] Obj, float tmp_z_val, float tmp_speed, string tmp_easeType, double tmp_delay)
    {

        foreach (var obj in Obj)
        {
            float z_value = l_common.GetDoorPosi()[obj.GetHashCode()] + tmp_z_val;
            itween_mod(obj, z_value, tmp_speed, tmp_easeType, tmp_delay);

        }

    }

    public void l_door_method_F(GameObject[] Obj, float tmp_z_val, float tmp_speed, string tmp_easeType, double tmp_delay)
    {

        foreach (var obj in Obj)
        {
            float z_value = l_common.GetDoorPosi()[obj.GetHashCode()] + tmp_z_val;
            itween_mod(obj, z_value, tmp_speed, tmp_easeType, tmp_delay);

        }

    }

    /// <summary>
    /// 一連のパス上を移動する(線分ではなく直線)
    /// </summary>
    /// <param name='Obj'>
    /// object asd
    /// </param>
    public void itween_mod(GameObject Obj, float tmp_z_val, float a_speed, string a_easeType, double a_delay)
    {
        // Each leaf gets its own tween; oncomplete calls complete on this object when it ends.
        iTween.MoveTo(Obj, iTween.Hash(
         "z", tmp_z_val,
         "speed", a_speed,
         "delay", a_delay,
         "oncomplete", "complete",
         "oncompletetarget", this.gameObject,
         "easeType", a_easeType
        ));
    }

    /// <summary>
    /// Callback target for every opening tween; it is empty, so the end of an opening changes no
    /// state.
    /// </summary>
    public void complete()
    {
     
    }
}
