using System;
using System.IO;
using Xunit;

// The game's classes share static singletons and standard output: no test runs beside another.
[assembly: CollectionBehavior( DisableTestParallelization = true )]

static class Log
{
	// What the action writes to standard output (Debug.Log and the stand-ins' logs).
	public static string Of( Action aAction )
	{
		StringWriter writer = new StringWriter();
		TextWriter previous = Console.Out;
		Console.SetOut( writer );
		try { aAction(); }
		finally { Console.SetOut( previous ); }
		return writer.ToString();
	}
}
