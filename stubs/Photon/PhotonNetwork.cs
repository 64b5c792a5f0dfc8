// Stand-in (plain) for Photon PUN classic: a game server kept in this process (lobby, rooms, RPCs); callbacks reach the scene's MonoBehaviours a frame later.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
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
	internal bool visible, open;
	internal int lastActor, masterID;
}

public static class PhotonNetwork
{
	static readonly List<RoomInfo> s_rooms = new List<RoomInfo>();
	static RoomInfo s_room;

	public static PhotonPlayer player = new PhotonPlayer();
	public static bool connected { get; private set; }
	public static bool isMasterClient { get { return s_room != null && s_room.masterID == player.ID; } }

	// Connects and joins the default lobby (autoJoinLobby): OnJoinedLobby follows.
	public static bool ConnectUsingSettings(string gameVersion)
	{
		connected = true;
		Callback("OnJoinedLobby");
		return true;
	}

	public static RoomInfo[] GetRoomList()
	{
		return s_rooms.FindAll(r => r.visible).ToArray();
	}

	public static bool CreateRoom(string roomName, bool isVisible, bool isOpen, int maxPlayers)
	{
		if (!connected || s_room != null || s_rooms.Exists(r => r.name == roomName)) return false;
		RoomInfo room = new RoomInfo { name = roomName, maxPlayers = maxPlayers, visible = isVisible, open = isOpen };
		s_rooms.Add(room);
		Enter(room);
		room.masterID = player.ID;
		return true;
	}

	public static bool JoinRoom(string roomName)
	{
		RoomInfo room = s_rooms.Find(r => r.name == roomName);
		if (!connected || s_room != null || room == null || !room.open || room.playerCount >= room.maxPlayers) return false;
		Enter(room);
		return true;
	}

	// A room that another client holds (tests only): it is listed and can be joined.
	public static void AddRoomForTest(string roomName, int playerCount)
	{
		s_rooms.Add(new RoomInfo { name = roomName, playerCount = playerCount, maxPlayers = 6, visible = true, open = true, lastActor = playerCount, masterID = 1 });
	}

	public static bool LeaveRoom()
	{
		if (s_room == null) return false;
		s_room.playerCount--;
		if (s_room.playerCount <= 0) s_rooms.Remove(s_room);
		s_room = null;
		Callback("OnLeftRoom");
		return true;
	}

	static void Enter(RoomInfo room)
	{
		room.playerCount++;
		player.ID = ++room.lastActor;
		s_room = room;
		Callback("OnJoinedRoom");
	}

	// Like PUN's SendMonoMessage: every MonoBehaviour that has the method gets it (next frame).
	static void Callback(string method, params object[] args)
	{
		foreach (UnityEngine.Object o in UnityEngine.Object.FindObjectsOfType(typeof(MonoBehaviour))) {
			MonoBehaviour mb = (MonoBehaviour)o;
			MethodInfo m = mb.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) mb.StartCoroutine(Deliver(mb, m, args));
		}
	}

	static IEnumerator Deliver(MonoBehaviour mb, MethodInfo m, object[] args)
	{
		yield return null;
		if (mb) m.Invoke(mb, m.GetParameters().Length == 0 ? null : args);
	}
}
