// Stands in for the game engine's Debug log: writes to the console's error stream.
using System;

namespace UnityEngine
{
	public static class Debug
	{
		public static void LogError(object message)
		{
			Console.Error.WriteLine("Error: " + message);
		}
	}
}
