using UnityEngine;

/// <summary>
/// Marks the kick point of a shoe: Ball drives the ball away from its position.
/// </summary>
public class CheckPoint : MonoBehaviour
{
}
