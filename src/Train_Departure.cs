/*
 * Sends a stopped train out of the station and returns it to its start. A line departs only when
 * its doors are "Close", its status is "Stopping" and the shared side matches. It then becomes
 * "Departuring" and accelerates away over 16 seconds. Its completion handler moves it back and
 * sets "Waiting", so Train_Arrival or Train_Passing can run again.
 */
using UnityEngine;


public class Train_Departure : MonoBehaviour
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
		R_commonObj = GameObject.Find ("R_Common");
		r_common = R_commonObj.GetComponent<R_Common> ();

		L_commonObj = GameObject.Find ("L_Common");
		l_common = L_commonObj.GetComponent<L_Common> ();

		InnerTrain = GameObject.Find("InnerLine");
		OuterTrain = GameObject.Find("OuterLine");

		//AudioSourceを取得して
		audioSources = this.GetComponents<AudioSource>();

		sound01 = audioSources[0];  //効果音の方をボタンを押したときに鳴らす
	}

	// Call method when Button has been pressed.
	public void Departure()
	{	

		/* 内線往路*/
		if (r_common.R_DoorStatus () == "Close" && r_common.R_GameStatus () == "Stopping" && r_common.R_TrainSide () == "Right") {
			// Set before the tween so that repeated presses fail the Stopping check while the
			// train is leaving.
			r_common.R_GameStatusSet("Departuring");

			// The inner train leaves toward z -50 and the outer train toward z 100, so the two
			// lines run in opposite directions along z.
			iTween.MoveTo(this.InnerTrain,
				iTween.Hash(
					"z",-50.0f,
					"time",16.0f,
					"oncomplete","r_complete",
					"oncompletetarget",this.gameObject,
					// quartで動かす
					"easeType","easeInQuart"
				));
			//効果音
			this.sound01.PlayOneShot(this.sound01.clip);      
		}

		/* 外線往路*/
		if (l_common.L_DoorStatus () == "Close" && l_common.L_GameStatus () == "Stopping" && l_common.L_TrainSide () == "Left") {
			l_common.L_GameStatusSet("Departuring");

			iTween.MoveTo(this.OuterTrain,
				iTween.Hash(
				"z",100.0f,
				"time",16.0f,
				"oncomplete","l_complete",
				"oncompletetarget",this.gameObject,
				// quartで動かす
				"easeType","easeInQuart"
				));
			//効果音
			this.sound01.PlayOneShot(this.sound01.clip);      

		}
	}
		
	public void r_complete ()
	{

		//元の位置に戻す
		GameObject spObj = GameObject.Find("InnerLine");
		Transform trans = spObj.transform;
		// Only z changes: the inner train jumps to 200 and the outer to -150, the positions from
		// which later arrivals and passes start.
		spObj.transform.position= new Vector3(trans.position.x,trans.position.y,200);

		r_common.R_GameStatusSet ("Waiting");
	}

	public void l_complete ()
	{

		GameObject spObj = GameObject.Find("OuterLine");
		Transform trans = spObj.transform;
		spObj.transform.position= new Vector3(trans.position.x,trans.position.y,-150);
		l_common.L_GameStatusSet ("Waiting");
	}
}
