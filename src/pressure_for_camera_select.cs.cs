using UnityEngine;

public class pressure : MonoBehaviour {

	public GameObject[] car_inside;
	public GameObject[] CarCam;
	public GameObject[] Carbody;
	public GameObject RccCarCam;
	public GameObject LeftRareCam;

	/// <summary>
	/// Other scripts set these flags to ask for a view, and each is cleared after one switch. flag
	/// selects chase and interior_flag selects interior. If both are set, interior wins because it
	/// runs second.
	/// </summary>
	public static bool interior_flag;
	public static bool flag = false;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (flag == true) {
						camera_change();
				print ("pressure");
						flag = false;
				} 
					
			if(interior_flag == true){
					camera_change123();
					interior_flag = false;
				 }
				
			
		
	}


	public void camera_change()
	{
			// car_inside and Carbody need at least CarCam.Length entries.
			for (int i = 0; i < CarCam.Length; i++) {
				CarCam [i].gameObject.SetActive (false);
				car_inside [i].gameObject.SetActive (false);
				Carbody[i].gameObject.SetActive (true);
			}
			LeftRareCam.gameObject.SetActive (false);
			RccCarCam.gameObject.SetActive (true);   
	}

	public void camera_change123()
	{
			for (int i = 0; i < CarCam.Length; i++) {
				CarCam [i].gameObject.SetActive (true);
				car_inside [i].gameObject.SetActive (true);
				Carbody[i].gameObject.SetActive (false);
			}
			LeftRareCam.gameObject.SetActive (true);
			RccCarCam.gameObject.SetActive (false);
	}

}
