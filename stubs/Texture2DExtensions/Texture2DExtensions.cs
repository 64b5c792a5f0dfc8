// Working replacement for the Texture2DExtensions helper: in-place bilinear Scale and right-angle Rotate of a Texture2D.
using System;
using UnityEngine;

namespace Texture2DExtensions
{
	public static class Texture2DExtensions
	{
		public static void Scale(Texture2D tex, int width, int height)
		{
			Color[] src = tex.GetPixels();
			int sw = tex.width, sh = tex.height;
			width = Math.Max(1, width); height = Math.Max(1, height);
			Color[] dst = new Color[width * height];
			for (int y = 0; y < height; y++)
			{
				float fy = height > 1 ? y * (sh - 1) / (float)(height - 1) : 0f;
				int y0 = (int)fy, y1 = Math.Min(y0 + 1, sh - 1);
				float ty = fy - y0;
				for (int x = 0; x < width; x++)
				{
					float fx = width > 1 ? x * (sw - 1) / (float)(width - 1) : 0f;
					int x0 = (int)fx, x1 = Math.Min(x0 + 1, sw - 1);
					float tx = fx - x0;
					dst[y * width + x] = Mix(Mix(src[y0 * sw + x0], src[y0 * sw + x1], tx), Mix(src[y1 * sw + x0], src[y1 * sw + x1], tx), ty);
				}
			}
			tex.Resize(width, height);
			tex.SetPixels(dst);
			tex.Apply();
		}

		// Positive angles turn the picture counter-clockwise, in steps of 90 degrees.
		public static void Rotate(this Texture2D tex, float angle)
		{
			int turns = ((int)Math.Round(angle / 90f) % 4 + 4) % 4;
			if (turns == 0) return;
			Color[] src = tex.GetPixels();
			int w = tex.width, h = tex.height, nw = turns == 2 ? w : h, nh = turns == 2 ? h : w;
			Color[] dst = new Color[w * h];
			for (int y = 0; y < h; y++)
				for (int x = 0; x < w; x++)
				{
					int nx, ny;
					if (turns == 1) { nx = h - 1 - y; ny = x; }
					else if (turns == 2) { nx = w - 1 - x; ny = h - 1 - y; }
					else { nx = y; ny = w - 1 - x; }
					dst[ny * nw + nx] = src[y * w + x];
				}
			tex.Resize(nw, nh);
			tex.SetPixels(dst);
			tex.Apply();
		}

		static Color Mix(Color a, Color b, float t)
		{
			return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
		}
	}
}
