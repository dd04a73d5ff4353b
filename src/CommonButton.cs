/*
 * Unity button handlers that load scenes, start an interstitial ad, open a rating prompt, quit, or
 * share a screenshot to Facebook. Update also checks Escape every frame: it loads levelOnKey, or
 * quits when that is null.
 */
using UnityEngine;
using System.Collections;

public class CommonButton : MonoBehaviour {
	public string levelOnClick;
	public string levelOnKey;
	public string shareMessage = string.Empty;

	void Start () {

	}

	void Update () {
		OnButtonBack (levelOnKey);
	}

	public void OnClickLoadLevel () {
		if (levelOnClick != null) {
			Application.LoadLevel (levelOnClick);
		}
	}

	public void OnClickLoadLevelWithAds() {
		if (levelOnClick != null) {
			// The interstitial is requested before the scene load, and only when a target level is
			// set.
			SA_Singleton<UM_AdManager>.instance.StartInterstitialAd();
			Application.LoadLevel (levelOnClick);
		}
	}

	public void OnClickRateShow () {
		UniRate.Instance.ShowPrompt ();
	}

	public void OnClickQuit () {
		Application.Quit ();
	}

	public void OnButtonBack (string slevel)	{
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if (slevel != null) {
				Application.LoadLevel (slevel);
			} else {
				Application.Quit ();
			}
		}
	}

	public void OnButtonShare () {
		StartCoroutine(TakeScreenshot());
	}

	private IEnumerator TakeScreenshot()
	{
		// Waiting until the frame ends lets ReadPixels copy the fully rendered screen.
		yield return new WaitForEndOfFrame();

		Texture2D snap = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
		snap.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
		snap.Apply();
		UM_ShareUtility.FacebookShare(shareMessage, snap);
		// The texture is freed right after the share call.
		Destroy(snap);
	}
}
