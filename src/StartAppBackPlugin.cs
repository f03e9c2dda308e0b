using UnityEngine;
using StartApp;

public class StartAppBackPlugin: MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartAppWrapper.loadAd ();
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyUp(KeyCode.Escape)){
			// Back quits only when StartApp's onBackPressed returns false for this object's name.
			if(StartAppWrapper.onBackPressed(gameObject.name) == false){
		      exit();
			}
		}

	}


	void exit ()
	{
		Application.Quit ();
	}



}
