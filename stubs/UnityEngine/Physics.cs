// Stand-in (plain) for the Unity engine: physics types with stored values and no simulation (Raycast hits nothing).
namespace UnityEngine
{
	public struct RaycastHit
	{
		public Vector3 point { get; set; }
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance) { hitInfo = default(RaycastHit); return false; }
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
