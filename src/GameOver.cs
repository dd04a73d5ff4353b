/*
 * Each frame rewrites the result label by comparing score1 with score2; a lower score1 means a
 * loss.
 */
using UnityEngine;

public class GameOver : MonoBehaviour
{
	public Score score;
	public UILabel label;
	void Start ()
	{
	
	}

	void Update ()
	{
		if(score.score1 < score.score2)
		{
			label.text	= "You lose";
		}
		if(score.score1 > score.score2)
		{
			label.text	= "You win";
		}
		if(score.score1 == score.score2)
		{
			label.text	= "Draw";
		}
	}
}
