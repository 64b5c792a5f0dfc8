using UnityEngine;
using iGUI;

public partial class iGUICode_Scence0 : MonoBehaviour
{
	// Control layout for XML_DB.g_nSet_Ctrl: 0 touch arrows (buttons 1/2, arrows 6/7, hints 8/9),
	// 1 tilt (arrows hidden, hint 2); brake and shield buttons 8/9 are larger in tilt mode.
	void Touch_Disp_Update()
	{
		bool	bTouch		=	XML_DB.g_nSet_Ctrl == 0;
		float	fScale		=	bTouch ? 1.0f : 1.5f;

		button1.setEnabled(bTouch);
		button2.setEnabled(bTouch);
		image6.setEnabled(bTouch);
		image7.setEnabled(bTouch);
		image8.setEnabled(bTouch && g_fEduOpt > 0f);
		image9.setEnabled(bTouch && g_fEduOpt > 0f);
		image2.setEnabled(!bTouch && g_fEduOpt > 0f);

		button8.setScale(fScale);
		button9.setScale(fScale);
	}
}
