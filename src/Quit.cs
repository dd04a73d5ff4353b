using UnityEngine;

public class Quit : MonoBehaviour {

	public UILabel label;

	private SpringPosition spring;
	private int status;

	// Use this for initialization
	void Start () {

		// Only LANG_ENG gets English; any other value gets Vietnamese.
		switch (Config.lang) {
		case Config.LANG_ENG : {
			label.text = "Quit game?";
			break;
		}
		case Config.LANG_VI : 
		default: {
			label.text = "Thoát game?";
			break;
		}
		}

		status = 0;
		spring = GetComponent<SpringPosition >();
	}
	
	// Update is called once per frame
	void Update () {

		// The phone back key arrives as Escape.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Load();
		}
	}

	void Load() {
		spring.target = new Vector3(0,0,0);
		spring.enabled = true;
	}
	void UnLoad() {
		// Hides the panel 500 units below its origin spot.
		spring.target = new Vector3(0,-500,0);
		spring.enabled = true;
	}

	#region Events
	public void OnClickCancel() {
		UnLoad ();
	}

	public void OnClickOk() {
		Application.Quit ();
	}
	#endregion
}
