/*
 * Maps a slider on this object to a train side shared by both line controllers: a value of exactly
 * 0 sets "Left" on both, and any other value sets "Right".
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class SwithTrain : MonoBehaviour {

	GameObject R_commonObj;
	GameObject L_commonObj;

	R_Common r_common;
	L_Common l_common;

	// Use this for initialization
	void Start () {
		R_commonObj = GameObject.Find ("R_Common");
		r_common = R_commonObj.GetComponent<R_Common> ();

		L_commonObj = GameObject.Find ("L_Common");
		l_common = L_commonObj.GetComponent<L_Common> ();

		// Slider UI
		Slider slider = this.GetComponent<Slider> ();

		// UI slider操作
		slider.onValueChanged.AddListener ((float value) => {
			// Train scripts move the inner line only on "Right" and the outer line only on "Left",
			// so this picks the line.
			if(value==0){

				r_common.TrainSideSet("Left");
				l_common.TrainSideSet("Left");
			}else{
				r_common.TrainSideSet("Right");
				l_common.TrainSideSet("Right");
			}
			Debug.Log(r_common.R_TrainSide());
			Debug.Log(l_common.L_TrainSide());
		});    
	}
}
