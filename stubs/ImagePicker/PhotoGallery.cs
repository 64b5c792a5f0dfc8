// Stand-in (plain) for the device photo gallery (native image picker): cancelled unless PICK_IMAGE names a PNG file, whose bytes are the answer.
using System;
using System.IO;

public static class PhotoGallery
{
	// Calls onPicked with the picked PNG's bytes, or with null when the user cancels.
	public static void Open(Action<byte[]> onPicked)
	{
		string path = Environment.GetEnvironmentVariable("PICK_IMAGE");
		byte[] bytes = null;
		if (!string.IsNullOrEmpty(path) && File.Exists(path)) {
			bytes = File.ReadAllBytes(path);
			if (bytes.Length < 8 || bytes[0] != 0x89 || bytes[1] != (byte)'P' || bytes[2] != (byte)'N' || bytes[3] != (byte)'G') bytes = null;
		}
		onPicked(bytes);
	}
}
