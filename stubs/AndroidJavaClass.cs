// Stand-in for UnityEngine.AndroidJavaClass. The Java side (the ad bridge, the analytics SDK) is not
// here: each static call is logged as <class>.<method>(<args>), arrays written out, so every call the
// game makes into Java can be read.
using System;
using System.Linq;

namespace UnityEngine
{
	public class AndroidJavaClass
	{
		private readonly string m_ClassName;

		public AndroidJavaClass( string aClassName ) { m_ClassName = aClassName; }

		public void CallStatic( string aMethod, params object[] aArgs )
		{
			Debug.Log( m_ClassName + "." + aMethod + "(" + string.Join( ", ", aArgs.Select( Write ) ) + ")" );
		}

		private static string Write( object aArg )
		{
			Array array = aArg as Array;
			return array == null ? Convert.ToString( aArg ) : "[" + string.Join( ", ", array.Cast< object >() ) + "]";
		}
	}
}
