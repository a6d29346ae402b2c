/*
 * Resets the main camera to a fixed position and angle and the slider to 1, or, if the camera is
 * already there, asks in a dialog whether to quit.
 */
using UnityEngine;
using UnityEngine.UI;


// 元のカメラの位置と向きに戻す

public class InitCamera : MonoBehaviour
{

	Vector3 init_posi = new Vector3(3f, 1f, -7f);
	Vector3 init_angle = new Vector3(0f, 0f, 0f);
	Camera mainCamera; //カメラ格納用
    Vector3 cur_posi;
    Vector3 cur_angle;
    Slider slider;
	void Start () {
		mainCamera = GameObject.Find("Main Camera").GetComponent<Camera>();
		DialogManager.Instance.SetLabel("Yes", "No", "Close"); // ダイアログのボタンのラベルを設定
        slider = GameObject.Find("Slider").GetComponent<Slider>();

	}
	void Dialog()
    {
        //YES/NO
        DialogManager.Instance.ShowSelectDialog("終了しますか?", result =>
        {
            if(result == true)
            {
                Application.Quit();
            }
        });
    }

    public void InitPosition() {
        

        cur_posi = mainCamera.transform.localPosition;
        cur_angle = mainCamera.transform.localEulerAngles;
        // Local position and Euler angles are both compared, so a camera that was only turned
        // counts as moved and gets reset.
        if ((cur_posi==init_posi)&&(cur_angle==init_angle)){
          Dialog();
          Debug.Log("Quit");
        }
        else{
			    mainCamera.transform.localPosition = init_posi;
          mainCamera.transform.localEulerAngles = init_angle;
          slider.value = 1.0f;
        }

	}
}
