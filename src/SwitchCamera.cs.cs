/*
 * Toggles between two scene cameras: Start finds both by name and disables the sub camera, then
 * each ClickButton call enables whichever one is off and disables the other.
 */
using UnityEngine;
using UnityEngine.UI;

public class SwitchCamera : MonoBehaviour {

	Camera mainCamera;
	Camera subCamera;
	// Use this for initialization
	void Start () {
		this.mainCamera = GameObject.Find ("Main Camera").GetComponent<Camera> ();
		this.subCamera = GameObject.Find ("Sub Camera").GetComponent<Camera> ();
		this.subCamera.enabled = false;

	}

	public void ClickButton() {

		if (this.mainCamera.enabled) {
			this.mainCamera.enabled = false;
			this.subCamera.enabled = true;
		} else {
			this.mainCamera.enabled = true;
			this.subCamera.enabled = false;

		}

	}


}
