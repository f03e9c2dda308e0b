using UnityEngine;

public class MeshCombiner : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Statically batches this object's child meshes, so those children should not move
		// afterwards.
		StaticBatchingUtility.Combine (gameObject);

	
	}
	

}
