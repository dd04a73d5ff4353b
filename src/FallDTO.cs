/*
 * Plain data holder for a time step, a position and a grounded flag.
 */
using UnityEngine;

public class FallDTO
{
	public float			deltaTime;
	public Vector3			pos;
	public bool	 			isGround;
}
