using UnityEngine;

[System.Serializable]
public class CallLeadbolt : MonoBehaviour
{
	// Use this for initialization
	public virtual void  Start (){
		// Loads the Leadbolt display ad once, when this object starts.
		LeadboltAd.loadDisplayAd();
	}
	
	// Update is called once per frame
	public virtual void  Update (){
	
	}
}
