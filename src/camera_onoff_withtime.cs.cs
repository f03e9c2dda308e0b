using UnityEngine;

public class emptyscript : MonoBehaviour {
public GameObject selection_script;	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
