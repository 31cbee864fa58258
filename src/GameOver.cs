using UnityEngine;

[System.Serializable]
public class GameOver : MonoBehaviour
{
	/// <summary>
	/// LTRect is used so LeanTween can move the label.
	/// </summary>
	private LTRect bRect;
	
	// Use this for initialization
	public virtual void  Start (){
		// (0 , (screen_width /2 -25), 200, 50)
		bRect = new LTRect(0  ,   Screen.width * 0.5f - 25, 200, 50);
	}
	
	// Update is called once per frame
	public virtual void  Update (){
		// update with new x and y ( (screen_width /2 -100), (screen_heigth/2 - 25) ,1).//setEase (LENTween Type)
		LeanTween.move(bRect, new Vector2(Screen.width * 0.5f - 100, Screen.height * 0.5f - 25), 1).setEase(LeanTweenType.easeOutBounce);
	}
	
	public virtual void  OnGUI (){
		// The style is built again on every OnGUI call.
		GUIStyle titleStyle = new GUIStyle(GUI.skin.GetStyle("label"));
		titleStyle.fontSize = 36;
		titleStyle.fontStyle = FontStyle.BoldAndItalic;
		titleStyle.normal.textColor = Color.red;
		GUI.Label(bRect.rect, "Game Over", titleStyle);
	}
}
