/*
 * Drives the pistol Animator. Awake stores it in the static Mek, which the static berettaFire and
 * berettaReload coroutines use. Update starts a coroutine every frame that runs a short reload
 * when R is pressed.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Beretta : MonoBehaviour
{
	[System.NonSerialized]
	static public Animator Mek;
		
	
	public virtual void  Awake (){
		Mek = (Animator)GetComponent(typeof(Animator));
	}
	
	public virtual void  Update (){
		// Runs no matter what Common.WEAPON is, unlike Ak47, so pressing R always drives BReload.
		StartCoroutine_Auto (performTasks());
	}
	
	public virtual System.Collections.IEnumerator performTasks (){
		if(Input.GetKeyDown(KeyCode.R))
		{
			Mek.SetBool("BReload", true);
			yield return new WaitForSeconds(0.8f);
			Mek.SetBool("BReload", false);
			Debug.Log("R button working");
		}
	}
	
	public static IEnumerator berettaFire (){
		Mek.SetBool ("BFire", true);
		yield return new WaitForSeconds (0.2f);
		Mek.SetBool ("BFire",false);
	}
	/// <summary>
	/// This reload takes 1.25 seconds, longer than the 0.8-second reload that performTasks runs on
	/// the R key.
	/// </summary>
	public static IEnumerator berettaReload (){
		Mek.SetBool ("BReload", true);
		yield return new WaitForSeconds (1.25f);
		Mek.SetBool ("BReload",false);
	}
}
