using UnityEngine;

[System.Serializable]
public class LeadboltAd : MonoBehaviour
{
	// Use this for initialization
	public virtual void  Start (){
	}
	
	// Update is called once per frame
	public virtual void  Update (){
		
	}
	
	//if a module failed to load to intialize another module., More info at Leadbolt Module
	public virtual void  onModuleFailedEvent ()
	{
		// If a module fails to load, the display ad is initialised and loaded again.
		loadDisplayAd();
	}
	
	
	//call this on start to load the display module
	public static void  loadDisplayAd (){
		// Sets up the display section, then caches an ad and shows it.
		AdController.initAdWithSectionId("YOUR_LEADBOLT_SECTION_ID" , AdController.TYPE_DISPLAY);
		AdController.loadAdToCache();
		AdController.loadAd();
	}
}
