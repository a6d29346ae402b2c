/*
 * Runs a train through the station without stopping. Like an arrival, it needs the line's status
 * to be "Waiting" and a matching side. It sets "Passing" and moves for 11 seconds to z -45 for the
 * inner train or 95 for the outer, with a quadratic ease. On completion it resets z and goes
 * straight back to "Waiting".
 */
using UnityEngine;


public class Train_Passing : MonoBehaviour
{
	public iTween.EaseType mEaseType;

	Vector3 basePosition;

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

		// Sound comes from this object's first AudioSource.
		sound01 = audioSources[0];  //効果音の方をボタンを押したときに鳴らす
	}

	public void Passing()
	{	
		if (r_common.R_GameStatus () == "Waiting" && r_common.R_TrainSide () == "Right") {
			// While the status is Passing, neither this method nor Train_Arrival will start this
			// line again.
			r_common.R_GameStatusSet("Passing");
			iTween.MoveTo(this.InnerTrain,
				iTween.Hash(
					"z",-45.0f,
					"time",11.0f,
					"oncomplete","r_complete",
					"oncompletetarget",this.gameObject,
					"easeType","easeOutQuad"
				));

			this.sound01.PlayOneShot(this.sound01.clip);     
		}

		//外線
		if (l_common.L_GameStatus () == "Waiting" && l_common.L_TrainSide () == "Left") {
			l_common.L_GameStatusSet("Passing");
			iTween.MoveTo(this.OuterTrain,
				iTween.Hash(
				"z",95.0f,
				"time",11.0f,
				"oncomplete","l_complete",
				"oncompletetarget",this.gameObject,
				"easeType","easeOutQuad"
				));

			this.sound01.PlayOneShot(this.sound01.clip);      

		}
	}



	public void r_complete ()
	{
		Debug.Log ("Done");
	

		GameObject spObj = GameObject.Find("InnerLine");
		Transform trans = spObj.transform;
		// Same reset positions as Train_Departure, z 200 for the inner train and -150 for the
		// outer, so every run begins from the same place.
		spObj.transform.position= new Vector3(trans.position.x,trans.position.y,200);

		r_common.R_GameStatusSet ("Waiting");
	
	}

	public void l_complete ()
	{
		Debug.Log ("Done");

		GameObject spObj = GameObject.Find("OuterLine");
		Transform trans = spObj.transform;
		spObj.transform.position= new Vector3(trans.position.x,trans.position.y,-150);
		l_common.L_GameStatusSet ("Waiting");

	}


}
