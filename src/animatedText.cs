/*
 * Empty MonoBehaviour: its constructor and Update do nothing.
 */
using UnityEngine;

[System.Serializable]
public class animatedText : MonoBehaviour {
	
	public animatedText(){
	}
	
	 void Update (){
		
	}
}
