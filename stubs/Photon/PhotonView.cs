// Stand-in (plain) for Photon PUN classic's PhotonView: All runs the [PunRPC] method on this GameObject's scripts at once and on the other members of the room;
// Others only on the other members (through PhotonNetwork's relay, found there by the GameObject's name).
using System;
using System.Reflection;
using UnityEngine;

public class PhotonView : MonoBehaviour
{
	public void RPC(string methodName, PhotonTargets target, params object[] parameters)
	{
		if (target == PhotonTargets.All) Invoke(methodName, parameters);
		PhotonNetwork.SendRPC(gameObject.name, methodName, parameters);
	}

	internal void Invoke(string methodName, object[] parameters)
	{
		foreach (MonoBehaviour mb in GetComponentsInChildren<MonoBehaviour>()) {
			if (mb.gameObject != gameObject) continue;
			MethodInfo m = mb.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null || !m.IsDefined(typeof(PunRPC), true)) continue;
			try { m.Invoke(mb, BindingFlags.DoNotWrapExceptions, null, parameters, null); }
			catch (Exception e) { StandInPlayer.Report(e, mb.GetType().Name + "." + methodName + " (RPC)"); }
		}
	}
}
