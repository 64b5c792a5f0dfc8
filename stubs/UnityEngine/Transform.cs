// Stand-in (plain) for the Unity engine: Transform with a parent/child hierarchy (world pose derived from the parents; no scale).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal Transform m_parent;
		internal readonly List<Transform> m_children = new List<Transform>();
		internal Vector3 m_localPosition;
		internal Quaternion m_localRotation = Quaternion.identity;

		public Vector3 localPosition { get { return m_localPosition; } set { m_localPosition = value; } }
		public Quaternion localRotation { get { return m_localRotation; } set { m_localRotation = value; } }

		public Vector3 position
		{
			get { return m_parent == null ? m_localPosition : m_parent.position + m_parent.rotation * m_localPosition; }
			set { m_localPosition = m_parent == null ? value : Quaternion.Inverse(m_parent.rotation) * (value - m_parent.position); }
		}

		public Quaternion rotation
		{
			get { return m_parent == null ? m_localRotation : Quaternion.Mul(m_parent.rotation, m_localRotation); }
			set { m_localRotation = m_parent == null ? value : Quaternion.Mul(Quaternion.Inverse(m_parent.rotation), value); }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Quaternion.LookRotation(value, Vector3.up); } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		public Transform parent { get { return m_parent; } set { SetParent(value); } }

		public void SetParent(Transform p)
		{
			Vector3 pos = position;
			Quaternion rot = rotation;
			m_parent?.m_children.Remove(this);
			m_parent = p;
			p?.m_children.Add(this);
			position = pos;
			rotation = rot;
		}

		public Transform Find(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/'))
			{
				Transform next = null;
				foreach (Transform c in t.m_children)
					if (!c.m_destroyed && c.m_gameObject.m_name == part) { next = c; break; }
				if (next == null) return null;
				t = next;
			}
			return t;
		}

		public void LookAt(Vector3 worldPosition) { LookAt(worldPosition, Vector3.up); }
		public void LookAt(Vector3 worldPosition, Vector3 worldUp) { rotation = Quaternion.LookRotation(worldPosition - position, worldUp); }

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.Axis(axis, angle);
			position = point + q * (position - point);
			rotation = Quaternion.Mul(q, rotation);
		}
	}
}
