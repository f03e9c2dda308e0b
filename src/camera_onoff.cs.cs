/*
 * Toggles between an interior view and an outside view on each camera_change call. The first call
 * hides every CarCam, car_inside and LeftRareCam, shows each Carbody and enables RccCarCam, and
 * the next call reverses this. car_inside and Carbody are indexed by CarCam, so each needs at
 * least as many entries.
 */
using UnityEngine;

public class change: MonoBehaviour {
	public GameObject[] car_inside;
	public GameObject[] CarCam;
	public GameObject[] Carbody;
	public GameObject RccCarCam;
	public GameObject LeftRareCam;
	bool flag = true;
		
	void Start () {
		flag = true;
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void camera_change()
	{
		if (flag == true) {
			for (int i = 0; i < CarCam.Length; i++) {
				CarCam [i].gameObject.SetActive (false);
				car_inside [i].gameObject.SetActive (false);
				Carbody[i].gameObject.SetActive (true);
			}
			LeftRareCam.gameObject.SetActive (false);
			RccCarCam.gameObject.SetActive (true);
			flag = false;
		}

		else {
			for (int i = 0; i < CarCam.Length; i++) {
				CarCam [i].gameObject.SetActive (true);
				car_inside [i].gameObject.SetActive (true);
				Carbody[i].gameObject.SetActive (false);
			}
			LeftRareCam.gameObject.SetActive (true);
			RccCarCam.gameObject.SetActive (false);
			flag = true;
		
		}
	}
}
