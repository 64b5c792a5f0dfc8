// Stand-in (plain) for Photon PUN classic: the lobby, rooms and RPC relay are the game server stand-in's (a loopback WebSocket at GAME_SERVER/photon),
// so the Players that share one GAME_SERVER share the online lobby; what arrives, and the callbacks, reach the scene at the start of a frame.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;

public enum PhotonTargets { All, Others }

[System.AttributeUsage(System.AttributeTargets.Method)]
public class PunRPC : System.Attribute { }

public class PhotonPlayer
{
	public int ID;
}

public class RoomInfo
{
	public string name { get; internal set; }
	public int playerCount { get; internal set; }
	public int maxPlayers { get; internal set; }
}

public static class PhotonNetwork
{
	static ClientWebSocket s_ws;
	static readonly ConcurrentQueue<Action> s_events = new ConcurrentQueue<Action>();
	static RoomInfo[] s_rooms = new RoomInfo[0];
	static bool s_inRoom;
	static int s_masterID;

	public static PhotonPlayer player = new PhotonPlayer();
	public static bool connected { get; private set; }
	public static bool isMasterClient { get { return s_inRoom && s_masterID == player.ID; } }

	// Connects and joins the default lobby (autoJoinLobby): OnJoinedLobby follows. Only a loopback GAME_SERVER is dialled.
	public static bool ConnectUsingSettings(string gameVersion)
	{
		if (!Uri.TryCreate(Environment.GetEnvironmentVariable("GAME_SERVER"), UriKind.Absolute, out Uri server) || !server.IsLoopback) return false;
		ClientWebSocket ws = new ClientWebSocket();
		try { ws.ConnectAsync(new Uri("ws://" + server.Authority + "/photon"), CancellationToken.None).Wait(); }
		catch (Exception) { return false; }
		s_ws = ws;
		connected = true;
		s_events.Enqueue(() => StandInPlayer.SendToAll("OnJoinedLobby"));
		Task.Run(Read);
		return true;
	}

	public static RoomInfo[] GetRoomList() { return s_rooms; }

	public static bool CreateRoom(string roomName, bool isVisible, bool isOpen, int maxPlayers)
	{
		if (!connected || s_inRoom) return false;
		Send('C', w => { w.Write(roomName); w.Write(isVisible); w.Write(isOpen); w.Write(maxPlayers); });
		return true;
	}

	public static bool JoinRoom(string roomName)
	{
		if (!connected || s_inRoom) return false;
		Send('J', w => w.Write(roomName));
		return true;
	}

	public static bool LeaveRoom()
	{
		if (!s_inRoom) return false;
		s_inRoom = false;
		Send('L', w => { });
		s_events.Enqueue(() => StandInPlayer.SendToAll("OnLeftRoom"));
		return true;
	}

	internal static void SendRPC(string view, string method, object[] args)
	{
		if (!s_inRoom) return;
		Send('R', w =>
		{
			w.Write(view);
			w.Write(method);
			w.Write(args.Length);
			foreach (object a in args) UnityEngine.Network.WriteArg(w, a);
		});
	}

	// Called by the player loop at the start of every frame.
	internal static void StandInPoll()
	{
		while (s_events.TryDequeue(out Action a)) a();
	}

	static async Task Read()
	{
		byte[] buffer = new byte[65536];
		MemoryStream m = new MemoryStream();
		try
		{
			while (true)
			{
				WebSocketReceiveResult r = await s_ws.ReceiveAsync(buffer, CancellationToken.None);
				if (r.MessageType == WebSocketMessageType.Close) break;
				m.Write(buffer, 0, r.Count);
				if (!r.EndOfMessage) continue;
				byte[] msg = m.ToArray();
				m.SetLength(0);
				s_events.Enqueue(() => Handle(msg));
			}
		}
		catch (Exception) { }
		s_events.Enqueue(() => connected = s_inRoom = false);
	}

	// 'L' the visible rooms, 'J' joined (actor, master), 'P' another player left (actor, master now), 'R' an RPC of the room.
	static void Handle(byte[] msg)
	{
		BinaryReader r = new BinaryReader(new MemoryStream(msg), Encoding.UTF8);
		char op = r.ReadChar();
		if (op == 'L')
		{
			RoomInfo[] rooms = new RoomInfo[r.ReadInt32()];
			for (int i = 0; i < rooms.Length; i++) rooms[i] = new RoomInfo { name = r.ReadString(), playerCount = r.ReadInt32(), maxPlayers = r.ReadInt32() };
			s_rooms = rooms;
		}
		else if (op == 'J')
		{
			player.ID = r.ReadInt32();
			s_masterID = r.ReadInt32();
			s_inRoom = true;
			StandInPlayer.SendToAll("OnJoinedRoom");
		}
		else if (op == 'P' && s_inRoom)
		{
			PhotonPlayer other = new PhotonPlayer { ID = r.ReadInt32() };
			s_masterID = r.ReadInt32();
			StandInPlayer.SendToAll("OnPhotonPlayerDisconnected", other);
		}
		else if (op == 'R' && s_inRoom)
		{
			string view = r.ReadString(), method = r.ReadString();
			object[] args = new object[r.ReadInt32()];
			for (int i = 0; i < args.Length; i++) args[i] = UnityEngine.Network.ReadArg(r);
			GameObject g = GameObject.Find(view);
			PhotonView pv = g ? g.GetComponent<PhotonView>() : null;
			if (pv) pv.Invoke(method, args);
		}
	}

	static void Send(char op, Action<BinaryWriter> body)
	{
		MemoryStream m = new MemoryStream();
		BinaryWriter w = new BinaryWriter(m, Encoding.UTF8);
		w.Write(op);
		body(w);
		w.Flush();
		try { s_ws.SendAsync(m.ToArray(), WebSocketMessageType.Binary, true, CancellationToken.None).Wait(); }
		catch (Exception) { }
	}
}
