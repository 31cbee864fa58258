using UnityEngine;
using Chartboost;

[System.Serializable]
public class ChartBoost : MonoBehaviour
{
	// Use this for initialization
	public virtual void  Start (){
		// The interstitial is shown right after init, and again each time Escape is released.
		CBBinding.init ("YOUR_CHARTBOOST_APP_ID", "YOUR_CHARTBOOST_APP_SIGNATURE");
		CBBinding.showInterstitial("Default");
		
	}
	
	// Update is called once per frame
	public virtual void  Update (){
		if (Input.GetKeyUp(KeyCode.Escape))
			CBBinding.showInterstitial("Default");
	}
}
