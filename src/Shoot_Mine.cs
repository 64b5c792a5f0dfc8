using UnityEngine;

// Mine dropper under a car: keeps the mine level and drops Mine prefabs behind the car with the power of
// weapon detail (3, 0, level).
public class Shoot_Mine : MonoBehaviour {
	int					g_nMine_Lv			=	0;
	GameObject			gobj_Mine;

	public void BodyShow(int _MineWd)
	{
		g_nMine_Lv			=	_MineWd;
	}

	public void Fire_Start()
	{
		if(!gobj_Mine)	gobj_Mine	=	Resources.Load("PreFabWeap/Mine_0", typeof(GameObject)) as GameObject;

		Vector3		v3Back	=	-transform.forward;
		v3Back.y			=	0.0f;

		GameObject	gobj	=	(GameObject)Instantiate(gobj_Mine, transform.position + Vector3.Normalize(v3Back) * 4.0f, Quaternion.Euler(0.0f, transform.eulerAngles.y, 0.0f));
		gobj.name			=	"Mine";											//	CarAI_CKIT and Missile know mines by name

		string		s		=	XML_DB.Get_WeaponDetail_Content(3, 0, g_nMine_Lv);
		float		fPower;
		if(float.TryParse(s, out fPower))	gobj.GetComponent<Mine>().g_nDestoryPower	=	(int)fPower;
	}
}
