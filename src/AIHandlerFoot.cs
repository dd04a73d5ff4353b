/*
 * Passes 2D trigger contacts on to a PlayerAI. The action code comes from this object's own name:
 * "FootAct" and "FootAway" react to the ball, and "JumpNext" reacts to a player.
 */
using UnityEngine;

public class AIHandlerFoot : MonoBehaviour
{
	public const int TYPE_FOOT_ACT      = 0;
	public const int TYPE_FOOT_AWAY     = 1;
	public const int TYPE_JUMP_NEXT     = 2;
	public PlayerAI aI;

	void Start ()
	{

	}
	
	void Update ()
	{
	
	}

	/// <summary>
	/// An object has only one name, so each contact makes at most one OnFootAct call.
	/// </summary>
	void OnTriggerEnter2D(Collider2D other) 
	{
		if(other.gameObject.tag == "ball" && gameObject.name.CompareTo("FootAct") == 0)
		{
			aI.OnFootAct(TYPE_FOOT_ACT);
		}
		if(other.gameObject.tag == "ball" && gameObject.name.CompareTo("FootAway") == 0)
		{
			aI.OnFootAct(TYPE_FOOT_AWAY);
		}
		if(other.gameObject.tag == "player" && gameObject.name.CompareTo("JumpNext") == 0)
		{
			aI.OnFootAct(TYPE_JUMP_NEXT);
		}
	}
	
	void OnTriggerExit2D(Collider2D other) 
	{
		if(other.gameObject.tag == "ball")
		{
		}
	}
}
