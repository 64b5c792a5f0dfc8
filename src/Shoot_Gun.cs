using UnityEngine;
using System;

// One gun model (level g_nModel_ID, left or right side) under a car: shows itself for its level and fires
// bullets with the stats of weapon detail (2, 0, level): flags_flags_flags_speed_range_power.
public class Shoot_Gun : MonoBehaviour {
	public int			g_nModel_ID			=	0;						//	gun level of this model
	public int			g_nGunPosSide		=	0;						//	0:left 1:right

	GameObject			gobj_Bullet;

	public void BodyShow(int _ModelID)
	{
		foreach (Renderer rd in GetComponentsInChildren<Renderer>())
			rd.enabled		=	_ModelID == g_nModel_ID;
	}

	public void Fire_Start(int _Side, int _GunWd)
	{
		Fire_Start(_Side, 0, _GunWd);
	}

	public void Fire_Start(int _Side, int _nPara0, int _GunWd)				//	_nPara0 0:main gun 1:second (sky) gun
	{
		if(_GunWd != g_nModel_ID)	return;

		int		nSpeed		=	300;
		float	fRange		=	200.0f;
		int		nPower		=	-1;
		string[] t			=	XML_DB.Get_WeaponDetail_Content(2, 0, _GunWd).Split('_');

		if(t.Length >= 6)
		{
			nSpeed			=	(int)float.Parse(t[3]);
			fRange			=	float.Parse(t[4]);
			nPower			=	(int)float.Parse(t[5]);
		}

		Vector3		v3Dir	=	transform.forward;
		GameObject	gobj	=	Find_Target(transform.position, v3Dir, Owner_Tag(transform), _nPara0 == 1, fRange);

		Fire_Bullet(ref gobj_Bullet, transform.position + v3Dir * 2.0f, v3Dir, nSpeed, nPower, gobj);
	}

	//	bullet prefab "PreFabWeap/Bullet_0": bullet, Rigidbody and Renderer on its root
	internal static void Fire_Bullet(ref GameObject gobj_Prefab, Vector3 v3Pos, Vector3 v3Dir, int nSpeed, int nPower, GameObject gobj_Target)
	{
		if(!gobj_Prefab)	gobj_Prefab	=	Resources.Load("PreFabWeap/Bullet_0", typeof(GameObject)) as GameObject;

		Vector3		v3Look	=	v3Dir;
		v3Look.y			=	0.0f;
		GameObject	gobj	=	(GameObject)Instantiate(gobj_Prefab, v3Pos, Quaternion.Euler(0.0f, (float)(Math.Atan2(v3Look.x, v3Look.z) * 180.0 / Math.PI), 0.0f));
		gobj.name			=	"Bullet";										//	CarAI_CKIT knows bullets by name

		bullet		scp		=	gobj.GetComponent<bullet>();
		if(nPower >= 0)		scp.g_nDestoryPower	=	nPower;
		scp.g_v3InitDir		=	v3Dir;
		scp.g_obj_Target	=	gobj_Target;
		gobj.rigidbody.velocity	=	v3Dir * nSpeed;
	}

	//	"ID<line>_" of the car this object belongs to (car names end with it)
	internal static string Owner_Tag(Transform tr)
	{
		while(tr.parent)	tr	=	tr.parent;

		int		n			=	tr.name.LastIndexOf("ID");
		return n < 0 ? "#" : tr.name.Substring(n);
	}

	//	nearest car (or helicopter when bSky) ahead within range, not of the owner
	internal static GameObject Find_Target(Vector3 v3Pos, Vector3 v3Dir, string strOwner, bool bSky, float fRange)
	{
		GameObject	gobj_Best	=	null;
		float		fBest		=	fRange;
		GameObject[] arr;

		if(bSky)	arr		=	Array.ConvertAll(FindObjectsOfType(typeof(GameObject)), o => (GameObject)o);
		else		arr		=	GameObject.FindGameObjectsWithTag("cars");

		foreach (GameObject obj in arr)
		{
			if(bSky && !obj.name.Contains("Heli_"))		continue;
			if(obj.name.EndsWith(strOwner))				continue;

			float	fMag	=	Vector3.Magnitude(obj.transform.position - v3Pos);
			if(fMag < fBest && Vector3.Angle(v3Dir, obj.transform.position - v3Pos) < 45.0f)
			{
				fBest		=	fMag;
				gobj_Best	=	obj;
			}
		}
		return gobj_Best;
	}
}
