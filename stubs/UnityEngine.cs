// Stand-in for the Unity engine: only the members that the game's scripts call.
using System;
using System.IO;

namespace UnityEngine
{
	public class MonoBehaviour
	{
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogError(object message)
		{
			Console.Error.WriteLine(message);
		}
	}

	public static class Application
	{
		public static string version
		{
			get { return "1.0"; }
		}

		public static string persistentDataPath
		{
			get { return Directory.GetCurrentDirectory(); }
		}
	}
}
