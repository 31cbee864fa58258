using UnityEngine;

[System.Serializable]
public class HeyZap : MonoBehaviour
{
	// Use this for initialization
	public virtual void  Start (){
		// Starts Heyzap and shows an interstitial with the empty tag straight away.
		HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
		HZInterstitialAd.show(string.Empty);
	}
	
	// Update is called once per frame
	public virtual void  Update (){
		
	}
}
