/*
 * Plays one door animation while A is held, and another while S is held.
 */
using UnityEngine;

public class doorOpen : MonoBehaviour {
	

	void Update () {
		if(Input.GetKey(KeyCode.A))
			animation.Play("doorAnimation");
		else if(Input.GetKey(KeyCode.S))
			animation.Play("doorOpen");
	}
}
