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
			if (server != null) psi.Environment["GAME_SERVER"] = server;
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
}
