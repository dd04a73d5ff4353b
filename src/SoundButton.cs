using UnityEngine;

public class SoundButton : MonoBehaviour {

	private int status;
	private UISprite background;
	// Use this for initialization
	void Start () {
		// A missing key reads 0, meaning sound on.
		status = PlayerPrefs.GetInt (Key.KEY_SOUND_ON_OFF);
		background = GetComponentInChildren<UISprite> ();
	}
	
	// Update is called once per frame
	void Update () {
		// Set every frame, so taps show immediately.
		if (status == 0) {
			background.spriteName = "sound_on";
		} else {
			background.spriteName = "sound_off";
		}
	}

	public void OnClick() {
		if (status == 0) {
			status = 1;
		} else {
			status = 0;
		}
	}
}
