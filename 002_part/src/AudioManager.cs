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

	// Each start marks itself held while waiting, and clears that mark when it plays, so a later
	// resume does not replay it.
	public void StartGameMusic()
	{
		DMOPromoterBinding.Instance.DelayStartGameMusic( DMOPromoterBinding.Instance.isWaitingDMO );
		PlayMusic( GameMusic );
	}

	public void StartMainMenuMusic()
	{
		DMOPromoterBinding.Instance.DelayStartMainMenuMusic( DMOPromoterBinding.Instance.isWaitingDMO );
		PlayMusic( MainMenuMusic );
	}

	public void StartWispModeMusic()
	{
		DMOPromoterBinding.Instance.DelayStartWhispMusic( DMOPromoterBinding.Instance.isWaitingDMO );
		PlayMusic( WispModeMusic );
	}

	void PlayMusic( AudioClip aClip )
	{
		if ( DMOPromoterBinding.Instance.isWaitingDMO )
		{
			Debug.Log( "AudioManager - " + aClip?.name + " held while the DMO promoter is up" );
			return;
		}
		Music.clip = aClip;
		Music.Play();
	}
}
