// The start: plays the host's part and no more. It creates the objects that native messages reach, then
// delivers each line of standard input, "Object Method [argument]", as the engine delivers a native
// plug-in's UnitySendMessage.
using System;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		AudioManager audio = new GameObject( "AudioManager" ).AddComponent< AudioManager >();
		audio.Music = audio.gameObject.AddComponent< AudioSource >();
		// Blank placeholder clips: the music itself is art that is not here.
		audio.GameMusic = new AudioClip { name = "GameMusic" };
		audio.MainMenuMusic = new AudioClip { name = "MainMenuMusic" };
		audio.WispModeMusic = new AudioClip { name = "WispModeMusic" };
		new GameObject( "DMOPromoterBinding" ).AddComponent< DMOPromoterBinding >();
		_ = CyteraBurstly.SharedInstance;

		string line;
		while ( ( line = Console.ReadLine() ) != null )
		{
			string[] words = line.Trim().Split( ' ', 3, StringSplitOptions.RemoveEmptyEntries );
			GameObject target = words.Length > 0 ? GameObject.Find( words[ 0 ] ) : null;
			if ( !target )
			{
				Console.WriteLine( "No object named \"" + ( words.Length > 0 ? words[ 0 ] : "" ) + "\"" );
				continue;
			}
			target.SendMessage( words.Length > 1 ? words[ 1 ] : "", words.Length > 2 ? words[ 2 ] : null );
		}
	}
}
