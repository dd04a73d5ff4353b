/*
 * Gives a point when a ball enters a goal trigger: "CheckGoal1" adds to score2 and "CheckGoal2"
 * adds to score1, unless the shared static bOneTime flag is set.
 */
using UnityEngine;

public class Goal : MonoBehaviour
{
	public Score score;
	static	bool	bOneTime	= false;
	void Start ()
	{
	
	}

	void Update ()
	{
	
	}

	void OnTriggerEnter2D(Collider2D other) 
	{
		if(bOneTime)
		{
			return;
		}
		if(other.gameObject.tag.CompareTo("ball") == 0)
		{
			switch(gameObject.name)
			{
				case "CheckGoal1":
					score.SetScore2(1);
				break;
				case "CheckGoal2":
					score.SetScore1(1);
				break;
			}
		}
	}
}
