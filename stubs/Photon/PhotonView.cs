// Stand-in (plain) for Photon PUN classic's PhotonView: All runs the [PunRPC] method on this GameObject's scripts; no other client exists, so Others goes nowhere.
using System.Reflection;
using UnityEngine;

public class PhotonView : MonoBehaviour
{
	public void RPC(string methodName, PhotonTargets target, params object[] parameters)
	{
		if (target != PhotonTargets.All) return;
		foreach (MonoBehaviour mb in GetComponentsInChildren<MonoBehaviour>()) {
			if (mb.gameObject != gameObject) continue;
			MethodInfo m = mb.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null && m.IsDefined(typeof(PunRPC), true)) m.Invoke(mb, parameters);
		}
	}
}
