/*
 * Pauses the game at start with the rotation panel shown, then resumes it when tilt or control is
 * called: each sets the car's steering mode, swaps the panel for the game object and sets
 * pressure.interior_flag.
 */
using UnityEngine;

public class test : MonoBehaviour {

	public GameObject rotation;
	public GameObject game;
	public GameObject car;
	bool flag;
	// Use this for initialization
	void Start () {
		flag = true;
		Time.timeScale = 0;
		rotation.gameObject.SetActive (true);
	}
	
	// Update is called once per frame
	void Update () {
		// Re-pauses every frame until a choice clears flag, overriding any other timeScale change.
		if (flag == true) {
			Time.timeScale = 0;
		}
	}
	public void tilt()
	{
		// Accelerometer steering on, wheel off.
		car.GetComponent<RCCCarControllerV2>().useAccelerometerForSteer = true;
		car.GetComponent<RCCCarControllerV2>().steeringWheelControl = false;
		Time.timeScale = 1;
		rotation.gameObject.SetActive (false);
		game.gameObject.SetActive (true);
		flag = false;
		pressure.interior_flag = true;
	}
	public void control()
	{
		car.GetComponent<RCCCarControllerV2>().steeringWheelControl = false;
		// Both steering inputs off.
		car.GetComponent<RCCCarControllerV2>().useAccelerometerForSteer = false;
		Time.timeScale = 1;
		rotation.gameObject.SetActive (false);
		game.gameObject.SetActive (true);
		pressure.interior_flag = true;
		flag = false;
	}
}
