/*
 * Copies the followed object's position onto this transform every frame, leaves rotation
 * untouched, and does nothing while follow_GObj is null.
 */
using UnityEngine;

public class followObj : MonoBehaviour
{
	public GameObject follow_GObj;
	// Use this for initialization
	void Start ()
	{
		
	}
	
	
	void Update ()
	{
		if(follow_GObj != null) {
			transform.position = follow_GObj.transform.position;
		}
	}
}
