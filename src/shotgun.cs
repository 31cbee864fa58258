/*
 * Keeps the shotgun's Animator in the static Mek so shotgunFire can set FIRERELOAD for 0.4
 * seconds. Update calls performTask, whose body is empty.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class shotgun : MonoBehaviour
{
	[System.NonSerialized]
	static public Animator Mek ;
		
	
	public virtual void  Awake (){
		Mek = (Animator)GetComponent(typeof(Animator));
	}
	
	public virtual void  Update (){
		performTask();
	}
	
	public virtual void  performTask (){
	}
	
	public static IEnumerator shotgunFire (){
		Mek.SetBool ("FIRERELOAD", true);
		yield return new WaitForSeconds (0.4f);
		Mek.SetBool ("FIRERELOAD",false);
	}
}
