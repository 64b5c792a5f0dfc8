using UnityEngine;

/// <summary>
/// The game's Photon wrapper for online rooms (game mode 25). The static calls drive PhotonNetwork;
/// the instance receives PUN's callbacks and sets the NetCoreWork flags the way BTooth does for
/// the legacy network.
/// </summary>
public class PhotonCore : MonoBehaviour {

	// 0 connecting or not started, 1 in the lobby (rooms can be listed, created and joined), 2 failed
	public static int g_n_PhotonInit = 0;
	static bool g_b_Connecting = false;

	void Awake () {
		DontDestroyOnLoad(this);
	}

	public static void Init () {
		if (g_n_PhotonInit != 0 || g_b_Connecting) return;
		g_b_Connecting = true;
		if (!PhotonNetwork.ConnectUsingSettings("v" + NetCoreWork.g_n_GameVersion)) {
			g_b_Connecting = false;
			g_n_PhotonInit = 2;
		}
	}

	public static void CreateRoom (string roomName) {
		PhotonNetwork.CreateRoom(roomName, true, true, 6);
	}

	public static void JoinRoom (string roomName) {
		PhotonNetwork.JoinRoom(roomName);
	}

	static string PlayerID (PhotonPlayer player) {
		return "PUN" + player.ID;
	}

	void OnJoinedLobby () {
		g_b_Connecting = false;
		g_n_PhotonInit = 1;
	}

	// The creator joins as master client and becomes the host; everyone else is a client.
	void OnJoinedRoom () {
		NetCoreWork.g_str_PlayerID = PlayerID(PhotonNetwork.player);
		if (PhotonNetwork.isMasterClient) {
			NetCoreWork.g_n_ServerInitialized = 1;
			NetCoreWork.g_n_Server = 1;
			NetCoreWork.BT_SetThisBeHost();
		} else {
			NetCoreWork.g_n_Server = 0;
			NetCoreWork.g_n_Connect2Server = 1;
		}
		print("photon joined room " + NetCoreWork.g_str_PlayerID + " host " + NetCoreWork.g_n_Server);
	}

	void OnPhotonPlayerDisconnected (PhotonPlayer otherPlayer) {
		if (PhotonNetwork.isMasterClient) {
			NetCoreWork.Client_Quit(PlayerID(otherPlayer));
		}
	}

	// As BTooth.OnDisconnectedFromServer: at stage 0 nothing changes, else a client records 1 and the host 3.
	void OnLeftRoom () {
		if (NetCoreWork.g_n_Server == 0 && NetCoreWork.g_n_Stage != 0) {
			NetCoreWork.g_n_ServerDown = 1;
		}
		if (NetCoreWork.g_n_Server == 1 && NetCoreWork.g_n_Stage != 0) {
			NetCoreWork.g_n_ServerDown = 3;
		}
	}
}
