// Stand-in (plain) for the Unity engine: legacy networking between Players on this machine over loopback TCP (server, clients, RPCs, network messages at the start of a frame).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
	/// <summary>
	/// There are no buffered modes (OthersBuffered, AllBuffered) in this stub, so a player who
	/// joins later never gets earlier RPCs as it would in Unity.
	/// </summary>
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
		// One TCP connection: length-prefixed frames in and out, read and written only at the start of a frame.
		sealed class Link
		{
			internal Socket socket;
			internal NetworkPlayer player;
			internal bool welcomed;
			internal readonly List<byte> inbox = new List<byte>(), outbox = new List<byte>();
		}

		const byte Hello = 1, Welcome = 2, Call = 3;
		static NetworkPeerType s_peer = NetworkPeerType.Disconnected;
		static int s_port, s_index = -1, s_maxConnections, s_nextIndex;
		static readonly string s_guid = Guid.NewGuid().ToString("N");
		static TcpListener s_listener;
		static Link s_server;
		static System.Threading.Tasks.Task s_connect;
		static readonly List<Link> s_clients = new List<Link>();
		static readonly List<Action> s_later = new List<Action>();
		// A client's connection dropped while this serves (the Bluetooth stand-in's link rides on it).
		internal static event Action<NetworkPlayer> StandInClientDropped;

		public static NetworkPeerType peerType { get { return s_peer; } }

		public static NetworkPlayer[] connections
		{
			get
			{
				List<NetworkPlayer> list = new List<NetworkPlayer>();
				if (s_peer == NetworkPeerType.Server) foreach (Link l in s_clients) if (l.welcomed) list.Add(l.player);
				if (s_peer == NetworkPeerType.Client) list.Add(s_server.player);
				return list.ToArray();
			}
		}

		public static NetworkPlayer player
		{
			get { return new NetworkPlayer { m_index = s_index, m_ip = "127.0.0.1", m_port = s_port, m_guid = s_guid }; }
		}

		/// <summary>
		/// This stub listens on loopback only and ignores useNat; Unity listens on every interface
		/// and can use NAT punch-through.
		/// </summary>
		public static NetworkConnectionError InitializeServer(int connections, int listenPort, bool useNat)
		{
			if (s_peer != NetworkPeerType.Disconnected) return NetworkConnectionError.CreateSocketOrThreadFailure;
			try
			{
				s_listener = new TcpListener(IPAddress.Loopback, listenPort);
				s_listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
				s_listener.Start();
			}
			catch (SocketException e)
			{
				s_listener = null;
				StandInPlayer.Error("Failed to initialize network interface. Is the listen port already in use? (" + e.Message + ")");
				return NetworkConnectionError.CreateSocketOrThreadFailure;
			}
			s_peer = NetworkPeerType.Server;
			s_port = listenPort;
			s_index = 0;
			s_nextIndex = 1;
			s_maxConnections = connections;
			s_later.Add(() => { if (s_peer == NetworkPeerType.Server) StandInPlayer.SendToAll("OnServerInitialized"); });
			return NetworkConnectionError.NoError;
		}

		// Only a loopback address is dialled; any other address fails as a connection failure.
		public static NetworkConnectionError Connect(string IP, int remotePort)
		{
			if (s_peer != NetworkPeerType.Disconnected) return NetworkConnectionError.AlreadyConnectedToAnotherServer;
			s_peer = NetworkPeerType.Connecting;
			if (!IPAddress.TryParse((IP ?? "").Trim(), out IPAddress address) || !IPAddress.IsLoopback(address))
			{
				s_later.Add(Fail);
				return NetworkConnectionError.NoError;
			}
			Socket socket = new Socket(address.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
			s_server = new Link { socket = socket, player = new NetworkPlayer { m_index = 0, m_ip = address.ToString(), m_port = remotePort } };
			s_connect = socket.ConnectAsync(address, remotePort);
			return NetworkConnectionError.NoError;
		}

		public static void Disconnect()
		{
			bool was = s_peer == NetworkPeerType.Server || s_peer == NetworkPeerType.Client;
			Close();
			if (was) StandInPlayer.SendToAll("OnDisconnectedFromServer");
		}

		internal static void StandInReset() { Close(); s_later.Clear(); }

		static void Close()
		{
			foreach (Link l in s_clients) Flush(l, true);
			if (s_server != null && s_peer == NetworkPeerType.Client) Flush(s_server, true);
			foreach (Link l in s_clients) l.socket.Close();
			s_clients.Clear();
			s_server?.socket.Close();
			s_server = null;
			s_connect = null;
			s_listener?.Stop();
			s_listener = null;
			s_peer = NetworkPeerType.Disconnected;
			s_port = 0;
			s_index = -1;
		}

		static void Fail()
		{
			Close();
			StandInPlayer.SendToAll("OnFailedToConnect", NetworkConnectionError.ConnectionFailed);
		}

		// Called by the player loop at the start of every frame.
		internal static void StandInPoll()
		{
			Action[] later = s_later.ToArray();
			s_later.Clear();
			foreach (Action a in later) a();
			if (s_peer == NetworkPeerType.Connecting && s_connect != null && s_connect.IsCompleted)
			{
				s_connect = null;
				if (!s_server.socket.Connected) { Fail(); return; }
				s_server.socket.Blocking = false;
				s_port = ((IPEndPoint)s_server.socket.LocalEndPoint).Port;
				Send(s_server, Frame(Hello, w => w.Write(s_guid)));
			}
			if (s_peer == NetworkPeerType.Server)
			{
				while (s_listener.Pending())
				{
					Socket socket = s_listener.AcceptSocket();
					if (s_clients.Count >= s_maxConnections) { socket.Close(); continue; }
					socket.Blocking = false;
					s_clients.Add(new Link { socket = socket });
				}
				foreach (Link l in s_clients.ToArray())
				{
					if (!s_clients.Contains(l)) continue;
					bool open = Receive(l);
					if (s_peer != NetworkPeerType.Server) return;
					if (open && Flush(l, false)) continue;
					s_clients.Remove(l);
					l.socket.Close();
					if (!l.welcomed) continue;
					StandInPlayer.SendToAll("OnPlayerDisconnected", l.player);
					StandInClientDropped?.Invoke(l.player);
				}
			}
			else if (s_server != null && s_connect == null)
			{
				bool open = Receive(s_server) && s_server != null && Flush(s_server, false);
				if (open || s_server == null) return;
				if (s_peer == NetworkPeerType.Connecting) { Fail(); return; }
				Close();
				StandInPlayer.SendToAll("OnDisconnectedFromServer");
			}
		}

		static bool Receive(Link l)
		{
			byte[] buffer = new byte[65536];
			while (true)
			{
				int n;
				try { n = l.socket.Receive(buffer); }
				catch (SocketException e) when (e.SocketErrorCode == SocketError.WouldBlock) { break; }
				catch (SocketException) { return false; }
				if (n == 0) return false;
				for (int i = 0; i < n; i++) l.inbox.Add(buffer[i]);
			}
			while (l.inbox.Count >= 4)
			{
				int length = BitConverter.ToInt32(l.inbox.GetRange(0, 4).ToArray(), 0);
				if (l.inbox.Count < 4 + length) break;
				byte[] frame = l.inbox.GetRange(4, length).ToArray();
				l.inbox.RemoveRange(0, 4 + length);
				Handle(l, frame);
				if ((s_peer == NetworkPeerType.Server && !s_clients.Contains(l)) || (s_peer != NetworkPeerType.Server && s_server != l)) return true;
			}
			return true;
		}

		static void Handle(Link from, byte[] frame)
		{
			BinaryReader r = new BinaryReader(new MemoryStream(frame), Encoding.UTF8);
			byte kind = r.ReadByte();
			if (kind == Hello && s_peer == NetworkPeerType.Server && !from.welcomed)
			{
				IPEndPoint remote = (IPEndPoint)from.socket.RemoteEndPoint;
				from.player = new NetworkPlayer { m_index = s_nextIndex++, m_ip = remote.Address.ToString(), m_port = remote.Port, m_guid = r.ReadString() };
				from.welcomed = true;
				Send(from, Frame(Welcome, w => { w.Write(from.player.m_index); w.Write(s_guid); }));
				StandInPlayer.SendToAll("OnPlayerConnected", from.player);
			}
			else if (kind == Welcome && s_peer == NetworkPeerType.Connecting)
			{
				s_index = r.ReadInt32();
				s_server.player.m_guid = r.ReadString();
				s_server.welcomed = true;
				s_peer = NetworkPeerType.Client;
				StandInPlayer.SendToAll("OnConnectedToServer");
			}
			else if (kind == Call && (from.welcomed || s_peer == NetworkPeerType.Client))
			{
				string view = r.ReadString(), method = r.ReadString();
				RPCMode mode = (RPCMode)r.ReadInt32();
				object[] args = new object[r.ReadInt32()];
				for (int i = 0; i < args.Length; i++) args[i] = ReadArg(r);
				if (s_peer == NetworkPeerType.Server && mode != RPCMode.Server)
					foreach (Link l in s_clients) if (l != from && l.welcomed) Send(l, frame);
				// Views are found by GameObject name, not by NetworkViewID as in Unity; the first
				// live object with that name takes the call.
				foreach (GameObject g in StandInPlayer.s_objects.ToArray())
					if (!g.m_destroyed && !g.m_template && g.name == view && g.GetComponent<NetworkView>() is NetworkView nv && nv) { nv.Invoke(method, args); break; }
			}
		}

		internal static void SendRPC(string view, string method, RPCMode mode, object[] args)
		{
			byte[] frame = Frame(Call, w =>
			{
				w.Write(view);
				w.Write(method);
				w.Write((int)mode);
				w.Write(args.Length);
				foreach (object a in args) WriteArg(w, a);
			});
			if (s_peer == NetworkPeerType.Server && mode != RPCMode.Server)
				foreach (Link l in s_clients) if (l.welcomed) Send(l, frame);
			if (s_peer == NetworkPeerType.Client) Send(s_server, frame);
		}

		static byte[] Frame(byte kind, Action<BinaryWriter> body)
		{
			MemoryStream m = new MemoryStream();
			BinaryWriter w = new BinaryWriter(m, Encoding.UTF8);
			w.Write(0);
			w.Write(kind);
			body(w);
			w.Flush();
			byte[] bytes = m.ToArray();
			BitConverter.GetBytes(bytes.Length - 4).CopyTo(bytes, 0);
			return bytes;
		}

		static void Send(Link l, byte[] frame)
		{
			l.outbox.AddRange(frame);
			Flush(l, false);
		}

		// Writes what the socket takes now; the rest waits for the next frame (or, when closing, is written out).
		static bool Flush(Link l, bool closing)
		{
			while (l.outbox.Count > 0)
			{
				int n;
				try
				{
					if (closing) l.socket.Blocking = true;
					n = l.socket.Send(l.outbox.ToArray());
				}
				catch (SocketException e) when (e.SocketErrorCode == SocketError.WouldBlock) { return true; }
				catch (Exception) { return false; }
				l.outbox.RemoveRange(0, n);
			}
			return true;
		}

		internal static void WriteArg(BinaryWriter w, object a)
		{
			switch (a)
			{
				case int i: w.Write('i'); w.Write(i); break;
				case float f: w.Write('f'); w.Write(f); break;
				case string s: w.Write('s'); w.Write(s); break;
				case Vector3 v: w.Write('v'); w.Write(v.x); w.Write(v.y); w.Write(v.z); break;
				case Quaternion q: w.Write('q'); w.Write(q.x); w.Write(q.y); w.Write(q.z); w.Write(q.w); break;
				// Only these five types travel here; Unity also sends NetworkPlayer and
				// NetworkViewID arguments.
				default: throw new ArgumentException("RPC argument type not supported: " + (a == null ? "null" : a.GetType().Name));
			}
		}

		internal static object ReadArg(BinaryReader r)
		{
			switch (r.ReadChar())
			{
				case 'i': return r.ReadInt32();
				case 'f': return r.ReadSingle();
				case 's': return r.ReadString();
				case 'v': return new Vector3(r.ReadSingle(), r.ReadSingle(), r.ReadSingle());
				default: return new Quaternion(r.ReadSingle(), r.ReadSingle(), r.ReadSingle(), r.ReadSingle());
			}
		}
	}

	public class NetworkView : Behaviour
	{
		public void RPC(string name, RPCMode mode, params object[] args)
		{
			if (!gameObject) return;
			if (mode == RPCMode.All || (mode == RPCMode.Server && Network.peerType == NetworkPeerType.Server)) Invoke(name, args);
			Network.SendRPC(gameObject.name, name, mode, args);
		}

		internal void Invoke(string name, object[] args)
		{
			foreach (Component c in gameObject.m_components.ToArray())
			{
				if (!(c is MonoBehaviour mb) || !mb) continue;
				foreach (MethodInfo m in mb.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				{
					// The parameter count must equal the argument count, so a method with a
					// trailing NetworkMessageInfo parameter, which Unity fills in, never matches
					// in this stub.
					if (m.Name != name || !m.IsDefined(typeof(RPC), false) || m.GetParameters().Length != args.Length) continue;
					try { m.Invoke(mb, BindingFlags.DoNotWrapExceptions, null, args, null); }
					catch (Exception e) { StandInPlayer.Report(e, mb.GetType().Name + "." + name + " (RPC)"); }
					break;
				}
			}
		}
	}
}
