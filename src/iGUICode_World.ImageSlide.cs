using System.Collections;
using UnityEngine;
using iGUI;

public partial class iGUICode_World : MonoBehaviour
{
	// Slide-in of a preview image: it starts dir widths to the side and moves back over 10 frames.
	iGUIImage g_img_Move = null;
	Vector2 g_v2_Move_Home;
	float g_f_Move_Dir = 0f;
	int g_n_Move_Frame = 0;

	public void ImageMove(iGUIImage img, float dir) {
		if (g_n_Move_Frame == 0) {
			g_img_Move = img;
			g_v2_Move_Home = new Vector2(img.rect.x, img.rect.y);
			StartCoroutine(ImageMove_Run());
		}
		g_f_Move_Dir = dir;
		g_n_Move_Frame = 10;
	}

	IEnumerator ImageMove_Run() {
		while (g_n_Move_Frame > 0) {
			g_n_Move_Frame--;
			g_img_Move.setPosition(new Vector2(g_v2_Move_Home.x + g_f_Move_Dir * g_img_Move.rect.width * g_n_Move_Frame / 10f, g_v2_Move_Home.y));
			yield return null;
		}
	}
}
