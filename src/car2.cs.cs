using UnityEngine;

public class carDestroy20 : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if(transform.parent.parent.gameObject.name=="C4"){
						
				} 
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
