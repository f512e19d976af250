using UnityEngine;

/// <summary>
/// Plays the game's music on Music. While the DMO promoter is up, a music start is held instead, and
/// DMOPromoterBinding starts it on resume.
/// </summary>
public class AudioManager : MonoBehaviour
{
	public static AudioManager Instance = null;

	public AudioSource Music;
	public AudioClip GameMusic;
	public AudioClip MainMenuMusic;
	public AudioClip WispModeMusic;

	void Awake()
	{
		Instance = this;
	}

	public void StartGameMusic()
	{
		StartMusic( GameMusic, DMOPromoterBinding.Instance.DelayStartGameMusic );
	}

	public void StartMainMenuMusic()
	{
		StartMusic( MainMenuMusic, DMOPromoterBinding.Instance.DelayStartMainMenuMusic );
	}

	public void StartWispModeMusic()
	{
		StartMusic( WispModeMusic, DMOPromoterBinding.Instance.DelayStartWhispMusic );
	}

	// A start marks itself held while waiting, and clears that mark when it plays, so a later resume
	// does not replay it.
	void StartMusic( AudioClip aClip, System.Action< bool > aDelayStart )
	{
		bool isHeld = DMOPromoterBinding.Instance.isWaitingDMO;
		aDelayStart( isHeld );
		if ( isHeld )
		{
			Debug.Log( "AudioManager - " + aClip?.name + " held while the DMO promoter is up" );
			return;
		}
		Music.clip = aClip;
		Music.Play();
	}
}
