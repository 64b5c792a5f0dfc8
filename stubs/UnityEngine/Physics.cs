// Stand-in (plain) for the Unity engine: physics types with stored values, no forces and no gravity (Raycast hits
// nothing). Each frame after FixedUpdate, bodies move by their velocity, and a body's box collider that comes within
// reach of another box collider sends the contact messages (OnTriggerEnter, OnCollisionEnter) to both.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct RaycastHit
	{
		public Vector3 point { get; set; }
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance) { hitInfo = default(RaycastHit); return false; }

		static HashSet<(BoxCollider, BoxCollider)> s_touching = new HashSet<(BoxCollider, BoxCollider)>();

		internal static void StandInStep(float dt)
		{
			List<(BoxCollider box, Vector3 from, bool body)> boxes = new List<(BoxCollider, Vector3, bool)>();
			foreach (GameObject g in StandInPlayer.s_objects.ToArray())
			{
				if (g.m_destroyed || g.m_template) continue;
				Rigidbody rb = g.GetComponent<Rigidbody>();
				Vector3 p = g.transform.position;
				if (rb != null && !rb.isKinematic && dt > 0f) g.transform.position = p + rb.velocity * dt;
				BoxCollider box = g.GetComponent<BoxCollider>();
				if (box != null && box.enabled) boxes.Add((box, p, rb != null));
			}
			HashSet<(BoxCollider, BoxCollider)> now = new HashSet<(BoxCollider, BoxCollider)>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
				{
					var (a, fa, bodyA) = boxes[i];
					var (b, fb, bodyB) = boxes[j];
					if (!(bodyA && Reach(a, fa, b, fb) || bodyB && Reach(b, fb, a, fa))) continue;
					now.Add((a, b));
					if (!s_touching.Contains((a, b)) && a && b) Enter(a, b);
				}
			s_touching = now;
		}

		// Whether a's centre, on its way this frame (from fa while b was at fb, to now), comes within a's reach (half
		// its width) of b's box.
		static bool Reach(BoxCollider a, Vector3 fa, BoxCollider b, Vector3 fb)
		{
			Quaternion inv = Quaternion.Inverse(b.transform.rotation);
			Vector3 s = inv * (fa - fb), e = inv * (a.transform.position - b.transform.position);
			float r = Math.Min(a.size.x, a.size.z) / 2f;
			float[] p = { s.x, s.y, s.z }, d = { e.x - s.x, e.y - s.y, e.z - s.z }, h = { b.size.x / 2f + r, b.size.y / 2f + r, b.size.z / 2f + r };
			float t0 = 0f, t1 = 1f;
			for (int k = 0; k < 3; k++)
			{
				if (Math.Abs(d[k]) < 1e-6f) { if (Math.Abs(p[k]) > h[k]) return false; continue; }
				float u = (-h[k] - p[k]) / d[k], v = (h[k] - p[k]) / d[k];
				t0 = Math.Max(t0, Math.Min(u, v));
				t1 = Math.Min(t1, Math.Max(u, v));
				if (t0 > t1) return false;
			}
			return true;
		}

		// Both sides get their message, as in Unity: a trigger on either side makes it OnTriggerEnter.
		static void Enter(BoxCollider a, BoxCollider b)
		{
			if (a.isTrigger || b.isTrigger)
			{
				StandInPlayer.SendMessage(a.gameObject, "OnTriggerEnter", b);
				StandInPlayer.SendMessage(b.gameObject, "OnTriggerEnter", a);
				return;
			}
			Vector3 pa = a.transform.position, pb = b.transform.position, l = Quaternion.Inverse(b.transform.rotation) * (pa - pb);
			Vector3 point = pb + b.transform.rotation * new Vector3(Mathf.Clamp(l.x, -b.size.x / 2f, b.size.x / 2f), Mathf.Clamp(l.y, -b.size.y / 2f, b.size.y / 2f), Mathf.Clamp(l.z, -b.size.z / 2f, b.size.z / 2f));
			Vector3 normal = Vector3.Normalize(pa - point);
			if (normal == Vector3.zero) normal = Vector3.up;
			StandInPlayer.SendMessage(a.gameObject, "OnCollisionEnter", new Collision { gameObject = b.gameObject, collider = b, contacts = new[] { new ContactPoint { point = point, normal = normal } } });
			StandInPlayer.SendMessage(b.gameObject, "OnCollisionEnter", new Collision { gameObject = a.gameObject, collider = a, contacts = new[] { new ContactPoint { point = point, normal = -normal } } });
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }
		public bool isKinematic { get; set; }

		public void AddForce(Vector3 force) { }
		public void AddForceAtPosition(Vector3 force, Vector3 position) { }
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }
	}

	// The size is what the scene set-up gives it; the box turns with its transform.
	public class BoxCollider : Collider
	{
		public Vector3 size { get; set; }
	}

	public struct WheelFrictionCurve
	{
		public float stiffness { get; set; }
	}

	public struct JointSpring
	{
		public float spring, damper, targetPosition;
	}

	public class WheelCollider : Collider
	{
		public float steerAngle { get; set; }
		public float motorTorque { get; set; }
		public float brakeTorque { get; set; }
		public float rpm { get; internal set; }
		public float radius { get; set; } = 0.5f;
		public float suspensionDistance { get; set; } = 0.3f;
		public JointSpring suspensionSpring { get; set; } = new JointSpring { spring = 35000f, damper = 4500f, targetPosition = 0.5f };
		public WheelFrictionCurve forwardFriction { get; set; } = new WheelFrictionCurve { stiffness = 1f };
		public WheelFrictionCurve sidewaysFriction { get; set; } = new WheelFrictionCurve { stiffness = 1f };
	}

	public struct ContactPoint
	{
		public Vector3 point { get; set; }
		public Vector3 normal { get; set; }
	}

	public class Collision
	{
		GameObject m_gameObject;
		public GameObject gameObject { get { return m_gameObject ?? collider?.gameObject; } set { m_gameObject = value; } }
		public Collider collider { get; set; }
		public ContactPoint[] contacts { get; set; } = new ContactPoint[0];
		public Vector3 relativeVelocity { get; set; }
		public Transform transform { get { return gameObject ? gameObject.transform : null; } }
	}
}
