/*
 * Drives the arms Animator for whichever weapon Common.WEAPON names. Awake stores this object's
 * Animator in the static Mek. The static coroutines armsFire and armsReload each set a
 * weapon-specific bool, wait roughly the length of the clip, then clear it. nextWeapon changes the
 * arms pose by clearing every weapon bool and then setting the one for the current weapon. Awake
 * must run before any static member is called, since they all use Mek. If several Arms objects
 * exist, the last one to wake owns Mek.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Arms : MonoBehaviour
{
	[System.NonSerialized]
	static public Animator Mek;

	
	public virtual void  Awake (){
		Mek = (Animator)GetComponent(typeof(Animator));
	}
	
	/// <summary>
	/// Shotgun and grenade have empty reload branches, so for them the coroutine ends at once
	/// without touching the Animator.
	/// </summary>
	public static IEnumerator armsReload (){
		if (Common.WEAPON == "beretta")
		{
			Mek.SetBool ("ABReload", true);
			yield return new WaitForSeconds (0.8f);
			Mek.SetBool ("ABReload", false);
			Mek.SetBool ("ABFire", false);
		}
		else if (Common.WEAPON == "ak47")
		{
			Mek.SetBool ("AAReload", true);
			yield return new WaitForSeconds (0.85f);
			Mek.SetBool ("AAReload", false);
		}
		else if (Common.WEAPON == "m4a1")
		{
			Mek.SetBool ("AMRELOAD", true);
			yield return new WaitForSeconds (0.9f);
			Mek.SetBool ("AMRELOAD", false);
		}
		else if (Common.WEAPON == "shotgun")
		{
		}
		else if (Common.WEAPON == "grenade")
		{
		}
	}
	
	public static IEnumerator armsFire (){
		if (Common.WEAPON == "beretta")
		{
			Mek.SetBool ("ABFire", true);
			yield return new WaitForSeconds (0.2f);
			Mek.SetBool ("ABFire", false);
		}
		else if (Common.WEAPON == "ak47")
		{
			Mek.SetBool ("AAFIRE", true);
			yield return new WaitForSeconds (0.2f);
			Mek.SetBool ("AAFIRE", false);
		}
		else if (Common.WEAPON == "m4a1")
		{
			Mek.SetBool ("AMFIRE", true);
			yield return new WaitForSeconds (0.3f);
			Mek.SetBool ("AMFIRE", false);
		}
		else if (Common.WEAPON == "shotgun")
		{
			Mek.SetBool ("ASFIRERELOAD", true);
			yield return new WaitForSeconds (0.68f);
			Mek.SetBool ("ASFIRERELOAD", false);
		}
		else if (Common.WEAPON == "grenade")
		{
			Mek.SetBool ("AGTHROW", true);
			yield return new WaitForSeconds (0.8f);
			Mek.SetBool ("AGTHROW", false);
		}
	}
	
	public static void  nextWeapon (){
		if (Common.WEAPON == "beretta")
		{
			// Beretta has no bool of its own, so its pose is the state in which all four weapon
			// bools are false.
			killAllAnimations ();
		}
		else if (Common.WEAPON == "ak47")
		{
			killAllAnimations();
			Mek.SetBool ("AK47", true);
		}
		else if (Common.WEAPON == "m4a1")
		{
			killAllAnimations();
			Mek.SetBool ("M4A1", true);
		}
		else if (Common.WEAPON == "shotgun")
		{
			killAllAnimations();
			Mek.SetBool ("SHOTGUN", true);
		}
		else if (Common.WEAPON == "grenade")
		{
			killAllAnimations();
			Mek.SetBool ("GRENADE", true);
		}
	}
	
	public static  void  killAllAnimations (){
		Mek.SetBool("AK47" , false);
		Mek.SetBool("M4A1" , false);
		Mek.SetBool("SHOTGUN" , false);
		Mek.SetBool ("GRENADE", false);
	}
}
