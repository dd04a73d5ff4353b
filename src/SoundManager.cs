/*
 * Provides global audio through a lazily created instance. The first Instance access instantiates
 * the "SoundManager" prefab from Resources and keeps it across scene loads. Every static helper
 * goes through Instance and does nothing when the prefab cannot be loaded, and the mute getters
 * then report true. One-shot effects play on sourceSound, and looping music plays on sourceMusic.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
	private static SoundManager _instance;
	
	public AudioSource sourceSound;
	public AudioSource sourceMusic;
	
	public AudioClip clickBtnSound;
	public AudioClip goal;
	public AudioClip timeOut;
	public AudioClip touchBall;

	public AudioClip timeout;
	
	public AudioClip[] bgSounds;
	private static System.Object _lock = new System.Object();
	
	
	
	public static SoundManager Instance {
		get
		{
			// acquire the lock block before 'reading' _instance
			lock (_lock) {
				// Only a missing instance triggers the load, so later calls reuse the same object;
				// if loading fails, each access tries again.
				if (_instance == null) {
					Object obj = Resources.Load ("SoundManager");
					if (obj != null) {
						GameObject manager = Instantiate (obj) as GameObject;
						if (manager != null) {
							_instance = manager.GetComponent<SoundManager> ();
							DontDestroyOnLoad (_instance.gameObject);
						}
					}
				}
				return _instance;
			}
		}
	}
	
	void Start ()
	{
		reloadFromSettings ();
	}
	
	public static void reloadFromSettings ()
	{
	}
	
	public  void onClickBtnSystem ()
	{
		playOneShotClick ();
	}
	
	
	
	public static bool mutedMusic {
		get {
			if (Instance != null) {
				return Instance.sourceMusic.mute;
			}
			return true;
		}
		set { 
			if (Instance != null) {
			    Instance.sourceMusic.mute = value;
			}
			
		}
	}
	
	public static bool mutedSound {
		get {
			if (Instance != null) {
				return Instance.sourceSound.mute;
			}
			return true;
		}
		set { 
			if (Instance != null) {
				Instance.sourceSound.mute = value;
			}
			
		}
	}
	
	public static void playOneShot (AudioClip sound)
	{
		if (Instance != null) {
			Instance.sourceSound.PlayOneShot (sound);
		}
	}

	public static void playOneShotClick ()
	{
		if (Instance != null) {
			playOneShot (Instance.clickBtnSound);
		}
	}	

	
	public static void playBgRandom ()
	{
		if (Instance != null) {
			// Always plays the first entry in bgSounds, so the array must hold at least one clip.
			playMusic (Instance.bgSounds [0]);
		}
	}
	
	public static void playMusic (AudioClip sound)
	{
		if (Instance != null) {
			Instance.sourceMusic.loop = true;
			Instance.sourceMusic.clip = sound;
			Instance.sourceMusic.Play ();
		}
	}
	
	public static void stopMusic ()
	{
		if (Instance != null) {
			Instance.sourceMusic.Stop();
		}
	}
}
