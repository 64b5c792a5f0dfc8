using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace Game.Tests
{
	// The game server stand-in in its own process on a free loopback port.
	public sealed class ServerProcess : IDisposable
	{
		readonly Process m_proc;
		public readonly string Url;

		public ServerProcess(params (string, string)[] env)
		{
			ProcessStartInfo psi = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "GameServer.dll"))
			{ RedirectStandardOutput = true, RedirectStandardInput = true, UseShellExecute = false };
			foreach ((string k, string v) in env) psi.Environment[k] = v;
			m_proc = Process.Start(psi);
			Url = m_proc.StandardOutput.ReadLine();
		}

		public void Dispose()
		{
			try { m_proc.Kill(true); } catch (InvalidOperationException) { }
			m_proc.Dispose();
		}
	}

	// Runs the Player in a child process: typed commands in, the printed screen out.
	public static class PlayerRun
	{
		public static string NewDataDir()
		{
			string dir = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			return dir;
		}

		public static string Run(string commands, string dataDir, string server, params (string, string)[] env)
		{
			ProcessStartInfo psi = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Player.dll"))
			{ RedirectStandardOutput = true, RedirectStandardInput = true, RedirectStandardError = true, UseShellExecute = false };
			psi.Environment["GAME_DATA_DIR"] = dataDir;
			psi.Environment["GAME_SERVER"] = server;
			foreach ((string k, string v) in env) psi.Environment[k] = v;
			using (Process p = Process.Start(psi))
			{
				System.Threading.Tasks.Task<string> err = p.StandardError.ReadToEndAsync();
				p.StandardInput.Write(commands);
				p.StandardInput.Close();
				string output = p.StandardOutput.ReadToEnd();
				p.WaitForExit();
				return output + err.Result;
			}
		}
	}

	// A shared game server for the tests of one class.
	public sealed class ServerFixture : IDisposable
	{
		public readonly ServerProcess Server = new ServerProcess();
		public string Url { get { return Server.Url; } }
		public void Dispose() { Server.Dispose(); }
	}

	[Xunit.CollectionDefinition("scene loop", DisableParallelization = true)]
	public class SceneLoopCollection { }

	// The Player's scene loop in the test process, for tests that must call a stand-in themselves.
	// The scripts' static state lives on between these tests, as it does in one run of the app.
	public static class SceneLoop
	{
		static bool s_registered;

		public static void Start(string dataDir, string server)
		{
			System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("en-US");
			Environment.SetEnvironmentVariable("GAME_SERVER", server);
			UnityEngine.StandInSettings.DataDir = dataDir;
			if (!s_registered) { Player.Scenes.RegisterAll(); s_registered = true; }
			// A new data folder is a new device: no guest account kept from an earlier start.
			XML_DB.g_str_Anon_Login = XML_DB.g_str_Anon_Pass = "";
			UnityEngine.StandInPlayer.Reset();
			UnityEngine.StandInPlayer.LoadFirstScene();
		}

		public static string Run(string commands)
		{
			StringWriter output = new StringWriter();
			Player.Commands.Run(new StringReader(commands), output);
			return output.ToString();
		}
	}

	// A Player child that keeps running between batches of commands (two Players must take turns to talk);
	// each batch ends with `scene`, and its output is read up to that scene line.
	public sealed class PlayerSession : IDisposable
	{
		readonly Process m_proc;
		readonly System.Text.StringBuilder m_errors = new System.Text.StringBuilder();

		public string Errors { get { lock (m_errors) return m_errors.ToString(); } }

		public PlayerSession(string dataDir, string server, params (string, string)[] env)
		{
			ProcessStartInfo psi = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Player.dll"))
			{ RedirectStandardOutput = true, RedirectStandardInput = true, RedirectStandardError = true, UseShellExecute = false };
			psi.Environment["GAME_DATA_DIR"] = dataDir;
			psi.Environment["GAME_SERVER"] = server;
			foreach ((string k, string v) in env) psi.Environment[k] = v;
			m_proc = Process.Start(psi);
			m_proc.ErrorDataReceived += (s, e) => { if (e.Data != null) lock (m_errors) m_errors.AppendLine(e.Data); };
			m_proc.BeginErrorReadLine();
		}

		public string Do(string commands)
		{
			m_proc.StandardInput.Write(commands + "scene\n");
			m_proc.StandardInput.Flush();
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			string line;
			while ((line = m_proc.StandardOutput.ReadLine()) != null)
			{
				sb.AppendLine(line);
				if (System.Text.RegularExpressions.Regex.IsMatch(line, "^[0-9]+ (Welcome|World|Track_[0-9]+)$")) break;
			}
			return sb.ToString();
		}

		public void Dispose()
		{
			try { m_proc.StandardInput.Close(); if (!m_proc.WaitForExit(10000)) m_proc.Kill(true); } catch (InvalidOperationException) { }
			m_proc.Dispose();
		}
	}
}
