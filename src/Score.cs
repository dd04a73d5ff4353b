/*
 * Keeps both scores and their labels. Each increment plays the goal sound, shows the goal tile for
 * two seconds, and then calls play.ResetAfterGoal.
 */
using UnityEngine;
using System.Collections;


public class Score : MonoBehaviour 
{
	public UILabel lScore1;
	public UILabel lScore2;
	public GameObject tileGoal;

	public Play play;

	public int score1;
	public int score2;

	bool oneShot;

	// Use this for initialization
	void Start () 
	{
		score1 = 0;
		score2 = 0;
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	IEnumerator Goal()
	{
		SoundManager.playOneShot(SoundManager.Instance.goal);
		oneShot = true;
		tileGoal.SetActive(true);
		yield return new WaitForSeconds(2);
		play.ResetAfterGoal();
		tileGoal.SetActive(false);
		oneShot = false;
	}
	public void SetScore1(int incr)
	{
		// oneShot stays set for the whole goal sequence, so any further goal scored in those two
		// seconds is ignored.
		if (oneShot) {
			return;
		}
		score1 += incr;
		lScore1.text = score1.ToString ();
		StartCoroutine (Goal ());
		
	}

	public void SetScore2(int incr)
	{
		if (oneShot)
			return;
		score2 += incr;
		lScore2.text  = score2.ToString ();
		StartCoroutine (Goal ());
	}
}
