using UnityEngine;

public class Trafficcarforward : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Moves 2 units per second along local z, plus 2 along world z.
		transform.Translate(0, 0, Time.deltaTime *2);
		transform.Translate(0, 0, Time.deltaTime *2, Space.World);
	}
}
