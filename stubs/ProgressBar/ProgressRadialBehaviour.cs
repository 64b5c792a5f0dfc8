// Stand-in (plain) for the ProgressBar asset: a radial progress bar that only keeps the values it is given.
using UnityEngine;

namespace ProgressBar
{
	public class ProgressRadialBehaviour : MonoBehaviour
	{
		public float FillerSize { get; private set; }
		public float Scale { get; private set; } = 1f;
		public float PosX { get; private set; }
		public float PosY { get; private set; }
		public bool Visible { get; private set; } = true;

		public void SetFillerSize(float size) { FillerSize = size; Visible = true; }
		public void Hide() { Visible = false; }
		public void SetScale(float scale) { Scale = scale; }
		public void SetPos(float x, float y) { PosX = x; PosY = y; }
	}
}
