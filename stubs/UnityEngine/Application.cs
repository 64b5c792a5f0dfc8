// Stand-in (plain) for the Unity engine: Application, Time (1/60 s a frame), Screen, SleepTimeout, SystemInfo, Handheld, Debug.
using System;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		public static int loadedLevel { get; internal set; } = -1;
		public static string loadedLevelName { get; internal set; } = "";
		public static string persistentDataPath { get { return StandInSettings.DataDir; } }
		public static string dataPath { get { return StandInSettings.DataDir; } }
		/// <summary>
		/// Always this fixed value, unlike Unity, which reports the device's current connection.
		/// </summary>
		public static NetworkReachability internetReachability { get { return (NetworkReachability)2; } }
		public static int targetFrameRate { get; set; } = -1;

		public static void LoadLevel(int index) { StandInPlayer.RequestLoad(index, index.ToString()); }
		public static void LoadLevel(string name) { StandInPlayer.RequestLoad(StandInScenes.IndexOf(name), name); }
		public static AsyncOperation LoadLevelAsync(int index) { return StandInPlayer.RequestLoad(index, index.ToString()); }
		public static AsyncOperation LoadLevelAsync(string name) { return StandInPlayer.RequestLoad(StandInScenes.IndexOf(name), name); }

		public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }
		public static void Quit() { Console.WriteLine("Application.Quit"); StandInPlayer.QuitRequested = true; }

		public static void CaptureScreenshot(string filename)
		{
			File.WriteAllBytes(Path.Combine(persistentDataPath, filename), new Texture2D(Screen.width, Screen.height).EncodeToPNG());
		}
	}

	public static class Time
	{
		const double Step = 1.0 / 60.0;
		static double s_time, s_real;

		public static float timeScale { get; set; } = 1f;
		public static float deltaTime { get; private set; } = (float)Step;
		public static float time { get { return (float)s_time; } }
		public static float realtimeSinceStartup { get { return (float)s_real; } }
		public static int frameCount { get; private set; }

		/// <summary>
		/// Each frame adds exactly 1/60 s of real time, while Unity measures wall-clock time.
		/// </summary>
		internal static void Advance()
		{
			frameCount++;
			deltaTime = (float)(Step * timeScale);
			s_time += Step * timeScale;
			s_real += Step;
		}

		internal static void Reset() { s_time = s_real = 0; frameCount = 0; timeScale = 1f; deltaTime = (float)Step; }
	}

	public static class Screen
	{
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier
		{
			get
			{
				string file = Path.Combine(StandInSettings.DataDir, "device-id.txt");
				string id = File.Exists(file) ? File.ReadAllText(file).Trim() : "";
				if (id.Length == 0) File.WriteAllText(file, id = Guid.NewGuid().ToString("N"));
				return id;
			}
		}

		public static string deviceModel { get { return "Stand-in Player"; } }
		public static string graphicsDeviceName { get { return "Stand-in Graphics"; } }
		public static string graphicsDeviceVendor { get { return "Stand-in"; } }
	}

	public static class Handheld
	{
		/// <summary>
		/// Empty here, while Unity vibrates the device.
		/// </summary>
		public static void Vibrate() { }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message == null ? "Null" : message.ToString()); }
	}
}
