using UnityEngine;

public class wd_adv : MonoBehaviour {
	public iGUICode_World g_igui_wd;
}
