using UnityEngine;

[System.Serializable]
public class music : MonoBehaviour
{
	public music()
	{
	}

	public virtual void Update()
	{
		((Component)this).audio.volume = PlayerPrefs.GetFloat("MUSIC", 0.5f);
	}
}
