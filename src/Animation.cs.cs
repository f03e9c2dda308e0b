/*
 * Switches the attached Animator between four states from the A and D keys, checked every frame:
 * pressing a key plays one state and releasing it plays another.
 */
using UnityEngine;

public class RunAnimation : MonoBehaviour
{
	
	bool RightRelease;
	bool LeftRelease = true;

    void Start()
    {

    }

    void Update()
    {
		if(Input.GetKeyDown(KeyCode.A)){
			print("Left");
			GetComponent<Animator>().Play("Take 001 2");
			LeftRelease = true;	
		}

		if(Input.GetKeyDown(KeyCode.D)){
			print("Right");
			GetComponent<Animator>().Play("Take 001 3");
			RightRelease = true;
		}
	
		// Each release state plays on its key's release, whatever the other key is doing.
		if(Input.GetKeyUp(KeyCode.A)){
			GetComponent<Animator>().Play("Take 001");
		}

		if(Input.GetKeyUp(KeyCode.D)){
			GetComponent<Animator>().Play("Take 001 1");

		}

      
    }
	
	void LeftReleaseFunc(){

	}

	void RightReleaseFunc(){

	}
}
