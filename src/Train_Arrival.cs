/*
 * Brings a waiting train into the station when its button is pressed. Each line keeps its own
 * status in R_Common or L_Common. A line moves only if it is "Waiting" and the shared side matches
 * it; it then becomes "Arriving" and, when the tween ends, "Stopping", which Train_Departure
 * requires.
 */
using UnityEngine;


public class Train_Arrival : MonoBehaviour
{
	public iTween.EaseType mEaseType;                       //変化の仕方

	Vector3 basePosition;                             //移動さる前の位置を保存

	/* 各列車オブジェクト*/
	GameObject InnerTrain;
	GameObject OuterTrain;

	/* 各common*/
	GameObject R_commonObj;
	R_Common r_common;

	GameObject L_commonObj;
	L_Common l_common;

	private AudioSource[] audioSources;
	private AudioSource sound01;        //効果音

	// Use this for initialization
	void Start ()
	{
		InnerTrain = GameObject.Find("InnerLine");
		R_commonObj = GameObject.Find ("R_Common");
		r_common = R_commonObj.GetComponent<R_Common> ();

		OuterTrain = GameObject.Find("OuterLine");
		L_commonObj = GameObject.Find ("L_Common");
		l_common = L_commonObj.GetComponent<L_Common> ();

		//AudioSourceを取得して
		audioSources = this.GetComponents<AudioSource>();

		// Sound comes only from the first AudioSource on this object, so the object needs at least
		// one.
		sound01 = audioSources[0];  //効果音の方をボタンを押したときに鳴らす
	}

	// Call method when Button has been pressed.
	public void Arrival()
	{	
		/* 内線 */
		if (r_common.R_GameStatus () == "Waiting" && r_common.R_TrainSide () == "Right"){

			//Z値を取得（駅のStopPositonまで走らせる）
			float stop_zposi = r_common.Get_InnerLine_zPosi();
			// The status changes before the tween starts, so another press during the 17-second
			// run fails the Waiting check and cannot restart it.
			r_common.R_GameStatusSet("Arriving");
			iTween.MoveTo(this.InnerTrain,
				iTween.Hash(
					"z",stop_zposi,
					"time",17.0f,
					"oncomplete","r_complete",
					"oncompletetarget",this.gameObject,
					"easeType","easeOutCirc"
				));
			this.sound01.PlayOneShot(this.sound01.clip);        //効果音
		}

		/* 外線 */
		if (l_common.L_GameStatus () == "Waiting" && l_common.L_TrainSide () == "Left") {

			//Z値を取得（駅のStopPositonまで走らせる）
			float stop_zposi = l_common.Get_OuterLine_zPosi();
			l_common.L_GameStatusSet("Arriving");
			iTween.MoveTo(this.OuterTrain,
				iTween.Hash(
				"z",stop_zposi,
				"time",17.0f,
				"oncomplete","l_complete",
				"oncompletetarget",this.gameObject,
				"easeType","easeOutCirc"
				));
			this.sound01.PlayOneShot(this.sound01.clip);        //効果音

		}
	}


	/* 到着完了*/
	public void r_complete ()
	{
		// iTween calls this by its oncomplete name on this object, so renaming it stops the status
		// from ever reaching Stopping.
		r_common.R_GameStatusSet ("Stopping");
	}

	public void l_complete ()
	{
		l_common.L_GameStatusSet ("Stopping");
	}

}
