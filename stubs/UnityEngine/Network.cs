// Stand-in (plain) for the Unity engine: legacy networking in this process only (server start, failed connects, RPCMode.All delivered locally).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum RPCMode { Server = 0, Others = 1, All = 2 }

	public enum NetworkPeerType { Disconnected = 0, Server = 1, Client = 2, Connecting = 3 }

	public enum NetworkConnectionError { NoError = 0, ConnectionFailed = 15, AlreadyConnectedToAnotherServer = -1, CreateSocketOrThreadFailure = -2 }

	public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }

	public struct NetworkPlayer
	{
		internal int m_index;
		internal string m_ip, m_guid;
		internal int m_port;

		public string ipAddress { get { return m_ip ?? "0.0.0.0"; } }
		public int port { get { return m_port; } }
		public string guid { get { return m_guid ?? ""; } }

		public static bool operator ==(NetworkPlayer a, NetworkPlayer b) { return a.m_index == b.m_index && a.guid == b.guid; }
		public static bool operator !=(NetworkPlayer a, NetworkPlayer b) { return !(a == b); }
		public override bool Equals(object o) { return o is NetworkPlayer p && p == this; }
		public override int GetHashCode() { return m_index; }
		public override string ToString() { return m_index.ToString(); }
	}

	public static class Network
	{
		static NetworkPeerType s_peer = NetworkPeerType.Disconnected;
		static int s_port, s_attempt;
		static readonly string s_guid = Guid.NewGuid().ToString("N");
		static readonly List<NetworkPlayer> s_connections = new List<NetworkPlayer>();

		public static NetworkPeerType peerType { get { return s_peer; } }
		public static NetworkPlayer[] connections { get { return s_connections.ToArray(); } }

		public static NetworkPlayer player
		{
			get { return new NetworkPlayer { m_index = s_peer == NetworkPeerType.Client ? 1 : s_peer == NetworkPeerType.Server ? 0 : -1, m_ip = "127.0.0.1", m_port = s_port, m_guid = s_guid }; }
		}

		public static NetworkConnectionError InitializeServer(int connections, int listenPort, bool useNat)
		{
			if (s_peer != NetworkPeerType.Disconnected) return NetworkConnectionError.CreateSocketOrThreadFailure;
			s_peer = NetworkPeerType.Server;
			s_port = listenPort;
			int attempt = ++s_attempt;
			NextFrame(() => { if (attempt == s_attempt && s_peer == NetworkPeerType.Server) StandInPlayer.SendToAll("OnServerInitialized"); });
			return NetworkConnectionError.NoError;
		}

		public static NetworkConnectionError Connect(string IP, int remotePort)
		{
			if (s_peer != NetworkPeerType.Disconnected) return NetworkConnectionError.AlreadyConnectedToAnotherServer;
			s_peer = NetworkPeerType.Connecting;
			int attempt = ++s_attempt;
			NextFrame(() =>
			{
				if (attempt != s_attempt || s_peer != NetworkPeerType.Connecting) return;
				s_peer = NetworkPeerType.Disconnected;
				StandInPlayer.SendToAll("OnFailedToConnect", NetworkConnectionError.ConnectionFailed);
			});
			return NetworkConnectionError.NoError;
		}

		public static void Disconnect()
		{
			bool was = s_peer == NetworkPeerType.Server || s_peer == NetworkPeerType.Client;
			s_peer = NetworkPeerType.Disconnected;
			s_port = 0;
			s_attempt++;
			s_connections.Clear();
			if (was) StandInPlayer.SendToAll("OnDisconnectedFromServer");
		}

		internal static void StandInReset() { s_peer = NetworkPeerType.Disconnected; s_port = 0; s_attempt++; s_connections.Clear(); }

		sealed class Pump : MonoBehaviour { }
		static readonly Pump s_pump = new Pump();

		static void NextFrame(Action action) { s_pump.StartCoroutine(Later(action)); }
		static IEnumerator Later(Action action) { yield return null; action(); }
	}

	public class NetworkView : Behaviour
	{
		public void RPC(string name, RPCMode mode, params object[] args)
		{
			if (mode != RPCMode.All || !gameObject) return;
			foreach (Component c in gameObject.m_components.ToArray())
			{
				if (!(c is MonoBehaviour mb) || !mb) continue;
				foreach (MethodInfo m in mb.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				{
					if (m.Name != name || !m.IsDefined(typeof(RPC), false) || m.GetParameters().Length != args.Length) continue;
					try { m.Invoke(mb, BindingFlags.DoNotWrapExceptions, null, args, null); }
					catch (Exception e) { StandInPlayer.Report(e, mb.GetType().Name + "." + name + " (RPC)"); }
					break;
				}
			}
		}
	}
}
