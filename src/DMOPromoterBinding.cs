using UnityEngine;

public class DMOPromoterBinding : MonoBehaviour
{	
	public bool isWaitingDMO;
	public bool isDelayedPlayGameMusic;
	public bool isDelayedPlayMainMenuMusic;
	public bool isDelayedPlayWhispMusic;
	
    public void DebugDMOPromoterBinding(string s)  
	{
    }

	public static DMOPromoterBinding Instance = null;
    
    public void DelayStartGameMusic(bool bEnabled)
	{
		DebugDMOPromoterBinding("DelayStartGameMusic: "+bEnabled);
		isDelayedPlayGameMusic = bEnabled;
	}

    public void DelayStartMainMenuMusic(bool bEnabled)
    {
		DebugDMOPromoterBinding("DelayStartMainMenuMusic: "+bEnabled);
        isDelayedPlayMainMenuMusic = bEnabled;
    }

    public void DelayStartWhispMusic(bool bEnabled)
    {
		DebugDMOPromoterBinding("DelayStartWhispMusic: "+bEnabled);
        isDelayedPlayWhispMusic = bEnabled;
    }

    void Awake()
    {
        Instance = this;
    }

    public void EnableWaitingDMO()
    {
        isWaitingDMO = true;

        if(AudioManager.Instance)
        {
            AudioManager.Instance.Music.Stop();
        }
    }

    public void DisableWaitingDMO()
    {
		isWaitingDMO = false;
		
		if ( isDelayedPlayGameMusic )
		{
			AudioManager.Instance.StartGameMusic ();
		}

		if ( isDelayedPlayMainMenuMusic )
		{
			AudioManager.Instance.StartMainMenuMusic ();
		}

		if ( isDelayedPlayWhispMusic )
		{
			AudioManager.Instance.StartWispModeMusic ();
		}
    }

	public void OnDMOPause(string s)
	{
		DebugDMOPromoterBinding( "OnDMOPause" );
        EnableWaitingDMO();
	}

	public void OnDMOResume(string s)
	{
		DebugDMOPromoterBinding( "OnDMOResume" );
		DisableWaitingDMO();
	}

	public void DisplaySponsor()
	{
		#if UNITY_ANDROID
		CyteraAnalytics.DisplaySponsor();
		#endif
	}

	public void DisplayPreGameAd() 
	{
		#if UNITY_ANDROID
		CyteraAnalytics.DisplayPreGameAd();
		#endif
	}
   
    public void DisplayPostGameAd() 
	{
		#if UNITY_ANDROID
		CyteraAnalytics.DisplayPostGameAd();
		#endif
	}
}
