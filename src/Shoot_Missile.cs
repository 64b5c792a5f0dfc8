using UnityEngine;
using System;

// One missile launcher model (level g_nModel_ID) under a car: shows itself for its level, keeps the six
// rocket levels and fires Missile prefabs with the stats of weapon detail (1, family*2+variant, level):
// speed_distance_power.
public class Shoot_Missile : MonoBehaviour {
	public int			g_nModel_ID			=	0;						//	launcher level of this model
	public int			g_n_WeaponOritent	=	0;						//	camera view: 0-2 front, 10-12 rear

	int[]				g_nRocket_Lv		=	new int[6];				//	SRKM G/S, LRKM G/S, AMM G/S
	GameObject			gobj_Missile;

	public void BodyShow(int _Launcher)
	{
		foreach (Renderer rd in GetComponentsInChildren<Renderer>())
			rd.enabled		=	_Launcher == g_nModel_ID;
	}

	public void BodyShow(int _Launcher, int _SrkmG, int _SrkmS, int _LrkmG, int _LrkmS, int _AmmG, int _AmmS)
	{
		BodyShow(_Launcher);
		g_nRocket_Lv		=	new int[] { _SrkmG, _SrkmS, _LrkmG, _LrkmS, _AmmG, _AmmS };
	}

	//	_Dir 0 front-ground, 1 front-sky, 2 rear-sky, 3 rear-ground; _Variant 0 ground, 1 sky;
	//	_Family 0 SRAM, 1 LRCM, 2 AMM; _Line 0 player, 1-6 cpu
	public void Fire_Start(int _LaunchWd, int _Dir, int _Variant, int _Family, int _Line)
	{
		if(_LaunchWd != g_nModel_ID)	return;
		if(!gobj_Missile)	gobj_Missile	=	Resources.Load("PreFabWeap/Missile_0", typeof(GameObject)) as GameObject;

		int			nKind	=	Math.Clamp(_Family * 2 + _Variant, 0, 5);
		bool		bSky	=	_Variant == 1;
		bool		bRear	=	_Dir >= 2 || g_n_WeaponOritent >= 10;

		Vector3		v3Rot	=	transform.eulerAngles;
		v3Rot.x				=	bSky ? -15.0f : 0.0f;
		v3Rot.y				+=	bRear ? 180.0f : 0.0f;
		v3Rot.z				=	0.0f;
		Quaternion	qRot	=	Quaternion.Euler(v3Rot);
		Vector3		v3Fwd	=	qRot * Vector3.forward;

		GameObject	gobj	=	(GameObject)Instantiate(gobj_Missile, transform.position + Vector3.up + v3Fwd * 3.0f, qRot);
		gobj.name			=	"Missile";										//	CarAI_CKIT knows missiles by name

		Missile		scp		=	gobj.GetComponent<Missile>();
		scp.g_n_MisType		=	_Family;
		scp.g_b_Sky_Missile	=	bSky;

		string[]	t		=	XML_DB.Get_WeaponDetail_Content(1, nKind, g_nRocket_Lv[nKind]).Split('_');
		if(t.Length >= 3)
		{
			scp.g_nSpeed		=	(int)float.Parse(t[0]);
			scp.g_nDistance		=	(int)float.Parse(t[1]);
			scp.g_nDestoryPower	=	(int)float.Parse(t[2]);
		}
		gobj.rigidbody.velocity	=	v3Fwd * scp.g_nSpeed;
	}
}
