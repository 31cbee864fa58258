/*
 * Holds the game's shared state in static fields that other scripts read and write directly: wave
 * progress, fence health, the current weapon and the ammo count. resetGame puts these back to
 * their starting values. It leaves out score, which keeps accumulating across games, and
 * menuShowing.
 */
using UnityEngine;

[System.Serializable]
public class Common : MonoBehaviour
{
	//so they can be accessed from anywhere
	[System.NonSerialized]
	static public bool gameOver;
	
	//general
	[System.NonSerialized]
	static public float score;
	[System.NonSerialized]
	static public float noOfEnemiesKilled;
	[System.NonSerialized]
	static public float wave; //wave number
	[System.NonSerialized]
	static public float fenceBarbedHealth = 50 ;
	[System.NonSerialized]
	static public float fenceMetalHealth = 50 ;
	[System.NonSerialized]
	static public float fenceWoodenHealth = 50 ;
	
	//enemy
	[System.NonSerialized]
	static public float minEnemiesKilled = 4; //Minimum number of enemies needed to be killed in each wave
	[System.NonSerialized]
	static public float NoOfEnemies = 6; //This keep increasing after each wave
	[System.NonSerialized]
	static public float currentEnemies;
	
	//weapon
	[System.NonSerialized]
	static public string WEAPON = "beretta"; //current weapon
	
	//player
	[System.NonSerialized]
	static public bool paused;
	
	//mechanic
	[System.NonSerialized]
	static public bool fbAttacked;
	[System.NonSerialized]
	static public bool fmAttacked;
	[System.NonSerialized]
	static public bool fwAttacked;
	[System.NonSerialized]
	static public bool menuShowing = true;
	/// <summary>
	/// Both ammo fields start from changeWeapons.berettaClip because the starting weapon is the
	/// beretta. Static initializers run only once, so later rounds rely on resetGame to restore
	/// these values.
	/// </summary>
	[System.NonSerialized]
	static public int noOfBulletsLeft = changeWeapons.berettaClip;
	[System.NonSerialized]
	static public int currentWeaponClipSize = changeWeapons.berettaClip;
	
	public static  void  resetGame (){
		gameOver = false;
		noOfEnemiesKilled = 0;
		wave = 0;
		fenceBarbedHealth = 50;
		fenceMetalHealth = 50;
		fenceWoodenHealth = 50;
		minEnemiesKilled = 4;
		NoOfEnemies = 6;
		currentEnemies = 0;
		WEAPON = "beretta";
		paused = false;
		noOfBulletsLeft = changeWeapons.berettaClip;
		currentWeaponClipSize = changeWeapons.berettaClip;
		fbAttacked = false;
		fmAttacked = false;
		fwAttacked = false;
	}
}
