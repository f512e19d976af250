// Stand-in for the Unity engine (namespace UnityEngine), which can't be had here. It is not the engine:
// it holds only the members that the game's scripts, the start and the tests call, doing the plain work
// they rely on. The host (the start, or a test) sets Time and Screen and delivers each frame's Update.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

#pragma warning disable 660, 661 // == compares references, as the engine's does

namespace UnityEngine
{
	public class Object
	{
		public string name;
		private float m_DestroyAt = float.PositiveInfinity;

		// A destroyed object counts as null once Time.time has reached the time Destroy set.
		internal virtual bool IsAlive() { return Time.time < m_DestroyAt; }

		public static void Destroy( Object aObject, float aDelay = 0f ) { aObject.m_DestroyAt = Time.time + aDelay; }

		// Nothing to do: the stand-in loads no scenes.
		public static void DontDestroyOnLoad( Object aTarget ) { }

		// A copy named "<name>(Clone)" with the original's layer and child hierarchy.
		public static Object Instantiate( Object aOriginal ) { return Copy( (GameObject)aOriginal, aOriginal.name + "(Clone)" ); }

		private static GameObject Copy( GameObject aOriginal, string aName )
		{
			GameObject copy = new GameObject( aName );
			copy.layer = aOriginal.layer;
			foreach ( Transform child in aOriginal.transform )
			{
				Copy( child.gameObject, child.gameObject.name ).transform.parent = copy.transform;
			}
			return copy;
		}

		private static bool IsNull( Object aObject ) { return (object)aObject == null || !aObject.IsAlive(); }
		public static implicit operator bool( Object aObject ) { return !IsNull( aObject ); }
		public static bool operator ==( Object a, Object b ) { return IsNull( a ) ? IsNull( b ) : (object)a == (object)b; }
		public static bool operator !=( Object a, Object b ) { return !( a == b ); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		internal override bool IsAlive() { return base.IsAlive() && gameObject.IsAlive(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
	}

	public sealed class GameObject : Object
	{
		private static readonly List< GameObject > s_All = new List< GameObject >();
		private readonly List< Component > m_Components = new List< Component >();
		private bool m_Active = true;
		public int layer;

		public GameObject( string aName )
		{
			name = aName;
			transform = new Transform();
			transform.gameObject = this;
			m_Components.Add( transform );
			s_All.Add( this );
		}

		public Transform transform { get; private set; }

		public static GameObject Find( string aName ) { return s_All.Find( o => o.name == aName && o.IsAlive() ); }

		// Runs the new component's Awake and then its OnEnable at once, as the engine does.
		public T AddComponent< T >() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			m_Components.Add( component );
			Call( component, "Awake", null );
			Call( component, "OnEnable", null );
			return component;
		}

		public T GetComponent< T >() where T : Component
		{
			foreach ( Component component in m_Components )
			{
				if ( component is T ) { return (T)component; }
			}
			return null;
		}

		public void SetActive( bool aValue )
		{
			if ( aValue == m_Active ) { return; }
			m_Active = aValue;
			foreach ( Component component in m_Components.ToArray() )
			{
				Call( component, aValue ? "OnEnable" : "OnDisable", null );
			}
		}

		// Calls the method, whatever its access, on each component: how the engine delivers a native
		// plug-in's UnitySendMessage and each frame's Update.
		public void SendMessage( string aMethod, object aValue = null )
		{
			bool received = false;
			foreach ( Component component in m_Components.ToArray() )
			{
				received |= Call( component, aMethod, aValue );
			}
			if ( !received ) { Debug.Log( "SendMessage " + aMethod + " has no receiver!" ); }
		}

		private static bool Call( Component aComponent, string aMethod, object aValue )
		{
			MethodInfo method = aComponent.GetType().GetMethod( aMethod, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic );
			if ( method == null ) { return false; }
			object[] args = method.GetParameters().Length == 0 ? null : new object[] { aValue };
			method.Invoke( aComponent, BindingFlags.DoNotWrapExceptions, null, args, null );
			return true;
		}
	}

	public class Transform : Component, IEnumerable
	{
		private readonly List< Transform > m_Children = new List< Transform >();
		private Transform m_Parent;

		public Vector3 localPosition;
		public Vector3 localScale;
		public Quaternion localRotation;
		// Held as set: the stand-in composes no parent rotation.
		public Quaternion rotation;

		public Transform parent
		{
			get { return m_Parent; }
			set
			{
				m_Parent?.m_Children.Remove( this );
				m_Parent = value;
				value?.m_Children.Add( this );
			}
		}

		public IEnumerator GetEnumerator() { return m_Children.GetEnumerator(); }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3( float aX, float aY, float aZ ) { x = aX; y = aY; z = aZ; }

		public static Vector3 up { get { return new Vector3( 0f, 1f, 0f ); } }

		public static Vector3 operator -( Vector3 a, Vector3 b ) { return new Vector3( a.x - b.x, a.y - b.y, a.z - b.z ); }
		public static Vector3 operator *( Vector3 a, float d ) { return new Vector3( a.x * d, a.y * d, a.z * d ); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		// The rotation of aAngle degrees about aAxis, which is normalized first.
		public static Quaternion AngleAxis( float aAngle, Vector3 aAxis )
		{
			double half = aAngle * Math.PI / 360.0;
			double s = Math.Sin( half ) / Math.Sqrt( aAxis.x * aAxis.x + aAxis.y * aAxis.y + aAxis.z * aAxis.z );
			return new Quaternion { x = (float)( aAxis.x * s ), y = (float)( aAxis.y * s ), z = (float)( aAxis.z * s ), w = (float)Math.Cos( half ) };
		}
	}

	public static class Mathf
	{
		public static float Sin( float f ) { return (float)Math.Sin( f ); }
	}

	public struct Color
	{
		public float r, g, b, a;
	}

	public static class Screen
	{
		public static float dpi;
	}

	// The host sets time, deltaTime and unscaledDeltaTime each frame; realtimeSinceStartup is a real clock.
	public static class Time
	{
		private static readonly System.Diagnostics.Stopwatch s_Clock = System.Diagnostics.Stopwatch.StartNew();
		public static float time, deltaTime, unscaledDeltaTime;

		public static float realtimeSinceStartup { get { return (float)s_Clock.Elapsed.TotalSeconds; } }
	}

	public static class Debug
	{
		public static void Log( object aMessage ) { Console.WriteLine( aMessage ); }
	}

	// No sound device here: Play and Stop log what the device would do.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; Debug.Log( "AudioSource.Play(" + clip?.name + ")" ); }
		public void Stop() { isPlaying = false; Debug.Log( "AudioSource.Stop(" + clip?.name + ")" ); }
	}

	public class AudioClip : Object
	{
	}
}
