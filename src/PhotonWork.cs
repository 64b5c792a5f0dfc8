/*
 * Relays multiplayer game state between players in a Photon room. The static Send methods push car
 * telemetry, shots, traps and coded string messages through one shared PhotonView. On each
 * receiving client, the matching [PunRPC] handlers pass the arguments to NetCoreWork. The Send
 * methods rely on Start having stored that view, and calling them earlier throws a
 * NullReferenceException. Separately, Update loads a scene about one second after a load is
 * requested.
 */
using UnityEngine;

public class PhotonWork : MonoBehaviour {
	public static string g_str_Msg0 = "";
	public static string g_str_Msg1 = "";
	/// <summary>
	/// Static so the static Send methods can reach it without an instance; if several instances run
	/// Start, the last one to do so supplies the view.
	/// </summary>
	static PhotonView pphotonView;

	/// <summary>
	/// While true, Update adds frame time to g_f_Time2LoadLevel until the one-second delay passes.
	/// </summary>
	bool g_b_ReqLoadLevel = false;
	float g_f_Time2LoadLevel = 0;
	public static int g_n_BattleStart = 0;
	// Use this for initialization
	void Start () {
		// Set back to zero each time an instance starts, because static fields keep their values
		// across scene loads.
		g_n_BattleStart = 0;
		pphotonView = GetComponent<PhotonView>();
	}
	
	// Update is called once per frame
	void Update () {
		if(g_b_ReqLoadLevel) {
			g_f_Time2LoadLevel+=Time.deltaTime;
			// At 60 fps each frame adds about 0.0167, so the load fires on roughly the 61st frame,
			// since the total must exceed 1. Both fields are reset first so the load happens only
			// once per request.
			if(g_f_Time2LoadLevel > 1f) {
				g_f_Time2LoadLevel = 0;
				g_b_ReqLoadLevel = false;
				// The scene comes from the selected track index into the XML_DB scene list; an
				// index outside the list throws before any load.
				string strMapName = XML_DB.g_lis_Scene[NetCoreWork.g_n_Sel_Track].strLoadScene;
				print("load scene " + strMapName);
				Application.LoadLevel(strMapName);
			}
		}
	}

	static public void Send2O_CarInfo(int nSID,
	                                  float fMT_Left, 
	                                  float fMT_Right, 
	                                  float fMT_RLeft,
	                                  float fMT_RRight,
	                                  int nCurGear, 
	                                  Vector3 v3Velocity, 
	                                  Vector3 v3P,
	                                  Vector3 v3F,
	                                  Quaternion qRot,
	                                  float fMotor,
	                                  float fBoost,
	                                  float fMaxSpeed,
	                                  float fSteerAngle,
	                                  int nMisOrient)
	{
		// The argument order must match NetMsg_Car's parameters exactly: the player ID and room
		// sequence come after the velocity, not at the start. Sent to Others only, so the sending
		// client never applies its own car state.
		pphotonView.RPC("NetMsg_Car", PhotonTargets.Others, 
		                nSID,
		                fMT_Left,
		                fMT_Right, 
		                fMT_RLeft,
		                fMT_RRight,
		                nCurGear,
		                v3Velocity,
		                NetCoreWork.g_str_PlayerID, 
		                NetCoreWork.g_n_ChatRoomSeqID,
		                v3P,
		                v3F,
		                qRot,
		                fMotor,
		                fBoost,
		                fMaxSpeed,
		                fSteerAngle,
		                nMisOrient
		                );
	}

	static public void Send2O_CarShoot(int nType,
	                                   int _P0, 
	                                   int _P1, 
	                                   int _P2)
	{
		// Unlike the car message, the player ID and room sequence lead the arguments here,
		// matching NetMsg_Shoot.
		pphotonView.RPC("NetMsg_Shoot", PhotonTargets.Others, 
		                NetCoreWork.g_str_PlayerID, 
		                NetCoreWork.g_n_ChatRoomSeqID,
		                nType,
		                _P0,
		                _P1,
		                _P2
		                );
	}

	static public void Send2O_WeaponShot(
		int nType, 
		Vector3 v3Pos, 
		Quaternion quaRot,
		int _P0,
		int _P1,
		int _P2
		)
	{
		pphotonView.RPC("NetMsg_WeaponShot", PhotonTargets.Others, 
		                NetCoreWork.g_str_PlayerID, 
		                NetCoreWork.g_n_ChatRoomSeqID,
		                nType,
		                v3Pos,
		                quaRot,
		                _P0,
		                _P1,
		                _P2
		                );
	}

	static public void Send2O_Traps(int nType,
	                                Vector3 v3Pos,
	                                Quaternion quaRot)
	{
		// Sent to All, so the sender also receives it and places the trap through NMsg_Traps just
		// like the other players.
		pphotonView.RPC("NetMsg_Traps", PhotonTargets.All, 
		                nType,
		                v3Pos,
		                quaRot
		                );
	}


	static public void Send(int nMode, string sA, string sB, string sC, string sD) {

		// Mode 0 also delivers the message back to the sender; any other value reaches only the
		// other players.
		if(nMode == 0) {
			pphotonView.RPC("NetMsg2", PhotonTargets.All, 
			                NetCoreWork.g_str_PlayerID,
			                sA, sB, sC, sD);
		}
		else {
			pphotonView.RPC("NetMsg2", PhotonTargets.Others, 
			                NetCoreWork.g_str_PlayerID,
			                sA, sB, sC, sD );
		}
	}

	[PunRPC]
	public void NetMsg_Traps(int _Type,
	                  Vector3 v3pos,
	                  Quaternion qRot
	                  )
	{
		NetCoreWork.NMsg_Traps(_Type, v3pos, qRot);
	}


	[PunRPC]
	public void NetMsg_Shoot(
	          string strPlayer,
	          int nRoomPos,
	          int nType,
		      int nP0,
		      int nP1,
		      int nP2
	          )
	{
	}

	[PunRPC]
	public void NetMsg_WeaponShot(
	          string strPlayer,
	          int nRoomPos,
	          int nType,
	          Vector3 v3Pos,
	          Quaternion quaRot,
	          int nP0,
	          int nP1,
	          int nP2
	          )
	{
		// Passes the sender's ID and room sequence along so NetCoreWork can tell which player
		// fired.
		NetCoreWork.NMsg_WeaponShot(strPlayer, nRoomPos, nType, v3Pos, quaRot, nP0, nP1, nP2);
	}


	[PunRPC]
	public void NetMsg_Car(
		  int nSID,
		  float fMT_Left, 
		  float fMT_Right, 
		  float fMT_RLeft,
		  float fMT_RRight,
		  int nCurGear, 
		  Vector3 v3Velocity, 
	      string strPlayer,
	      int nRoomPos,
		  Vector3 v3Pos,
		  Vector3 v3Forward,
		  Quaternion quaRot,
		  float fMotor,
		  float fBoost,
		  float fMaxSpeed,
		  float fSteerAngle,
		  int nMisOrient
	      )
	{
		
		NetCoreWork.NMsg_Car(nSID, 
		                     fMT_Left, 
		                     fMT_Right, 
		                     fMT_RLeft, 
		                     fMT_RRight, 
		                     nCurGear, 
		                     v3Velocity, 
		                     strPlayer, 
		                     nRoomPos, 
		                     v3Pos,
		                     v3Forward,
		                     quaRot,
		                     fMotor,
		                     fBoost,
		                     fMaxSpeed,
		                     fSteerAngle,
		                     nMisOrient
		                     );


	}

	[PunRPC]
	public void NetMsg2(string strPlayer,
		     string strA,
	         string strB,
	         string strC,
	         string strD
	         ) {

		// strA is both the routing code and an argument passed on to the handler. Codes must match
		// exactly as strings, so senders must use "40", "50" and "60" without a leading zero. Any
		// other code is silently ignored.
		switch(strA) {
		case "000": NetCoreWork.NMsg_Code000(strPlayer, strA, strB, strC, strD); break;
		
		case "010": NetCoreWork.NMsg_Code010(strPlayer, strA, strB, strC, strD); break;
		case "012": NetCoreWork.NMsg_Code012(strPlayer, strA, strB, strC, strD); break;
		case "011": NetCoreWork.NMsg_Code011(strPlayer, strA, strB, strC, strD); break;
		case "020": NetCoreWork.NMsg_Code020(strPlayer, strA, strB, strC, strD); break;

		case "025": NetCoreWork.NMsg_Code025(strPlayer, strA, strB, strC, strD); break;
		case "030": NetCoreWork.NMsg_Code030(strPlayer, strA, strB, strC, strD); break;
		case "035": NetCoreWork.NMsg_Code035(strPlayer, strA, strB, strC, strD); break;
		case "036": NetCoreWork.NMsg_Code036(strPlayer, strA, strB, strC, strD); break;
		case "038": NetCoreWork.NMsg_Code038(strPlayer, strA, strB, strC, strD); break;
		case "40": NetCoreWork.NMsg_Code040(strPlayer, strA, strB, strC, strD); break;
		case "50": NetCoreWork.NMsg_Code050(strPlayer, strA, strB, strC, strD); break;
		case "60": NetCoreWork.NMsg_Code060(strPlayer, strA, strB, strC, strD); break;

		case "100": NetCoreWork.NMsg_Code100(strPlayer, strA, strB, strC, strD); break;
		case "110": NetCoreWork.NMsg_Code110(strPlayer, strA, strB, strC, strD); break;
		}
	}
}
