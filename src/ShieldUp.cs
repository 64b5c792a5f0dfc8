using UnityEngine;

// Shield bubble of a car: hidden until CarAI_CKIT raises the shield.
public class ShieldUp : MonoBehaviour {
	void Awake()
	{
		SetVisible(false);
	}

	public void SetVisible(bool _bShow)
	{
		foreach (Renderer rd in GetComponentsInChildren<Renderer>())
			rd.enabled		=	_bShow;
	}
}
