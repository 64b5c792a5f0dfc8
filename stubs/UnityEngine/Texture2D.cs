// Working stand-in for the Unity engine: Texture2D with real pixels (row 0 at the bottom), PNG decoding (LoadImage) and RGBA PNG encoding (EncodeToPNG).
using System;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	public sealed class Texture2D : Texture
	{
		int m_width, m_height;
		Color[] m_pixels;

		public Texture2D(int width, int height) { Resize(width, height); }
		/// <summary>
		/// The format and mipmap arguments are ignored and every texture stores float colors,
		/// whereas Unity keeps the requested format and can build mipmaps.
		/// </summary>
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }

		public override int width { get { return m_width; } }
		public override int height { get { return m_height; } }

		public Color GetPixel(int x, int y)
		{
			x = Math.Clamp(x, 0, m_width - 1); y = Math.Clamp(y, 0, m_height - 1);
			return m_pixels[y * m_width + x];
		}

		public void SetPixel(int x, int y, Color color) { if (x >= 0 && y >= 0 && x < m_width && y < m_height) m_pixels[y * m_width + x] = color; }
		public Color[] GetPixels() { return (Color[])m_pixels.Clone(); }

		public void SetPixels(Color[] colors)
		{
			if (colors == null || colors.Length != m_pixels.Length) throw new ArgumentException("Array size must be at least width*height");
			Array.Copy(colors, m_pixels, colors.Length);
		}

		public bool Resize(int width, int height)
		{
			m_width = Math.Max(1, width); m_height = Math.Max(1, height);
			m_pixels = new Color[m_width * m_height];
			return true;
		}

		/// <summary>
		/// This is empty because the pixels live only in the managed array, while Unity's Apply
		/// uploads the changed pixels to the GPU.
		/// </summary>
		public void Apply() { }

		/// <summary>
		/// Only PNG data is decoded, so anything else returns false and leaves the texture as it
		/// was, whereas Unity's LoadImage also reads JPG.
		/// </summary>
		public bool LoadImage(byte[] data)
		{
			try
			{
				Color[] px = DecodePng(data, out int w, out int h);
				if (px == null) return false;
				m_width = w; m_height = h; m_pixels = px;
				return true;
			}
			catch (Exception) { return false; }
		}

		static readonly byte[] s_sig = { 137, 80, 78, 71, 13, 10, 26, 10 };

		static Color[] DecodePng(byte[] data, out int w, out int h)
		{
			w = h = 0;
			if (data == null || data.Length < 8) return null;
			for (int i = 0; i < 8; i++) if (data[i] != s_sig[i]) return null;
			int depth = 0, type = 0, pos = 8;
			byte[] palette = null, trns = null;
			MemoryStream idat = new MemoryStream();
			while (pos + 8 <= data.Length)
			{
				int len = (data[pos] << 24) | (data[pos + 1] << 16) | (data[pos + 2] << 8) | data[pos + 3];
				string kind = System.Text.Encoding.ASCII.GetString(data, pos + 4, 4);
				int start = pos + 8;
				if (len < 0 || start + len > data.Length) return null;
				if (kind == "IHDR")
				{
					w = BigEndian(data, start); h = BigEndian(data, start + 4);
					depth = data[start + 8]; type = data[start + 9];
					if (data[start + 12] != 0 || w <= 0 || h <= 0) return null;
				}
				else if (kind == "PLTE") palette = Slice(data, start, len);
				else if (kind == "tRNS") trns = Slice(data, start, len);
				else if (kind == "IDAT") idat.Write(data, start, len);
				else if (kind == "IEND") break;
				pos = start + len + 4;
			}
			int channels = type switch { 0 => 1, 2 => 3, 3 => 1, 4 => 2, 6 => 4, _ => 0 };
			if (channels == 0 || w == 0 || (type == 3 && palette == null)) return null;
			if (depth != 8 && depth != 16 && !((type == 0 || type == 3) && (depth == 1 || depth == 2 || depth == 4))) return null;
			int bitsPerPixel = channels * depth, stride = (w * bitsPerPixel + 7) / 8, bpp = Math.Max(1, bitsPerPixel / 8);
			byte[] raw = new byte[(stride + 1) * h];
			idat.Position = 0;
			using (ZLibStream z = new ZLibStream(idat, CompressionMode.Decompress))
			{
				int got = 0, n;
				while (got < raw.Length && (n = z.Read(raw, got, raw.Length - got)) > 0) got += n;
				if (got < raw.Length) return null;
			}
			byte[] prev = new byte[stride], cur = new byte[stride];
			Color[] px = new Color[w * h];
			for (int y = 0; y < h; y++)
			{
				int f = raw[y * (stride + 1)];
				for (int i = 0; i < stride; i++)
				{
					int x = raw[y * (stride + 1) + 1 + i], a = i >= bpp ? cur[i - bpp] : 0, b = prev[i], c = i >= bpp ? prev[i - bpp] : 0;
					switch (f)
					{
						case 0: break;
						case 1: x += a; break;
						case 2: x += b; break;
						case 3: x += (a + b) / 2; break;
						case 4: { int p = a + b - c, pa = Math.Abs(p - a), pb = Math.Abs(p - b), pc = Math.Abs(p - c); x += pa <= pb && pa <= pc ? a : pb <= pc ? b : c; break; }
						default: return null;
					}
					cur[i] = (byte)x;
				}
				int row = (h - 1 - y) * w;
				for (int x = 0; x < w; x++)
				{
					float s0 = Sample(cur, x * channels, depth), s1, s2, s3;
					switch (type)
					{
						case 0: px[row + x] = new Color(s0, s0, s0, 1f); break;
						case 4: s1 = Sample(cur, x * channels + 1, depth); px[row + x] = new Color(s0, s0, s0, s1); break;
						case 2: s1 = Sample(cur, x * channels + 1, depth); s2 = Sample(cur, x * channels + 2, depth); px[row + x] = new Color(s0, s1, s2, 1f); break;
						case 6:
							s1 = Sample(cur, x * channels + 1, depth); s2 = Sample(cur, x * channels + 2, depth); s3 = Sample(cur, x * channels + 3, depth);
							px[row + x] = new Color(s0, s1, s2, s3); break;
						default:
							int idx = Index(cur, x, depth);
							if (idx * 3 + 2 >= palette.Length) return null;
							float al = trns != null && idx < trns.Length ? trns[idx] / 255f : 1f;
							px[row + x] = new Color(palette[idx * 3] / 255f, palette[idx * 3 + 1] / 255f, palette[idx * 3 + 2] / 255f, al);
							break;
					}
				}
				byte[] t = prev; prev = cur; cur = t;
			}
			return px;
		}

		static int BigEndian(byte[] d, int i) { return (d[i] << 24) | (d[i + 1] << 16) | (d[i + 2] << 8) | d[i + 3]; }
		static byte[] Slice(byte[] d, int start, int len) { byte[] r = new byte[len]; Array.Copy(d, start, r, 0, len); return r; }

		static int Index(byte[] row, int sample, int depth)
		{
			if (depth == 8) return row[sample];
			if (depth == 16) return row[sample * 2];
			int bit = sample * depth;
			return (row[bit >> 3] >> (8 - depth - (bit & 7))) & ((1 << depth) - 1);
		}

		static float Sample(byte[] row, int sample, int depth) { return Index(row, sample, depth) / (float)((1 << Math.Min(depth, 8)) - 1); }

		public byte[] EncodeToPNG()
		{
			byte[] raw = new byte[(m_width * 4 + 1) * m_height];
			for (int y = 0; y < m_height; y++)
			{
				int o = y * (m_width * 4 + 1) + 1, row = (m_height - 1 - y) * m_width;
				for (int x = 0; x < m_width; x++)
				{
					Color c = m_pixels[row + x];
					raw[o++] = ToByte(c.r); raw[o++] = ToByte(c.g); raw[o++] = ToByte(c.b); raw[o++] = ToByte(c.a);
				}
			}
			MemoryStream z = new MemoryStream();
			using (ZLibStream zs = new ZLibStream(z, CompressionLevel.Optimal, true)) zs.Write(raw, 0, raw.Length);
			MemoryStream png = new MemoryStream();
			png.Write(s_sig, 0, 8);
			byte[] hdr = new byte[13];
			PutBigEndian(hdr, 0, m_width); PutBigEndian(hdr, 4, m_height);
			hdr[8] = 8; hdr[9] = 6;
			Chunk(png, "IHDR", hdr);
			Chunk(png, "IDAT", z.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static byte ToByte(float v) { return (byte)Math.Round(Math.Clamp(v, 0f, 1f) * 255f); }
		static void PutBigEndian(byte[] d, int i, int v) { d[i] = (byte)(v >> 24); d[i + 1] = (byte)(v >> 16); d[i + 2] = (byte)(v >> 8); d[i + 3] = (byte)v; }

		static uint[] s_crc;

		static void Chunk(Stream s, string kind, byte[] body)
		{
			byte[] head = new byte[8];
			PutBigEndian(head, 0, body.Length);
			System.Text.Encoding.ASCII.GetBytes(kind, 0, 4, head, 4);
			s.Write(head, 0, 8);
			s.Write(body, 0, body.Length);
			if (s_crc == null)
			{
				uint[] t = new uint[256];
				for (uint n = 0; n < 256; n++) { uint c = n; for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1; t[n] = c; }
				s_crc = t;
			}
			uint crc = 0xFFFFFFFFu;
			for (int i = 4; i < 8; i++) crc = s_crc[(crc ^ head[i]) & 0xFF] ^ (crc >> 8);
			foreach (byte b in body) crc = s_crc[(crc ^ b) & 0xFF] ^ (crc >> 8);
			byte[] tail = new byte[4];
			PutBigEndian(tail, 0, (int)~crc);
			s.Write(tail, 0, 4);
		}
	}
}
