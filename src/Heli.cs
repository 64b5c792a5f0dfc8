using UnityEngine;

// Helicopter strike (prefab "PreFabWeap/Heli_0"): flies along the track waypoints from the owner's last
// waypoint, shoots bullets at other cars below and leaves after its flight; a missile brings it down.
public class Heli : MonoBehaviour {
	const float			SPEED				=	60.0f;
	const float			FLIGHT_TIME			=	20.0f;
	const float			SHOT_TIME			=	0.5f;

	int					g_nWayPoint			=	0;
	int					g_nPower			=	10;
	float				g_fHeight			=	20.0f;
	float				g_fTime				=	0.0f;
	float				g_fShotTime			=	0.0f;
	string				g_strOwner			=	"#";
	bool				g_bRun				=	false;
	GameObject			gobj_Bullet;

	//	nType <10 ground strike (low, stronger), >=10 sky; nLine: owner car line
	public void Create(int nType, int nStartWayPoint, int nLine)
	{
		g_nWayPoint			=	nStartWayPoint < 0 ? 0 : nStartWayPoint;				//	the waypoint ahead of the owner
		g_strOwner			=	"ID" + nLine + "_";
		g_fHeight			=	nType < 10 ? 10.0f : 20.0f;

		string[] t			=	XML_DB.Get_WeaponDetail_Content(2, 0, 0).Split('_');
		if(t.Length >= 6)	g_nPower	=	(int)float.Parse(t[5]);
		if(nType < 10)		g_nPower	*=	2;

		g_bRun				=	true;
	}

	void Update()
	{
		if(!g_bRun || gDat_Battle.lis_WayPoint == null || gDat_Battle.lis_WayPoint.Count == 0)	return;

		g_fTime				+=	Time.deltaTime;
		if(g_fTime > FLIGHT_TIME)
		{
			g_bRun			=	false;
			Destroy(gameObject);
			return;
		}

		//	fly to the next waypoint
		g_nWayPoint			%=	gDat_Battle.lis_WayPoint.Count;
		Vector3	v3Target	=	gDat_Battle.lis_WayPoint[g_nWayPoint].v3Centre + Vector3.up * g_fHeight;
		Vector3	v3Diff		=	v3Target - transform.position;
		float	fStep		=	SPEED * Time.deltaTime;

		if(v3Diff.magnitude <= fStep)
		{
			transform.position	=	v3Target;
			g_nWayPoint++;
		}
		else
		{
			transform.position	=	transform.position + Vector3.Normalize(v3Diff) * fStep;
			transform.LookAt(v3Target);
		}

		//	shoot at the nearest other car
		g_fShotTime			+=	Time.deltaTime;
		if(g_fShotTime < SHOT_TIME)	return;
		g_fShotTime			=	0.0f;

		GameObject	gobj_Car	=	null;
		float		fBest		=	80.0f;
		foreach (GameObject obj in GameObject.FindGameObjectsWithTag("cars"))
		{
			float	fMag	=	Vector3.Magnitude(obj.transform.position - transform.position);
			if(!obj.name.EndsWith(g_strOwner) && fMag < fBest)
			{
				fBest		=	fMag;
				gobj_Car	=	obj;
			}
		}
		if(gobj_Car)
			Shoot_Gun.Fire_Bullet(ref gobj_Bullet, transform.position - Vector3.up * 2.0f, Vector3.Normalize(gobj_Car.transform.position - transform.position), 300, g_nPower, gobj_Car);
	}

	void OnCollisionEnter(Collision collision)
	{
		if(collision.gameObject && collision.gameObject.name.Contains("Missile"))	Destroy(gameObject);
	}
}
