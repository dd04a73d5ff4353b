/*
 * Tells the assigned PlayerAI through OnHeadAct each time a ball enters this trigger, and passes
 * no action code.
 */
using UnityEngine;

public class AIHandlerHead : MonoBehaviour
{
	public PlayerAI aI;

	void Start ()
	{

	}
	
	void Update ()
	{
	
	}

	void OnTriggerEnter2D(Collider2D other) 
	{
		if(other.gameObject.tag == "ball")
		{
			aI.OnHeadAct();
		}
	}
	
	void OnTriggerExit2D(Collider2D other) 
	{
		if(other.gameObject.tag == "ball")
		{
		}
	}
}
