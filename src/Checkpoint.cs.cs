/*
 * Spawns a random traffic car ahead of the player each time the player has moved far enough along
 * z. Start finds the Player-tagged object and records its z, and Update compares the player's
 * progress with LastPosition before calling CreateCars.
 */
using UnityEngine;


public class Checkpoint : MonoBehaviour {
	public GameObject[] car;
	public float LastPosition;
	public float finalposition;
	public bool isgameOver;
	public GameObject playerobject;
	private float startPlayerCarPositionZ;

	// Use this for initialization
	void Start () {
		playerobject = GameObject.FindGameObjectWithTag ("Player");
		if (playerobject == null) {
		}
		startPlayerCarPositionZ = playerobject.transform.position.z;
		LastPosition = playerobject.transform.position.z;
		finalposition = playerobject.transform.position.z;
	}
	
	// Update is called once per frame
	void Update () {
		if (playerobject.transform.position.z -LastPosition > 200) {
			CreateCars();
			LastPosition = playerobject.transform.position.z;
			// The next spawn point is set 200 beyond the current z, so after a spawn at z 1000 the
			// next one needs z above 1400.
			LastPosition = LastPosition + 200;
		}
	}
	void CreateCars()
	{
		
		// Cars are placed 50 units ahead of the player on z, at x 0 and y 34.
		GameObject car1 = Instantiate (car [Random.Range (0, car.Length)], new Vector3 (0,34, playerobject.transform.position.z + 50),Quaternion.identity);
		if(isgameOver){
			return;
		}
		
		// Unless isgameOver is set, each spawned car is destroyed 50 seconds later.
		Destroy (car1, 50);
	}
}
