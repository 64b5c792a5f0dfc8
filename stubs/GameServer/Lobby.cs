// Stand-in (plain) for Photon's game server (the online rooms of PUN): one lobby for the Players that share this game server,
// rooms (name, visibility, open state, size, players, master client) and a relay of each room's RPCs, over a loopback WebSocket at /photon.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

static class Lobby
{
	sealed class Client { public WebSocket Ws; public Room Room; public int Actor; }
	sealed class Room { public string Name; public bool Visible, Open; public int Max, LastActor, Master; public readonly List<Client> Members = new List<Client>(); }

	static readonly List<Client> Clients = new List<Client>();
	static readonly List<Room> Rooms = new List<Room>();
	static readonly object Gate = new object();

	public static void Accept(HttpListenerContext c)
	{
		Client me = new Client { Ws = c.AcceptWebSocketAsync(null).Result.WebSocket };
		lock (Gate) { Clients.Add(me); Send(me, RoomList()); }
		Task.Run(() => Serve(me));
	}

	// One message at a time from each Player; a dropped connection leaves its room.
	static async Task Serve(Client me)
	{
		byte[] buffer = new byte[65536];
		MemoryStream m = new MemoryStream();
		try
		{
			while (true)
			{
				WebSocketReceiveResult r = await me.Ws.ReceiveAsync(buffer, CancellationToken.None);
				if (r.MessageType == WebSocketMessageType.Close) break;
				m.Write(buffer, 0, r.Count);
				if (!r.EndOfMessage) continue;
				lock (Gate) Handle(me, m.ToArray());
				m.SetLength(0);
			}
		}
		catch (Exception) { }
		lock (Gate) { Leave(me); Clients.Remove(me); }
		me.Ws.Dispose();
	}

	// 'C' create (name, visible, open, size), 'J' join (name), 'L' leave, 'R' an RPC for the others of the room.
	static void Handle(Client me, byte[] msg)
	{
		BinaryReader r = new BinaryReader(new MemoryStream(msg), Encoding.UTF8);
		char op = r.ReadChar();
		if (op == 'R' && me.Room != null) foreach (Client c in me.Room.Members) if (c != me) Send(c, msg);
		if (op == 'L') Leave(me);
		if ((op != 'C' && op != 'J') || me.Room != null) return;
		string name = r.ReadString();
		Room room = Rooms.Find(x => x.Name == name);
		if (op == 'C')
		{
			if (room != null) return;
			room = new Room { Name = name, Visible = r.ReadBoolean(), Open = r.ReadBoolean(), Max = r.ReadInt32() };
			Rooms.Add(room);
		}
		else if (room == null || !room.Open || room.Members.Count >= room.Max) return;
		me.Room = room;
		me.Actor = ++room.LastActor;
		if (room.Members.Count == 0) room.Master = me.Actor;
		room.Members.Add(me);
		Send(me, Msg('J', w => { w.Write(me.Actor); w.Write(room.Master); }));
		foreach (Client c in Clients) Send(c, RoomList());
	}

	// The others get 'P' (who left, the master client now); the last one out closes the room.
	static void Leave(Client me)
	{
		Room room = me.Room;
		if (room == null) return;
		me.Room = null;
		room.Members.Remove(me);
		if (room.Members.Count == 0) Rooms.Remove(room);
		else if (room.Master == me.Actor) room.Master = room.Members[0].Actor;
		foreach (Client c in room.Members) Send(c, Msg('P', w => { w.Write(me.Actor); w.Write(room.Master); }));
		foreach (Client c in Clients) Send(c, RoomList());
	}

	static byte[] RoomList()
	{
		List<Room> shown = Rooms.FindAll(x => x.Visible);
		return Msg('L', w =>
		{
			w.Write(shown.Count);
			foreach (Room x in shown) { w.Write(x.Name); w.Write(x.Members.Count); w.Write(x.Max); }
		});
	}

	static byte[] Msg(char op, Action<BinaryWriter> body)
	{
		MemoryStream m = new MemoryStream();
		BinaryWriter w = new BinaryWriter(m, Encoding.UTF8);
		w.Write(op);
		body(w);
		w.Flush();
		return m.ToArray();
	}

	static void Send(Client c, byte[] msg)
	{
		try { c.Ws.SendAsync(msg, WebSocketMessageType.Binary, true, CancellationToken.None).Wait(); }
		catch (Exception) { }
	}
}
