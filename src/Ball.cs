/*
 * Controls the ball. It freezes its physics while the game is paused, kicks it when a shooting
 * player's shoe touches it, plays touch sounds and records contact exits for later polling.
 */
using UnityEngine;

public class Ball : MonoBehaviour
{
	private Rigidbody2D		rig;
	private bool			bExit;
	private bool			isExit;

	void Start ()
	{
		rig	= GetComponent<Rigidbody2D>();
	}

	void Update ()
	{
		if(Player.pause)
		{
			rig.isKinematic = true;
		}
		else
		{
			rig.isKinematic = false;
		}
	}

	void OnCollisionEnter2D(Collision2D coll)
	{    
		switch(coll.gameObject.tag)
		{
			case "shoe":
				Player player = coll.gameObject.GetComponentInParent<Player>();
				// The push points from the shoe's CheckPoint child to the ball and is normalized,
				// so the force stays 70 however far apart they are.
				if(player.bShoot)
				{
					Vector3 pt		= coll.gameObject.GetComponentInChildren<CheckPoint>().transform.position;
					Vector3 pt2		= transform.position - pt;
					pt2.Normalize();
					rig.AddForce(pt2 * 70);						//shoot
					SoundManager.playOneShot(SoundManager.Instance.touchBall);
				}
			break;
			case "bg_top":
			case "background":
			case "goal":
				SoundManager.playOneShot(SoundManager.Instance.touchBall);
			break;
		}
	}
	
	/// <summary>
	/// Reading returns the flag and clears it, so each exit is reported to only one reader.
	/// </summary>
	public bool IsExit
	{
	    get {
			bool ret		= isExit;

			if(isExit)
			{
				isExit	= false;
			}
			return ret;
		}
	}

	void OnCollisionExit2D(Collision2D coll) 
	{
		isExit		= true;
		switch(coll.gameObject.tag)
		{
			case "shoe":
			break;
			case "footaway":
				isExit	= false;
			break;
		}
		Debug.Log(coll.gameObject.tag + "-" + isExit);
	}
}
