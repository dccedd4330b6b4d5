// Stand-in for the Unity engine (UnityEngine.Texture2D, Sprite): not Unity's code, written for this project's scripts.
using System;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	public class Texture2D : Object
	{
		readonly int widthValue;
		readonly int heightValue;
		// RGBA, 8 bits a channel, rows from the bottom up as Unity stores them.
		byte[] pixels;

		public Texture2D(int width, int height)
		{
			widthValue = Math.Max(1, width);
			heightValue = Math.Max(1, height);
			pixels = new byte[widthValue * heightValue * 4];
		}

		/// <summary>A real PNG (8-bit RGBA, no interlace) of the texture's pixels.</summary>
		public byte[] EncodeToPNG()
		{
			var raw = new MemoryStream();
			for (int row = heightValue - 1; row >= 0; row--)
			{
				raw.WriteByte(0); // filter: none
				raw.Write(pixels, row * widthValue * 4, widthValue * 4);
			}
			var z = new MemoryStream();
			using (var zs = new ZLibStream(z, CompressionLevel.Optimal, true)) raw.WriteTo(zs);

			var png = new MemoryStream();
			png.Write(new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A }, 0, 8);
			var ihdr = new byte[13];
			WriteBE(ihdr, 0, (uint)widthValue);
			WriteBE(ihdr, 4, (uint)heightValue);
			ihdr[8] = 8;  // bit depth
			ihdr[9] = 6;  // colour type: RGBA
			WriteChunk(png, "IHDR", ihdr);
			WriteChunk(png, "IDAT", z.ToArray());
			WriteChunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static void WriteBE(byte[] b, int at, uint v)
		{
			b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v;
		}

		static void WriteChunk(Stream s, string type, byte[] data)
		{
			var len = new byte[4];
			WriteBE(len, 0, (uint)data.Length);
			s.Write(len, 0, 4);
			var body = new byte[4 + data.Length];
			for (int i = 0; i < 4; i++) body[i] = (byte)type[i];
			Buffer.BlockCopy(data, 0, body, 4, data.Length);
			s.Write(body, 0, body.Length);
			var crc = new byte[4];
			WriteBE(crc, 0, Crc32(body));
			s.Write(crc, 0, 4);
		}

		static uint[] crcTable;
		static uint Crc32(byte[] data)
		{
			if (crcTable == null)
			{
				var t = new uint[256];
				for (uint n = 0; n < 256; n++)
				{
					uint c = n;
					for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
					t[n] = c;
				}
				crcTable = t;
			}
			uint crc = 0xFFFFFFFFu;
			foreach (byte b in data) crc = crcTable[(crc ^ b) & 0xFF] ^ (crc >> 8);
			return crc ^ 0xFFFFFFFFu;
		}
	}

	public class Sprite : Object
	{
		/// <summary>Host-side: a sprite with just a name (Unity makes sprites only through Sprite.Create or assets).</summary>
		public Sprite() { }
	}
}
