/*
 * Plays this object's AudioSource; SettingScrollbar calls SoundOn.
 */
using UnityEngine;

public class Sound : MonoBehaviour {

	public void SoundOn()
	{
		GetComponent<AudioSource> ().Play ();
	}
}
