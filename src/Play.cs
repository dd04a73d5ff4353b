/*
 * Runs the match clock. The first time Player.pause is cleared, it starts a countdown coroutine
 * that ticks once per second. At zero it pauses play, shows the game-over object and sets
 * bGameOver.
 */
using UnityEngine;
using System.Collections;

public class Play : MonoBehaviour
{
	public Player player;
	public Player playerAI;
	public PlayMenu playeMenu;
	public UILabel time;
	private int	countTime 	= 120;
	private bool oneShot;
	public GameObject gameOver;
	public static bool bGameOver;
	void Start ()
	{
		bGameOver	= false;
		oneShot = true;
		SoundManager.playBgRandom();
	}

	void Update ()
	{
		if(countTime == 0)
		{
			Player.pause	= true;
			gameOver.SetActive(true);
			bGameOver = true;
		}
		
		// oneShot stays true until the timer starts, so only one countdown coroutine is ever
		// launched.
		if(!oneShot)
		{
			return;
		}
		
		if(!Player.pause && oneShot)
		{
			StartCoroutine(StartTimer());
			oneShot = false;
		}
		
	}
	
	public void ResetAfterGoal()
	{
		Debug.Log("ResetAfterGoal");
		player.ResetAll();
		playerAI.ResetAll();
		Player.pause	= true;
		playeMenu.OnClickPlay();
	}
	
	private IEnumerator StartTimer()
	{
		while(countTime > 0)
		{
			countTime --;
			// Shows minutes and seconds, so 75 becomes "1:15". Seconds are not zero-padded, so 65
			// shows "1:5".
			time.text		= countTime / 60 + ":" + countTime % 60; 
			yield return new WaitForSeconds(1.0f);
		}
		SoundManager.playOneShot(SoundManager.Instance.timeOut);
	}
	
	public void OnClickReplay()
	{
		Application.LoadLevel("Play");		
	}
}
