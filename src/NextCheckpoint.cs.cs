/*
 * When the player enters, refills the Timee clock to 40 seconds and flags a 100-point cash award.
 */
using UnityEngine;

public class NextCheckpoint : MonoBehaviour {
	
	public void OnTriggerEnter(Collider col)
		
	{
		
		if(col.tag.Contains("Player"))
			
		{
			
			Timee.timeLeft= 40;
			Timee.cash_flag = true;
			Timee.flag = true;
			
		}
		
	}
}
