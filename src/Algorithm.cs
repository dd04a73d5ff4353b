/*
 * Empty MonoBehaviour with no fields and empty Start and Update callbacks.
 */
using UnityEngine;

public class Algorithm : MonoBehaviour
{

	void Start ()
	{
	
	}

	void Update ()
	{
	
	}
}
