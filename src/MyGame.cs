/*
 * Abstract base whose subclasses must implement ResetAll; its Start and Update are empty.
 */
using UnityEngine;

public abstract class MyGame : MonoBehaviour
{

	void Start ()
	{
	
	}

	void Update ()
	{
	
	}
	
	public abstract void ResetAll();
}
