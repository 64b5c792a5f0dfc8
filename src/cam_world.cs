using UnityEngine;

public class cam_world : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		Vector3 v3 = Vector3.zero;
        // Orbits the world origin at 20 degrees per second.
        transform.RotateAround(v3, Vector3.up, 20 * Time.deltaTime);
	}
}
