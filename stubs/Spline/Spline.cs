// Working replacement for the Spline asset: a closed Catmull-Rom spline through control points (position, orientation, closest point).
using System;
using System.Collections.Generic;
using UnityEngine;

public class Spline : MonoBehaviour
{
	// The control points, in order around the track (set up by the scene).
	public List<Vector3> points = new List<Vector3>();

	public Vector3 GetPositionOnSpline(float param)
	{
		int n = points.Count;
		if (n == 0) return Vector3.zero;
		if (n == 1) return points[0];
		float f = SplineUtilities.SplineUtils.WrapValue(param, 0f, 1f, WrapMode.Loop) * n;
		int i = Math.Min((int)f, n - 1);
		float t = f - i;
		Vector3 p0 = points[(i - 1 + n) % n], p1 = points[i], p2 = points[(i + 1) % n], p3 = points[(i + 2) % n];
		float t2 = t * t, t3 = t2 * t;
		return (p1 * 2f + (p2 - p0) * t + (p0 * 2f - p1 * 5f + p2 * 4f - p3) * t2 + (p1 * 3f - p0 - p2 * 3f + p3) * t3) * 0.5f;
	}

	public Quaternion GetOrientationOnSpline(float param)
	{
		float d = 1f / Math.Max(1, points.Count * 20);
		return Quaternion.LookRotation(GetPositionOnSpline(param + d) - GetPositionOnSpline(param - d), Vector3.up);
	}

	public float GetClosestPointParam(Vector3 pos, int iterations)
	{
		int samples = Math.Max(1, points.Count * 20);
		float best = 0f, bestDist = float.MaxValue;
		for (int i = 0; i < samples; i++)
		{
			float p = i / (float)samples, dist = Dist(p, pos);
			if (dist < bestDist) { bestDist = dist; best = p; }
		}
		float step = 0.5f / samples;
		for (int k = 0; k < Math.Max(1, iterations) * 8; k++, step *= 0.5f)
		{
			float a = best - step, b = best + step, da = Dist(a, pos), db = Dist(b, pos);
			if (da < bestDist) { bestDist = da; best = a; }
			if (db < bestDist) { bestDist = db; best = b; }
		}
		return SplineUtilities.SplineUtils.WrapValue(best, 0f, 1f, WrapMode.Loop);
	}

	float Dist(float param, Vector3 pos) { return Vector3.Magnitude(GetPositionOnSpline(param) - pos); }
}

namespace SplineUtilities
{
	public static class SplineUtils
	{
		public static float WrapValue(float v, float start, float end, WrapMode wMode)
		{
			float len = end - start;
			if (len <= 0f) return start;
			switch (wMode)
			{
				case WrapMode.Loop: return start + (float)(v - start - Math.Floor((v - start) / len) * len);
				case WrapMode.PingPong: { float r = (float)(v - start - Math.Floor((v - start) / (2f * len)) * 2f * len); return start + (r > len ? 2f * len - r : r); }
				default: return Math.Clamp(v, start, end);
			}
		}
	}
}
