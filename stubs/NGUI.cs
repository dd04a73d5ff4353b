// Stand-in for NGUI's widgets: a label's text, a sprite's name and a spring that moves a panel.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UISprite : MonoBehaviour
{
	public string spriteName;
}

/// <summary>
/// While enabled, each frame moves the localPosition a fifth of the way to target; once there, it
/// sets it and disables itself.
/// </summary>
public class SpringPosition : MonoBehaviour
{
	public Vector3 target;

	void Update ()
	{
		Vector3 d = target - transform.localPosition;
		if (Mathf.Abs (d.x) + Mathf.Abs (d.y) + Mathf.Abs (d.z) < 1f) {
			transform.localPosition = target;
			enabled = false;
		} else {
			transform.localPosition += d * 0.2f;
		}
	}
}
