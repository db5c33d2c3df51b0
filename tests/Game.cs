using System;
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

// The plug-in's state is static: it is loaded once, as the game does, and the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Game
{
	public static string StartLog;

	[ModuleInitializer]
	internal static void Load() { StartLog = Run(() => Adunion4Unity.Instance.Load()); }

	// Runs the action, then frames, and gives what they printed.
	public static string Run(Action action, int frames = 2)
	{
		TextWriter stdout = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		// The console is restored even if the action throws.
		try
		{
			action();
			// Two frames by default: a message sent during one frame's delivery waits for the
			// next.
			for (int i = 0; i < frames; i++) Engine.Frame();
		}
		finally { Console.SetOut(stdout); }
		return log.ToString();
	}
}
