using UnityEngine;

/// <summary>
/// Profile-photo picker: Browse_Image opens the device gallery; the picked PNG becomes texture and
/// g_b_Get_Done is set, a cancel sets g_b_Error. The caller clears both flags.
/// </summary>
public class ImagePickerCore : MonoBehaviour {

	public static Texture2D texture = null;
	public static bool g_b_Get_Done = false;
	public static bool g_b_Error = false;

	public static void Browse_Image () {
		PhotoGallery.Open(Image_Picked);
	}

	static void Image_Picked (byte[] bytes) {
		if (bytes == null) {
			g_b_Error = true;
			return;
		}
		Texture2D TexTmp = new Texture2D(2, 2);
		if (!TexTmp.LoadImage(bytes)) {
			g_b_Error = true;
			return;
		}
		texture = TexTmp;
		g_b_Get_Done = true;
	}
}
