/*
 * Runs the car selection menu: it shows the saved PlayerTotalCash, switches between the play,
 * selection and unlock panels, and loads the adonly scene for a chosen car. Car 1 is always open.
 * Cars 2 and 3 read their saved unlock key, and a missing key reads as 0, so they start locked and
 * show an unlock panel. An unlock request rereads the cash; if it is high enough it saves the key
 * as 1 and loads the scene, and otherwise it shows the less-cash panel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class carSelection : MonoBehaviour {
	public GameObject car_selection;
	public GameObject play_panel;
	public GameObject car2_unlock;
	public GameObject car3_unlock;
	public GameObject less_cash;
	public GameObject loading_car;
	public Text cash2;
	public Text cash3;
	public Text lesscash;
	private int car2_status;
	private int car3_status;
	public Text finalcash12;
	private int cash_award;
	// Use this for initialization
	void Start () {
		car2_status = 0;
		car3_status = 0;
		cash_award = PlayerPrefs.GetInt ("PlayerTotalCash");
		finalcash12.text = "" + cash_award;
		// All three price texts show the player's current total, not a car price.
		cash2.text = ""+cash_award+" Points";
		cash3.text = ""+cash_award+" Points";
		lesscash.text = ""+cash_award+" Points";
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void car_select_exit()
	{
		car_selection.SetActive (false);
		play_panel.SetActive (true);
	}
	public void play_game()
	{
		play_panel.SetActive (false);
		car_selection.SetActive (true);
	}

	public void car1_select()
	{

		SceneManager.LoadScene("adonly");

	}

	public void car2_select()
	{
		car2_status = PlayerPrefs.GetInt ("Car2Unlock");
		if (car2_status == 0) {
			car_selection.SetActive (false);
			car2_unlock.SetActive (true);		
		} else {
			SceneManager.LoadScene("adonly");		
		}
	}

	public void car2_unlock_request()
	{
		cash_award = PlayerPrefs.GetInt ("PlayerTotalCash");
		// Unlocking stores only the flag and leaves the cash total unchanged, so 12000 points
		// unlocks car 2 and still shows 12000 afterwards.
		if (cash_award >= 10000) {
			PlayerPrefs.SetInt ("Car2Unlock", 1);
			SceneManager.LoadScene ("adonly");	
		
		} else {
			car2_unlock.SetActive (false);
			less_cash.SetActive (true);
		}

	}

	public void less_cash_ok()
	{
		car2_unlock.SetActive (false);
		car3_unlock.SetActive (false);
		less_cash.SetActive (false);
		car_selection.SetActive (true);
	
	}

	public void car3_select()
	{
		car3_status = PlayerPrefs.GetInt ("Car3Unlock");
		if (car3_status == 0) {
			car_selection.SetActive (false);
			car3_unlock.SetActive (true);		
		} else {
			SceneManager.LoadScene("adonly");
		}
	}

	public void car3_unlock_request()
	{
		cash_award = PlayerPrefs.GetInt ("PlayerTotalCash");
		// Car 3 needs 50000 points, so 49999 shows the less-cash panel.
		if (cash_award >= 50000) {
			PlayerPrefs.SetInt ("Car3Unlock", 1);
			SceneManager.LoadScene ("adonly");	
		
		} else {
			car3_unlock.SetActive (false);
			less_cash.SetActive (true);
		}
	}

	/// <summary>
	/// Hides every unlock and less-cash panel and returns to the selection panel, the same steps as
	/// less_cash_ok.
	/// </summary>
	public void car_unlock_exit()
	{
		car2_unlock.SetActive (false);
		car3_unlock.SetActive (false);
		less_cash.SetActive (false);
		car_selection.SetActive (true);
	}

	public void exit_game()
	{
		Application.Quit ();
	}
	void LoadCar()
	{
		print ("1234");
		loading_car.SetActive (false);
		SceneManager.LoadScene("Racing");
	}
	public void panel_off()
	{
		print ("8999");
		loading_car.SetActive (false);
	}
}
