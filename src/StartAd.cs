/*
 * Initializes the ad manager if needed, then creates and shows a top-centered banner.
 */
using UnityEngine;

public class StartAd : MonoBehaviour {

    /// <summary>
    /// Static, so it survives scene loads and stops a second banner.
    /// </summary>
    private static int adid = -1;
	void Start () {
        Debug.Log("Ad_UNITY_Android");

        if (!SA_Singleton<UM_AdManager>.instance.IsInited)
        {
            SA_Singleton<UM_AdManager>.instance.Init();
        }

        // Only true until the first banner id is stored.
        if (adid <=0)
        {
            adid = SA_Singleton <UM_AdManager>.instance.CreateAdBanner(TextAnchor.UpperCenter);
            SA_Singleton<UM_AdManager>.instance.ShowBanner(adid);
        }
       
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
