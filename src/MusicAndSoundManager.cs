/*
 * Turns every AudioSource found at Awake on or off together from one button, keeping the button
 * sprite and a saved preference in step. Start reads the preference, where 0 or a missing key
 * means on. Update applies audioOn every frame, so AudioON_OFF only flips the flag.
 */
using UnityEngine;
using UnityEngine.UI;



public class MusicAndSoundManager : MonoBehaviour {

	public AudioSource[] audioSources;
	public bool audioOn;
	[Space(10)]
	public Sprite audioBtnOnSprite;
	public Sprite audioBtnOffSprite;
	public Image audioBtnImage;
	int audioOptionSaved;

	void Awake()
	{
		audioSources = FindObjectsOfType<AudioSource> ();

	}

	void Start()
	{
		audioOptionSaved = PlayerPrefs.GetInt("SoundOnOff");

		if (audioOptionSaved == 0) 
		{
			audioOn = true;
			audioBtnImage.sprite = audioBtnOnSprite;
		} 
		else 
		{
			audioOn = false;
			audioBtnImage.sprite = audioBtnOffSprite;
		}
	}


	void Update()
	{
		if (audioOn) 
		{
			for (int i = 0; i < audioSources.Length; i++) 
			{
				audioSources [i].enabled = true;
				audioBtnImage.sprite = audioBtnOnSprite;
				// The sprite and the preference are written inside the loop, so with no audio
				// sources neither is updated.
				PlayerPrefs.SetInt ("SoundOnOff", 0);
			}

		}
		else
		{
			for (int i = 0; i < audioSources.Length; i++) 
			{
				audioSources [i].enabled = false;
				audioBtnImage.sprite = audioBtnOffSprite;
				PlayerPrefs.SetInt ("SoundOnOff", 1);
			}

		}

	}

	public void AudioON_OFF()
	{
		audioOn = !audioOn;
	}



}
