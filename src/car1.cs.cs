using UnityEngine;

public class carDestroy10 : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

}
