/*
 * Handles hits on the wooden fence. ApplyDammageToFenceWooden subtracts the damage from
 * Common.fenceWoodenHealth and marks fwAttacked for 0.5 seconds, or sets BREAK once health has
 * reached zero. gameOverW sets Common.gameOver if it is not already set.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class fence_wooden : MonoBehaviour
{
	[System.NonSerialized]
	static public Animator Mek;	
	
	public virtual void  Awake (){
		Mek = (Animator)GetComponent(typeof(Animator));
	}
	
	public static IEnumerator ApplyDammageToFenceWooden (int damage){
		if (Common.fenceWoodenHealth <= 0){
			Mek.SetBool ("BREAK", true);
		}
		else
		{
			Common.fenceWoodenHealth = (Common.fenceWoodenHealth - damage);
			Common.fwAttacked = true;
			yield return new WaitForSeconds(0.5f);
			Common.fwAttacked = false;
		}
	}
	
	public virtual void  gameOverW (){
		if (!Common.gameOver){
			Common.gameOver = true;
		}
	}
}
