using UnityEngine;

/// <summary>
/// The wave message. EnemyAI adds this component when a wave ends and destroys it 2 s later; while
/// it is on the object it shows the number of the wave that starts.
/// </summary>
[System.Serializable]
public class wave : MonoBehaviour
{
	void OnGUI (){
		GUIStyle waveStyle = new GUIStyle(GUI.skin.GetStyle("label"));
		waveStyle.fontSize = (int)(Screen.width*0.05f);
		waveStyle.normal.textColor = Color.red;
		GUI.Label(new Rect(0.35f*Screen.width,0.4f*Screen.height,0.3f*Screen.width,0.2f*Screen.height),"Wave "+Common.wave,waveStyle);
	}
}
