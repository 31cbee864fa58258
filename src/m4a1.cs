/*
 * Drives the rifle Animator. Awake stores it in the static Mek for the static m4a1Fire and
 * m4a1Reload coroutines, which hold FIRE for 0.3 seconds and RELOAD for 1.37 seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class m4a1 : MonoBehaviour
{
	[System.NonSerialized]
	static public Animator Mek ;
		
	
	public virtual void  Awake (){
		Mek = (Animator)GetComponent(typeof(Animator));
	}
	
	public virtual void  Update (){
		
		 // Starts a coroutine every frame; the one started as R is pressed sets RELOAD for 0.9 seconds.
		 StartCoroutine_Auto (performTask());
	}
	
	/// <summary>
	/// Unlike Ak47, this checks no weapon, so pressing R starts this reload whatever Common.WEAPON
	/// holds.
	/// </summary>
	public virtual System.Collections.IEnumerator performTask (){
		if(Input.GetKeyDown(KeyCode.R))
		{
			Mek.SetBool("RELOAD", true);
			yield return new WaitForSeconds(0.9f);
			Mek.SetBool("RELOAD", false);
		}
	}
	
	public static IEnumerator m4a1Fire (){
		Mek.SetBool ("FIRE", true);
		yield return new WaitForSeconds (0.3f);
		Mek.SetBool ("FIRE",false);
	}
	public static IEnumerator m4a1Reload (){
		Mek.SetBool ("RELOAD", true);
		yield return new WaitForSeconds (1.37f);
		Mek.SetBool ("RELOAD",false);
	}
}
