/*
 * Places the camera in LateUpdate, after the target has moved, using the view mode in
 * XML_DB.g_nSet_View. Chase modes smooth the yaw toward the target's yaw, or toward a mirrored
 * yaw. In-car modes sit just ahead of the target. Nothing moves until a target is assigned and the
 * static g_b_RunAllow is true; Start resets g_b_RunAllow to false. On the first LateUpdate, InitG
 * sets the far clip plane and the fog once from the saved settings.
 */
using UnityEngine;

public class camfollow : MonoBehaviour {

	public Transform target;
	public float targetHeight = 5.5f;
	public float targetLookAtHeight = 1.5f;
	/// <summary>
	/// distance and CamFOV are static, so every camfollow instance shares them, and LateUpdate
	/// applies CamFOV each frame.
	/// </summary>
	public static float distance = 12f;
	public static float CamFOV = 60.0f;
	private float x;
	private float y;
	public static Vector3 g_v3camPos;
	public static Vector3 g_v3camLookAt;
	private int g_nSet_SW_fog;
	private int g_nSet_viewrange;
	// Use this for initialization
	void Start ()
	{
		g_b_RunAllow = false;
		CamFOV = 45;
		x = transform.eulerAngles.x;
		y = transform.eulerAngles.y;
	}
	private Vector3 g_v3LastForward;
	
	int g_nViewType;
	void LateUpdate()
	{
		// InitG runs before the target check, so clip and fog settings apply even while there is
		// no target.
		InitG();
		if (target == null) {
			return;
		}
		
		if (g_b_RunAllow == false) {
			return;
		}
		
		camera.fieldOfView = CamFOV ;
		//1 이인칭
		if (XML_DB.g_nSet_View == 0) {
			// A lerp factor of 0.2 moves the yaw a fifth of the remaining angle each frame. For
			// example, from 0 toward 100 degrees the first step lands at 20.
			y = Mathf.LerpAngle (transform.eulerAngles.y, target.eulerAngles.y, 0.2f);
			transform.rotation = Quaternion.Euler(x, y, 0);
			// With distance 12 and targetHeight 5.5, the camera sits 6 units back along its yaw
			// and 2.75 above the target.
			transform.position = target.position - (transform.rotation * Vector3.forward * distance /2 + new Vector3(0, -targetHeight/2, 0));
			
			camera.nearClipPlane = 1;
		}
		//3 차내 시점 차방향
		else if (XML_DB.g_nSet_View == 1) {
			// Blends the current and target forward halfway to smooth turns. The camera sits 1
			// unit along that blend and 0.8 units up, looking further along it.
			Vector3 v3 = Vector3.Lerp(transform.forward, target.forward, 0.5f);
			Vector3 v3Pos = v3 * (1.0f) + target.position;
			v3Pos.y += 0.8f;
			
			transform.position = v3Pos;
			transform.LookAt (v3Pos + v3);
			camera.nearClipPlane = 0.3f;
		}
		//4 차내 시점 up고정
		else if (XML_DB.g_nSet_View == 2) {
			Vector3 v3 = Vector3.Lerp(transform.forward, target.forward, 0.5f);
			Vector3 v3Pos = v3 * (1.0f) + target.position;
			v3Pos.y += 0.8f;
			
			transform.position = v3Pos;
			// Passing target.up rolls the camera with the target, whereas mode 1 keeps world up.
			transform.LookAt (v3Pos + v3, target.up);
			camera.nearClipPlane = 0.3f;
		}
		//5
		else if (XML_DB.g_nSet_View == 3) {
			
			camera.nearClipPlane = 1;
			
			float fDist = distance;
			
			// Mode 3 turns toward the negated target yaw and lifts only a quarter of targetHeight,
			// about 1.375 units.
			y = Mathf.LerpAngle (transform.eulerAngles.y, -target.eulerAngles.y, 0.2f);
			transform.rotation = Quaternion.Euler(x, y, 0);
			transform.position = target.position - (transform.rotation * Vector3.forward * fDist /2 + new Vector3(0, -targetHeight/4, 0));
			
		}
		
		//---------- behind
		if (XML_DB.g_nSet_View == 10) {
			y = Mathf.LerpAngle (transform.eulerAngles.y, target.eulerAngles.y +180, 0.2f);
			transform.rotation = Quaternion.Euler(x, y, 0);
			transform.position = target.position - (transform.rotation * Vector3.forward * distance /2 + new Vector3(0, -targetHeight/2, 0));
			
			camera.nearClipPlane = 1;
		}
		//3 차내 시점 차방향
		else if (XML_DB.g_nSet_View == 11) {
			// This uses the reversed target forward and a 2-unit offset instead of 1.
			Vector3 v3 = Vector3.Lerp(transform.forward, -target.forward, 0.5f);
			Vector3 v3Pos = v3 * (2.0f) + target.position;
			v3Pos.y += 0.8f;
			
			transform.position = v3Pos;
			transform.LookAt (v3Pos + v3);
			camera.nearClipPlane = 0.3f;
		}
		//4 차내 시점 up고정
		else if (XML_DB.g_nSet_View == 12) {
			Vector3 v3 = Vector3.Lerp(transform.forward, -target.forward, 0.5f);
			Vector3 v3Pos = v3 * (2.0f) + target.position;
			v3Pos.y += 0.8f;
			
			transform.position = v3Pos;
			transform.LookAt (v3Pos + v3, target.up);
			camera.nearClipPlane = 0.3f;
		}
		//5
		else if (XML_DB.g_nSet_View == 13) {
			
			camera.nearClipPlane = 1;
			// Mode 13 pulls 1.5 units closer than mode 3. With distance 12, the half-distance
			// offset becomes 5.25 instead of 6.
			float fDist = distance -1.5f;
			
			y = Mathf.LerpAngle (transform.eulerAngles.y, -target.eulerAngles.y, 0.2f);
			transform.rotation = Quaternion.Euler(x, y, 0);
			transform.position = target.position - (transform.rotation * Vector3.forward * fDist /2 + new Vector3(0, -targetHeight/4, 0));
			
		}

	}
	private bool g_b_Init = false;
	void InitG()
	{
		// The guard applies the settings once per component, so later changes in XML_DB are not
		// picked up.
		if (g_b_Init == true) {
			return;
		}
		
		g_nSet_SW_fog = XML_DB.g_nSet_SW_fog;
		g_nSet_viewrange = XML_DB.g_nSet_viewrange;
		
		g_b_Init = true;
		int n0;
		n0 = g_nSet_viewrange;
		
		// View ranges other than 0, 1 and 2 keep the camera's existing far plane.
		if (n0 == 0) {
			camera.farClipPlane = 450;
		} else if (n0 == 1) {
			camera.farClipPlane = 800;
		} else if (n0 == 2) {
			camera.farClipPlane = 2000;
		}
		n0 = g_nSet_SW_fog;
		if (n0 == 0) {
			RenderSettings.fog = false;
		} else {
			RenderSettings.fog = true;
			// Fog spans 10% to 80% of the far plane; for example, view range 2 gives fog from 200
			// to 1600.
			RenderSettings.fogStartDistance = camera.farClipPlane*0.1f;
			RenderSettings.fogEndDistance = camera.farClipPlane*0.8f;
			RenderSettings.fogDensity = 0.003f;
			RenderSettings.fogColor = new Color(0.76f,0.69f,0.57f,1);
			
			print("start " + RenderSettings.fogStartDistance.ToString() + "  end  " + RenderSettings.fogEndDistance.ToString());
			
		}

	
		
		g_nViewType = XML_DB.g_nSet_View;
	}
	
	public static bool g_b_RunAllow = false;
}
