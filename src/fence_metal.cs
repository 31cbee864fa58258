/*
 * Lowers Common.fenceMetalHealth on each hit and holds fmAttacked true for 0.5 seconds. At zero
 * health, further hits set BREAK on the Animator stored in Mek, and gameOverM ends the game.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class fence_metal : MonoBehaviour
{
	[System.NonSerialized]
	static public Animator Mek;	
	
	public virtual void  Awake (){
		Mek = (Animator)GetComponent(typeof(Animator));
	}
	
	public static IEnumerator ApplyDammageToFenceMetal (int damage){
		if (Common.fenceMetalHealth <= 0){
			Mek.SetBool ("BREAK", true);
		}
		else
		{
			Common.fenceMetalHealth = (Common.fenceMetalHealth - damage);
			Common.fmAttacked = true;
			yield return new WaitForSeconds(0.5f);
			Common.fmAttacked = false;
		}
	}
	
	public virtual void  gameOverM (){
		if (!Common.gameOver){
			Common.gameOver = true;
		}
	}
}
