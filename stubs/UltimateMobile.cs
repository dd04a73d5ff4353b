// Stand-in for Ultimate Mobile, an ad and share service that can't be reached here: each call
// prints what the service would show or post.
using UnityEngine;

public class SA_Singleton<T> where T : new()
{
	public static readonly T instance = new T ();
}

public class UM_AdManager
{
	public bool IsInited;
	int lastId;

	public void Init ()
	{
		IsInited = true;
		Debug.Log ("ads: ready");
	}

	public int CreateAdBanner (TextAnchor anchor)
	{
		Debug.Log ("ads: banner " + ++lastId + " at " + anchor);
		return lastId;
	}

	public void ShowBanner (int id) { Debug.Log ("ads: banner " + id + " shown"); }

	public void StartInterstitialAd () { Debug.Log ("ads: interstitial shown"); }
}

public static class UM_ShareUtility
{
	public static void FacebookShare (string message, Texture2D picture)
	{
		Debug.Log ("share: \"" + message + "\" with a " + picture.width + "x" + picture.height + " picture");
	}
}
