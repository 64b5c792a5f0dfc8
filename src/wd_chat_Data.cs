/*
 * Holds one received chat message as strings, and one reusable display row: its labels, images,
 * content y-range and shown message index.
 */
using UnityEngine;

public partial class wd_chat {
	public class clsChatData
	{
		public string sUID;
		public string sSession;
		public string sGID;
		public string sMessage;
		public string sMsgTime;
		public string sType;
	}
	
	public class clsChat_UIItems
	{
		public iGUI.iGUILabel lbl_Time;
		public iGUI.iGUILabel lbl_Message;
		public iGUI.iGUIImage img_bg;
		public iGUI.iGUIImage img_Pic;
		public iGUI.iGUIImage img_Pic_Other;
		public float fPos_Up;
		public float fPos_Down;
		public int nID;
	}
}
