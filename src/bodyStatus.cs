/*
 * Enables the renderer only when the given model ID equals g_nStatus_ID, and disables it
 * otherwise.
 */
using UnityEngine;

public class bodyStatus : MonoBehaviour {
	public int g_nStatus_ID;
	
	public void BodyShow(int _ModelID)
	{
		if (_ModelID == g_nStatus_ID) {
			renderer.enabled = true;
			return;
		}
		
		renderer.enabled = false;
		
	}
}
