/*
 * Drives engine audio from the player's speed. Above 10 mph it blends to the action snapshot and
 * starts a random engine clip if none is playing. Below 10 mph it blends to the quiet snapshot. At
 * exactly 10 nothing changes.
 */
using UnityEngine;
using UnityEngine.Audio;


public class PlayerCarSounds : MonoBehaviour {


	public AudioMixerSnapshot engineAction;
	public AudioMixerSnapshot engineQuiet;
	public AudioClip[] engineSfx;


	public AudioSource playerCarSfxAudioS;
	[Space(10)]
	public bool playingEngine;
	public float bpm = 128f;



	private float m_TransitionIn;
	private float m_TransitionOut;
	private float m_QuarterNote;
	public PlayerProperties playerProperties;






	void Awake () 
	{
		
		
	}




	void Start () 
	{
		// Blend times come from the tempo: at 128 bpm a quarter note is 60/128 ≈ 0.47 s, so the
		// fade-out lasts 32 of them, 15 s.
		m_QuarterNote = 60 / bpm;
		m_TransitionIn = m_QuarterNote;
		m_TransitionOut = m_QuarterNote * 32f;
	}
	

	void Update () 
	{
		if (playerProperties.mph > 10) 
		{
			engineAction.TransitionTo(m_TransitionIn);
			if (!playerCarSfxAudioS.isPlaying)
				PlayEngine ();
			playingEngine = true;
		}
		else if (playerProperties.mph < 10) 
		{
			engineQuiet.TransitionTo(m_TransitionOut);
			playingEngine = false;
		}
	}


	void PlayEngine()
	{
		int clipToPlay = Random.Range (0, engineSfx.Length);
		playerCarSfxAudioS.clip = engineSfx [clipToPlay];
		playerCarSfxAudioS.Play ();
	}


}
