/*
 * Toggles all audio from one button, saving the choice in PlayerPrefs and applying it to both
 * SoundManager mute flags. Because a missing key reads as 0, sound starts on.
 */
using UnityEngine;
public class SoundBT : MonoBehaviour 
{
	int sound;
	UISprite sprite;
	// Use this for initialization
	void Start () 
	{
		sprite = GetComponentInChildren<UISprite> ();

		sound = PlayerPrefs.GetInt(Key.KEY_SOUND_ON_OFF);
		///0: sound on, 1: sound off
		if (sound == 0) {
			SoundManager.mutedMusic = false;
			SoundManager.mutedSound = false;
		} else {
			SoundManager.mutedMusic = true;
			SoundManager.mutedSound = true;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Refreshes the icon every frame from the stored value, so it also reflects the state
		// loaded in Start.
		if (sound == 0) {
			sprite.spriteName = "sound_on";
		} else {
			sprite.spriteName = "sound_off";
		}
	}

	public void OnClickSound()
	{
		if (sound == 0) {
			sound = 1;
			SoundManager.mutedMusic = true;
			SoundManager.mutedSound = true;
		} else {
			sound = 0;
			SoundManager.mutedMusic = false;
			SoundManager.mutedSound = false;
			
		}
		PlayerPrefs.SetInt(Key.KEY_SOUND_ON_OFF, sound);
	}
}
