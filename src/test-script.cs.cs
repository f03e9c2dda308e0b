using UnityEngine;
using UnityEngine.SceneManagement;

public class testscript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		// The interstitial shows only if already loaded. timeScale is reset so the 1 second
		// Invoke, which uses scaled time, can fire.
		admob.Admob ad = admob.Admob.Instance();
		if (ad.isInterstitialReady()) {
			ad.showInterstitial ();
				}
		Invoke ("racecar", 1f);
		Time.timeScale = 1;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void racecar()
	{
		SceneManager.LoadScene("Racing");
	}
}
