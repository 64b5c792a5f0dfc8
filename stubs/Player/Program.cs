// Stand-in (Unity player): the start. Starts the game server stand-in unless GAME_SERVER is set, loads scene 0, runs typed commands.
using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using UnityEngine;

namespace Player
{
	public static class Program
	{
		public static int Main()
		{
			// A phone's own culture: "c0" money labels read "$2,000".
			System.Globalization.CultureInfo.DefaultThreadCurrentCulture = new System.Globalization.CultureInfo("en-US");
			System.Globalization.CultureInfo.CurrentCulture = System.Globalization.CultureInfo.DefaultThreadCurrentCulture;
			Process server = string.IsNullOrEmpty(Environment.GetEnvironmentVariable("GAME_SERVER")) ? StartServer() : null;
			if (server != null) AppDomain.CurrentDomain.ProcessExit += (s, e) => Stop(server);
			try
			{
				Scenes.RegisterAll();
				StandInPlayer.LoadFirstScene();
				Commands.Run(Console.In, Console.Out);
			}
			finally { Stop(server); }
			return 0;
		}

		static Process StartServer()
		{
			string dll = Path.Combine(AppContext.BaseDirectory, "GameServer.dll");
			if (!File.Exists(dll)) { Console.Error.WriteLine("note: no GameServer.dll, running without the game server"); return null; }
			ProcessStartInfo psi = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, RedirectStandardInput = true, UseShellExecute = false };
			psi.ArgumentList.Add(dll);
			Process p;
			try { p = Process.Start(psi); }
			catch (Exception e) { Console.Error.WriteLine("note: could not start the game server (" + e.Message + "), running without it"); return null; }
			Task<string> first = p.StandardOutput.ReadLineAsync();
			if (!first.Wait(10000) || string.IsNullOrWhiteSpace(first.Result))
			{
				Console.Error.WriteLine("note: the game server printed no URL, running without it");
				Stop(p);
				return null;
			}
			Environment.SetEnvironmentVariable("GAME_SERVER", first.Result.Trim());
			first.ContinueWith(_ => p.StandardOutput.ReadToEnd());
			return p;
		}

		static void Stop(Process p)
		{
			try { if (p != null && !p.HasExited) p.Kill(true); } catch (Exception) { }
		}
	}
}
