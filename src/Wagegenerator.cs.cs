/*
 * Extends the road by cloning the next road piece ahead each time the player enters a piece's
 * trigger. The first object named C1 to start, guarded by GameController.OnlyOnce, copies its Ways
 * array into the static WaysStatic and resets counter. Because of this, all pieces and their
 * clones share one sequence. counter picks which of WaysStatic[1] to WaysStatic[7] to clone next,
 * and then the sequence wraps, so WaysStatic needs at least eight entries.
 */
using UnityEngine;
using admob;

public class Waygenerator : MonoBehaviour {
	public float Distance;
	public GameObject[] Ways ;
	public static GameObject[] WaysStatic = null;
	public static int counter;
	public static int index;
	private bool isMove;

	// Use this for initialization
	void Start () {

		if(GameController.OnlyOnce && gameObject.name == "C1")
		{
			WaysStatic = Ways;
			counter = 0;
			index = 1;
			GameController.OnlyOnce = false;
		}
	}
	
	void OnTriggerEnter (Collider Hit) {
		if(Hit.tag.Contains("Player"))
		{
			if(counter == 0)
			{
				
				Vector3 speedway = transform.position;
				WaysStatic[1].gameObject.SetActive(true);
				// Clones are placed 300 units ahead of the entered piece along z and take that
				// piece's rotation.
				Instantiate(WaysStatic[1].gameObject, speedway + new Vector3(0, 0, 300), transform.rotation);
				counter++;
				index++;
			}
			else if(counter == 1)
			{
				
				Vector3 speedway = transform.position;
				WaysStatic[2].gameObject.SetActive(true);
				Instantiate(WaysStatic[2].gameObject, speedway + new Vector3(0, 0, 300), transform.rotation);
				counter++;
				index++;

			}
			else if(counter == 2)
			{
				
				Vector3 speedway = transform.position;
				WaysStatic[3].gameObject.SetActive(true);
				Instantiate(WaysStatic[3].gameObject, speedway + new Vector3(0, 0, 300), transform.rotation);
				counter++;
				index++;

			}
			else if(counter == 3)
			{
				
				Vector3 speedway = transform.position;
				WaysStatic[4].gameObject.SetActive(true);
				// Pieces with their own lengths use other offsets: C5 at 500 here, C6 at 170 and
				// C8 at 600 below.
				if(WaysStatic[4].gameObject.name=="C5"){
					Instantiate(WaysStatic[4].gameObject, speedway + new Vector3(0, 0, 500), transform.rotation);
				}else{
					Instantiate(WaysStatic[4].gameObject, speedway + new Vector3(0, 0, 300), transform.rotation);
				}
				counter++;
				index++;

			}
			else if(counter == 4)
			{
				
				Vector3 speedway = transform.position;
				WaysStatic[5].gameObject.SetActive(true);
				if(WaysStatic[5].gameObject.name=="C6"){
					Instantiate(WaysStatic[5].gameObject, speedway + new Vector3(0, 0, 170), transform.rotation);
				}else{
				Instantiate(WaysStatic[5].gameObject, speedway + new Vector3(0, 0, 300), transform.rotation);
				}
				counter++;
				index++;
				
			}
			else if(counter == 5)
			{
				
				Vector3 speedway = transform.position;
				WaysStatic[6].gameObject.SetActive(true);
				Instantiate(WaysStatic[6].gameObject, speedway + new Vector3(0, 0, 300), transform.rotation);
				counter++;
				index++;
				
			}
			else if(counter == 6)
			{
				
				Vector3 speedway = transform.position;
				WaysStatic[7].gameObject.SetActive(true);
				if(WaysStatic[7].gameObject.name=="C8"){
					Instantiate(WaysStatic[7].gameObject, speedway + new Vector3(0, 0, 600), transform.rotation);
				}else{
					Instantiate(WaysStatic[7].gameObject, speedway + new Vector3(0, 0, 300), transform.rotation);
				}
				counter++;
				index++;

				
			}
			else if(counter == 7)
			{
				
				Vector3 speedway = transform.position;
				// At counter 7 the sequence wraps. WaysStatic[0] is activated, but WaysStatic[1]
				// is cloned and counter returns to 0, so the next entry clones WaysStatic[1]
				// again.
				index = 0;
				WaysStatic[index].gameObject.SetActive(true);
				Instantiate(WaysStatic[1].gameObject, speedway + new Vector3(0, 0, 300), transform.rotation);
				counter = 0;

				
			}
			
			
		}
	}


}
