/*
 * Drives a team-select screen. Each side steps through a fixed list of ten team names, loads that
 * team's sprites and flag from Resources, and stores its choice in PlayerPrefs. Every arrow
 * handler keeps the two indexes different. Pressing play enables a SpringPosition and runs a
 * countdown coroutine. The countdown dims the background, shows 3, 2, 1, and then clears the
 * static Player.pause flag unless the game has ended.
 */
using System;
using UnityEngine;
using System.Collections;

public class PlayMenu : MonoBehaviour
{
	public SpriteRenderer spriteTeam1;
	public SpriteRenderer spriteTeam2;
	public SpriteRenderer flagTeam1;
	public SpriteRenderer flagTeam2;
	public SpriteRenderer spriteHead1;
	public SpriteRenderer spriteHead2;
	public UILabel LCountryName1;
	public UILabel LCountryName2;

	public SpriteRenderer background;
	public GameObject ball;
	public UILabel countStart;

	SpringPosition spring;
	
	/// <summary>
	/// Team names double as Resources paths, so the order here fixes which saved index maps to
	/// which team.
	/// </summary>
	ArrayList arrTeam;
	int indexTeam1;
	Vector3 srcPos;
	int indexTeam2 = 1;

	// Use this for initialization
	void Start ()
	{
		arrTeam = new ArrayList ();
		arrTeam.Add ("Croatia");
		arrTeam.Add ("Czech Rep");
		arrTeam.Add ("Denmark");
		arrTeam.Add ("England");
		arrTeam.Add ("France");
		arrTeam.Add ("Germany");
		arrTeam.Add ("Italy");
		arrTeam.Add ("Portugal");
		arrTeam.Add ("RepIReland");
		arrTeam.Add ("Rusia");

		indexTeam1 = PlayerPrefs.GetInt (Key.KEY_INDEX_PLAYER);
		indexTeam2 = PlayerPrefs.GetInt (Key.KEY_INDEX_PLAYER_AI);
		// PlayerPrefs.GetInt returns 0 for a missing key, so a first run would put both sides on
		// index 0; this moves the second side to 1.
		if (indexTeam1 == 0 && indexTeam2 == 0) {
			indexTeam1 = 0;
			indexTeam2 = 1;
		}
		LoadRes (indexTeam1, spriteTeam1, spriteHead1, LCountryName1, flagTeam1);
		LoadRes (indexTeam2, spriteTeam2, spriteHead2, LCountryName2, flagTeam2);


		spring = GetComponent<SpringPosition> ();
	}


	// Update is called once per frame
	void Update ()
	{
	}
	

	void LoadRes (int index, SpriteRenderer t1, SpriteRenderer t2, UILabel countryName, SpriteRenderer flag)
	{
		// Both sprites are loaded by name: the team name alone, and the team name with "_Flag"
		// appended, e.g. "Italy_Flag" for index 6.
		Sprite sprite1 = Instantiate (Resources.Load (arrTeam [index].ToString (), typeof(Sprite))) as Sprite;
		Sprite sprite2 = Instantiate (Resources.Load (arrTeam [index].ToString () + "_Flag", typeof(Sprite))) as Sprite;
		t1.sprite = sprite1;
		t2.sprite = sprite1;
		countryName.text = arrTeam [index].ToString ();
		flag.sprite = sprite2;

	}

	public void OnClickTeam1L ()
	{
		// Steps left with wrap-around and keeps stepping while it lands on the other side's index,
		// e.g. team 1 at 0 with team 2 at 9 goes 0 → 9 (taken) → 8.
		do {
			indexTeam1 = indexTeam1 - 1;
			if (indexTeam1 < 0)
				indexTeam1 = arrTeam.Count - 1;
		}
		while (indexTeam1 == indexTeam2);
		LoadRes (indexTeam1, spriteTeam1, spriteHead1, LCountryName1, flagTeam1);

		PlayerPrefs.SetInt (Key.KEY_INDEX_PLAYER, indexTeam1);
	}

	public void OnClickTeam2L ()
	{
		do {
			indexTeam2 = indexTeam2 - 1;
			if (indexTeam2 < 0)
				indexTeam2 = arrTeam.Count - 1;
		}
		while (indexTeam1 == indexTeam2);
		LoadRes (indexTeam2, spriteTeam2, spriteHead2, LCountryName2, flagTeam2);

		PlayerPrefs.SetInt (Key.KEY_INDEX_PLAYER_AI, indexTeam2);
	}

	public void OnClickTeam1R ()
	{
		do {
			indexTeam1 = indexTeam1 + 1;
			if (indexTeam1 >= arrTeam.Count)
				indexTeam1 = 0;
		}
		while (indexTeam1 == indexTeam2);
		LoadRes (indexTeam1, spriteTeam1, spriteHead1, LCountryName1, flagTeam1);

		PlayerPrefs.SetInt (Key.KEY_INDEX_PLAYER, indexTeam1);
	}

	public void OnClickTeam2R ()
	{
		do {
			indexTeam2 = indexTeam2 + 1;
			if (indexTeam2 >= arrTeam.Count)
				indexTeam2 = 0;
		}
		while (indexTeam1 == indexTeam2);
		LoadRes (indexTeam2, spriteTeam2, spriteHead2, LCountryName2, flagTeam2);

		PlayerPrefs.SetInt (Key.KEY_INDEX_PLAYER_AI, indexTeam2);
	}

	public void OnClickPlay ()
	{
		spring.enabled = true;
		StartCoroutine (StartGame ());
	}
	IEnumerator StartGame ()
	{
		// Starts at 4 because it is decremented before each one-second wait. The label shows 3, 2,
		// 1, and the fourth wait reaches 0 and ends the loop, about four seconds in all.
		int count = 4;
		ball.transform.localPosition = new Vector3 (0, 20f, -2f);
		background.color = new Color (background.color.r, background.color.g, background.color.b, 0.5f);
		while (true) {
			if (Play.bGameOver)
				break;
			count--;
			yield return new WaitForSeconds (1f);
			if (count == 0)
				break;
			
			countStart.text = count.ToString ();
		}
		// Runs on both exits, whether the countdown finished or the game ended, restoring full
		// opacity and clearing the label.
		background.color = new Color (background.color.r, background.color.g, background.color.b, 1f);
		
		countStart.text = string.Empty;
		if (!Play.bGameOver)
			Player.pause = false;
	}


}
