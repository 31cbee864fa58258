/*
 * Loops this object's AudioSource while an object tagged "Player" is inside its trigger, and stops
 * it when that object leaves.
 */
using UnityEngine;

[System.Serializable]
public class Audio : MonoBehaviour
{
	public string theCollider;
	
	public virtual void  OnTriggerEnter (Collider other){
		theCollider = other.tag;
		if(theCollider == "Player"){
			print("Working");
			audio.Play();
			audio.loop = true;
		}
	}
	
	public virtual void  OnTriggerExit (Collider other){
		theCollider = other.tag;
		if(theCollider == "Player"){
			print("also Working");
			audio.Stop();
			audio.loop = false;
		}
	}
}
