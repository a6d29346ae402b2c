using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sends each UI button press on to the Sound_Manage component found on the board_main object.
/// </summary>
public class SoundBoard : MonoBehaviour {

	GameObject Board_Main;
	Sound_Manage sm;
	
	// Use this for initialization
	void Start () {
		// The object name must match exactly, or sm stays null and every kick method throws.
		Board_Main = GameObject.Find("board_main");
		sm = Board_Main.GetComponent<Sound_Manage>();
    }

    /// <summary>
	/// 片側（右）の全ドアの開閉（人呼びボタン連打対応）
	/// </summary>
	public void push_right_kick(){
		sm.push_right();
	}
	/// <summary>
	/// 片側（左）の全ドアの開閉（人呼びボタン連打対応）
	/// </summary>
	public void push_left_kick(){
		sm.push_left();
	}
	/// <summary>
	/// 片側（外向き）の全ドアの開閉（人呼びボタン連打対応）
	/// </summary>
	public void push_soto_kick(){
		sm.push_soto();
	}
	/// <summary>
	/// 片側（内向き）の全ドアの開閉（人呼びボタン連打対応）
	/// </summary>
	public void push_uchi_kick(){
		sm.push_uchi();
	}

    /// <summary>
    /// 警告表示ボタン
    /// </summary>
    public void push_alert_kick()
    {
        sm.push_alert();
    }


    /// <summary>
    /// 案内表示ボタン
    /// </summary>
    public void push_info_kick()
    {
        sm.push_info();
    }


    /// <summary>
    /// 警告音ボタン
    /// </summary>
    public void push_sound_kick()
    {
        sm.push_sound();
    }

    /// <summary>
	/// ブザー1呼び出し：ブザーを「ブー」って鳴らす・「ピンポン」って鳴らす（全ドアの開閉）
	/// </summary>
    public void push_door_kick()
    {
        sm.push_door();
    }

}
