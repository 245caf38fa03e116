// Stand-in for Unity's Texture and Texture2D: real RGBA pixels (rows bottom to top, as Unity's), written as a real PNG by EncodeToPNG and read from one by LoadImage.
using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine
{
	public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }

	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public class Texture2D : Texture
	{
		byte[] rgba;

		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
		/// <summary>
		/// format and mipmap are ignored. Every texture keeps four bytes per pixel (RGBA) and no
		/// mip levels, whatever Unity would store for that format.
		/// </summary>
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) { Resize(width, height); for (int i = 3; i < rgba.Length; i += 4) rgba[i] = 255; }
		void Resize(int w, int h) { width = w; height = h; rgba = new byte[w * h * 4]; }

		/// <summary>
		/// Out-of-range coordinates are always clamped to the edge here. Unity's GetPixel clamps or
		/// repeats them according to the texture's wrap mode.
		/// </summary>
		int Index(int x, int y) { return (Math.Clamp(y, 0, height - 1) * width + Math.Clamp(x, 0, width - 1)) * 4; }
		public Color GetPixel(int x, int y) { int i = Index(x, y); return new Color32(rgba[i], rgba[i + 1], rgba[i + 2], rgba[i + 3]); }
		public void SetPixel(int x, int y, Color c)
		{
			int i = Index(x, y);
			rgba[i] = ToByte(c.r); rgba[i + 1] = ToByte(c.g); rgba[i + 2] = ToByte(c.b); rgba[i + 3] = ToByte(c.a);
		}
		static byte ToByte(float v) { return (byte)Math.Round(Math.Clamp(v, 0f, 1f) * 255f); }
		/// <summary>
		/// Does nothing, because SetPixel writes straight into the array that GetPixel and
		/// EncodeToPNG read. In Unity, Apply uploads the pixel changes to the GPU.
		/// </summary>
		public void Apply() { }

		public byte[] EncodeToPNG()
		{
			MemoryStream raw = new MemoryStream();
			using (ZLibStream z = new ZLibStream(raw, CompressionLevel.Fastest, true))
				for (int y = height - 1; y >= 0; y--) { z.WriteByte(0); z.Write(rgba, y * width * 4, width * 4); }
			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
			byte[] header = new byte[13];
			PutBE(header, 0, width); PutBE(header, 4, height); header[8] = 8; header[9] = 6;
			Chunk(png, "IHDR", header); Chunk(png, "IDAT", raw.ToArray()); Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		/// Reads an 8-bit, non-interlaced PNG (gray, gray+alpha, RGB, RGBA or palette) and takes its size; false if it cannot.
		public bool LoadImage(byte[] data)
		{
			// Unity's LoadImage also reads JPG images. Here anything but an 8-bit, non-interlaced
			// PNG gives false.
			try
			{
				if (data == null || data.Length < 8 || data[0] != 137 || data[1] != 80 || data[2] != 78 || data[3] != 71) return false;
				int w = 0, h = 0, depth = 0, type = 0, interlace = 0;
				byte[] palette = null, trns = null;
				MemoryStream idat = new MemoryStream();
				for (int p = 8; p + 8 <= data.Length;)
				{
					int len = GetBE(data, p);
					string t = Encoding.ASCII.GetString(data, p + 4, 4);
					p += 8;
					if (t == "IHDR") { w = GetBE(data, p); h = GetBE(data, p + 4); depth = data[p + 8]; type = data[p + 9]; interlace = data[p + 12]; }
					else if (t == "PLTE") palette = data[p..(p + len)];
					else if (t == "tRNS") trns = data[p..(p + len)];
					else if (t == "IDAT") idat.Write(data, p, len);
					else if (t == "IEND") break;
					p += len + 4;
				}
				int ch = type switch { 0 => 1, 2 => 3, 3 => 1, 4 => 2, 6 => 4, _ => 0 };
				if (depth != 8 || ch == 0 || interlace != 0 || w <= 0 || h <= 0 || (type == 3 && palette == null)) return false;
				int stride = w * ch;
				byte[] raw = new byte[(stride + 1) * h];
				idat.Position = 0;
				using (ZLibStream z = new ZLibStream(idat, CompressionMode.Decompress)) z.ReadExactly(raw);
				Resize(w, h);
				byte[] prev = new byte[stride], cur = new byte[stride];
				for (int r = 0; r < h; r++)
				{
					int filter = raw[r * (stride + 1)];
					Buffer.BlockCopy(raw, r * (stride + 1) + 1, cur, 0, stride);
					for (int i = 0; i < stride; i++)
					{
						int a = i >= ch ? cur[i - ch] : 0, b = prev[i], c = i >= ch ? prev[i - ch] : 0;
						cur[i] += (byte)(filter switch { 1 => a, 2 => b, 3 => (a + b) / 2, 4 => Paeth(a, b, c), _ => 0 });
					}
					for (int x = 0; x < w; x++)
					{
						int o = ((h - 1 - r) * w + x) * 4, s = x * ch, g = cur[s];
						if (type == 3) { rgba[o] = palette[3 * g]; rgba[o + 1] = palette[3 * g + 1]; rgba[o + 2] = palette[3 * g + 2]; rgba[o + 3] = trns != null && g < trns.Length ? trns[g] : (byte)255; }
						else if (ch <= 2) { rgba[o] = rgba[o + 1] = rgba[o + 2] = cur[s]; rgba[o + 3] = ch == 2 ? cur[s + 1] : (byte)255; }
						else { rgba[o] = cur[s]; rgba[o + 1] = cur[s + 1]; rgba[o + 2] = cur[s + 2]; rgba[o + 3] = ch == 4 ? cur[s + 3] : (byte)255; }
					}
					(prev, cur) = (cur, prev);
				}
				return true;
			}
			catch (Exception e) when (e is InvalidDataException || e is EndOfStreamException || e is IndexOutOfRangeException || e is ArgumentException) { return false; }
		}

		static int Paeth(int a, int b, int c)
		{
			int p = a + b - c, pa = Math.Abs(p - a), pb = Math.Abs(p - b), pc = Math.Abs(p - c);
			return pa <= pb && pa <= pc ? a : pb <= pc ? b : c;
		}
		static int GetBE(byte[] b, int i) { return b[i] << 24 | b[i + 1] << 16 | b[i + 2] << 8 | b[i + 3]; }
		static void PutBE(byte[] b, int i, int v) { b[i] = (byte)(v >> 24); b[i + 1] = (byte)(v >> 16); b[i + 2] = (byte)(v >> 8); b[i + 3] = (byte)v; }

		static void Chunk(Stream s, string type, byte[] data)
		{
			byte[] head = new byte[8], crc = new byte[4];
			PutBE(head, 0, data.Length);
			for (int i = 0; i < 4; i++) head[4 + i] = (byte)type[i];
			PutBE(crc, 0, (int)(Crc(Crc(0xFFFFFFFF, head, 4, 4), data, 0, data.Length) ^ 0xFFFFFFFF));
			s.Write(head); s.Write(data); s.Write(crc);
		}
		static uint[] crcTable;
		static uint Crc(uint crc, byte[] b, int offset, int count)
		{
			if (crcTable == null)
			{
				crcTable = new uint[256];
				for (uint n = 0; n < 256; n++) { uint c = n; for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1; crcTable[n] = c; }
			}
			for (int i = offset; i < offset + count; i++) crc = crcTable[(crc ^ b[i]) & 0xFF] ^ (crc >> 8);
			return crc;
		}
	}
}
