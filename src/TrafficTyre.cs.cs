using UnityEngine;

public class TrafficTyre : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		// Turns one degree per second about local x and about world y.
		transform.Rotate(Time.deltaTime, 0, 0);
		transform.Rotate(0, Time.deltaTime, 0, Space.World);
	}
}
