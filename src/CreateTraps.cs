using UnityEngine;
using System.Collections.Generic;

// Track traps of the race scene: while allowed, a trap is placed some waypoints ahead of the player every
// few seconds (sent to everyone by the room host in network games), and every trap that arrives in the
// g_Net_* mailbox is built from prefab "PreFabWeap/Traps_<type>".
public class CreateTraps : MonoBehaviour {
	public static bool			g_b_Allow				=	false;
	public static int			g_n_Player_Rech_Block	=	0;			//	last waypoint reached by the player
	public static int			g_Net_nCreateType		=	-1;			//	-1 empty, else the trap type to build
	public static Vector3		g_Net_v3_Pos			=	Vector3.zero;
	public static Quaternion	g_Net_qua_Rot			=	Quaternion.identity;

	const float					INTERVAL				=	10.0f;		//	seconds between traps
	const int					BLOCKS_AHEAD			=	4;
	const int					MAX_TRAPS				=	5;

	float						g_fTime					=	0.0f;
	List<GameObject>			g_lis_Traps				=	new List<GameObject>();

	void Start()
	{
		g_Net_nCreateType		=	-1;
		g_n_Player_Rech_Block	=	0;
	}

	void Update()
	{
		if(g_b_Allow)	Spawn_Update();

		if(g_Net_nCreateType < 0)	return;

		GameObject	gobj_Prefab	=	Resources.Load("PreFabWeap/Traps_" + g_Net_nCreateType, typeof(GameObject)) as GameObject;
		g_Net_nCreateType		=	-1;
		if(!gobj_Prefab)	return;

		GameObject	gobj		=	(GameObject)Instantiate(gobj_Prefab, g_Net_v3_Pos, g_Net_qua_Rot);
		gobj.name				=	"traps";								//	cars and missiles know traps by name
		g_lis_Traps.Add(gobj);

		if(g_lis_Traps.Count > MAX_TRAPS)
		{
			Destroy(g_lis_Traps[0]);
			g_lis_Traps.RemoveAt(0);
		}
	}

	void Spawn_Update()
	{
		g_fTime					+=	Time.deltaTime;
		if(g_fTime < INTERVAL)	return;
		g_fTime					=	0.0f;

		List<gDat_Battle.clsWayPoint>	lis	=	gDat_Battle.lis_WayPoint;
		if(lis == null || lis.Count < 2)	return;

		int			n			=	(g_n_Player_Rech_Block + BLOCKS_AHEAD) % lis.Count;
		Vector3		v3Pos		=	Vector3.Lerp(lis[n].v3Left, lis[n].v3Right, Random.Range(0.2f, 0.8f));
		Vector3		v3Dir		=	lis[(n + 1) % lis.Count].v3Centre - lis[n].v3Centre;
		Quaternion	qRot		=	Quaternion.Euler(0.0f, (float)System.Math.Atan2(v3Dir.x, v3Dir.z) * 57.29578f, 0.0f);
		int			nType		=	0;

		if(XML_DB.g_GV_GameMode == 15 || XML_DB.g_GV_GameMode == 20 || XML_DB.g_GV_GameMode == 25)
		{
			if(NetCoreWork.g_n_ChatRoomSeqID == 0)	NetCoreWork.Send2O_Traps(nType, v3Pos, qRot);	//	the host places them for all
		}
		else
			NetCoreWork.NMsg_Traps(nType, v3Pos, qRot);
	}
}
