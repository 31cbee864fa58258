using UnityEngine;
using System.Collections;

[System.Serializable]
public class Ak47 : MonoBehaviour
{
	/// <summary>
	/// Static, so the last Ak47 to run Awake owns the animator used by the static fire and reload
	/// coroutines.
	/// </summary>
	[System.NonSerialized]
	static public Animator Mek;
		
	
	public virtual void  Awake (){
		Mek = (Animator)GetComponent(typeof(Animator));
	}
	
	public virtual void  Update (){

		// A new coroutine starts every frame; the one started as R is pressed sets RELOAD and clears it
		// 0.85 seconds later.
		StartCoroutine_Auto (performTask());
	}
	
	public virtual System.Collections.IEnumerator performTask (){
		// Manual reload only applies while the AK47 is the current weapon.
		if (Common.WEAPON == "ak47")
	 	{
			if(Input.GetKeyDown(KeyCode.R))
			{
				Mek.SetBool("RELOAD", true);
				yield return new WaitForSeconds(0.85f);
				Mek.SetBool("RELOAD", false);
			}
		}
	}
	
	/// <summary>
	/// Holds FIRE for 0.2 seconds so the animator can pick up the shot.
	/// </summary>
	public static IEnumerator ak47Fire (){
		Mek.SetBool ("FIRE", true);
		yield return new WaitForSeconds (0.2f);
		Mek.SetBool ("FIRE",false);
	}
	/// <summary>
	/// The reload flag is held for 1.6 seconds, longer than the 0.85 seconds used for the R key.
	/// </summary>
	public static IEnumerator ak47Reload (){
		Mek.SetBool ("RELOAD", true);
		yield return new WaitForSeconds (1.6f);
		Mek.SetBool ("RELOAD",false);
	}
}
