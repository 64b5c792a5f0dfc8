/*
 * Runs the lobby and in-race networking for up to six players over two transports. Game mode 25
 * routes every send through PhotonWork; other modes use a Unity NetworkView, with LAN discovery
 * done by a UDP beacon. Lobby traffic goes through Send as a code string plus four string fields.
 * NetMsg2 dispatches each code to an NMsg_Code handler that updates the shared static seat list
 * g_lis_RoomMemeber and the chat log, then raises g_b_ReqUpdate. Start must build these lists
 * before any other static member touches them. Update drives the per-frame work: UDP teardown,
 * join retries, the WiFi connect stages, the delayed scene load and profile-picture loading.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;

/// <summary>
/// The component survives scene loads, but almost all of its state is static, so every seat, flag
/// and counter is shared by whatever code reads it between scenes.
/// </summary>
public class NetCoreWork : MonoBehaviour
{
	// clsRoomMember.nStatus: 0 waiting, 1 car chosen and ready, 2 in battle.
	public enum status_id { CHOOSE_OK = 1 }

	public static int g_n_ServerInitialized 			= 0;
	private static UnityEngine.NetworkView g_networkView;

	public static string g_str_Msg0 					= string.Empty;
	public static string g_str_Msg1 					= string.Empty;
	public static string g_str_Msg2 					= string.Empty;
	public static string g_str_PlayerID 				= string.Empty;
	public static string g_str_Name 					= string.Empty;

	/// <summary>
	/// Starts above the 60-frame threshold in Update, so the first join request goes out on the
	/// first eligible frame instead of after a wait.
	/// </summary>
	private int g_nRunCount 							= 120;
	public static int g_n_Server    					= 0;
	public static int g_n_Connect2Server    			= 0;
	public static int g_n_ChatRoomSeqID 				= -1; //-1 not enter room, 0~5, host
	public static int g_n_CountDown 					= -1; //CountDown
	public static int g_n_Laps 							= 1; //Laps
	public static int g_n_ServerDown					= 0; //1 serverdown
	public static int g_n_Stage 						= 0; //0 normal, 1 ask2exist
	public static int g_n_Sel_Car 						= 0; //Select Which Car
	public static int g_n_Sel_Track 					= 0; //Select Which Track
	public static int g_n_GameVersion 					= 100; //Game Version
	public static bool g_b_ReqUpdate 					= false;
	public static bool g_b_BattleLaunch 				= false;
	
	public static int g_nRec_Daily_Score_Multi 			= 0;
	public static int g_nRec_Acc_Score_Multi 			= 0;
	public static bool g_b_Req_ReadyButtonHide 			= false;
	public static int g_Result_Score_Got 				= 0;

	public static int g_n_OtherGameQuit 				= 0;
	public static bool g_b_BToothLock					= false;
	public static string g_str_RoomName_Disp 			= string.Empty;

	public static bool g_b_ReqDownloadNewGameVersion 	= false;
	public static int g_n_BattleStart;

	public static bool g_b_ReqLoadLevel;
	private float g_f_Time2LoadLevel;
	public static bool g_b_ReqCheckLoadProfilePic;

    /// <summary>
    /// One lobby seat. The list always holds six of these, and seats are reused by toggling bUse
    /// rather than being removed. nHost is 1 for the seat treated as host.
    /// </summary>
    public class clsRoomMember
	{
		public bool bReqUpdate;
		public bool bUse;
		public int nCarPos = 0;
		public string strUID;
		public string strStatus;
		public string strName;
		public int nHost = 0;
		public int nSelCar = 0;
		public string ParticipantId;
		public int nRunCount = 0;
		public string strEquip;
		public int nStatus = 0;
		public GameObject g_obj;
		public CarAI_CKIT g_scp_RCar2;
		public int nRank;
		public int nScore = 0;
		public string strStatistics;
		public int nGameVersion;
		public Texture2D tex2d_profile;
		public string sURL;
		public int nImagePicker, nMod;
		public string sGID, sTTID, sFBID;
		public int nPicStatus = 0; //0 not ready, 1 ok

		/// <summary>
		/// Downloads sURL into a fresh 2x2 ARGB32 texture, which LoadImageIntoTexture resizes to
		/// the image. Only a positive texel size marks the picture ready, so a failed or empty
		/// download leaves nPicStatus at 0.
		/// </summary>
		public IEnumerator IE_DownloadTexture()
		{
			WWW www = new WWW (sURL);
			yield return www;
			print (sURL);
			if (!string.IsNullOrEmpty (www.error)) 
			{
			}
			else
			{
				Texture2D TexTmp = new Texture2D (2, 2, TextureFormat.ARGB32, false);
				www.LoadImageIntoTexture (TexTmp);
				if (TexTmp.texelSize.x > 0f) 
				{
					tex2d_profile = TexTmp;
					nPicStatus = 1;
				}
			}
		}
    }
    /// <summary>
    /// Fixed six-entry seat table indexed by room position. g_n_ChatRoomSeqID and the nRoomPos in
    /// car messages both index into it.
    /// </summary>
    public static List<clsRoomMember> g_lis_RoomMemeber;

	public class clsChatMsg
	{
		public string strName;
		public string strMsg;
    }
    /// <summary>
    /// Fixed 20-line chat history. Slot 0 is the newest line.
    /// </summary>
    public static List<clsChatMsg> g_lis_ChatMsg;

	//====================================
	public static bool g_n_InitCreate = false;
	
	void Awake()
	{
		// Keeps this component, and with it the NetworkView and the running coroutines, alive
		// across the race scene load that Update triggers.
		DontDestroyOnLoad(this);
	}
	
	//==================================================
	public static void Reset()
	{
		g_n_ServerInitialized 	= 0;

		g_str_Msg0 				= string.Empty;
		g_str_Msg1 				= string.Empty;
		g_str_PlayerID 			= string.Empty;

		g_n_Server    			= 0;
		g_n_Connect2Server 		= 0;
		g_n_ChatRoomSeqID 		= -1; //-1 not enter room, 0~5, host
		g_n_ServerDown			= 0; //1 serverdown
		g_n_Stage 				= 0; //0 normal, 1 ask2exist
		g_b_ReqDownloadNewGameVersion = false;

		for (int a=0;a<g_lis_RoomMemeber.Count;a++)
		{
			g_lis_RoomMemeber[a].bUse 			= false;
			g_lis_RoomMemeber[a].strUID			= string.Empty;
			g_lis_RoomMemeber[a].strName		= string.Empty;
			g_lis_RoomMemeber[a].nHost			= 0;
			g_lis_RoomMemeber[a].strEquip		= string.Empty;
			g_lis_RoomMemeber[a].strStatistics	= string.Empty;
			g_lis_RoomMemeber[a].nGameVersion	= 100;
			g_lis_RoomMemeber[a].nStatus		= 0;
			g_lis_RoomMemeber[a].nPicStatus		= 0;
			g_lis_RoomMemeber[a].sURL			= string.Empty;
		}
	}
	
	// Use this for initialization
	void Start () 
	{
		// Cleared on every Start, so car and weapon messages are ignored until the race code sets
		// it again.
		g_n_BattleStart = 0;
		// The static guard makes the network view, six seats and 20 chat lines get created only
		// once per process. A later instance's Start keeps the existing lists.
		if (!g_n_InitCreate)
		{
			g_n_InitCreate = true;
			g_networkView = GetComponent<UnityEngine.NetworkView>();
			g_lis_RoomMemeber = new List<clsRoomMember>();
			for (int a=0;a<6;a++)
			{
				clsRoomMember aaa = new clsRoomMember();
				aaa.bReqUpdate = false;
				aaa.bUse = false;
				aaa.nCarPos = a;
				aaa.strName = string.Empty;
				aaa.strUID = string.Empty;
				aaa.strStatus = "Wait";
				aaa.nHost = 0;
				aaa.nSelCar = 0;
				aaa.ParticipantId = "none";
				aaa.nRunCount = 0;
				aaa.strEquip = string.Empty;
				aaa.nRank = -1;
				aaa.nScore = 0;
				aaa.strStatistics = string.Empty;
				aaa.nGameVersion = 100;
				
				g_lis_RoomMemeber.Add(aaa);
			}
			
			g_lis_ChatMsg = new List<clsChatMsg>();
			for (int a=0;a<20;a++)
			{
				clsChatMsg aaa = new clsChatMsg();
				aaa.strMsg = string.Empty;
				aaa.strName = string.Empty;
				g_lis_ChatMsg.Add(aaa);
			}
		}
	}

	//][][][][][][][][][][][][][][][][][][][][][][]
	public static void BT_SetThisBeHost()
	{
		g_lis_RoomMemeber[0].nHost 			= 1;
		g_lis_RoomMemeber[0].strUID 		= g_str_PlayerID;
		g_lis_RoomMemeber[0].strName 		= g_str_Name;
		g_lis_RoomMemeber[0].sGID			= XML_DB.g_sRec_GID;
		g_lis_RoomMemeber[0].nImagePicker	= XML_DB.g_n_ImagePicker_SelectDone;
		g_lis_RoomMemeber[0].nMod			= XML_DB.g_nMod;
		g_lis_RoomMemeber[0].sFBID			= cdo_fb_work.g_str_User_ID;
		g_lis_RoomMemeber[0].sTTID			= cdo_tt_work.g_str_User_ID;
		g_lis_RoomMemeber[0].tex2d_profile	= XML_DB.g_tex2d_profile;

		g_n_ChatRoomSeqID 					= 0;
		g_lis_RoomMemeber[0].bUse 			= true;
		Send2All_MyStatistics();
	}

	//////////////// UDP WIFI
	public			bool g_b_WiFIUDP_Join	= false;
	/// <summary>
	/// While true, the StartBroadcast coroutine keeps sending beacons. Clearing it stops the loop
	/// at its next iteration.
	/// </summary>
	public static	bool g_b_WiFIUDP_BroadCast= false;
	public static	bool g_b_Req_Del_UDP 	= false;

	private UdpClient udp_client;
	private IPEndPoint remote_end;
    private string server_ip = "none";
    private int startup_port = 16801;
    /// <summary>
    /// The beacon group address comes from the LAN_BEACON environment variable and falls back to
    /// loopback when that is unset.
    /// </summary>
    private IPAddress group_address = IPAddress.Parse(Environment.GetEnvironmentVariable("LAN_BEACON") ?? "127.0.0.1");
    /// <summary>
    /// True when the first octet lies in the IPv4 multicast range 224–239. For example, 239 &amp;
    /// 0xF0 = 224 gives true, while the loopback fallback, 127 &amp; 0xF0 = 112, gives false and
    /// skips group join and drop.
    /// </summary>
    private bool g_b_Multicast { get { return (group_address.GetAddressBytes()[0] & 0xF0) == 224; } }

    public static int server_port 	= 16800;
	/// <summary>
	/// Update consumes 1 and 11 and moves them to 2 and 12, so each setup routine runs once per
	/// request.
	/// </summary>
	public static int g_n_WIFI_ConStage = 0; //1 server 11 client

	void Update () 
	{
		if (g_b_Req_Del_UDP)
		{
			g_b_Req_Del_UDP = false;
			// The group is dropped only when this instance joined as a client. Closing the socket
			// is limited to game mode 20.
			if (g_b_WiFIUDP_Join)
			{
				g_b_WiFIUDP_Join = false;
				print ("del udp");
				if (g_b_Multicast) udp_client.DropMulticastGroup(group_address);
			}
			if (XML_DB.g_GV_GameMode == 20)
				udp_client.Close();
		}

		//----------------WIFI---------------------- server general control
		if (	g_n_Connect2Server == 1 && g_n_ChatRoomSeqID == -1)
		{
			g_nRunCount ++;
			if (g_nRunCount > 60)
			{
				g_nRunCount = 0;
				Send(0, "010", g_str_PlayerID, string.Empty, string.Empty);
			}
		}

		WIFI_Update_Centre();
		if (g_b_ReqLoadLevel)
		{
			// Delays the scene change by just over one second of accumulated frame time after a
			// "038" start. The scene comes from the selected track's entry in XML_DB.g_lis_Scene.
			g_f_Time2LoadLevel += Time.deltaTime;
			if (g_f_Time2LoadLevel>1f)
			{
				g_f_Time2LoadLevel = 0f;
				g_b_ReqLoadLevel = false;
				string _n_tmpLevel = XML_DB.g_lis_Scene[g_n_Sel_Track].strLoadScene; 
				print ("load scene " + _n_tmpLevel);
				Application.LoadLevel( _n_tmpLevel );
			}
		}

		// The flag is cleared before the scan, so a seat whose download fails is retried only when
		// a later "020" raises the flag again.
		if (g_b_ReqCheckLoadProfilePic)
		{
			g_b_ReqCheckLoadProfilePic = false;
			for (int a=0; a<g_lis_RoomMemeber.Count; a++) 
			{				
				// Only occupied seats without a picture and with a URL longer than three
				// characters are handled. URLs containing "default" use the bundled icon instead
				// of a download.
				if ( g_lis_RoomMemeber[a].bUse && g_lis_RoomMemeber[a].nPicStatus == 0 && g_lis_RoomMemeber[a].sURL.Length > 3 ) 
				{
					if ( g_lis_RoomMemeber[a].sURL.Contains("default") ) 
					{
						g_lis_RoomMemeber[a].tex2d_profile 	= Resources.Load("default/user_icon") as Texture2D;
						g_lis_RoomMemeber[a].nPicStatus 	= 1;
					} 
					else 
					{
						StartCoroutine (g_lis_RoomMemeber[a].IE_DownloadTexture());
					}
				}
			}
		}
	}

	void WIFI_Update_Centre()
	{
		if (g_n_WIFI_ConStage == 1)
		{
			// The stage is advanced before the call, so the server and its beacon start once even
			// though Update runs every frame.
			g_n_WIFI_ConStage = 2;
			WIFI_CreateServer();
		}
		else if (g_n_WIFI_ConStage == 11)
		{
			g_n_WIFI_ConStage = 12;
			WIFI_JoinServer_Auto();
		}
	}

	void WIFI_CreateServer()
	{
		// Opens a NetworkView server accepting six connections on server_port, then starts the
		// discovery beacon on the separate startup_port.
		Network.InitializeServer(6, server_port, false);
		g_b_WiFIUDP_BroadCast = true;
		StartCoroutine(StartBroadcast());
	}
		
	/// <summary>
	/// Binds the UDP listener only once, guarded by g_b_WiFIUDP_Join. Each call still starts
	/// another MakeConnection coroutine.
	/// </summary>
	void WIFI_JoinServer_Auto()
	{
		if (!g_b_WiFIUDP_Join )
		{
			remote_end = new IPEndPoint(IPAddress.Any, startup_port);
			udp_client = new UdpClient(remote_end);
			if (g_b_Multicast) udp_client.JoinMulticastGroup(group_address);
			// A single asynchronous receive is started. ServerLookup then records the first beacon
			// sender, and no further receive is issued.
			udp_client.BeginReceive(ServerLookup, null);
			g_b_WiFIUDP_Join = true;
		}
		StartCoroutine(MakeConnection());
	}
	
	/// <summary>
	/// Sends the ASCII beacon "GameServer" to the group address on startup_port once per second
	/// until g_b_WiFIUDP_BroadCast is cleared.
	/// </summary>
	IEnumerator StartBroadcast()
	{
		udp_client = new UdpClient();
		if (g_b_Multicast) udp_client.JoinMulticastGroup(group_address);
		
		remote_end = new IPEndPoint(group_address, startup_port);
		while (true)
		{
			if (!g_b_WiFIUDP_BroadCast)
			{
				print ("terminate UDP create room " );
				yield break;
			}
			byte[] data = Encoding.ASCII.GetBytes("GameServer");
			udp_client.Send(data, data.Length, remote_end);
			yield return new WaitForSeconds(1f);
		}
	}
	
	/// <summary>
	/// Runs as the completion callback of BeginReceive rather than in the frame loop. Its only
	/// output is server_ip, which MakeConnection polls.
	/// </summary>
	void ServerLookup(IAsyncResult ar)
	{
		byte[] buffer = udp_client.EndReceive(ar, ref remote_end);
		server_ip = remote_end.Address.ToString();
		g_str_Msg0 += "Server: " + server_ip + "\n";
	}
	
	/// <summary>
	/// Waits frame by frame until ServerLookup replaces the "none" placeholder. It then calls
	/// Network.Connect once per second while still disconnected, appending each attempt and result
	/// to g_str_Msg0.
	/// </summary>
	IEnumerator MakeConnection()
	{
		while(server_ip == "none")
		{
			yield return null;
		}
		while(Network.peerType == NetworkPeerType.Disconnected)
		{
			g_str_Msg0 += "connecting: " + server_ip + ":" + server_port + "\n";
			NetworkConnectionError error = Network.Connect(server_ip, server_port);
			g_str_Msg0 += "status: " + error + "\n";
			yield return new WaitForSeconds(1f);
		}
	}
	////////////////////////////////////////////////////////////////////////////////
	public static void Send2O_CarInfo(int nSID, float fMT_Left, float fMT_Right, float fMT_RLeft, float fMT_RRight, int nCurGear, Vector3 v3Velocity, 
	                                  Vector3 v3P, Vector3 v3F, Quaternion qRot, float fMotor, float fBoost, float fMaxSpeed, float fSteerAngle, int nMisOrient)
	{
		// Any mode other than 25 uses the NetworkView RPC, and only when a connection exists and
		// the view was found. The sender's room seat travels with the data so receivers can pick
		// the right car.
		if (XML_DB.g_GV_GameMode != 25)
		{
			if (Network.connections.Length > 0 && g_networkView)
			{
				g_networkView.RPC("NetMsg_Car", RPCMode.Others, nSID, fMT_Left, fMT_Right, fMT_RLeft, fMT_RRight, nCurGear, v3Velocity, 
				                  g_str_PlayerID, g_n_ChatRoomSeqID, v3P, v3F, qRot, fMotor, fBoost, fMaxSpeed, fSteerAngle, nMisOrient);
			}
		}
		else
		{
			PhotonWork.Send2O_CarInfo(nSID, fMT_Left, fMT_Right, fMT_RLeft, fMT_RRight, nCurGear, v3Velocity, v3P, v3F, qRot, fMotor, fBoost, fMaxSpeed, fSteerAngle, nMisOrient);
		}
	}

	public static void Send2O_CarShoot(int nType, int _P0, int _P1, int _P2)
	{
		if (XML_DB.g_GV_GameMode != 25)
		{
			// The NetworkView branch here has no connection check, unlike the car-info send, so
			// g_networkView must already be set by Start.
			g_networkView.RPC("NetMsg_Shoot", RPCMode.Others, g_str_PlayerID, g_n_ChatRoomSeqID, nType, _P0, _P1, _P2);
		}
		else
		{
			PhotonWork.Send2O_CarShoot(nType, _P0, _P1, _P2);
		}
	}

	public static void Send2O_WeaponShot(int nType, Vector3 v3Pos, Quaternion quaRot, int _P0, int _P1, int _P2)
	{
		if (XML_DB.g_GV_GameMode != 25)
		{
			g_networkView.RPC("NetMsg_WeaponShot", RPCMode.Others, g_str_PlayerID, g_n_ChatRoomSeqID, nType, v3Pos, quaRot, _P0, _P1, _P2);
		}
		else
		{
			PhotonWork.Send2O_WeaponShot(nType, v3Pos, quaRot, _P0, _P1, _P2);
		}
	}

	public static void Send2O_Traps(int nType, Vector3 v3Pos, Quaternion quaRot)
	{
		if (XML_DB.g_GV_GameMode != 25)
		{
			// RPCMode.All includes the sender, so the local trap is created through the same
			// NMsg_Traps path as remote ones.
			g_networkView.RPC("NetMsg_Traps", RPCMode.All, nType, v3Pos, quaRot);
		}
		else
		{
			PhotonWork.Send2O_Traps(nType, v3Pos, quaRot);
		}
	}

	//================ normal
	public static void Send(int nMode, string sA, string sB, string sC, string sD)
	{
		if (XML_DB.g_GV_GameMode != 25)
		{
			g_str_Msg1 += "eee" + sA + "\n";
			if (nMode == 0)
				g_networkView.RPC("NetMsg2", RPCMode.All, g_str_PlayerID, sA, sB, sC, sD);
			else
				g_networkView.RPC("NetMsg2", RPCMode.Others, g_str_PlayerID, sA, sB, sC, sD);
		}
		else
		{
			g_str_Msg1 += "ccc" + sA + "\n";
			PhotonWork.Send(nMode, sA, sB, sC, sD);
		}
	}

	/// <summary>
	/// Host-only seat allocation. A UID already seated is ignored. Otherwise the first free seat is
	/// taken and announced with "011", carrying the seat index in the last field. When all six
	/// seats are used, nothing is sent.
	/// </summary>
	public static void Member_Add(string _DeviceID)
	{
		if (g_n_Server != 1) return;
		g_str_Msg1 += "MAstrB  " + _DeviceID;
		int a = 0;
		bool adaaa = false;
		for (;a<g_lis_RoomMemeber.Count;a++)
		{
			if (g_lis_RoomMemeber[a].bUse && g_lis_RoomMemeber[a].strUID == _DeviceID)
			{
				adaaa = true;
				break;
			}
		}
		if (!adaaa)
		{
			a = 0;
			for (;a<g_lis_RoomMemeber.Count;a++)
			{
				if (!g_lis_RoomMemeber[a].bUse)
				{
					g_lis_RoomMemeber[a].bUse 		= true;
					g_lis_RoomMemeber[a].strUID 	= _DeviceID;
					g_lis_RoomMemeber[a].nStatus 	= 0;
					g_lis_RoomMemeber[a].nPicStatus	= 0;

					Send(0, "011", _DeviceID, string.Empty, a.ToString() );

					break;
				}
			}
		}
	}

	public static void Client_Quit(string _DeviceID)
	{
		// Broadcasts a "012" for the given device, which every receiver handles by freeing that
		// device's seat in Member_Remove.
		Send(0, "012", _DeviceID, string.Empty, string.Empty );
	}

	//====================================================
	public static void S2A_CountDown(int nCountDown)
	{
		Send(0, "60", nCountDown.ToString(), string.Empty, string.Empty );
	}

	//Set Car For Game
	public static void S2C_Track_Set()
	{
		// Sent to others only with the track index and lap count. NMsg_Code030 applies the track
		// only if the index fits the scene list.
		Send(1, "030", g_n_Sel_Track.ToString(), g_n_Laps.ToString(), string.Empty);
	}
	
	public static void Send2AllFight()
	{
		g_n_OtherGameQuit = 0;
		Send(0, "038", string.Empty, string.Empty, string.Empty);
	}

	public static void Send2All_notReady()
	{
		Send(0, "036", string.Empty, string.Empty, string.Empty);
	}
	
	/// <summary>
	/// Marks the local stage as 2, "car set". It then sends the selected car's index and an
	/// underscore-joined equipment string ending with a trailing "_". Receivers store the string as
	/// strEquip on the sender's seat.
	/// </summary>
	public static void Send2All_Car_Set()
	{
		g_n_Stage = 2;
		string sParam = g_n_Sel_Car + "_";
		sParam += XML_DB.lis_CarData[ g_n_Sel_Car ].nColor + "_";
		sParam += XML_DB.lis_CarData[ g_n_Sel_Car ].nL_Engine + "_";
		sParam += XML_DB.lis_CarData[ g_n_Sel_Car ].nL_Turbo + "_";
		sParam += XML_DB.lis_CarData[ g_n_Sel_Car ].nL_Gears + "_";
		sParam += XML_DB.lis_CarData[ g_n_Sel_Car ].nL_Wheels + "_";
		sParam += XML_DB.lis_CarData[ g_n_Sel_Car ].nL_Brake + "_";
		sParam += XML_DB.lis_CarData[ g_n_Sel_Car ].nL_Susp + "_";
		sParam += XML_DB.lis_CarData[ g_n_Sel_Car ].nWD_L_Launcher + "_";
		sParam += XML_DB.lis_CarData[ g_n_Sel_Car ].nWD_L_Rocket_SRKM_Ground + "_";
		sParam += XML_DB.lis_CarData[ g_n_Sel_Car ].nWD_L_Rocket_SRKM_Sky + "_";
		sParam += XML_DB.lis_CarData[ g_n_Sel_Car ].nWD_L_Rocket_LRKM_Ground + "_";
		sParam += XML_DB.lis_CarData[ g_n_Sel_Car ].nWD_L_Rocket_LRKM_Sky + "_";
		sParam += XML_DB.lis_CarData[ g_n_Sel_Car ].nWD_L_Rocket_AntiM_Ground + "_";
		sParam += XML_DB.lis_CarData[ g_n_Sel_Car ].nWD_L_Rocket_AntiM_Sky + "_";
		sParam += XML_DB.lis_CarData[ g_n_Sel_Car ].nWD_L_Gun + "_";
		sParam += XML_DB.lis_CarData[ g_n_Sel_Car ].nWD_L_Mine + "_";
		sParam += XML_DB.lis_CarData[ g_n_Sel_Car ].nL_Shield + "_";
		Send(0, "035", g_str_PlayerID, g_n_Sel_Car.ToString(), sParam);
	}

	/// <summary>
	/// Frees the seat holding the UID. If that player was in battle (nStatus 2), g_n_OtherGameQuit
	/// is set to 1.
	/// </summary>
	public static void Member_Remove(string _DeviceID)
	{
		g_str_Msg1 += "MRstrB  " + _DeviceID + "\n";

		int a = 0;
		int bbbb = -1;
		bool ab = false;
		for (;a<g_lis_RoomMemeber.Count;a++)
		{
			if (g_lis_RoomMemeber[a].bUse && g_lis_RoomMemeber[a].strUID==_DeviceID)
			{
				if (g_lis_RoomMemeber[a].nHost == 1)
				{
					bbbb = a;
					ab = true;
					print ("removeid " + bbbb + " bhost " + ab );
				}
				if (g_lis_RoomMemeber[a].nStatus == 2)
				{
					g_n_OtherGameQuit = 1;
				}
				g_lis_RoomMemeber[a].bUse		= false;
				g_lis_RoomMemeber[a].nCarPos 	= -1;
				g_lis_RoomMemeber[a].strUID 	= string.Empty;
				g_lis_RoomMemeber[a].strName 	= string.Empty;
				g_lis_RoomMemeber[a].nHost 		= 0;
				break;
			}
		}
		// Host hand-over happens only in mode 25. The scan runs from the seat after the old host
		// to the end, then wraps from seat 0. For example, if the host in seat 2 leaves with seats
		// 0 and 4 used, seat 4 becomes host; with only seat 0 used, seat 0 does. The local device
		// becomes server when the chosen seat is its own.
		if (XML_DB.g_GV_GameMode == 25 && bbbb != -1 && ab)
		{
			print ("finding host");
			bool findhost = false;
			a = bbbb + 1;
			for (;a<g_lis_RoomMemeber.Count;a++)
			{
				if (g_lis_RoomMemeber[a].bUse)
				{
					g_lis_RoomMemeber[a].nHost = 1;
					if (g_lis_RoomMemeber[a].strUID == g_str_PlayerID)
					{
						g_n_Server = 1;
						g_n_ServerInitialized = 1;
						print ("you are host a");
					}
					findhost = true;
					break;
				}
			}
			if (!findhost)
			{
				a = 0;
				for (;a<g_lis_RoomMemeber.Count;a++)
				{
					if (g_lis_RoomMemeber[a].bUse)
					{
						g_lis_RoomMemeber[a].nHost = 1;
						findhost = true;
						if (g_lis_RoomMemeber[a].strUID == g_str_PlayerID)
						{
							g_n_Server = 1;
							g_n_ServerInitialized = 1;
							print ("you are host b");
						}
						break;
					}
				}
			}
		} 
	}

	//====================================================
	//====================================================
	//====================================================
	//otherside control
	public static void Send_Chat_Msg(string strChat)
	{
		// The sender's display name goes in the third field and the text in the fourth, which is
		// where NMsg_Code000 reads them.
		Send(0, "000", string.Empty, g_str_Name, strChat);
	}

	public static void Send2All_Back2ChatRoom_UnfinishedGame()
	{
		Send(0, "100", string.Empty, string.Empty, string.Empty);
	}
	
	public static void Send2All_MyStatus()
	{
		// Announces g_n_Stage as the status field, which NMsg_Code050 turns into nStatus by
		// subtracting one.
		Send(1, "50", g_n_Stage.ToString(), g_n_Sel_Car.ToString(), string.Empty);
	}

	public static void Send2All_MyCar()
	{
		Send(0, "40", g_n_Sel_Car.ToString(), string.Empty, string.Empty);
	}

	public static void Send2All_MyStatistics()
	{
		// Packs six win/loss counters plus the game version, joined by "_". Receivers store the
		// whole string as strStatistics without parsing it.
		string sAbc = XML_DB.g_n_Offline_Total.ToString();
		sAbc += "_" + XML_DB.g_n_Offline_Win.ToString();
		sAbc += "_" + XML_DB.g_n_Offline_Lose.ToString();
		sAbc += "_" + XML_DB.g_n_Online_Total.ToString();
		sAbc += "_" + XML_DB.g_n_Online_Win.ToString();
		sAbc += "_" + XML_DB.g_n_Online_Lose.ToString();
		sAbc += "_" + g_n_GameVersion.ToString();
		Send(0, "025", sAbc, string.Empty, string.Empty);
	}

	///////////////////////
	public static void NMsg_Code000(string strPlayer, string strA, string strB, string strC, string strD)
	{
		for (int a=19; a>0;a--)
		{
			g_lis_ChatMsg[a].strName = g_lis_ChatMsg[a-1].strName;
			g_lis_ChatMsg[a].strMsg = g_lis_ChatMsg[a-1].strMsg;
		}
		g_lis_ChatMsg[0].strName = strC;
		g_lis_ChatMsg[0].strMsg = strD;
		g_b_ReqUpdate = true;
	}

	public static void NMsg_Code010(string strPlayer, string strA, string strB, string strC, string strD)
	{
		Member_Add(strB);
		g_b_ReqUpdate = true;
	}

	public static void NMsg_Code011(string strPlayer, string strA, string strB, string strC, string strD)
	{
		// Every device handles "011", but only the unseated device whose ID matches takes the
		// seat. The index is range-checked before use.
		if (strB == g_str_PlayerID && g_n_ChatRoomSeqID == -1 )
		{
			g_n_ChatRoomSeqID = Int32.Parse(strD);
			if (g_n_ChatRoomSeqID >= 0 && g_n_ChatRoomSeqID < g_lis_RoomMemeber.Count)
			{
				g_str_Msg1 += "g_n_ChatRoomSeqID " + g_n_ChatRoomSeqID + g_str_Name;
				g_lis_RoomMemeber[g_n_ChatRoomSeqID].strUID 		= g_str_PlayerID;
				g_lis_RoomMemeber[g_n_ChatRoomSeqID].strName 		= g_str_Name;
				g_lis_RoomMemeber[g_n_ChatRoomSeqID].bUse 			= true;
			}
		}
		//send my unique ID name to others
		string sAbc = XML_DB.Convert_String2base64(g_str_PlayerID);
		sAbc += "$" + XML_DB.Convert_String2base64(g_str_Name);
		sAbc += "$" + XML_DB.g_n_ImagePicker_SelectDone;
		sAbc += "$" + XML_DB.g_nMod;
		sAbc += "$" + XML_DB.Convert_String2base64(cdo_fb_work.g_str_User_ID);
		sAbc += "$" + XML_DB.Convert_String2base64(cdo_tt_work.g_str_User_ID);
		sAbc += "$" + XML_DB.Convert_String2base64(XML_DB.g_sRec_GID);
		sAbc += "$" + g_n_Server;
		print (sAbc);
		// Each receiver of "011" re-announces its profile, statistics and status, and the host
		// also resends track and car. The newly seated player can then fill every other seat.
		Send(0, "020", g_n_ChatRoomSeqID.ToString(), sAbc, string.Empty);
		
		Send2All_MyStatistics();
		Send2All_MyStatus();
		if (g_n_Server == 1)
		{
			S2C_Track_Set();
			Send2All_MyCar();
		}
		g_b_ReqUpdate = true;
	}

	public static void NMsg_Code012(string strPlayer, string strA, string strB, string strC, string strD)
	{
		Member_Remove(strB);
		g_b_ReqUpdate = true;
	}

	public static void NMsg_Code020(string strPlayer, string strA, string strB, string strC, string strD)
	{
		// Reads the seat index from the second field. At least seven "$"-separated fields are
		// required before the seat is overwritten.
		int nPos = Int32.Parse(strB);
		string[] BB = strC.Split('$');
		if (nPos >= 0 && nPos < g_lis_RoomMemeber.Count && BB.Length >= 7)
		{
			g_lis_RoomMemeber[nPos].strUID 				= XML_DB.Convert_base642String(BB[0]);
			g_lis_RoomMemeber[nPos].strName 			= XML_DB.Convert_base642String(BB[1]);
			g_lis_RoomMemeber[nPos].nImagePicker 		= int.Parse(BB[2]);
			g_lis_RoomMemeber[nPos].nMod 				= int.Parse(BB[3]);
			g_lis_RoomMemeber[nPos].sFBID 				= XML_DB.Convert_base642String(BB[4]);
			g_lis_RoomMemeber[nPos].sTTID 				= XML_DB.Convert_base642String(BB[5]);
			g_lis_RoomMemeber[nPos].sGID 				= XML_DB.Convert_base642String(BB[6]);
			g_lis_RoomMemeber[nPos].bUse 				= true;
			// Builds the picture URL from the decoded identity fields. Only an unloaded picture
			// (nPicStatus 0) triggers the check in Update.
			g_lis_RoomMemeber[nPos].sURL = XML_DB.Get_Profile_URL(true, g_lis_RoomMemeber[nPos].nImagePicker, g_lis_RoomMemeber[nPos].nMod, 
			                                 g_lis_RoomMemeber[nPos].sGID, g_lis_RoomMemeber[nPos].strName, g_lis_RoomMemeber[nPos].sFBID, g_lis_RoomMemeber[nPos].sTTID);
			print("URL " + g_lis_RoomMemeber[nPos].sURL);
			if (g_lis_RoomMemeber[nPos].nPicStatus == 0)
			{
				g_b_ReqCheckLoadProfilePic 					= true;
			}
			if (XML_DB.g_GV_GameMode == 25 && BB.Length > 7)
				g_lis_RoomMemeber[nPos].nHost 			= int.Parse(BB[7]);

			if (nPos == 0 && XML_DB.g_GV_GameMode != 25)
			{
				g_lis_RoomMemeber[nPos].nHost = 1;
			}
		}

		if (nPos == 0 && XML_DB.g_GV_GameMode != 25)
		{
			g_lis_RoomMemeber[nPos].nHost = 1;
		}

		// A device already at stage 2 resends its full car setup so a newcomer sees it as ready.
		// Otherwise only the car index is sent.
		if (g_n_Stage == 2)
		{
			//if server said ready and some one coming in need fit them
			Send2All_Car_Set();
		}
		else
		{
			Send2All_MyCar();
		}
		g_b_ReqUpdate = true;
	}

	public static void NMsg_Code025(string strPlayer, string strA, string strB, string strC, string strD)
	{
		for (int a=0;a<g_lis_RoomMemeber.Count;a++)
		{
			// The seat is matched by the sender's ID, not by any field, so each player can only
			// update its own statistics.
			if (g_lis_RoomMemeber[a].bUse && g_lis_RoomMemeber[a].strUID == strPlayer)
			{
				g_lis_RoomMemeber[a].strStatistics = strB;
			}
		}
		g_b_ReqUpdate = true;
	}

	public static void NMsg_Code030(string strPlayer, string strA, string strB, string strC, string strD)
	{
		int nTrack = Int32.Parse(strB);
		if (nTrack >= 0 && nTrack < XML_DB.g_lis_Scene.Count)
		{
			g_n_Sel_Track = nTrack;
		}
		g_n_Laps = Int32.Parse(strC);
		g_b_ReqUpdate = true;
	}

	public static void NMsg_Code035(string strPlayer, string strA, string strB, string strC, string strD)
	{
		for (int a=0;a<g_lis_RoomMemeber.Count;a++)
		{
			// Only a seat still waiting (nStatus 0) takes the car and equipment and moves to ready
			// (1). A repeated "035" for an already ready seat is ignored.
			if (g_lis_RoomMemeber[a].bUse && g_lis_RoomMemeber[a].strUID == strB && g_lis_RoomMemeber[a].nStatus == 0 )
			{
				g_lis_RoomMemeber[a].nSelCar = Int32.Parse(strC);
				g_lis_RoomMemeber[a].strEquip = strD;
				g_lis_RoomMemeber[a].nStatus = 1;
				break;
			}
		}
		g_b_ReqUpdate = true;
	}

	public static void NMsg_Code036(string strPlayer, string strA, string strB, string strC, string strD)
	{
		g_str_Msg1 += strD + "\n";
		
		for (int a=0;a<g_lis_RoomMemeber.Count;a++)
		{
			if (g_lis_RoomMemeber[a].bUse && g_lis_RoomMemeber[a].strUID == strPlayer)
			{
				g_lis_RoomMemeber[a].nStatus = 0;
				break;
			}
		}
		g_b_ReqUpdate = true;
	}

	public static void NMsg_Code038(string strPlayer, string strA, string strB, string strC, string strD)
	{
		// Clears rank and score for all six seats. Ready seats move to in-battle (2), while
		// waiting seats stay at 0 and are not counted as racers.
		for (int a=0;a<g_lis_RoomMemeber.Count;a++)
		{
			g_lis_RoomMemeber[a].nRank 	= -1;
			g_lis_RoomMemeber[a].nScore	= 0;
		}
		for (int a=0;a<g_lis_RoomMemeber.Count;a++)
		{
			if (g_lis_RoomMemeber[a].bUse && g_lis_RoomMemeber[a].nStatus == 1)
			{
				g_lis_RoomMemeber[a].nStatus = 2;
			}
		}
		//====================
		if (g_n_Stage == 2)
		{
			g_n_OtherGameQuit = 0;
			g_n_Stage = 3; //normal otherside
			string _n_tmpLevel = XML_DB.g_lis_Scene[g_n_Sel_Track].strLoadScene; 
			XML_DB.g_n_Offline_Total ++;
			XML_DB.Q_DataSave();
			cdo_adv_work.Act_Hide_Banner();
			g_b_ReqLoadLevel = true;
		}
	}

	public static void NMsg_Code040(string strPlayer, string strA, string strB, string strC, string strD)
	{
		for (int a=0;a<g_lis_RoomMemeber.Count;a++)
		{
			if (g_lis_RoomMemeber[a].bUse && g_lis_RoomMemeber[a].strUID == strPlayer)
			{
				g_lis_RoomMemeber[a].nSelCar = Int32.Parse(strB);
				break;
			}
		}
		g_b_ReqUpdate = true;
	}

	public static void NMsg_Code050(string strPlayer, string strA, string strB, string strC, string strD)
	{
		for (int a=0;a<g_lis_RoomMemeber.Count;a++)
		{
			if (g_lis_RoomMemeber[a].bUse && g_lis_RoomMemeber[a].strUID == strPlayer)
			{
				int _n_Tmp = Int32.Parse(strB);
				// The sender's stage becomes its seat status minus one. For example, stage 2 gives
				// 1 (ready) and stage 1 gives 0 (waiting).
				g_lis_RoomMemeber[a].nStatus = _n_Tmp - 1; //0waiting, 1ready
				g_lis_RoomMemeber[a].nSelCar = Int32.Parse(strC);
			}
		}
		g_b_ReqUpdate = true;
	}

	public static void NMsg_Code060(string strPlayer, string strA, string strB, string strC, string strD)
	{
		g_n_CountDown = Int32.Parse(strB);
	}

	public static void NMsg_Code100(string strPlayer, string strA, string strB, string strC, string strD)
	{
		// Stages below 10 record that another player left the race (g_n_OtherGameQuit 2). In every
		// stage the sender's seat returns to waiting.
		if (g_n_Stage < 10)
		{
			g_n_OtherGameQuit = 2;
		}
		for (int a=0;a<g_lis_RoomMemeber.Count;a++)
		{
			if (g_lis_RoomMemeber[a].bUse && g_lis_RoomMemeber[a].strUID == strPlayer)
			{
				g_lis_RoomMemeber[a].nStatus = 0;
			}
		}
		g_b_ReqUpdate = true;
	}

	public static void NMsg_Code110(string strPlayer, string strA, string strB, string strC, string strD)
	{
		for (int a=0;a<g_lis_RoomMemeber.Count;a++)
		{
			if (g_lis_RoomMemeber[a].bUse && g_lis_RoomMemeber[a].strUID == strPlayer)
			{
				g_lis_RoomMemeber[a].nRank = Int32.Parse(strB);
				g_lis_RoomMemeber[a].nScore = Int32.Parse(strC);
			}
		}
	}

	//======================
	public static void NMsg_Car(int nSID, float fMT_Left, float fMT_Right, float fMT_RLeft, float fMT_RRight, int nCurGear, Vector3 v3Velocity, 
	                            string strPlayer, int nRoomPos, Vector3 v3Pos, Vector3 v3Forward, Quaternion quaRot, float fMotor, float fBoost, float fMaxSpeed, float fSteerAngle, int nMisOrient)
	{
		// Messages are dropped before the race starts, for out-of-range seats, and for seats
		// without a spawned car object and script.
		if (nRoomPos < 0 || nRoomPos >= g_lis_RoomMemeber.Count || g_n_BattleStart == 0) return;
		clsRoomMember member = g_lis_RoomMemeber[nRoomPos];
		if (!member.g_obj || !member.g_scp_RCar2) return;

		CarAI_CKIT car = member.g_scp_RCar2;
		car.gcomp_JCtrl.motorInput 					= fMotor;
		car.gcomp_JCtrl.g_f_TurboBoost 				= fBoost;
		car.gcomp_JCtrl.maxSpeed 					= fMaxSpeed;
		car.gcomp_JCtrl.Wheel_FL.steerAngle 		= fSteerAngle;
		car.gcomp_JCtrl.Wheel_FL.motorTorque 		= fMT_Left;
		car.gcomp_JCtrl.Wheel_FR.steerAngle 		= fSteerAngle;
		car.gcomp_JCtrl.Wheel_FR.motorTorque 		= fMT_Right;
		car.g_Script_Now_Missile.g_n_WeaponOritent 	= nMisOrient;
		car.gcomp_JCtrl.Wheel_RL.motorTorque 		= fMT_RLeft;
		car.gcomp_JCtrl.Wheel_RR.motorTorque 		= fMT_RRight;
		car.gcomp_JCtrl.CurrentGear 				= nCurGear;

		// Distance from the local copy to the reported position decides whether a correction blend
		// restarts.
		float fDist = Vector3.Magnitude(member.g_obj.transform.position - v3Pos);
		// Below 10 after the ×3 scale, that is speeds under about 3.33, the blend rate always
		// resets to 0.05.
		if (v3Velocity.magnitude * 3f < 10f)
		{
			car.g_f_LerpRate = 0.05f;
		}
		// After a finished blend, a drift over 1.5 units restarts it at 0.05. A finished blend
		// with small drift only copies velocity.
		if (fDist > 1.5f && car.g_f_LerpRate >= 1f)
		{
			car.rigidbody.velocity = v3Velocity;
			car.g_f_LerpRate = 0.05f;
		}
		else if (car.g_f_LerpRate >= 1f)
		{
			car.rigidbody.velocity = v3Velocity;
		}
		else
		{
			// Each message raises the rate by 0.1. Starting at 0.05, messages one to nine blend
			// position, rotation and velocity (rates 0.05–0.85). The tenth, at 0.95, snaps to the
			// reported values, and from the eleventh, at 1.05, only velocity is copied.
			if (car.g_f_LerpRate < 0.9f)
			{
				member.g_obj.transform.position = Vector3.Lerp(member.g_obj.transform.position, v3Pos, car.g_f_LerpRate);
				member.g_obj.transform.rotation = Quaternion.Lerp(member.g_obj.transform.rotation, quaRot, car.g_f_LerpRate);
				car.rigidbody.velocity = Vector3.Lerp(car.rigidbody.velocity, v3Velocity, car.g_f_LerpRate);
			}
			else
			{
				member.g_obj.transform.position = v3Pos;
				member.g_obj.transform.rotation = quaRot;
				car.rigidbody.velocity = v3Velocity;
			}
			car.g_f_LerpRate += 0.1f;
		}
	}

	public static void NMsg_Traps(int _Type, Vector3 v3pos, Quaternion qRot)
	{
		// Only stores the request in CreateTraps statics. The trap itself is created wherever
		// those values are read.
		CreateTraps.g_Net_nCreateType 	= _Type;
		CreateTraps.g_Net_v3_Pos 		= v3pos;
		CreateTraps.g_Net_qua_Rot 		= qRot;
	}

	public static void NMsg_WeaponShot(string strPlayer, int nRoomPos, int nType, Vector3 v3Pos, Quaternion quaRot, int nP0, int nP1, int nP2)
	{
		if (nRoomPos < 0 || nRoomPos >= g_lis_RoomMemeber.Count || g_n_BattleStart == 0) return;
		clsRoomMember member = g_lis_RoomMemeber[nRoomPos];
		if (!member.g_obj || !member.g_scp_RCar2) return;

		// Snaps the sender's car to its reported pose first, so the action starts from the same
		// place on every device.
		member.g_scp_RCar2.transform.position = v3Pos;
		member.g_scp_RCar2.transform.rotation = quaRot;
		member.g_scp_RCar2.Car_Touch_Ctrl(nType, nP0, nP1, nP2);
	}

	//======================
	[RPC]
	public void NetMsg_Traps(int _Type, Vector3 v3pos, Quaternion qRot)
	{
		NMsg_Traps(_Type, v3pos,  qRot);
	}
	
	[RPC]
	public void NetMsg_Shoot(string strPlayer, int nRoomPos, int nType, int nP0, int nP1, int nP2)
	{
	}
	
	[RPC]
	public void NetMsg_WeaponShot(string strPlayer, int nRoomPos, int nType, Vector3 v3Pos, Quaternion quaRot, int nP0, int nP1, int nP2)
	{
		NMsg_WeaponShot(strPlayer, nRoomPos, nType, v3Pos, quaRot, nP0, nP1, nP2);
	}
	
	[RPC]
	public void NetMsg_Car(int nSID, float fMT_Left, float fMT_Right, float fMT_RLeft, float fMT_RRight, int nCurGear, Vector3 v3Velocity, 
	                            string strPlayer, int nRoomPos, Vector3 v3Pos, Vector3 v3Forward, Quaternion quaRot, float fMotor, float fBoost, float fMaxSpeed, float fSteerAngle, int nMisOrient)
	{
		NMsg_Car(nSID, fMT_Left, fMT_Right, fMT_RLeft, fMT_RRight, nCurGear, v3Velocity, 
		         strPlayer, nRoomPos, v3Pos, v3Forward, quaRot, fMotor, fBoost, fMaxSpeed, fSteerAngle, nMisOrient);
	}

	// RPC~~~~~~~~~~~~~
	[RPC]
	public void NetMsg2(string strPlayer, string strA, string strB, string strC, string strD)
	{
		// Routes by the code string. The lobby uses both three-digit and two-digit codes ("40",
		// "50", "60"), and a code not listed here is ignored.
		switch (strA)
		{
		case "000": 	NMsg_Code000(strPlayer, strA, strB, strC, strD); 	break;
		case "010": 	NMsg_Code010(strPlayer, strA, strB, strC, strD); 	break;
		case "012": 	NMsg_Code012(strPlayer, strA, strB, strC, strD); 	break;
		case "011": 	NMsg_Code011(strPlayer, strA, strB, strC, strD); 	break;
		case "020": 	NMsg_Code020(strPlayer, strA, strB, strC, strD); 	break;
		case "025": 	NMsg_Code025(strPlayer, strA, strB, strC, strD); 	break;
		case "030": 	NMsg_Code030(strPlayer, strA, strB, strC, strD); 	break;
		case "035": 	NMsg_Code035(strPlayer, strA, strB, strC, strD); 	break;
		case "036": 	NMsg_Code036(strPlayer, strA, strB, strC, strD); 	break;
		case "038": 	NMsg_Code038(strPlayer, strA, strB, strC, strD); 	break;
		case "40": 		NMsg_Code040(strPlayer, strA, strB, strC, strD); 	break;
		case "50": 		NMsg_Code050(strPlayer, strA, strB, strC, strD); 	break;
		case "60": 		NMsg_Code060(strPlayer, strA, strB, strC, strD); 	break;
		case "100": 	NMsg_Code100(strPlayer, strA, strB, strC, strD); 	break;
		case "110": 	NMsg_Code110(strPlayer, strA, strB, strC, strD); 	break;
		}
	}
}
