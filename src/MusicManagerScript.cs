/*
 * Keeps one music manager across scene loads and on start sets the music volume and mutes or
 * unmutes all audio from DataScript.data.soundOn.
 */
using UnityEngine;

public class MusicManagerScript : MonoBehaviour
{
	public AudioSource musicAudio;

	// Use this for initialization
	void Start ()
	{
		musicAudio.volume = 0.25f;
		if (DataScript.data.soundOn == true)
		{
			AudioListener.volume = 1.0f;
		}
		else
		{
			// Zeroing the global listener silences every sound, not only the music.
			AudioListener.volume = 0.0f;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	public void Play()
	{
	}

	static MusicManagerScript _instance;
	
	public static MusicManagerScript instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<MusicManagerScript>();
				DontDestroyOnLoad(_instance.gameObject);
			}
			return _instance;
		}
	}
	void Awake ()
	{
		if (_instance == null)
		{ 
			_instance = this;
			DontDestroyOnLoad(this);
		}
		else
		{
			// Copies created when a scene loads again destroy their whole GameObject, so the first
			// instance persists.
			if(this != _instance)
				Destroy(this.gameObject);
		}
	}
}
