/*
 * Flies a projectile at g_obj_Target, spawns a hit effect at its first contact and then destroys
 * itself. Update re-aims the velocity every frame and removes the bullet after 300 frames.
 * OnCollisionEnter sets g_bDoneJob so that later collisions are ignored. Update also destroys any
 * bullet already marked done.
 */
using UnityEngine;
using System.Net.Sockets;
using System.Security;
using System.Security.Cryptography;
using dtecdb;
using ixnoVik_DB;

public class bullet : MonoBehaviour
{
	int g_nTimeCount = 0;
	public GameObject gobj_Hit000;
	public int g_nDestoryPower = 0;
	public Vector3 g_v3InitDir;
	private bool g_bTargetFound = false;
	private GameObject gobj_Target;
	private bool g_bDoneJob = false;
	
	public GameObject g_obj_Target;
	// Use this for initialization
	void Start ()
	{
	}

	// Update is called once per frame
	void Update ()
	{
		if (g_bDoneJob == true) {
			renderer.enabled = false;
			rigidbody.isKinematic = true;
			Destroy(gameObject);
			return;
		}
		g_nTimeCount++;
		if (g_nTimeCount > 300) {
			Destroy(gameObject);
		}
		
		if (g_obj_Target != null) {
			// The aim point is the target's position raised by 0.5 units. Dividing by the
			// magnitude normalises the direction, so the speed is 300 units per second at any
			// distance.
			Vector3 v3Dist = g_obj_Target.transform.position + new Vector3(0.0f, 0.5f, 0.0f) - transform.position;
			Vector3 v3Dir = v3Dist / v3Dist.magnitude;
			
			transform.forward = v3Dir;
			rigidbody.velocity = v3Dir * 300;
		}
		
	}
	
	void OnCollisionEnter(Collision collision)
	{
		if(g_bDoneJob == true){ return; }
		if(collision.gameObject == null){ return; }
		
		// Without a hit prefab the collision is ignored, g_bDoneJob stays false and the bullet
		// keeps flying.
		if(gobj_Hit000 == null){ return; }
		if(gameObject == null){ return; }
		
		g_bDoneJob = true;
		
		if (collision.contacts.Length > 0)
		{
		    ContactPoint contact = collision.contacts[0];
		    // Rotates the effect so that its up axis lies along the surface normal of the first
		    // contact.
		    Quaternion rot = Quaternion.FromToRotation(Vector3.up, contact.normal);
		    Vector3 pos = contact.point;
		    
		    GameObject gobjHit = Instantiate(gobj_Hit000, pos, rot) as GameObject;
			
			// A sound setting of 0 stops the spawned effect's audio.
			if(XML_DB.g_nSet_SW_Snd == 0) {
				gobjHit.audio.Stop();
			}
			
	  	}
		Destroy(gameObject);
	}

}
