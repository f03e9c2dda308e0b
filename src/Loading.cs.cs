/*
 * Shows an interstitial on start. After six seconds it hides the loading object and shows the play
 * panel, whose buttons load the car_selection scene or quit the app.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Loading : MonoBehaviour {
	public GameObject loading;
	public GameObject play_panel;
	

	// Use this for initialization
	void Start () {
		AdsManager.Instance.ShowInterstitial ();
		Invoke("LoadMenu",6f);
		Time.timeScale = 1;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void LoadMenu()
	{
		Time.timeScale = 1;
		loading.SetActive (false);
		play_panel.SetActive (true);
	}
	public void play()
	{
		SceneManager.LoadScene("car_selection");
	}
	public void exit_app()
	{
		Application.Quit();
	}
	
}
