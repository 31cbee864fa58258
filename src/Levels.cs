using UnityEngine;

/// <summary>
/// The start: builds in code what the game's scene files held (objects, components, the values the
/// Inspector gave them, and the prefabs) and hands the levels to the host. Level 0 is the menu.
/// </summary>
public static class Levels
{
	public static void Main (string[] args){
		Host.Run(args, Menu);
	}

	static GameObject Make (string name, Vector3 position, params System.Type[] components){
		GameObject made = new GameObject(name);
		made.transform.position = position;
		foreach(System.Type component in components)
			made.AddComponent(component);
		return made;
	}

	static void Music (){
		Make("music", Vector3.zero, typeof(AudioSource), typeof(music)).audio.loop = true;
	}

	static void Menu (){
		Make("Main Camera", new Vector3(0, 1, -10), typeof(Camera)).tag = "MainCamera";
		Make("ads", Vector3.zero, typeof(GoogleMobileAdsDemoScript), typeof(AdmobInterstitial), typeof(CallLeadbolt), typeof(LeadboltAd), typeof(ChartBoost), typeof(HeyZap));
		Make("menu", Vector3.zero, typeof(MainMenuScript)).GetComponent<MainMenuScript>().Mainskin = new GUISkin();
		Music();
	}
}
