using UnityEngine;

// A dropped mine: CarAI_CKIT reads its power on collision; it goes off when a car or a missile hits it.
public class Mine : MonoBehaviour {
	public int			g_nDestoryPower		=	100;

	void OnCollisionEnter(Collision collision)
	{
		if(!collision.gameObject)	return;

		if(collision.gameObject.tag == "cars" || collision.gameObject.name.Contains("Missile"))
			Destroy(gameObject);
	}
}
