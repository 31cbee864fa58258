/*
 * Cycles the player through the weapons in a fixed order, skipping any that are locked and falling
 * back to the beretta. Unlock flags are static ints read from PlayerPrefs at start, and other
 * scripts can set them while the game runs. Each switch deactivates every weapon object and
 * activates one. It also refills the shared Common ammo counters and swaps the texture of the
 * on-screen button.
 */
using UnityEngine;

public class changeWeapons : MonoBehaviour {
	
	public GameObject weapon01,weapon02,weapon03,weapon04,weapon05,mainMenu;
	public static int berettaDamage=10, berettaRange = 40,berettaClip=12;
	public static float berettaNextFire=0.4f;
	
	/// <summary>
	/// A nonzero ak47, m4a1, shotgun or grenade value marks that weapon as unlocked; zero keeps it
	/// out of the cycle.
	/// </summary>
	public static int ak47=0,ak47Damage=25,ak47NextFire=System.Convert.ToInt32(0.2f),ak47Clip=30,ak47Range=50;
	
	public static int m4a1=0,m4a1Damage=20,m4a1NextFire=System.Convert.ToInt32(0.10f),m4a1Clip=40,m4a1Range=50; 
	
	public static int shotgun=0,shotgunDamage=100,shotgunNextFire=1,shotgunClip=7,shotgunRange=15;
	
	public static int grenade=0,grenadeNextFire=3,grenadeRange=10;

	public int currentWeapon=1;
	Rect weapon_next_pos;
	public GUIStyle weapon_next_style;
    float w, h;

	void Start () {
		w = Screen.width;
		h = Screen.height;
		
		weapon_next_style.normal.background = (Texture2D)Resources.Load("weapon-selection-beretta");		
		weapon_next_pos = new Rect(0.88f*w,0.18f*h,0.1f*w,0.05f*w);
		
		ak47 = PlayerPrefs.GetInt("AK47",0);
		m4a1 = PlayerPrefs.GetInt("M4A1",0);
		shotgun = PlayerPrefs.GetInt("SHOTGUN",0);
		grenade = PlayerPrefs.GetInt("GRENADE",0);
	}

	void Update () {		
	}
	
	/// <summary>
	/// The argument is the current weapon number, and each case tests the weapon after it, using
	/// goto to move on when that weapon is locked. With the beretta current (1), the ak47 locked
	/// and the m4a1 unlocked, case 1 jumps to case 2, which selects the m4a1 as weapon 3. The next
	/// call, with 3, finds the shotgun and grenade locked and lands on case 5, the beretta.
	/// </summary>
	public void swapWeapons (int weapon)
	{
		switch(weapon)
		{
		case 1:
			if(ak47!=0)
			{
				killAll();
				weapon02.SetActiveRecursively(true);
				Common.noOfBulletsLeft = ak47Clip;
				Common.currentWeaponClipSize = ak47Clip;
				Common.WEAPON = "ak47";
				currentWeapon=2;
				weapon_next_style.normal.background = (Texture2D)Resources.Load("weapon-selection-ak47");
				break;
			}
			goto case 2;
		case 2:
			if(m4a1!=0)
			{	
				killAll();
				weapon03.SetActiveRecursively(true);
				Common.WEAPON = "m4a1";
				Common.noOfBulletsLeft = m4a1Clip;
				Common.currentWeaponClipSize = m4a1Clip;
				currentWeapon = 3;
				weapon_next_style.normal.background = (Texture2D)Resources.Load("weapon-selection-M4");
				break;
			}
			goto case 3;
		case 3:
			if(shotgun!=0)
			{
				killAll();
				weapon04.SetActiveRecursively(true);
				Common.WEAPON = "shotgun";
				Common.noOfBulletsLeft = shotgunClip;
				Common.currentWeaponClipSize = shotgunClip;
				currentWeapon = 4;
				weapon_next_style.normal.background = (Texture2D)Resources.Load("weapon-selection-shotgun");
				break;
			}
			goto case 4;
		case 4:
			if(grenade!=0)
			{
				killAll();
				weapon05.SetActiveRecursively(true);
				Common.WEAPON = "grenade";
				// The grenade slot uses a fixed count of 3 rather than a clip field.
				Common.noOfBulletsLeft = 3;
				Common.currentWeaponClipSize = 3;
				currentWeapon = 5;
				weapon_next_style.normal.background = (Texture2D)Resources.Load("weapon-selection-frag");
				break;
			}
			goto case 5;
		case 5:
			killAll();
			weapon01.SetActiveRecursively(true);								
			Common.noOfBulletsLeft = berettaClip;
			Common.currentWeaponClipSize = berettaClip;
			Common.WEAPON = "beretta";
			currentWeapon = 1;
			weapon_next_style.normal.background = (Texture2D)Resources.Load("weapon-selection-beretta");
			break;
		}
	}
	
	/// <summary>
	/// Deactivating all five first means only the weapon activated afterwards stays visible.
	/// </summary>
	public void killAll ()
	{
		weapon01.SetActiveRecursively(false);
		weapon02.SetActiveRecursively(false);
		weapon03.SetActiveRecursively(false);
		weapon04.SetActiveRecursively(false);
		weapon05.SetActiveRecursively(false);
	}
	
	void OnGUI()
	{
		if (!Common.paused)
		{
			// The button is still drawn while a menu shows, but presses are ignored.
			if(GUI.Button(weapon_next_pos,string.Empty,weapon_next_style) && !Common.menuShowing)
			{
				swapWeapons(currentWeapon);
				Arms.nextWeapon();
			}
		}// pause
	}
}
