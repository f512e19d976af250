/*
 * Each test builds the objects a behaviour needs, sets Screen.dpi or the Time fields it reads, and
 * checks the resulting transform, sprite alpha or spawned child; these statics carry over between
 * tests, so each test sets its own.
 */
using System;
using UnityEngine;
using Xunit;

// Each behaviour is driven as the engine drives it: Awake and OnEnable on AddComponent or SetActive,
// Update by SendMessage, Time set per frame (and only moved on).
public class SceneTests
{
	[Fact]
	public void BigDPIScreensMoveTheObjectDownOnceInAwake()
	{
		// 181 and 180 straddle the threshold: only a dpi above 180 gets the offset.
		foreach ( float dpi in new[] { 181f, 180f } )
		{
			Screen.dpi = dpi;
			GameObject label = new GameObject( "Label" );
			label.AddComponent< AddOffsetAndroidBigDPI >();
			// A single -45 after this Update shows that Update does not move the object again.
			label.SendMessage( "Update" );
			Assert.Equal( dpi > 180f ? -45f : 0f, label.transform.localPosition.y );
		}
	}

	[Fact]
	public void BobbingSwingsAboutItsAxisOnUnscaledTime()
	{
		AxisBobbingMovement bobbing = new GameObject( "Bow" ).AddComponent< AxisBobbingMovement >();
		bobbing.m_Axis = new Vector3( 0f, 0f, 2f );
		bobbing.StartAngle = 10f;
		bobbing.AngleRange = 30f;
		bobbing.Speed = 0.5f;
		Time.deltaTime = 0f;
		// deltaTime is zero, so only unscaled time moves the swing: two frames of 0.25 s.
		Time.unscaledDeltaTime = 0.25f;
		bobbing.gameObject.SendMessage( "Update" );
		bobbing.gameObject.SendMessage( "Update" );
		// t = 0.5 s: 10 + 30·sin(π/2) = 40 degrees about z.
		Quaternion rotation = bobbing.transform.rotation;
		// A 40 degree turn about z gives z = sin 20° and w = cos 20°; the axis length of 2 is
		// normalized away.
		Assert.Equal( Math.Sin( 20 * Math.PI / 180 ), rotation.z, 5 );
		Assert.Equal( Math.Cos( 20 * Math.PI / 180 ), rotation.w, 5 );
	}

	[Fact]
	public void TargetFlipsItsAlphaFourTimesAtMostPerShowing()
	{
		GameObject target = new GameObject( "Target" );
		ArcheryTargetChangeAlpha blink = target.AddComponent< ArcheryTargetChangeAlpha >();
		blink.sprite = target.AddComponent< UISprite >();
		Time.unscaledDeltaTime = 0.4f;
		string Frames( int aCount )
		{
			string alphas = "";
			for ( int i = 0; i < aCount; ++i ) { target.SendMessage( "Update" ); alphas += blink.sprite.color.a; }
			return alphas;
		}
		// More than 0.7 s has passed every second frame: four flips, then it holds.
		Assert.Equal( "0110011000", Frames( 10 ) );
		blink.sprite.enabled = false;
		// Hidden, the sprite reads 0; shown again, it starts a new round of flips.
		Assert.Equal( "0", Frames( 1 ) );
		blink.sprite.enabled = true;
		Assert.Equal( "01", Frames( 2 ) );
	}

	[Fact]
	public void SpawnerKeepsItsCharacterAcrossAReEnable()
	{
		GameObject prefab = new GameObject( "Hero" );
		new GameObject( "Bow" ).transform.parent = prefab.transform;
		GameObject spawner = new GameObject( "Spawner" ) { layer = 8 };
		spawner.transform.localPosition = new Vector3( 1f, 2f, 3f );
		spawner.AddComponent< CharactersSpawner >().characterPrefab = prefab;
		spawner.SetActive( false );
		spawner.SetActive( true );

		Transform hero = null;
		foreach ( Transform child in spawner.transform ) { hero = child; }
		Assert.Equal( "Hero(Clone)", hero.gameObject.name );
		Assert.Equal( spawner.transform.localPosition, hero.localPosition );
		// The clone and its child Bow both take the spawner's layer 8.
		foreach ( Transform bow in hero ) { Assert.Equal( 8, bow.gameObject.layer ); }
		Assert.Equal( 8, hero.gameObject.layer );

		spawner.SetActive( false );
		spawner.SetActive( true );
		// Moving time on past any delayed Destroy shows that the second re-enable left the
		// character alive.
		Time.time += 2f;
		Assert.True( hero.gameObject );
		Assert.Same( hero.gameObject, GameObject.Find( "Hero(Clone)" ) );
	}
}
