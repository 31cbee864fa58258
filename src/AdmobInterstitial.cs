/*
 * Shows an interstitial ad through an Android plugin. Awake creates the static Java object and
 * starts loading an ad for InterUnit_Id. Update polls the plugin each frame until the ad is ready.
 */
using UnityEngine;

[System.Serializable]
public class AdmobInterstitial : MonoBehaviour
{
	[System.NonSerialized]
	static private AdmobInterstitial s_Controller;
	
	[System.NonSerialized]
	public static string InterUnit_Id = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
	
	[System.NonSerialized]
	static AndroidJavaObject jo;
	
	[System.NonSerialized]
	static int iTime;
	
	public bool bol_;
	
	public AdmobInterstitial (){
		bol_ = true;
	}
	
	public virtual void  Awake (){
		s_Controller = this;
		jo = new AndroidJavaObject("com.example.googleplayplugin.playads");
		jo.Call("playintads", InterUnit_Id);
	}
	
	
	// Update is called once per frame
	public virtual void  Update (){
		// bol_ drops to false on the first display, so this instance shows the ad once unless bol_
		// is set back to true.
		if((jo.Call<bool>("isInterstitialLoaded")) && (bol_ == true)){
			bol_ = false;
			jo.Call ("displayInterstitial");
		}
	}
}
