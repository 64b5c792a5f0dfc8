/*
 * Loads track waypoints from an XML resource at scene start and publishes them through static
 * fields. Start copies the inspector's scene ID and file name into statics, then rebuilds
 * lis_WayPoint from each WAYPOINT element's centre, left and right points. In game mode 3 it also
 * sums the closed centre-line length into g_fLen_Track. It sets g_bLoad_Done last, so readers can
 * wait on that flag.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using dtecdb;
using ixnoVik_DB;

public class gDat_Battle : MonoBehaviour
{	
	// Use this for initialization
	
	public int g_nSceneID;
	public string g_strWPFile;
	
	
	public static int g_s_nSceneID = 0;
	public static float g_fLen_Track = 0.0f;
	
	
	public static string g_st_stWPFileName;
	
	public static bool g_bLoad_Done = false;
	
	public static List<GameObject> g_lis_gameobj;
	
	public static bool g_b_init = false;
	

	
	public class clsWayPoint
	{
		public Vector3 v3Centre;
		public Vector3 v3Left;
		public Vector3 v3Right;
		
		public Vector3 v3Left_Dir;
		public Vector3 v3Right_Dir;
		
		public float fLen_Left;
		public float fLen_Right;
	}	
	public static List<clsWayPoint> lis_WayPoint;
	
	public static int ntest = 0;
	void Start ()
	{
		
		g_s_nSceneID = g_nSceneID;
		g_st_stWPFileName = g_strWPFile;

		// Each load replaces the waypoint list, and g_fLen_Track is reset before the track is
		// measured.
		lis_WayPoint = new List<clsWayPoint>();
		
		
		if(g_b_init == false) {
			
			// The GameObject list is created once per run but cleared on every load.
			g_lis_gameobj = new List<GameObject>();
			g_b_init = true;
		}
		g_lis_gameobj.Clear();
		
		TextAsset xmlAsset;
		
		// The resource must exist under xml/; if it is missing, xmlAsset is null and ToString
		// throws.
		xmlAsset = (TextAsset)Resources.Load("xml/" + g_strWPFile, typeof(TextAsset));
		
		string data = xmlAsset.ToString();
		
		XMLInStream stream = new XMLInStream(data);
		
		stream.List("WAYPOINT", entryStream => {
		    int ID;
		    float fx0, fy0, fz0;
		    float fx1, fy1, fz1;
		    float fx2, fy2, fz2;
		
		    
		    entryStream
		        .Attribute("ID", out ID)
		        .Attribute("x0", out fx0)
		        .Attribute("y0", out fy0)
		        .Attribute("z0", out fz0)
		        .Attribute("x1", out fx1)
		        .Attribute("y1", out fy1)
		        .Attribute("z1", out fz1)
		        .Attribute("x2", out fx2)
		        .Attribute("y2", out fy2)
		        .Attribute("z2", out fz2);
		    
		    clsWayPoint WP = new clsWayPoint();
		    WP.v3Centre.x = fx0;
		    WP.v3Centre.y = fy0;
		    WP.v3Centre.z = fz0;
			WP.v3Left.x = fx1;
		    WP.v3Left.y = fy1;
		    WP.v3Left.z = fz1;
		    WP.v3Right.x = fx2;
		    WP.v3Right.y = fy2;
		    WP.v3Right.z = fz2;
		    
		    // v3Right_Dir is built from the left point (x1..z1) and v3Left_Dir from the right
		    // point (x2..z2). Each is one fifth of the offset from the centre, so a left point 10
		    // units away gives fLen_Right 2.
		    WP.v3Right_Dir = (WP.v3Left - WP.v3Centre) / 5;
		    WP.fLen_Right = Vector3.Magnitude(WP.v3Right_Dir);
		    
		    WP.v3Left_Dir = (WP.v3Right - WP.v3Centre) / 5;
		    WP.fLen_Left = Vector3.Magnitude(WP.v3Left_Dir);
		    
		    
		    lis_WayPoint.Add(WP);
		});
		
		if(XML_DB.g_GV_GameMode == 3)
		{
			g_fLen_Track = 0.0f;
			int n0 = 0;
			// Sums the distances between consecutive centres, then adds the closing segment from
			// the last centre back to the first. For example, centres (0,0,0), (3,0,0) and (3,4,0)
			// give 3 + 4 + 5 = 12. An empty waypoint list makes index 0 throw.
			for(;n0 < lis_WayPoint.Count - 1;n0++)
			{
				Vector3 v3Dist = lis_WayPoint[n0].v3Centre - lis_WayPoint[n0 + 1].v3Centre;
				g_fLen_Track += v3Dist.magnitude;
			}
			n0 = lis_WayPoint.Count - 1;
			Vector3 v3Dist2 = lis_WayPoint[0].v3Centre - lis_WayPoint[n0].v3Centre;
			g_fLen_Track += v3Dist2.magnitude;
		}
		// This flag is set in every game mode, not only mode 3.
		g_bLoad_Done = true;
	}
	
}
