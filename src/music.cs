/*
 * Each frame sets the audio volume from the MUSIC preference, defaulting to 0.5.
 */
using UnityEngine;

[System.Serializable]
public class music : MonoBehaviour
{
	public music()
	{
	}

	public virtual void Update()
	{
		audio.volume = PlayerPrefs.GetFloat("MUSIC", 0.5f);
	}
}
