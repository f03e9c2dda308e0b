/*
 * Runs the race timer, the distance and cash display, and the game-over and pause screens. Other
 * scripts reach it through its static fields: setting cash_flag adds 100 points on the next frame,
 * and setting timeLeft refills the clock. Start gives 50 seconds, and Update counts down while
 * flag is true. Once time falls below zero it stops game time, tries a video ad and then an
 * interstitial, and shows the final totals.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class Timee : MonoBehaviour {
	public Text text;
	public Text cash12;
	public Text distance;
	public Text finalcash12;
	public Text finaldistance;
	public static float timeLeft = 0;
	public static bool flag;
	public static bool cash_flag;
	public static int cash_award;
	public static int total_distance;
	public GameObject GameOver;
	public GameObject ResumeGame;
	public GameObject InGame;
	public GameObject RccCarCam;
	public GameObject PausePanel;
	private int player_cash;




	public GameObject[] car_inside;
	public GameObject[] CarCam;
	public GameObject[] Carbody;
	public GameObject LeftRareCam;

	private float distanceCount;

	
	void Awake () {
		PausePanel.gameObject.SetActive (false);
	
	}

	// Use this for initialization
	void Start () {
		player_cash = 0;
		timeLeft = 50;
		cash_award = 0;
		flag = true;
		cash12.text = "" + cash_award;
		Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
		Heyzap.HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", 0);
		Heyzap.HZVideoAd.fetch();
		Heyzap.HZInterstitialAd.fetch();
	}
	
	// Update is called once per frame
	void Update () {
		if (flag && timeLeft >= 0) {
			timeLeft -= Time.deltaTime;
			Distance_IngameCount();
			text.text = "" + Mathf.Round (timeLeft);
		}
		// Each time cash_flag is set, 100 is added to this round's award and to the saved
		// PlayerTotalCash, which the car selection menu reads for unlocks.
		if(cash_flag){
			cash_award+= 100;
			cash12.text = "" + cash_award;
			cash_flag = false;
			player_cash = PlayerPrefs.GetInt ("PlayerTotalCash");
			PlayerPrefs.SetInt ("PlayerTotalCash", player_cash + 100);

			
		}
		
		if(flag && timeLeft < 0){
			// Clearing flag makes this game-over branch run only once.
			flag = false;
			timeLeft = 0;
			Time.timeScale = 0;


			if(Heyzap.HZVideoAd.isAvailable()) {
				Heyzap.HZVideoAd.show();
			} else if(Heyzap.HZInterstitialAd.isAvailable()) {
				Heyzap.HZInterstitialAd.show();

			}
			
			
			finalcash12.text = "" + cash_award;
			finaldistance.text = "" + total_distance + " m";
			
			InGame.gameObject.SetActive(false);
			GameOver.gameObject.SetActive(true);
		}
	}

	public void cash_update(int cash){
		cash_award += cash;
		cash12.text = "" + cash_award;
		
	}
	private void Distance_IngameCount() {
		// Distance grows by one metre for every five seconds of game time, so 50 seconds shows 10
		// m.
		total_distance = Mathf.RoundToInt (distanceCount += Time.deltaTime / 5);
		
		distance.text ="" + total_distance + " m";
	}

	public void pause()
	{
		Time.timeScale = 0;


		Advertisement.Show();


		PausePanel.gameObject.SetActive (true);
		InGame.gameObject.SetActive (false);


	}

	public void resume()
	{
		ResumeGame.gameObject.SetActive (false);
		InGame.gameObject.SetActive (true);
		Time.timeScale = 1;
	}

	public void playagain()
	{
		SceneManager.LoadScene("Racing");
	}

	public void mainmenu()
	{
		SceneManager.LoadScene("Loading");
	}
	
}
