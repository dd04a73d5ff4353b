// Stand-in for UniRate: the store's rate prompt is printed.
using UnityEngine;

public class UniRate
{
	public static readonly UniRate Instance = new UniRate ();

	public void ShowPrompt () { Debug.Log ("rate: the store's rate prompt is shown"); }
}
