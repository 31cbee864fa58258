/*
 * Animates and spawns grenades. grenadeThrow sets THROW on the static Mek for 0.8 seconds.
 * grenadeThrown clones throwableGrenade at this object's position and rotation, then pushes it
 * forward with a force of 1000.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class grenade : MonoBehaviour
{
	[System.NonSerialized]
	static public Animator Mek;
	public Transform throwableGrenade;
		
	public virtual void  Awake (){
		Mek = (Animator)GetComponent(typeof(Animator));
	}
	
	public static IEnumerator grenadeThrow (){
		Mek.SetBool ("THROW", true);
		yield return new WaitForSeconds (0.8f);
		Mek.SetBool ("THROW", false);
	}
	
	public virtual void  grenadeThrown (){
		var g = (Transform)Instantiate(throwableGrenade, transform.position, transform.rotation);
		g.rigidbody.AddForce(transform.forward * 1000);
		Debug.Log("GrenadeThrownnn");  
	}
}
