using UnityEngine;

public class DestroyTraffic : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Destroys any object whose tag contains "Traffic" when it enters this trigger.
	/// </summary>
	public void OnTriggerEnter(Collider hit)
	{
		if(hit.tag.Contains ("Traffic")){
			Destroy(hit.gameObject);

		}
	}
}
