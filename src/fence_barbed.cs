/*
 * Tracks hits on the barbed fence. Each run of the static coroutine lowers
 * Common.fenceBarbedHealth and flags fbAttacked for half a second. Once health is at or below
 * zero, it sets BREAK instead.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class fence_barbed : MonoBehaviour
{
	[System.NonSerialized]
	static public Animator Mek;	
	
	public virtual void  Awake (){
		Mek = (Animator)GetComponent(typeof(Animator));
	}
	
	public static IEnumerator ApplyDammageToFenceBarbed (int damage){
		if (Common.fenceBarbedHealth <= 0){
			Mek.SetBool ("BREAK", true);
		}
		else
		{
			Common.fenceBarbedHealth = (Common.fenceBarbedHealth - damage);
			Common.fbAttacked = true;
			yield return new WaitForSeconds(0.5f);
			Common.fbAttacked = false;
		}
	}
	
	public virtual void  gameOverB (){
		if (!Common.gameOver){
			Common.gameOver = true;
		}
	}
}
