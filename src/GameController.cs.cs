/*
 * Holds shared race flags and, as a trigger, destroys its parent object when a collider whose tag
 * contains Player enters. Awake sets the static OnlyOnce to true, and Waygenerator.Start reads it
 * and clears it so its shared road list is set up only once per scene load.
 */
using UnityEngine;

using UnityEngine.UI;
using admob;


public class GameController : MonoBehaviour {
	public static bool OnlyOnce = true;
	public static GameController Static;
	public bool isgameOver;


	public GameObject LeftrareMirror;
	public GameObject[] car_inside;
	public GameObject[] CarCam;
	public GameObject[] Carbody;
	public GameObject RccCarCam;


	public bool isGameStarted;

	void start(){
		for (int i = 0; i < CarCam.Length; i++) {
			CarCam[i].SetActive(true);
			car_inside[i].SetActive(true);
			LeftrareMirror.SetActive(true);
			Carbody[i].SetActive(false);
			
		}
		RccCarCam.gameObject.SetActive (false);

	}
	void Awake()
	{
		OnlyOnce = true;

	}
	public void onGameStart()
	{
		isGameStarted = true;
	}

	void update() 
	{
	}

	
	public void OnTriggerEnter(Collider col)
	{

		if(col.tag.Contains("Player"))
		{
			Destroy(transform.parent.gameObject);
		}

		
	}
	
}
