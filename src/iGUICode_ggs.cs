/*
 * Runs the multiplayer lobby screen of a car race: picking a connection mode, hosting or joining a
 * room, choosing car, track and laps, chatting, and starting the race. Navigation is driven by the
 * dotted code in g_str_Menu_Cur. Button handlers change that code, and Menu_OnOff turns it into
 * one enabled container on the next frame. Each frame, Update polls flags shared through
 * NetCoreWork, PhotonNetwork and the cdo_ classes (server up, connected, server down, refresh
 * requests) and rebuilds the member, chat and statistics labels. Mode 15 uses a Bluetooth helper,
 * mode 20 connects to an IP address, and mode 25 uses Photon rooms whose names pack their data
 * into '$'-separated fields. The online room list reuses nine row widgets while it scrolls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using iGUI;
using UnityEngine;
public class iGUICode_ggs : MonoBehaviour {
	/// <summary>
	/// Current menu code. "10" is the start panel. "10.1", "10.2" and "10.3" are the lobbies for
	/// modes 15, 20 and 25. Longer codes are the room, IP entry, create-room and room-list panels.
	/// The field is static, so handlers and Update share it. Menu_OnOff acts only when it differs
	/// from g_str_Menu_Pre.
	/// </summary>
	public static string g_str_Menu_Cur = "10";
	/// <summary>
	/// Last menu code that Menu_OnOff applied. It starts empty, so the first active Update sees a
	/// change and applies "10".
	/// </summary>
	public static string g_str_Menu_Pre = String.Empty;
	/// <summary>
	/// Set in Awake and returned by getInstance. If more than one component awakes, the last one
	/// wins.
	/// </summary>
	private static iGUICode_ggs instance;
	/// <summary>
	/// Widget references bound from the iGUI layout. The numbers are layout names only. Start and
	/// InitOnlineRoom tie specific ones into the slot lists below, so renaming a widget in the
	/// layout breaks those bindings.
	/// </summary>
	[HideInInspector] public iGUICheckboxGroup checkboxGroup1;
	[HideInInspector] public iGUIScrollView scrollView6;
	[HideInInspector] public iGUIScrollView scrollView5;
	[HideInInspector] public iGUIScrollView scrollView4;
	[HideInInspector] public iGUIScrollView scrollView3;
	[HideInInspector] public iGUIScrollView scrollView2;
	[HideInInspector] public iGUITextfield textfield8;
	[HideInInspector] public iGUITextfield textfield7;
	[HideInInspector] public iGUITextfield textfield6;
	[HideInInspector] public iGUITextfield textfield5;
	[HideInInspector] public iGUITextfield textfield4;
	[HideInInspector] public iGUITextfield textfield3;
	[HideInInspector] public iGUITextfield textfield2;
	[HideInInspector] public iGUITextfield textfield1;
	[HideInInspector] public iGUIScrollView scrollView1;
	[HideInInspector] public iGUIContainer container15;
	[HideInInspector] public iGUIContainer container14;
	[HideInInspector] public iGUIContainer container13;
	[HideInInspector] public iGUIContainer container12;
	[HideInInspector] public iGUIContainer container11;
	[HideInInspector] public iGUIContainer container10;
	[HideInInspector] public iGUIContainer container9;
	[HideInInspector] public iGUIContainer container8;
	[HideInInspector] public iGUIContainer container7;
	[HideInInspector] public iGUIContainer container6;
	[HideInInspector] public iGUIContainer container5;
	[HideInInspector] public iGUIContainer container4;
	/// <summary>
	/// Static, like container1 and root2, so the room panel is reachable without an instance. Many
	/// checks in this class test its enabled flag to decide whether the user is inside a room.
	/// </summary>
	[HideInInspector] public static iGUIContainer container3;
	[HideInInspector] public iGUIContainer container2;
	[HideInInspector] public static iGUIContainer container1;
	[HideInInspector] public iGUILabel label157;
	[HideInInspector] public iGUILabel label156;
	[HideInInspector] public iGUILabel label155;
	[HideInInspector] public iGUILabel label154;
	[HideInInspector] public iGUILabel label153;
	[HideInInspector] public iGUILabel label152;
	[HideInInspector] public iGUILabel label151;
	[HideInInspector] public iGUILabel label150;
	[HideInInspector] public iGUILabel label149;
	[HideInInspector] public iGUILabel label148;
	[HideInInspector] public iGUILabel label147;
	[HideInInspector] public iGUILabel label146;
	[HideInInspector] public iGUILabel label145;
	[HideInInspector] public iGUILabel label144;
	[HideInInspector] public iGUILabel label143;
	[HideInInspector] public iGUILabel label142;
	[HideInInspector] public iGUILabel label141;
	[HideInInspector] public iGUILabel label140;
	[HideInInspector] public iGUILabel label139;
	[HideInInspector] public iGUILabel label138;
	[HideInInspector] public iGUILabel label137;
	[HideInInspector] public iGUILabel label136;
	[HideInInspector] public iGUILabel label135;
	[HideInInspector] public iGUILabel label134;
	[HideInInspector] public iGUILabel label133;
	[HideInInspector] public iGUILabel label132;
	[HideInInspector] public iGUILabel label131;
	[HideInInspector] public iGUILabel label130;
	[HideInInspector] public iGUILabel label129;
	[HideInInspector] public iGUILabel label128;
	[HideInInspector] public iGUILabel label127;
	[HideInInspector] public iGUILabel label126;
	[HideInInspector] public iGUILabel label125;
	[HideInInspector] public iGUILabel label124;
	[HideInInspector] public iGUILabel label123;
	[HideInInspector] public iGUILabel label122;
	[HideInInspector] public iGUILabel label121;
	[HideInInspector] public iGUILabel label120;
	[HideInInspector] public iGUILabel label119;
	[HideInInspector] public iGUILabel label118;
	[HideInInspector] public iGUILabel label117;
	[HideInInspector] public iGUILabel label116;
	[HideInInspector] public iGUILabel label115;
	[HideInInspector] public iGUILabel label114;
	[HideInInspector] public iGUILabel label113;
	[HideInInspector] public iGUILabel label112;
	[HideInInspector] public iGUILabel label111;
	[HideInInspector] public iGUILabel label110;
	[HideInInspector] public iGUILabel label109;
	[HideInInspector] public iGUILabel label108;
	[HideInInspector] public iGUILabel label107;
	[HideInInspector] public iGUILabel label106;
	[HideInInspector] public iGUILabel label105;
	[HideInInspector] public iGUILabel label104;
	[HideInInspector] public iGUILabel label103;
	[HideInInspector] public iGUILabel label102;
	[HideInInspector] public iGUILabel label101;
	[HideInInspector] public iGUILabel label100;
	[HideInInspector] public iGUILabel label99;
	[HideInInspector] public iGUILabel label98;
	[HideInInspector] public iGUILabel label97;
	[HideInInspector] public iGUILabel label96;
	[HideInInspector] public iGUILabel label95;
	[HideInInspector] public iGUILabel label94;
	[HideInInspector] public iGUILabel label93;
	[HideInInspector] public iGUILabel label92;
	[HideInInspector] public iGUILabel label91;
	[HideInInspector] public iGUILabel label90;
	[HideInInspector] public iGUILabel label89;
	[HideInInspector] public iGUILabel label88;
	[HideInInspector] public iGUILabel label87;
	[HideInInspector] public iGUILabel label86;
	[HideInInspector] public iGUILabel label85;
	[HideInInspector] public iGUILabel label84;
	[HideInInspector] public iGUILabel label83;
	[HideInInspector] public iGUILabel label82;
	[HideInInspector] public iGUILabel label81;
	[HideInInspector] public iGUILabel label80;
	[HideInInspector] public iGUILabel label79;
	[HideInInspector] public iGUILabel label78;
	[HideInInspector] public iGUILabel label77;
	[HideInInspector] public iGUILabel label76;
	[HideInInspector] public iGUILabel label75;
	[HideInInspector] public iGUILabel label74;
	[HideInInspector] public iGUILabel label73;
	[HideInInspector] public iGUILabel label72;
	[HideInInspector] public iGUILabel label71;
	[HideInInspector] public iGUILabel label70;
	[HideInInspector] public iGUILabel label69;
	[HideInInspector] public iGUILabel label68;
	[HideInInspector] public iGUILabel label67;
	[HideInInspector] public iGUILabel label66;
	[HideInInspector] public iGUILabel label65;
	[HideInInspector] public iGUILabel label64;
	[HideInInspector] public iGUILabel label63;
	[HideInInspector] public iGUILabel label62;
	[HideInInspector] public iGUILabel label61;
	[HideInInspector] public iGUILabel label60;
	[HideInInspector] public iGUILabel label59;
	[HideInInspector] public iGUILabel label58;
	[HideInInspector] public iGUILabel label57;
	[HideInInspector] public iGUILabel label56;
	[HideInInspector] public iGUILabel label55;
	[HideInInspector] public iGUILabel label54;
	[HideInInspector] public iGUILabel label53;
	[HideInInspector] public iGUILabel label52;
	[HideInInspector] public iGUILabel label51;
	[HideInInspector] public iGUILabel label50;
	[HideInInspector] public iGUILabel label49;
	[HideInInspector] public iGUILabel label48;
	[HideInInspector] public iGUILabel label47;
	[HideInInspector] public iGUILabel label46;
	[HideInInspector] public iGUILabel label45;
	[HideInInspector] public iGUILabel label44;
	[HideInInspector] public iGUILabel label43;
	[HideInInspector] public iGUILabel label42;
	[HideInInspector] public iGUILabel label41;
	[HideInInspector] public iGUILabel label40;
	[HideInInspector] public iGUILabel label39;
	[HideInInspector] public iGUILabel label38;
	[HideInInspector] public iGUILabel label37;
	[HideInInspector] public iGUILabel label36;
	[HideInInspector] public iGUILabel label35;
	[HideInInspector] public iGUILabel label34;
	[HideInInspector] public iGUILabel label33;
	[HideInInspector] public iGUILabel label32;
	[HideInInspector] public iGUILabel label31;
	[HideInInspector] public iGUILabel label30;
	[HideInInspector] public iGUILabel label29;
	[HideInInspector] public iGUILabel label28;
	[HideInInspector] public iGUILabel label27;
	[HideInInspector] public iGUILabel label26;
	[HideInInspector] public iGUILabel label25;
	[HideInInspector] public iGUILabel label24;
	[HideInInspector] public iGUILabel label23;
	[HideInInspector] public iGUILabel label22;
	[HideInInspector] public iGUILabel label21;
	[HideInInspector] public iGUILabel label20;
	[HideInInspector] public iGUILabel label19;
	[HideInInspector] public iGUILabel label18;
	[HideInInspector] public iGUILabel label17;
	[HideInInspector] public iGUILabel label16;
	[HideInInspector] public iGUILabel label15;
	[HideInInspector] public iGUILabel label14;
	[HideInInspector] public iGUILabel label13;
	[HideInInspector] public iGUILabel label12;
	[HideInInspector] public iGUILabel label11;
	[HideInInspector] public iGUILabel label10;
	[HideInInspector] public iGUILabel label9;
	[HideInInspector] public iGUILabel label8;
	[HideInInspector] public iGUILabel label7;
	[HideInInspector] public iGUILabel label6;
	[HideInInspector] public iGUILabel label5;
	[HideInInspector] public iGUILabel label4;
	[HideInInspector] public iGUILabel label3;
	[HideInInspector] public iGUILabel label2;
	[HideInInspector] public iGUILabel label1;
	[HideInInspector] public iGUIImage image86;
	[HideInInspector] public iGUIImage image85;
	[HideInInspector] public iGUIImage image84;
	[HideInInspector] public iGUIImage image83;
	[HideInInspector] public iGUIImage image82;
	[HideInInspector] public iGUIImage image81;
	[HideInInspector] public iGUIImage image80;
	[HideInInspector] public iGUIImage image79;
	[HideInInspector] public iGUIImage image78;
	[HideInInspector] public iGUIImage image77;
	[HideInInspector] public iGUIImage image76;
	[HideInInspector] public iGUIImage image75;
	[HideInInspector] public iGUIImage image74;
	[HideInInspector] public iGUIImage image73;
	[HideInInspector] public iGUIImage image72;
	[HideInInspector] public iGUIImage image71;
	[HideInInspector] public iGUIImage image70;
	[HideInInspector] public iGUIImage image69;
	[HideInInspector] public iGUIImage image68;
	[HideInInspector] public iGUIImage image67;
	[HideInInspector] public iGUIImage image66;
	[HideInInspector] public iGUIImage image65;
	[HideInInspector] public iGUIImage image64;
	[HideInInspector] public iGUIImage image63;
	[HideInInspector] public iGUIImage image62;
	[HideInInspector] public iGUIImage image61;
	[HideInInspector] public iGUIImage image60;
	[HideInInspector] public iGUIImage image59;
	[HideInInspector] public iGUIImage image58;
	[HideInInspector] public iGUIImage image57;
	[HideInInspector] public iGUIImage image56;
	[HideInInspector] public iGUIImage image55;
	[HideInInspector] public iGUIImage image54;
	[HideInInspector] public iGUIImage image53;
	[HideInInspector] public iGUIImage image52;
	[HideInInspector] public iGUIImage image51;
	[HideInInspector] public iGUIImage image50;
	[HideInInspector] public iGUIImage image49;
	[HideInInspector] public iGUIImage image48;
	[HideInInspector] public iGUIImage image47;
	[HideInInspector] public iGUIImage image46;
	[HideInInspector] public iGUIImage image45;
	[HideInInspector] public iGUIImage image44;
	[HideInInspector] public iGUIImage image43;
	[HideInInspector] public iGUIImage image42;
	[HideInInspector] public iGUIImage image41;
	[HideInInspector] public iGUIImage image40;
	[HideInInspector] public iGUIImage image39;
	[HideInInspector] public iGUIImage image38;
	[HideInInspector] public iGUIImage image37;
	[HideInInspector] public iGUIImage image36;
	[HideInInspector] public iGUIImage image35;
	[HideInInspector] public iGUIImage image34;
	[HideInInspector] public iGUIImage image33;
	[HideInInspector] public iGUIImage image32;
	[HideInInspector] public iGUIImage image31;
	[HideInInspector] public iGUIImage image30;
	[HideInInspector] public iGUIImage image29;
	[HideInInspector] public iGUIImage image28;
	[HideInInspector] public iGUIImage image27;
	[HideInInspector] public iGUIImage image26;
	[HideInInspector] public iGUIImage image25;
	[HideInInspector] public iGUIImage image24;
	[HideInInspector] public iGUIImage image23;
	[HideInInspector] public iGUIImage image22;
	[HideInInspector] public iGUIImage image21;
	[HideInInspector] public iGUIImage image20;
	[HideInInspector] public iGUIImage image19;
	[HideInInspector] public iGUIImage image18;
	[HideInInspector] public iGUIImage image17;
	[HideInInspector] public iGUIImage image16;
	[HideInInspector] public iGUIImage image15;
	[HideInInspector] public iGUIImage image14;
	[HideInInspector] public iGUIImage image13;
	[HideInInspector] public iGUIImage image12;
	[HideInInspector] public iGUIImage image11;
	[HideInInspector] public iGUIImage image10;
	[HideInInspector] public iGUIImage image9;
	[HideInInspector] public iGUIImage image8;
	[HideInInspector] public iGUIImage image7;
	[HideInInspector] public iGUIImage image6;
	[HideInInspector] public iGUIImage image5;
	[HideInInspector] public iGUIImage image4;
	[HideInInspector] public iGUIImage image3;
	[HideInInspector] public iGUIImage image2;
	[HideInInspector] public iGUIImage image1;
	[HideInInspector] public iGUIButton button35;
	[HideInInspector] public iGUIButton button34;
	[HideInInspector] public iGUIButton button33;
	[HideInInspector] public iGUIButton button32;
	[HideInInspector] public iGUIButton button31;
	[HideInInspector] public iGUIButton button30;
	[HideInInspector] public iGUIButton button29;
	[HideInInspector] public iGUIButton button28;
	[HideInInspector] public iGUIButton button27;
	[HideInInspector] public iGUIButton button26;
	[HideInInspector] public iGUIButton button25;
	[HideInInspector] public iGUIButton button24;
	[HideInInspector] public iGUIButton button23;
	[HideInInspector] public iGUIButton button22;
	[HideInInspector] public iGUIButton button21;
	[HideInInspector] public iGUIButton button20;
	[HideInInspector] public iGUIButton button19;
	[HideInInspector] public iGUIButton button18;
	[HideInInspector] public iGUIButton button17;
	[HideInInspector] public iGUIButton button16;
	[HideInInspector] public iGUIButton button15;
	[HideInInspector] public iGUIButton button14;
	[HideInInspector] public iGUIButton button13;
	[HideInInspector] public iGUIButton button12;
	[HideInInspector] public iGUIButton button11;
	[HideInInspector] public iGUIButton button10;
	[HideInInspector] public iGUIButton button9;
	[HideInInspector] public iGUIButton button8;
	[HideInInspector] public iGUIButton button7;
	[HideInInspector] public iGUIButton button6;
	[HideInInspector] public iGUIButton button5;
	[HideInInspector] public iGUIButton button4;
	[HideInInspector] public iGUIButton button3;
	[HideInInspector] public iGUIButton button2;
	[HideInInspector] public iGUIButton button1;
	[HideInInspector] public static iGUIRoot root2;
	/// <summary>
	/// True when button9 started the app request and false when button27 did. Check_Admob_Click
	/// joins the selected room after a story post only when this is false.
	/// </summary>
	private bool g_b_RoomMasterInvite = false;
	private Texture2D g_User_Texx2D;
	/// <summary>
	/// Counts successive calls in which a pointer is over one of the car or track arrow images. One
	/// counter is shared by all four arrows, so switching arrows mid-hold keeps the count.
	/// </summary>
	private int g_nTouchFreq = 0;
	private xmltext g_xml_Text;
	/// <summary>
	/// Scroll offset seen on the last Update_SVItems pass. Writing -100 into it forces the next
	/// pass to run again even if the view has not moved.
	/// </summary>
	private float g_f_Prev_ScrollY = 0f;
	/// <summary>
	/// One row of widgets per room seat. Slot n always shows NetCoreWork.g_lis_RoomMemeber[n], so
	/// the member list must not be longer than the six slots built in Start.
	/// </summary>
	public class clsRoomGUIItems {
		public bool bUsed;
		public iGUIImage img_Pic;
		public iGUIImage img_Host;
		public iGUIImage img_Car;
		public iGUILabel lblName;
		public iGUILabel lblInfo;
		public iGUILabel lblStatus;
	}

	public static List<clsRoomGUIItems> g_lis_RoomGUIItems;
	/// <summary>
	/// One chat line (name and message). Update_Change_Chat fills the twenty slots by index from
	/// the NetCoreWork chat buffer.
	/// </summary>
	public class clsChatGUIItems {
		public bool bUsed;
		public iGUILabel lblName;
		public iGUILabel lblMsg;
	}

	public static List<clsChatGUIItems> g_lis_ChatGUIItems;
	/// <summary>
	/// Stores this component before any Start runs, so other scripts can reach it through
	/// getInstance during their own Start.
	/// </summary>
	private void Awake ( ) {
		instance = this;
	}
	public static iGUICode_ggs getInstance ( ) {
		return instance;
	}
	/// <summary>
	/// Builds the slot lists before MemberGUIItems_Reset, which iterates them. It also creates the
	/// three bank lists before Add_Label_To_Bank fills them. root2 is disabled here, so Update does
	/// nothing until other code enables the root.
	/// </summary>
	void Start ( ) {
		g_xml_Text = new xmltext();
		root2.setEnabled(false);
		g_lis_RoomGUIItems = new List<clsRoomGUIItems>();
		// Six room seats. The img_Pic, img_Host, img_Car, lblName, lblStatus and lblInfo
		// assignments below bind each seat to its fixed layout widgets.
		for (int n = 0; n < 6; n++) {
			clsRoomGUIItems objRoomGUIItem = new clsRoomGUIItems();
			objRoomGUIItem.bUsed = false;
			g_lis_RoomGUIItems.Add(objRoomGUIItem);
		}
		g_lis_RoomGUIItems[0].img_Pic = image5;
		g_lis_RoomGUIItems[1].img_Pic = image6;
		g_lis_RoomGUIItems[2].img_Pic = image7;
		g_lis_RoomGUIItems[3].img_Pic = image8;
		g_lis_RoomGUIItems[4].img_Pic = image9;
		g_lis_RoomGUIItems[5].img_Pic = image10;
		g_lis_RoomGUIItems[0].img_Host = image11;
		g_lis_RoomGUIItems[1].img_Host = image12;
		g_lis_RoomGUIItems[2].img_Host = image13;
		g_lis_RoomGUIItems[3].img_Host = image14;
		g_lis_RoomGUIItems[4].img_Host = image15;
		g_lis_RoomGUIItems[5].img_Host = image16;
		g_lis_RoomGUIItems[0].img_Car = image17;
		g_lis_RoomGUIItems[1].img_Car = image18;
		g_lis_RoomGUIItems[2].img_Car = image19;
		g_lis_RoomGUIItems[3].img_Car = image20;
		g_lis_RoomGUIItems[4].img_Car = image21;
		g_lis_RoomGUIItems[5].img_Car = image22;
		g_lis_RoomGUIItems[0].lblName = label16;
		g_lis_RoomGUIItems[1].lblName = label17;
		g_lis_RoomGUIItems[2].lblName = label18;
		g_lis_RoomGUIItems[3].lblName = label19;
		g_lis_RoomGUIItems[4].lblName = label20;
		g_lis_RoomGUIItems[5].lblName = label21;
		g_lis_RoomGUIItems[0].lblStatus = label22;
		g_lis_RoomGUIItems[1].lblStatus = label23;
		g_lis_RoomGUIItems[2].lblStatus = label24;
		g_lis_RoomGUIItems[3].lblStatus = label25;
		g_lis_RoomGUIItems[4].lblStatus = label26;
		g_lis_RoomGUIItems[5].lblStatus = label27;
		g_lis_RoomGUIItems[0].lblInfo = label138;
		g_lis_RoomGUIItems[1].lblInfo = label139;
		g_lis_RoomGUIItems[2].lblInfo = label140;
		g_lis_RoomGUIItems[3].lblInfo = label141;
		g_lis_RoomGUIItems[4].lblInfo = label142;
		g_lis_RoomGUIItems[5].lblInfo = label143;
		g_lis_ChatGUIItems = new List<clsChatGUIItems>();
		// Twenty chat lines. The lblName and lblMsg widgets are bound by index right after.
		for (int n = 0; n < 20; n++) {
			clsChatGUIItems objChatGUIItem = new clsChatGUIItems();
			g_lis_ChatGUIItems.Add(objChatGUIItem);
		}
		g_lis_ChatGUIItems[0].lblName = label29;
		g_lis_ChatGUIItems[1].lblName = label30;
		g_lis_ChatGUIItems[2].lblName = label31;
		g_lis_ChatGUIItems[3].lblName = label32;
		g_lis_ChatGUIItems[4].lblName = label33;
		g_lis_ChatGUIItems[5].lblName = label34;
		g_lis_ChatGUIItems[6].lblName = label35;
		g_lis_ChatGUIItems[7].lblName = label36;
		g_lis_ChatGUIItems[8].lblName = label37;
		g_lis_ChatGUIItems[9].lblName = label38;
		g_lis_ChatGUIItems[10].lblName = label39;
		g_lis_ChatGUIItems[11].lblName = label40;
		g_lis_ChatGUIItems[12].lblName = label41;
		g_lis_ChatGUIItems[13].lblName = label42;
		g_lis_ChatGUIItems[14].lblName = label43;
		g_lis_ChatGUIItems[15].lblName = label44;
		g_lis_ChatGUIItems[16].lblName = label45;
		g_lis_ChatGUIItems[17].lblName = label46;
		g_lis_ChatGUIItems[18].lblName = label47;
		g_lis_ChatGUIItems[19].lblName = label48;
		g_lis_ChatGUIItems[0].lblMsg = label49;
		g_lis_ChatGUIItems[1].lblMsg = label50;
		g_lis_ChatGUIItems[2].lblMsg = label51;
		g_lis_ChatGUIItems[3].lblMsg = label52;
		g_lis_ChatGUIItems[4].lblMsg = label53;
		g_lis_ChatGUIItems[5].lblMsg = label54;
		g_lis_ChatGUIItems[6].lblMsg = label55;
		g_lis_ChatGUIItems[7].lblMsg = label56;
		g_lis_ChatGUIItems[8].lblMsg = label57;
		g_lis_ChatGUIItems[9].lblMsg = label58;
		g_lis_ChatGUIItems[10].lblMsg = label59;
		g_lis_ChatGUIItems[11].lblMsg = label60;
		g_lis_ChatGUIItems[12].lblMsg = label61;
		g_lis_ChatGUIItems[13].lblMsg = label62;
		g_lis_ChatGUIItems[14].lblMsg = label63;
		g_lis_ChatGUIItems[15].lblMsg = label64;
		g_lis_ChatGUIItems[16].lblMsg = label65;
		g_lis_ChatGUIItems[17].lblMsg = label66;
		g_lis_ChatGUIItems[18].lblMsg = label67;
		g_lis_ChatGUIItems[19].lblMsg = label68;

		// Clears seat and chat labels and sets the starting arrow and button visibility before any
		// panel is shown.
		MemberGUIItems_Reset();
		g_lis_igui_lbl = new List<iGUILabel>();
		g_lis_igui_btn = new List<iGUIButton>();
		g_lis_igui_Container = new List<iGUIContainer>();
		Add_Label_To_Bank();
		// Only the start panel is visible at launch. The first Menu_OnOff pass repeats this for
		// menu code "10".
		container1.setEnabled(true);
		container2.setEnabled(false);
		container3.setEnabled(false);
		container7.setEnabled(false);
		container8.setEnabled(false);
		container9.setEnabled(false);
		container10.setEnabled(false);
		container11.setEnabled(false);
		container13.setEnabled(false);
		container14.setEnabled(false);
		container15.setEnabled(false);
		// Binds the nine online-room row slots. Their layout waits for the first active Update,
		// through g_b_InitReq.
		InitOnlineRoom();
	}
	/// <summary>
	/// Copies the whole NetCoreWork chat buffer into the chat labels. It runs only when both lists
	/// hold exactly 20 entries, so a buffer of any other size leaves the labels as they were
	/// instead of indexing past an end.
	/// </summary>
	private void Update_Change_Chat ( ) {
		if (g_lis_ChatGUIItems.Count == 20 && NetCoreWork.g_lis_ChatMsg.Count == 20) {
			for (int n = 0; n < 20; n++) {
				g_lis_ChatGUIItems[n].lblName.label.text = NetCoreWork.g_lis_ChatMsg[n].strName;
				g_lis_ChatGUIItems[n].lblMsg.label.text = NetCoreWork.g_lis_ChatMsg[n].strMsg;
			}
		}
	}
	/// <summary>
	/// Detects when another seated player runs a newer game version. It takes the highest
	/// nGameVersion among used seats, skipping this player's own seat g_n_ChatRoomSeqID. If that
	/// exceeds the local version, it blocks the ready and fight buttons for the rest of the
	/// session.
	/// </summary>
	private void Check_GameVersion ( ) {
		if (!container3.enabled) return;
		int n;
		int nGameVerionHighest = 0;
		for (n = 0; n < NetCoreWork.g_lis_RoomMemeber.Count; n++) {
			if (NetCoreWork.g_lis_RoomMemeber[n].bUse && n != NetCoreWork.g_n_ChatRoomSeqID && NetCoreWork.g_lis_RoomMemeber[n].nGameVersion > nGameVerionHighest) nGameVerionHighest = NetCoreWork.g_lis_RoomMemeber[n].nGameVersion;
		}
		// While no download has been requested, the newer-version notice stays hidden. Once the
		// flag is set, the notice stays as it is.
		if (!NetCoreWork.g_b_ReqDownloadNewGameVersion) label71.setEnabled(false);
		// Example: local version 3 and a seated player reporting 4. The flag is set once, label71
		// appears, and both action buttons are disabled. A player already in stage 2 (ready) drops
		// back to stage 1, and all peers are told through Send2All_notReady.
		if (nGameVerionHighest > NetCoreWork.g_n_GameVersion && !NetCoreWork.g_b_ReqDownloadNewGameVersion) {
			NetCoreWork.g_b_ReqDownloadNewGameVersion = true;
			label71.setEnabled(true);
			button10.setEnabled(false);
			button11.setEnabled(false);
			if (NetCoreWork.g_n_Stage == 2) {
				NetCoreWork.g_n_Stage = 1;
				NetCoreWork.Send2All_notReady();
			}
		}
	}
	/// <summary>
	/// Enables the host's fight button (button10). It applies only to the host (g_n_Server == 1),
	/// only before a battle launches, and only while the room panel is shown.
	/// </summary>
	private void Check_Launch ( ) {
		if (NetCoreWork.g_b_BattleLaunch) return;
		if (NetCoreWork.g_n_Server != 1) return;
		if (!container3.enabled) return;
		int n;
		int nCounter = 0;
		bool bStatusFight = false;
		for (n = 0; n < NetCoreWork.g_lis_RoomMemeber.Count; n++) {
			if (NetCoreWork.g_lis_RoomMemeber[n].bUse && NetCoreWork.g_lis_RoomMemeber[n].nStatus == 1) nCounter++;
			if (NetCoreWork.g_lis_RoomMemeber[n].bUse && NetCoreWork.g_lis_RoomMemeber[n].nStatus == 2) bStatusFight = true;
		}
		// Example: three seats used with statuses 1, 1 and 0 gives nCounter 2. With the host in
		// stage 2, nobody at status 2 and no pending version download, the button is enabled. Any
		// seat at status 2 disables it.
		if (nCounter >= 2 && NetCoreWork.g_n_Stage == 2 && !bStatusFight && !NetCoreWork.g_b_ReqDownloadNewGameVersion) button10.setEnabled(true);
		else button10.setEnabled(false);
	}
	/// <summary>
	/// Runs the language load and the room-list row layout once, on the first frame where root2 is
	/// enabled and XML_DB has loaded.
	/// </summary>
	bool g_b_InitReq = true;
	/// <summary>
	/// Starts above the 3-second threshold, so the first frame inside a room sends this player's
	/// status at once instead of after 3 seconds.
	/// </summary>
	float g_fPeriod_Send = 10f;
	/// <summary>
	/// Per-frame driver, run only while root2 is enabled and XML_DB has loaded. It applies menu
	/// changes first, so later steps see the right containers. It then handles refresh flags,
	/// per-panel text, connection transitions (host entered, client entered, server down), member
	/// and statistics rebuilds, launch and version checks, pointer input and the timed room-list
	/// refresh.
	/// </summary>
	void Update ( ) {
		if (!root2.enabled) return;
		if (!XML_DB.g_bLoad_Done) return;
		// After the server-down state 2 in mode 15, the screen stops updating entirely until
		// something else changes one of these values.
		if (NetCoreWork.g_n_ServerDown == 2 && XML_DB.g_GV_GameMode == 15) return;
		// Counts frames that passed the guards above.
		g_nRunCheck++;

		Menu_OnOff();
		// Set from outside through the static flag. It reloads the language table and relabels the
		// banked widgets.
		if (g_bReq_LangUpdate) {
			g_bReq_LangUpdate = false;
			Language_Update();
		}
		// Static flag set elsewhere. It copies the stored display name and the picked profile
		// texture into the start panel once, then clears itself.
		if (g_b_ReqFresh) {
			g_b_ReqFresh = false;
			textfield2.value = XML_DB.g_str_Dispname;
			image84.image = ImagePickerCore.texture;
			print("###################");
		}
		if (g_b_InitReq) {
			g_b_InitReq = false;
			Language_Update();
			OnlineRoomGUIItem_Arrange();
		}
		Check_Admob_Click();
		Update_SVItems();
		// The start panel title and the lobby button captions are looked up every frame, keyed by
		// game mode, so they follow mode changes made elsewhere.
		if (container1.enabled) {
			label1.label.text = g_xml_Text.XML_Get_ITEM_Text("label1",XML_DB.g_GV_GameMode);
		}
		
		if (container2.enabled) {
			button4.label.text = g_xml_Text.XML_Get_ITEM_Text("button4",XML_DB.g_GV_GameMode);
			button5.label.text = g_xml_Text.XML_Get_ITEM_Text("button5",XML_DB.g_GV_GameMode);
			// The button24 action exists only in mode 20 and is hidden in the other modes.
			if (XML_DB.g_GV_GameMode == 20) {
				button24.label.text = g_xml_Text.XML_Get_ITEM_Text("button24",20);
				button24.setEnabled(true);
			} else button24.setEnabled(false);
			// Mode 25 follows PhotonCore's init state. At 1, the host, join and back buttons are
			// usable and label87 is hidden. At 0, all three are passive and a yellow notice shows.
			// Any other value shows a magenta notice and re-enables only button6.
			if (XML_DB.g_GV_GameMode == 25) {
				if (PhotonCore.g_n_PhotonInit == 1) {
					button4.passive = false;
					button5.passive = false;
					button6.passive = false;
					label87.setEnabled(false);
				} else if (PhotonCore.g_n_PhotonInit == 0) {
					button4.passive = true;
					button5.passive = true;
					button6.passive = true;
					label87.setEnabled(true);
					label87.label.text = g_xml_Text.XML_Get_ITEM_Text("label87",1);
					label87.labelColor = Color.yellow;
				} else {
					label87.label.text = g_xml_Text.XML_Get_ITEM_Text("label87",2);
					label87.labelColor = Color.magenta;
					button6.passive = false;
				}
			}
		}
		// Inside a room, the Bluetooth lock flag is held, and this player's status is broadcast
		// every 3 seconds of accumulated frame time. Example: frames of 0.5 s send on the seventh
		// frame after a reset, when the total reaches 3.5.
		if (container3.enabled) {
			NetCoreWork.g_b_BToothLock = true;
			g_fPeriod_Send += Time.deltaTime;
			if (g_fPeriod_Send > 3f) {
				g_fPeriod_Send = 0;
				NetCoreWork.Send2All_MyStatus();
				if (NetCoreWork.g_n_Stage == 2) {
				}
				// label128 shows this device's IP address, and in mode 25 also the display name of
				// the room.
				label128.label.text = "IP: " + Network.player.ipAddress;
				if (XML_DB.g_GV_GameMode == 25) {
					label128.label.text += " Room: " + NetCoreWork.g_str_RoomName_Disp;
					// In mode 25, having no IP address and no Photon connection is treated as the
					// server going down. This sets ServerDown to 1 and Server to 0, which the
					// server-down branch below picks up in the same frame if the stage lies
					// between 1 and 9.
					if (Network.player.ipAddress == "0.0.0.0" && !PhotonNetwork.connected) {
						NetCoreWork.g_n_ServerDown = 1;
						NetCoreWork.g_n_Server = 0;
						label74.label.text = g_xml_Text.XML_Get_ITEM_Text("label74",1);
						label75.label.text = g_xml_Text.XML_Get_ITEM_Text("label75",1);
					}
				}
			}
		}
		// Host entry: the server has initialised, this device is the server, and the room panel is
		// not yet shown at stage 0. The room panel opens at stage 1, and the host-only track
		// arrows are shown.
		if (NetCoreWork.g_n_ServerInitialized == 1 && NetCoreWork.g_n_Server == 1 && !container3.enabled && NetCoreWork.g_n_Stage == 0) {
			print("method A");
			label73.label.text = "Method A";
			container3.setEnabled(true);
			NetCoreWork.g_n_Stage = 1;
			// Advances the menu code to the matching host-room code, so Menu_OnOff keeps the room
			// panel open on the next frame.
			if (g_str_Menu_Cur == "10.1") g_str_Menu_Cur = "10.1.1";
			if (g_str_Menu_Cur == "10.2") g_str_Menu_Cur = "10.2.1";
			if (g_str_Menu_Cur == "10.3.1") g_str_Menu_Cur = "10.3.1.1";
			if (!NetCoreWork.g_b_ReqDownloadNewGameVersion) button11.setEnabled(true);
			image30.setEnabled(true);
			image32.setEnabled(true);
			image61.setEnabled(true);
			image62.setEnabled(true);
			label73.label.text = "aaaaaa";
			NetCoreWork.g_str_Msg1 += "000\n";
			// Resets the car, track and lap displays with network send on. The host therefore
			// pushes its initial selection to every peer.
			Sel_Car(0, true);
			Sel_Scene(0, true);
			Sel_Control(0);
			Sel_Laps(0, true);
			NetCoreWork.g_b_ReqUpdate = true;
			label70.label.text = NetCoreWork.g_str_Name;
			button9.setEnabled(false);
			button28.setEnabled(false);
			// The invite (button9) and share (button28) buttons are visible only for logon type 2.
			// Logon type 3 keeps share hidden.
			if (XML_DB.g_n_LogonType == 2) {
				button9.setEnabled(true);
				button28.setEnabled(true);
			}
			if (XML_DB.g_n_LogonType == 3) button28.setEnabled(false);
		}
		// Client entry: the connection to a server succeeded at stage 0 with the room panel
		// closed. The other panels are closed, and the track arrows stay hidden because only the
		// host may change the track.
		if (NetCoreWork.g_n_Connect2Server == 1 && !container3.enabled && NetCoreWork.g_n_Stage == 0) {
			print("method B");
			label73.label.text = "method B";
			// Maps each lobby or join code to its client-room code. "10.2.3" comes from the IP
			// entry panel and "10.3.2" from the online room list.
			if (g_str_Menu_Cur == "10.1") g_str_Menu_Cur = "10.1.2";
			if (g_str_Menu_Cur == "10.2") g_str_Menu_Cur = "10.2.2";
			if (g_str_Menu_Cur == "10.2.3") g_str_Menu_Cur = "10.2.3.1";
			if (g_str_Menu_Cur == "10.3.2") g_str_Menu_Cur = "10.3.2.1";
			container11.setEnabled(false);
			container15.setEnabled(false);
			container3.setEnabled(true);
			container2.setEnabled(false);
			container8.setEnabled(false);
			NetCoreWork.g_n_Stage = 1;
			if (!NetCoreWork.g_b_ReqDownloadNewGameVersion) button11.setEnabled(true);
			image30.setEnabled(false);
			image32.setEnabled(false);
			image61.setEnabled(false);
			image62.setEnabled(false);
			NetCoreWork.g_str_Msg1 += "111\n";
			Sel_Car(0, true);
			Sel_Scene(0, true);
			Sel_Control(0);
			Sel_Laps(0, true);
			NetCoreWork.g_b_ReqUpdate = true;
			label70.label.text = NetCoreWork.g_str_Name;
			button9.setEnabled(false);
			button28.setEnabled(false);
			if (XML_DB.g_n_LogonType == 2) {
				button9.setEnabled(true);
				button28.setEnabled(true);
			}
			if (XML_DB.g_n_LogonType == 3) button28.setEnabled(false);
		}
		// Server lost while in a room (stage 1 to 9) as a non-host. This resets the stage and
		// connection flags, shows container7 and closes the room panel. Setting ServerDown to 2
		// makes the branch run only once.
		if (NetCoreWork.g_n_ServerDown == 1 && !container7.enabled && NetCoreWork.g_n_Server == 0 && NetCoreWork.g_n_Stage > 0 && NetCoreWork.g_n_Stage < 10) {
			NetCoreWork.g_n_Stage = 0;
			NetCoreWork.g_n_ServerDown = 2;
			NetCoreWork.g_n_Connect2Server = 0;
			NetCoreWork.g_n_ServerInitialized = 0;
			container7.setEnabled(true);
			container3.setEnabled(false);
		}
		// ServerDown 3 requests a full exit. The connection state is cleared and control returns
		// to iGUICode_World's root with the banner shown, and every panel here is closed.
		if (NetCoreWork.g_n_ServerDown == 3) {
			NetCoreWork.g_n_Stage = 0;
			NetCoreWork.g_n_ServerDown = 2;
			NetCoreWork.g_n_Connect2Server = 0;
			NetCoreWork.g_n_ServerInitialized = 0;
			iGUICode_World.root1.setEnabled(true);
			cdo_adv_work.Act_Show_Banner();
			root2.setEnabled(false);
			container1.setEnabled(true);
			container2.setEnabled(false);
			container3.setEnabled(false);
			container7.setEnabled(false);
			container8.setEnabled(false);
			container9.setEnabled(false);
			container10.setEnabled(false);
			container11.setEnabled(false);
			container13.setEnabled(false);
			container14.setEnabled(false);
		}	
		label70.label.text = NetCoreWork.g_str_Name;  
		// image26 is visible only while this device is the host.
		if (NetCoreWork.g_n_Server == 1) {
			image26.setEnabled(true);
		} else {
			image26.setEnabled(false);
		}
		// A seat whose picture status is 1 is moved to 2 and triggers one rebuild, so each new
		// profile picture is picked up exactly once.
		for (int n = 0; n < NetCoreWork.g_lis_RoomMemeber.Count; n++) {
			if (NetCoreWork.g_lis_RoomMemeber[n].bUse && NetCoreWork.g_lis_RoomMemeber[n].nPicStatus == 1) {
				NetCoreWork.g_lis_RoomMemeber[n].nPicStatus = 2;
				NetCoreWork.g_b_ReqUpdate = true;
			}
		}
		// Rebuild requested by network code or by the steps above. It reloads the track map,
		// recomputes this player's statistics text and, inside a room, refreshes seats, chat and
		// selection displays without sending anything back to the network.
		if (NetCoreWork.g_b_ReqUpdate) {
			NetCoreWork.g_b_ReqUpdate = false;
			string sRef = XML_DB.g_lis_Scene[NetCoreWork.g_n_Sel_Track].PosMapName;
			image31.image = Resources.Load("map/" + sRef) as Texture;
			label3.label.text = g_xml_Text.XML_Get_ITEM_Text("label3",XML_DB.g_GV_GameMode);
			
			// Both rates default to 100 when no games are recorded. Example: total 20, wins 8,
			// losses 10 gives Win Rate 40% and Reputation (wins plus losses over total) 90%.
			float nWinRate = 100f;
			float nRepRate = 100f;
			if (XML_DB.g_GV_GameMode == 25) {
				label77.label.text = "Online Mode Statistics:  ";
				label77.label.text += " Total(T): " + XML_DB.g_n_Online_Total + "   Win: " + XML_DB.g_n_Online_Win + "   Lose: " + XML_DB.g_n_Online_Lose + "\n";
				if (XML_DB.g_n_Online_Total > 0)
				nWinRate = (float)(XML_DB.g_n_Online_Win) / (float)(XML_DB.g_n_Online_Total) * 100f;
			if (XML_DB.g_n_Online_Total > 0)
				nRepRate = (float)(XML_DB.g_n_Online_Win + XML_DB.g_n_Online_Lose) / (float)(XML_DB.g_n_Online_Total) * 100f;
			label77.label.text += " Win Rate(W): " + nWinRate.ToString("F0") + "%    Reputation(R): " + nRepRate.ToString("F0") + "%\n";
			label77.label.text += " Daily scores: " + XML_DB.g_nRec_Daily_Score_Online.ToString() + "   Total scores: " + XML_DB.g_nRec_Acc_Score_Online.ToString();
			} else {
				label77.label.text = "Offline Mode Statistics:  ";
				label77.label.text += " Total(T): " + XML_DB.g_n_Offline_Total + "   Win: " + XML_DB.g_n_Offline_Win + "   Lose: " + XML_DB.g_n_Offline_Lose + "\n";
				if (XML_DB.g_n_Offline_Total > 0)
				nWinRate = (float)(XML_DB.g_n_Offline_Win) / (float)(XML_DB.g_n_Offline_Total) * 100f;
			if (XML_DB.g_n_Offline_Total > 0)
				nRepRate = (float)(XML_DB.g_n_Offline_Win + XML_DB.g_n_Offline_Lose) / (float)(XML_DB.g_n_Offline_Total) * 100f;
			label77.label.text += " Win Rate(W): " + nWinRate.ToString("F0") + "%    Reputation(R): " + nRepRate.ToString("F0") + "%\n";
			label77.label.text += " Daily scores: " + XML_DB.g_nRec_Daily_Score_Multi.ToString() + "   Total scores: " + XML_DB.g_nRec_Acc_Score_Multi.ToString();
			}
			if (container3.enabled) {
				RoomMember_Change();
				Update_Change_Chat();
				// Network send is off here, so a rebuild triggered by incoming data does not echo
				// the selection back to peers.
				Sel_Car(0,false);
				Sel_Control(0);
				Sel_Scene(0,false);
				Sel_Laps(0,false);
				label70.label.text = NetCoreWork.g_str_Name;
			}
		}
		// The launch and version checks run every frame while in a room, after any rebuild, so
		// they see the newest seat data.
		if (container3.enabled) {
			Check_Launch();
			Check_GameVersion();
		}
		Touch_MouseClick();
		// While the room list is open, the Photon room list is re-read and the rows refilled once
		// the timer passes 3 seconds. label127 shows the running timer to two decimals.
		if (container11.enabled) {
			g_f_OnlineRoom_Time2Refresh += Time.deltaTime;
			if (g_f_OnlineRoom_Time2Refresh > 3f) {
				OnlineRoom_DataSet_Get();
				OnlineRoom_DataSet_Update();
				g_f_OnlineRoom_Time2Refresh = 0f;
			}
			label127.label.text = g_xml_Text.XML_Get_ITEM_Text("label127",0) + g_f_OnlineRoom_Time2Refresh.ToString("F2");
		}
	}
	private void Test_Run ( ) {
		label1.label.text = string.Empty;
		for (int n = 0; n < NetCoreWork.g_lis_RoomMemeber.Count; n++) {
			label1.label.text += NetCoreWork.g_lis_RoomMemeber[n].bUse + " " + NetCoreWork.g_lis_RoomMemeber[n].nHost + "  " + NetCoreWork.g_lis_RoomMemeber[n].nStatus 
			+ "  " + NetCoreWork.g_lis_RoomMemeber[n].strUID + "  " + NetCoreWork.g_lis_RoomMemeber[n].strName + "   " + NetCoreWork.g_lis_RoomMemeber[n].strEquip + "\n";
		}
		if (Input.GetKeyDown(KeyCode.M)) {
			for (int n = 0; n < 2; n++) {
				NetCoreWork.g_lis_RoomMemeber[n].bUse = true;
				NetCoreWork.g_lis_RoomMemeber[n].nHost = 0;
				if (n == 0) NetCoreWork.g_lis_RoomMemeber[n].nHost = 1;
				NetCoreWork.g_lis_RoomMemeber[n].nStatus = 2;
				NetCoreWork.g_lis_RoomMemeber[n].strUID = "QPAIR";
				NetCoreWork.g_lis_RoomMemeber[n].strName = "OtherP";
				if (n == 0) {
					NetCoreWork.g_lis_RoomMemeber[n].strUID = "NEXUS";
					NetCoreWork.g_str_PlayerID = "NEXUS";
					NetCoreWork.g_lis_RoomMemeber[n].strName = "ThisP";
				}
				NetCoreWork.g_lis_RoomMemeber[n].strEquip = "0_0_0_0_0_0_0_0_0_0_0_0_0_0_";
			}
			NetCoreWork.g_n_Stage = 3;
			NetCoreWork.g_n_Sel_Track = 0;
			NetCoreWork.g_n_Sel_Car = 0;
			string sRef = XML_DB.g_lis_Scene[NetCoreWork.g_n_Sel_Track].strLoadScene;
			Application.LoadLevel(sRef);
		}
	}
	/// <summary>
	/// Rebuilds every seat from NetCoreWork.g_lis_RoomMemeber by index. Used seats get their name,
	/// car icon, profile texture, statistics and status. Empty seats are blanked and hidden. The
	/// host crown follows nHost == 1 whether or not the seat is used.
	/// </summary>
	private void RoomMember_Change ( ) {
		for (int n = 0; n < NetCoreWork.g_lis_RoomMemeber.Count; n++) {

			if (NetCoreWork.g_lis_RoomMemeber[n].nHost == 1) {
				g_lis_RoomGUIItems[n].img_Host.setEnabled(true);
			} else {
				g_lis_RoomGUIItems[n].img_Host.setEnabled(false);
			}
			if (NetCoreWork.g_lis_RoomMemeber[n].bUse) {
				g_lis_RoomGUIItems[n].lblName.label.text = NetCoreWork.g_lis_RoomMemeber[n].strName;
				g_lis_RoomGUIItems[n].img_Car.image = Resources.Load("car/rank_car" + NetCoreWork.g_lis_RoomMemeber[n].nSelCar.ToString()) as Texture;
				g_lis_RoomGUIItems[n].img_Car.setEnabled(true);
				g_lis_RoomGUIItems[n].img_Pic.image = NetCoreWork.g_lis_RoomMemeber[n].tex2d_profile;
				g_lis_RoomGUIItems[n].img_Pic.setEnabled(true);
				g_lis_RoomGUIItems[n].lblInfo.label.text = string.Empty;
				// strStatistics is split on '_'. In mode 25, fields 3 to 5 hold games, wins and
				// losses. Otherwise fields 0 to 2 do. Field 6, if present, is the peer's game
				// version. Example: "4_2_1_10_6_3_5" in mode 25 gives T 10, W 60%, R 90% and
				// version 5.
				string[] abc;
				string a = NetCoreWork.g_lis_RoomMemeber[n].strStatistics;
				abc = a.Split('_');
				int nGame = 0;
				int nWin = 0;
				int nLose = 0;
				float fWin = 100f;
				float fRep = 100f;
				if (XML_DB.g_GV_GameMode == 25) {
					g_lis_RoomGUIItems[n].lblInfo.label.text = NetCoreWork.g_lis_RoomMemeber[n].strStatistics;
					// Fields are read only when at least six exist. A non-numeric field makes
					// int.Parse throw.
					if (abc.Length >= 6) {
						nGame = int.Parse(abc[3]);
						nWin = int.Parse(abc[4]);
						nLose = int.Parse(abc[5]);
					}
				} else if (abc.Length >= 6) {
						nGame = int.Parse(abc[0]);
						nWin = int.Parse(abc[1]);
						nLose = int.Parse(abc[2]);
				}
				// The version stored here is what Check_GameVersion compares against the local
				// version.
				if (abc.Length >= 7) NetCoreWork.g_lis_RoomMemeber[n].nGameVersion = int.Parse(abc[6]);
				// With no games, both rates stay at 100%. This also prevents a division by zero.
				if (nGame > 0) {
					fWin = (float)(nWin) / (float)(nGame) * 100f;
					fRep = (float)(nWin + nLose) / (float)(nGame) * 100f;
				}
				g_lis_RoomGUIItems[n].lblInfo.label.text = "T : " + nGame.ToString() + "\n";
				g_lis_RoomGUIItems[n].lblInfo.label.text += "W : " + fWin.ToString("F0") + "%\n";
				g_lis_RoomGUIItems[n].lblInfo.label.text += "R : " + fRep.ToString("F0") + "%\n";

				g_lis_RoomGUIItems[n].lblStatus.setEnabled(true);
				// Status 1 shows Ready and 2 shows Fight. Any other value leaves the previous text
				// in place.
				switch (NetCoreWork.g_lis_RoomMemeber[n].nStatus) {
				case 0:
					g_lis_RoomGUIItems[n].lblStatus.label.text = string.Empty;
					break;
				case 1:
					g_lis_RoomGUIItems[n].lblStatus.label.text = "Ready";
					break;
				case 2:
					g_lis_RoomGUIItems[n].lblStatus.label.text = "Fight";
					break;
				}
			} else {
				g_lis_RoomGUIItems[n].lblName.label.text = string.Empty;
				g_lis_RoomGUIItems[n].img_Car.setEnabled(false);
				g_lis_RoomGUIItems[n].lblStatus.label.text = string.Empty;
				g_lis_RoomGUIItems[n].lblStatus.setEnabled(false);
				g_lis_RoomGUIItems[n].lblInfo.label.text = string.Empty;
				g_lis_RoomGUIItems[n].img_Pic.setEnabled(false);
			}
			
		}
	}
	IEnumerator GetProfileURL (string _ID) {
		WWWForm form = new WWWForm();
		form.AddField("abc", 123);
		WWW www = new WWW("http://picasaweb.google.com/data/entry/api/user/000000000000000000000?alt=json", form);
		yield return www;
		print(www.text);
		if (www.text == string.Empty) {

		}
	}
	/// <summary>
	/// Puts seats and chat lines into their empty state and restores the default arrow visibility.
	/// The track arrows are hidden, but the car and scene touch arrows and the host marker are
	/// shown until the next selection call adjusts them.
	/// </summary>
	void MemberGUIItems_Reset ( ) {
		for (int n = 0; n < g_lis_RoomGUIItems.Count; n++) {
			g_lis_RoomGUIItems[n].bUsed = false;
			g_lis_RoomGUIItems[n].img_Pic.setEnabled(false);
			g_lis_RoomGUIItems[n].img_Host.setEnabled(false);
			g_lis_RoomGUIItems[n].img_Car.setEnabled(false);
			g_lis_RoomGUIItems[n].lblName.label.text = string.Empty;
			g_lis_RoomGUIItems[n].lblStatus.label.text = string.Empty;
		}
		for (int n = 0; n < g_lis_ChatGUIItems.Count; n++) {
			g_lis_ChatGUIItems[n].lblMsg.label.text = string.Empty;
			g_lis_ChatGUIItems[n].lblName.label.text = string.Empty;
		}
		button10.setEnabled(false);
		button11.setEnabled(false);
		image30.setEnabled(false);
		image32.setEnabled(false);
		image26.setEnabled(true);
		image27.setEnabled(true);
		image29.setEnabled(true);
		image59.setEnabled(true);
		image60.setEnabled(true);
		image61.setEnabled(true);
		image62.setEnabled(true);
	}
	void Go_2_Next_Stage ( ) {
		label89.setColor(Color.yellow);
		label89.label.text = g_xml_Text.XML_Get_ITEM_Text("label89",0);
		NetCoreWork.g_n_Sel_Car = XML_DB.g_nCarSel;
		XML_DB.Q_DataSave();
		container1.setEnabled(false);
		container2.setEnabled(true);
		if (XML_DB.g_GV_GameMode == 25) {
			container2.setEnabled(true);
			button4.passive = true;
			button5.passive = true;
			button15.setEnabled(true);
			if (PhotonCore.g_n_PhotonInit == 0) {
				PhotonCore.Init();
				button4.passive = true;
				button5.passive = true;
			}
		} else {
			container1.setEnabled(false);
			container2.setEnabled(true);
		}
		XML_DB.Q_DataSave();
	}
	/// <summary>
	/// Confirms the display name typed on the start panel and moves to the lobby of the current
	/// mode by setting the menu code. Menu_OnOff opens the lobby on the next frame. In mode 25, the
	/// host and join buttons start passive, and Photon is initialised if that has not happened yet.
	/// </summary>
	public void button1_ClickUp(iGUIButton caller) {
		XML_DB.SndEffect_Play(0);
		NetCoreWork.g_str_Name = textfield2.value;
		
		label89.setColor(Color.yellow);
		label89.label.text = g_xml_Text.XML_Get_ITEM_Text("label89",0);
		NetCoreWork.g_n_Sel_Car = XML_DB.g_nCarSel;
		if (XML_DB.g_GV_GameMode == 25) {
			button4.passive = true;
			button5.passive = true;
			button15.setEnabled(true);
			if (PhotonCore.g_n_PhotonInit == 0) {
				PhotonCore.Init();
				button4.passive = true;
				button5.passive = true;
			}
		}
		// Modes other than 15, 20 and 25 leave the menu code unchanged, so the screen stays on the
		// start panel.
		switch (XML_DB.g_GV_GameMode) {
		case 15:
			g_str_Menu_Cur = "10.1";
			break;
		case 20:
			g_str_Menu_Cur = "10.2";
			break;
		case 25:
			g_str_Menu_Cur = "10.3";
			break;
		}
		XML_DB.Q_DataSave();
	}
	/// <summary>
	/// Closes container9 and makes the room list interactive again.
	/// </summary>
	public void button16_ClickUp(iGUIButton caller) {
		XML_DB.SndEffect_Play(0);
		container9.setEnabled(false);
		container11.passive = false;
	}
	/// <summary>
	/// Hides its own button while cdo_adv_work starts and shows the interstitial. Check_Admob_Click
	/// shows the button again when the interstitial returns too early or fails to present.
	/// </summary>
	public void button15_ClickUp(iGUIButton caller) {
		XML_DB.SndEffect_Play(0);
		button15.setEnabled(false);
		cdo_adv_work.Act_Start_InterAd();
		cdo_adv_work.Act_Show_InterAd();
	}
	public void button2_ClickUp(iGUIButton caller) {
	}
	/// <summary>
	/// Leaves this screen for iGUICode_World's root and shows the banner.
	/// </summary>
	public void button3_ClickUp(iGUIButton caller) {
		XML_DB.SndEffect_Play(0);
		iGUICode_World.root1.setEnabled(true);
		root2.setEnabled(false);
		cdo_adv_work.Act_Show_Banner();
	}
	/// <summary>
	/// Host action for the current mode. Mode 15 starts a Bluetooth server, and mode 20 puts the
	/// WiFi connection code into stage 1. In mode 25 with Photon connected, it opens the
	/// create-room form. NetCoreWork is reset first, so no state from a previous room survives.
	/// </summary>
	public void button4_ClickUp(iGUIButton caller) {
		XML_DB.SndEffect_Play(0);
		NetCoreWork.Reset();
		if (XML_DB.g_GV_GameMode == 15) {
			LostPolygon.AndroidBluetoothMultiplayer.Examples.BTooth.CreateServer();
		}
		if (XML_DB.g_GV_GameMode == 20) {
			NetCoreWork.g_n_WIFI_ConStage = 1;
		}
		if (XML_DB.g_GV_GameMode == 25 && PhotonNetwork.connected) {
			g_str_Menu_Cur = "10.3.1";
			textfield5.value = XML_DB.g_str_OnlineRoomName;
			// A stored password shorter than 3 characters, such as the "na" saved for open rooms,
			// is shown as an empty field.
			if (XML_DB.g_str_OnlineRoomPWD.Length >= 3) textfield8.value = XML_DB.g_str_OnlineRoomPWD;
			else textfield8.value = string.Empty;
			container2.setEnabled(false);
			container10.setEnabled(true);
			// Highlights the open or locked type button and shows or hides the password field to
			// match the saved room type.
			UpdateStatus_OnlineRoomType();
		}
	}
	public void textfield5_ValueChange(iGUITextfield caller) {
		TextField5_Update();
	}

	/// <summary>
	/// Validates the typed room name against the live Photon list. For every room carrying this
	/// game's header, the base64 name field is decoded and compared. An exact match shows label94
	/// message 1. Otherwise the name's length decides between messages 2 (under 3 characters), 3
	/// (over 12) and 0.
	/// </summary>
	private void TextField5_Update ( ) {
		bool bExist = false;
		foreach (RoomInfo game in PhotonNetwork.GetRoomList()) {
			string _roomName = game.name;
			// Splitting on "$" yields the header in field 0 and the base64 room name in field 1 of
			// the Photon room name, as built by button17.
			string[] results = _roomName.Split(new[] { "$" },StringSplitOptions.None);
			if (results[0] == XML_DB.g_str_OnlineRoom_Header) {
				string _decodestring = XML_DB.Convert_base642String(results[1]);
				if (_decodestring == textfield5.value) {
					label94.label.text = g_xml_Text.XML_Get_ITEM_Text("label94",1);
					bExist = true;
				} else {
					label94.setColor(Color.yellow);
					label94.label.text = g_xml_Text.XML_Get_ITEM_Text("label94",0);
				}
			}
		}
		if (!bExist) {
			if (textfield5.value.Length < 3) {
				label94.setColor(Color.red);
				label94.label.text = g_xml_Text.XML_Get_ITEM_Text("label94",2);
			} else if (textfield5.value.Length > 12) {
				label94.setColor(Color.red);
				label94.label.text = g_xml_Text.XML_Get_ITEM_Text("label94",3);
			} else {
				label94.setColor(Color.yellow);
				label94.label.text = g_xml_Text.XML_Get_ITEM_Text("label94",0);
			}
		}
	}
	public void textfield8_ValueChange(iGUITextfield caller) {
		TextField8_Update();
	}

	/// <summary>
	/// Applies the same 3-to-12-character rule to the password field. It does nothing for room type
	/// 0, whose password field is hidden.
	/// </summary>
	private void TextField8_Update ( ) {
		if (XML_DB.g_n_OnlineRoomType == 0) return;
		if (textfield8.value.Length < 3) {
			label94.setColor(Color.red);
			label94.label.text = g_xml_Text.XML_Get_ITEM_Text("label94",2);
		} else if (textfield8.value.Length > 12) {
			label94.setColor(Color.red);
			label94.label.text = g_xml_Text.XML_Get_ITEM_Text("label94",3);
		} else {
			label94.setColor(Color.yellow);
			label94.label.text = g_xml_Text.XML_Get_ITEM_Text("label94",0);
		}
	}
	/// <summary>
	/// Creates a Photon room. It rejects names or, for locked rooms, passwords outside 3 to 12
	/// characters. It then saves the name and password, builds the composite room name and refuses
	/// a name already present in the live list. Otherwise it asks PhotonCore to create the room and
	/// saves the data.
	/// </summary>
	public void button17_ClickUp(iGUIButton caller) {
		XML_DB.SndEffect_Play(0);
		label94.label.text = g_xml_Text.XML_Get_ITEM_Text("label94",0);
		if (textfield5.value.Length < 3 || textfield5.value.Length > 12) return;
		if (XML_DB.g_n_OnlineRoomType == 1) {
			if (textfield8.value.Length < 3 || textfield8.value.Length > 12) return;
		}
		XML_DB.g_str_OnlineRoomName = textfield5.value;
		// Open rooms store "na". Because that has only 2 characters, the row filler's length-3
		// lock test treats such rooms as unlocked.
		if (XML_DB.g_n_OnlineRoomType == 1)	XML_DB.g_str_OnlineRoomPWD = textfield8.value;
		else XML_DB.g_str_OnlineRoomPWD = "na";
		string _encodeRoomName = XML_DB.Convert_String2base64(XML_DB.g_str_OnlineRoomName);
		string _encodePWD = XML_DB.Convert_String2base64(XML_DB.g_str_OnlineRoomPWD);
		string _id = string.Empty;
		// The owner id takes the prefix "G_", "FB_" or "TT_" by logon type. Any other logon type
		// leaves it empty, and an empty id is still encoded.
		if (XML_DB.g_n_LogonType == 1) _id = "G_" + XML_DB.g_sRec_GID;
		else if (XML_DB.g_n_LogonType == 2) _id = "FB_" + cdo_fb_work.g_str_User_ID;
		else if (XML_DB.g_n_LogonType == 3) _id = "TT_" + cdo_tt_work.g_str_User_ID;
		string _idEn = XML_DB.Convert_String2base64(_id);
		string _dispEn = XML_DB.Convert_String2base64(XML_DB.g_str_Dispname);
		// Composite name: header$name$password$region$id$displayname, with every part except the
		// header and region base64 encoded. A '$' in the header or region would shift every later
		// field that Get_OnlineRoomInfo reads.
		string _sRoom = XML_DB.g_str_OnlineRoom_Header + "$" + _encodeRoomName + "$" + _encodePWD + "$" + XML_DB.g_str_region + "$" + _idEn + "$" + _dispEn;
		print("===============");
		print(XML_DB.g_str_OnlineRoomName + "  " + _encodeRoomName);
		print(XML_DB.g_str_OnlineRoomPWD + "  " + _encodePWD);
		print("ID  " + _idEn);
		print("sRoom " + _sRoom);
		NetCoreWork.g_str_RoomName_Disp = textfield5.value;
		print("room name created " + _sRoom);
		print("===============");
		bool bExist = false;
		// The duplicate test compares the encoded names in field 1. The first match shows message
		// 1 and returns before any room is created.
		foreach (RoomInfo game in PhotonNetwork.GetRoomList()) {
			string _roomName = game.name;
			string[] results = _roomName.Split(new[] { "$" },StringSplitOptions.None);
			bExist = false;
			if (results[0] == XML_DB.g_str_OnlineRoom_Header && results[1] == _encodeRoomName) {
				bExist = true;
				label94.label.text = g_xml_Text.XML_Get_ITEM_Text("label94",1);
				return;
			}
		}

		PhotonCore.CreateRoom(_sRoom);
		container10.setEnabled(false);
		XML_DB.Q_DataSave();
	}
	/// <summary>
	/// Back from the create-room form to the mode 25 lobby. It only acts while the form's code is
	/// current.
	/// </summary>
	public void button18_ClickUp(iGUIButton caller) {
		XML_DB.SndEffect_Play(0);
		if (g_str_Menu_Cur == "10.3.1") g_str_Menu_Cur = "10.3";
	}
	/// <summary>
	/// Join action for the current mode. Mode 15 connects over Bluetooth and mode 20 puts the WiFi
	/// connection code into stage 11. Mode 25 with Photon connected refreshes the room list
	/// immediately and opens it through menu code "10.3.2".
	/// </summary>
	public void button5_ClickUp(iGUIButton caller) {
		XML_DB.SndEffect_Play(0);
		NetCoreWork.Reset();
		if (XML_DB.g_GV_GameMode == 15) {
			LostPolygon.AndroidBluetoothMultiplayer.Examples.BTooth.ConnectServer();
		}
		if (XML_DB.g_GV_GameMode == 20) {
			NetCoreWork.g_n_WIFI_ConStage = 11;
		}
		if (XML_DB.g_GV_GameMode == 25 && PhotonNetwork.connected) {
			OnlineRoom_DataSet_Get();
			OnlineRoom_DataSet_Update();
			g_str_Menu_Cur = "10.3.2";
		}
	}
	/// <summary>
	/// Opens the IP entry panel. It prefills the last joined address if that contains a dot.
	/// Otherwise it uses the first three octets of this device's address, so "a.b.c.d" becomes
	/// "a.b.c." and the user types only the last part.
	/// </summary>
	public void button24_ClickUp(iGUIButton caller) {
		XML_DB.SndEffect_Play(0);
		NetCoreWork.Reset();
		g_str_Menu_Cur = "10.2.3";
		if (XML_DB.g_strWIFI_IP_Join.Contains(".")) {
			textfield3.value = XML_DB.g_strWIFI_IP_Join;
		} else {
			string[] results = Network.player.ipAddress.Split('.');
			if (results.Length >= 4) {
				textfield3.value = results[0] + "." + results[1] + "." + results[2] + ".";
			}
		}
	}
	/// <summary>
	/// Dismisses the container13 overlay. It shows the banner again and makes the other containers
	/// interactive, undoing the passive state set in Check_Admob_Click.
	/// </summary>
	public void button25_ClickUp(iGUIButton caller) {
		XML_DB.SndEffect_Play(0);
		cdo_adv_work.Act_Show_Banner();
		container1.passive = false;
		container2.passive = false;
		container3.passive = false;
		container4.passive = false;
		container5.passive = false;
		container6.passive = false;
		container7.passive = false;
		container8.passive = false;
		container9.passive = false;
		container10.passive = false;
		container11.passive = false;
		container12.passive = false;
		container13.setEnabled(false);
	}
	/// <summary>
	/// Starts an app request with the room-master flag cleared, so a later story-post result makes
	/// Check_Admob_Click join the selected room.
	/// </summary>
	public void button27_ClickUp(iGUIButton caller) {
		XML_DB.SndEffect_Play(0);
		g_b_RoomMasterInvite = false;
		cdo_fb_work.Act_Send_App_Request();
	}
	public void button26_ClickUp(iGUIButton caller) {
		XML_DB.SndEffect_Play(0);
		if (XML_DB.g_str_Dispname.Length < 3 || XML_DB.g_str_Dispname.Length > 12) return;
	}
	/// <summary>
	/// Returns the SHA-256 digest of input as 64 uppercase hex characters ("X2" per byte). Input is
	/// read as ASCII, so characters outside ASCII are each encoded as '?' before hashing and cannot
	/// be told apart.
	/// </summary>
	public string Sha256Sum (string input) {
		System.Security.Cryptography.SHA256 sha256 = System.Security.Cryptography.SHA256.Create();
		byte[] inputBytes = System.Text.Encoding.ASCII.GetBytes(input);
		byte[] hash = sha256.ComputeHash(inputBytes);
		StringBuilder sb = new StringBuilder();
		for (int i = 0; i < hash.Length; i++) {
			sb.Append(hash[i].ToString("X2"));
		}
		return sb.ToString();
	}

	/// <summary>
	/// Dismisses the container14 overlay and makes the other containers interactive again, in the
	/// same way as button25 does for container13.
	/// </summary>
	public void image57_Click(iGUIImage caller) {
		XML_DB.SndEffect_Play(0);
		cdo_adv_work.Act_Show_Banner();
		container1.passive = false;
		container2.passive = false;
		container3.passive = false;
		container4.passive = false;
		container5.passive = false;
		container6.passive = false;
		container7.passive = false;
		container8.passive = false;
		container9.passive = false;
		container10.passive = false;
		container11.passive = false;
		container12.passive = false;
		container14.setEnabled(false);
	}
	/// <summary>
	/// Stores the typed address for next time and starts the connection on NetCoreWork.server_port.
	/// The room panel opens later, through the client-entry branch in Update, once NetCoreWork
	/// reports the connection.
	/// </summary>
	public void button13_ClickUp(iGUIButton caller) {
		XML_DB.SndEffect_Play(0);
		XML_DB.g_strWIFI_IP_Join = textfield3.value;
		Network.Connect(textfield3.value, NetCoreWork.server_port);
		XML_DB.Q_DataSave();
	}
	/// <summary>
	/// Back from the IP entry panel to the mode 20 lobby.
	/// </summary>
	public void button14_ClickUp(iGUIButton caller) {
		XML_DB.SndEffect_Play(0);
		g_str_Menu_Cur = "10.2";
	}
	/// <summary>
	/// True when some live room's name is a substring of sSelName and that room still has a free
	/// place. Callers pass either the full header-prefixed name or a list entry of the form
	/// "count$name", both of which contain the room name.
	/// </summary>
	bool Check_OnlineRoom_Existing2 (string sSelName) {
		string _roomName;
		foreach (RoomInfo game in PhotonNetwork.GetRoomList()) {
			_roomName = game.name;
			if (sSelName.Contains(_roomName)) {
				if (game.playerCount < game.maxPlayers) {
					return true;
				}
			}
		}
		return false;
	}
	/// <summary>
	/// True when a room carrying this game's header has encoded name field 1 equal to sSelName and
	/// is not full. A room name without any '$' has no field 1, and reading it throws.
	/// </summary>
	bool Check_OnlineRoom_Existing (string sSelName) {
		int nCounter2 = 0;
		string _roomName;
		bool bExist = false;
		foreach (RoomInfo game in PhotonNetwork.GetRoomList()) {
			_roomName = game.name;
			string[] results = _roomName.Split('$');
			bExist = false;
			if (results[0] == XML_DB.g_str_OnlineRoom_Header) {
				nCounter2++;
				bExist = true;
			}
			if (bExist && game.playerCount < game.maxPlayers && sSelName == results[1]) {
				return true;
			}
		}
		return false;
	}
	/// <summary>
	/// Joins the room picked in the list if it still exists with a free place. Otherwise it hides
	/// the join button and restarts the refresh timer.
	/// </summary>
	public void button19_ClickUp(iGUIButton caller) {
		XML_DB.SndEffect_Play(0);
		if (Check_OnlineRoom_Existing2(XML_DB.g_str_OnlineRoom_Header + "$" + g_str_Room_Sel)) {
			container9.setEnabled(false);
			container11.setEnabled(false);
			string sThisRoom = XML_DB.g_str_OnlineRoom_Header + "$" + g_str_Room_Sel;
			NetCoreWork.g_str_RoomName_Disp = g_str_Room_Sel;
			PhotonCore.JoinRoom(sThisRoom);
		} else {
			button19.setEnabled(false);
			g_f_OnlineRoom_Time2Refresh = 0f;
		}
	}
	/// <summary>
	/// Page counter for the room list, clamped at 0 on the way down. Resetting the timer delays the
	/// next automatic list refresh by a full 3 seconds.
	/// </summary>
	public void button21_ClickUp(iGUIButton caller) {
		XML_DB.SndEffect_Play(0);
		g_n_OnlineRoom_Page--;
		if (g_n_OnlineRoom_Page < 0) g_n_OnlineRoom_Page = 0;
		g_f_OnlineRoom_Time2Refresh = 0f;
	}
	public void button22_ClickUp(iGUIButton caller) {
		XML_DB.SndEffect_Play(0);
		g_n_OnlineRoom_Page++;
		g_f_OnlineRoom_Time2Refresh = 0f;
	}
	/// <summary>
	/// Back from the room list to the mode 25 lobby.
	/// </summary>
	public void button23_ClickUp(iGUIButton caller) {
		XML_DB.SndEffect_Play(0);
		g_str_Menu_Cur = "10.3";
	}
	/// <summary>
	/// Back to the start panel, but only from one of the three lobby codes. Other codes are left
	/// unchanged.
	/// </summary>
	public void button6_ClickUp(iGUIButton caller) {
		XML_DB.SndEffect_Play(0);
		if (g_str_Menu_Cur == "10.1" || g_str_Menu_Cur == "10.2" || g_str_Menu_Cur == "10.3") g_str_Menu_Cur = "10";
	}
	/// <summary>
	/// Leaves the room. It clears the stage and connection flags, marks the server as down (state
	/// 2) and stops the UDP broadcast. Modes 15 and 20 disconnect and return to iGUICode_World's
	/// root. Mode 25 leaves the Photon room and returns to the lobby.
	/// </summary>
	public void button7_ClickUp(iGUIButton caller) {
		XML_DB.SndEffect_Play(0);
		NetCoreWork.g_n_Stage = 0;
		NetCoreWork.g_n_ServerInitialized = 0;
		NetCoreWork.g_n_Connect2Server = 0;
		NetCoreWork.g_n_ChatRoomSeqID = -1;
		NetCoreWork.g_n_ServerDown = 2;
		NetCoreWork.g_b_WiFIUDP_BroadCast = false;
		NetCoreWork.g_b_Req_Del_UDP = true;
		g_f_OnlineRoom_Time2Refresh = 0f;
		button19.setEnabled(false);
		if (XML_DB.g_GV_GameMode == 15) {
			LostPolygon.AndroidBluetoothMultiplayer.Examples.BTooth.BT_Disconnect();
		}
		if (XML_DB.g_GV_GameMode == 15 || XML_DB.g_GV_GameMode == 20) {
			cdo_adv_work.Act_Show_Banner();
			iGUICode_World.root1.setEnabled(true);
			root2.setEnabled(false);
			XML_DB.SndEffect_Play(0);
			container3.setEnabled(false);
			container2.setEnabled(false);
			container1.setEnabled(true);
			Network.Disconnect();
		}
		if (XML_DB.g_GV_GameMode == 25) {
			PhotonNetwork.LeaveRoom();
			XML_DB.SndEffect_Play(0);
			container3.setEnabled(false);
			container2.setEnabled(true);
		}
		// NetCoreWork is reset only after the per-mode disconnects above, so those disconnects
		// still see the room state.
		NetCoreWork.Reset();
		// Online room codes fall back to the mode 25 lobby code, so Menu_OnOff and the panels
		// enabled above agree.
		if (g_str_Menu_Cur == "10.3.1.1") g_str_Menu_Cur = "10.3";
		if (g_str_Menu_Cur == "10.3.2.1") g_str_Menu_Cur = "10.3";
	}
	
	/// <summary>
	/// Sends the typed chat line and clears the field. The line appears for everyone when
	/// NetCoreWork refreshes its chat buffer and a rebuild copies it into the labels.
	/// </summary>
	public void button8_ClickUp(iGUIButton caller) {
		XML_DB.SndEffect_Play(0);
		NetCoreWork.Send_Chat_Msg(textfield1.value);
		textfield1.value = string.Empty;
	}
	/// <summary>
	/// Share action, which depends on the logon type. Logon types other than 2 and 3 do nothing.
	/// </summary>
	public void button28_ClickUp(iGUIButton caller) {
		XML_DB.SndEffect_Play(0);
		if (XML_DB.g_n_LogonType == 2) {
			cdo_fb_work.ShareMessage(XML_DB.g_nSel_PlatformID);
		}
		if (XML_DB.g_n_LogonType == 3) {
			cdo_tt_work.SharePureMessage_PlatformType(XML_DB.g_nSel_PlatformID);
		}
		
	}
	/// <summary>
	/// Starts an app request as room master. Check_Admob_Click then only acknowledges the result
	/// and does not join any room.
	/// </summary>
	public void button9_ClickUp(iGUIButton caller) {
		XML_DB.SndEffect_Play(0);
		g_b_RoomMasterInvite = true;
		cdo_fb_work.Act_Send_App_Request();
	}
	/// <summary>
	/// Host's start button. It is enabled only by Check_Launch and asks every peer to start the
	/// fight.
	/// </summary>
	public void button10_ClickUp(iGUIButton caller) {
		XML_DB.SndEffect_Play(0);
		NetCoreWork.Send2AllFight();
	}
	/// <summary>
	/// Marks this player ready. The host first pushes the final track and lap settings. Stage 2
	/// then freezes selection: this car is broadcast, and every car and track arrow is hidden until
	/// the stage drops back to 1.
	/// </summary>
	public void button11_ClickUp(iGUIButton caller) {
		XML_DB.SndEffect_Play(0);
		button11.setEnabled(false);
		if (NetCoreWork.g_n_Server == 1) NetCoreWork.S2C_Track_Set();
		NetCoreWork.g_n_Stage = 2;
		NetCoreWork.Send2All_Car_Set();
		image27.setEnabled(false);
		image29.setEnabled(false);
		image30.setEnabled(false);
		image32.setEnabled(false);
		image59.setEnabled(false);
		image60.setEnabled(false);
		image61.setEnabled(false);
		image62.setEnabled(false);
	}
	public void button12_ClickUp(iGUIButton caller) {
		XML_DB.SndEffect_Play(0);
		MemberGUIItems_Reset();
		NetCoreWork.Reset();
		NetCoreWork.g_b_WiFIUDP_BroadCast = false;
		NetCoreWork.g_b_Req_Del_UDP = true;
		iGUICode_World.root1.setEnabled(true);
		cdo_adv_work.Act_Show_Banner();
		root2.setEnabled(false);
		container1.setEnabled(true);
		container2.setEnabled(false);
		container3.setEnabled(false);
		container7.setEnabled(false);
	}
	/// <summary>
	/// The arrow images step laps, control, car and track by -1 or +1, with network send on. The
	/// touch path in Touch_Arrow_Detect_car_Track repeats car and track steps while a pointer is
	/// held.
	/// </summary>
	public void image37_Click(iGUIImage caller) {
		XML_DB.SndEffect_Play(0);
		Sel_Laps(-1, true);
	}
	public void image38_Click(iGUIImage caller) {
		XML_DB.SndEffect_Play(0);
		Sel_Laps(1, true);
	}
	public void image35_Click(iGUIImage caller) {
		XML_DB.SndEffect_Play(0);
		Sel_Control(-1);
	}
	public void image36_Click(iGUIImage caller) {
		XML_DB.SndEffect_Play(0);
		Sel_Control(1);
	}
	public void image27_Click(iGUIImage caller) {
		XML_DB.SndEffect_Play(0);
		Sel_Car(-1, true);
	}
	public void image29_Click(iGUIImage caller) {
		XML_DB.SndEffect_Play(0);
		Sel_Car(1, true);
	}
	public void image30_Click(iGUIImage caller) {
		XML_DB.SndEffect_Play(0);
		Sel_Scene(-1, true);
	}
	public void image32_Click(iGUIImage caller) {
		XML_DB.SndEffect_Play(0);
		Sel_Scene(1, true);
	}
	void Sel_Control (int _Dir) {
		
	}
	/// <summary>
	/// Changes the lap count by _Dir and clamps it to 1 to 6. Example: 6 plus 1 stays 6, and 1
	/// minus 1 stays 1. The lap arrows show only for the host in stage 1. The host pushes the new
	/// track settings when bNetSend is set.
	/// </summary>
	void Sel_Laps (int _Dir, bool bNetSend) {
		if (_Dir == -1){ 
			NetCoreWork.g_n_Laps--;
			if (NetCoreWork.g_n_Laps < 1) NetCoreWork.g_n_Laps = 1;
		}
		if (_Dir == 1) {
			NetCoreWork.g_n_Laps++;
			if (NetCoreWork.g_n_Laps >= 6) NetCoreWork.g_n_Laps = 6;
		}
		label82.label.text = "Laps: " + NetCoreWork.g_n_Laps.ToString();
		if (NetCoreWork.g_n_Stage == 1 && NetCoreWork.g_n_Server == 1) {
			image37.setEnabled(true);
			image38.setEnabled(true);
		} else {
			image37.setEnabled(false);
			image38.setEnabled(false);
		}
		if (NetCoreWork.g_n_Server == 1 && bNetSend) NetCoreWork.S2C_Track_Set();
	}
	/// <summary>
	/// Steps the selected car by _Dir with wrap-around over XML_DB.lis_CarData. Example: with 5
	/// cars, -1 from 0 gives 4 and +1 from 4 gives 0. It then redraws the car icon, its 1-based
	/// label and the score line.
	/// </summary>
	void Sel_Car (int _Dir, bool bNetSend) {
		if (_Dir == -1){ 
			NetCoreWork.g_n_Sel_Car--;
			if (NetCoreWork.g_n_Sel_Car < 0) NetCoreWork.g_n_Sel_Car = XML_DB.lis_CarData.Count - 1;
		}
		if (_Dir == 1) {
			NetCoreWork.g_n_Sel_Car++;
			if (NetCoreWork.g_n_Sel_Car >= XML_DB.lis_CarData.Count) NetCoreWork.g_n_Sel_Car = 0;
		}
		image28.image = Resources.Load("car/rank_car" + NetCoreWork.g_n_Sel_Car.ToString()) as Texture;
		int nTmp = NetCoreWork.g_n_Sel_Car + 1;
		int nTmp2 = NetCoreWork.g_n_Sel_Track + 1;
		// g_lis_Car is indexed with the same value as lis_CarData, so both lists must have the
		// same order and length.
		label79.label.text = nTmp.ToString() + ". " + XML_DB.g_lis_Car[nTmp - 1].nam_eng;
		// nTmp and nTmp2 are reused here for the daily and accumulated multiplayer scores shown in
		// label72.
		nTmp = XML_DB.g_nRec_Daily_Score_Multi;
		nTmp2 = XML_DB.g_nRec_Acc_Score_Multi;
		label72.label.text = g_xml_Text.XML_Get_ITEM_Text("label72",0);
		label72.label.text += " " + nTmp.ToString() + "   " + g_xml_Text.XML_Get_ITEM_Text("label72",1);
		label72.label.text += " " + nTmp2.ToString();
		// With _Dir 100, only the display is refreshed. Arrow visibility, the ready button, the
		// broadcast and the saved choice are skipped.
		if (_Dir == 100) return;
		if (NetCoreWork.g_n_Stage == 1) {
			image27.setEnabled(true);
			image29.setEnabled(true);
			image59.setEnabled(true);
			image60.setEnabled(true);
		} else {
			image27.setEnabled(false);
			image29.setEnabled(false);
			image59.setEnabled(false);
			image60.setEnabled(false);
		}
		// The ready button is offered only for an unlocked car (nLock == 0) in stage 1 with no
		// version download pending. g_b_Req_ReadyButtonHide tells NetCoreWork the same.
		if (XML_DB.lis_CarData[NetCoreWork.g_n_Sel_Car].nLock == 0 && NetCoreWork.g_n_Stage == 1) {
			NetCoreWork.g_b_Req_ReadyButtonHide = false;
			if (!NetCoreWork.g_b_ReqDownloadNewGameVersion) button11.setEnabled(true);
		} else {
			NetCoreWork.g_b_Req_ReadyButtonHide = true;
			button11.setEnabled(false);
		}
		NetCoreWork.g_str_Msg1 = NetCoreWork.g_str_Msg1 + _Dir.ToString() + "\n";
		if (bNetSend) NetCoreWork.Send2All_MyCar();
		// Stores the choice in XML_DB so it becomes the default car next time.
		XML_DB.g_nCarSel = NetCoreWork.g_n_Sel_Car;
	}
	/// <summary>
	/// Steps the selected track with wrap-around over XML_DB.lis_SceneData and redraws the map
	/// image and the 1-based track number. Only the host sees the track arrows in stage 1, decides
	/// on the ready button and pushes the setting.
	/// </summary>
	void Sel_Scene (int _Dir, bool bNetSend) {
		if (_Dir == -1){ 
			NetCoreWork.g_n_Sel_Track--;
			if (NetCoreWork.g_n_Sel_Track < 0) NetCoreWork.g_n_Sel_Track = XML_DB.lis_SceneData.Count - 1;
		}
		if (_Dir == 1) {
			NetCoreWork.g_n_Sel_Track++;
			if (NetCoreWork.g_n_Sel_Track >= XML_DB.lis_SceneData.Count) NetCoreWork.g_n_Sel_Track = 0;
		}
		// The map name comes from g_lis_Scene at the same index used for lis_SceneData, so both
		// lists must line up.
		string sRef = XML_DB.g_lis_Scene[NetCoreWork.g_n_Sel_Track].PosMapName;
		image31.image = Resources.Load("map/" + sRef) as Texture;
		int nTmp = NetCoreWork.g_n_Sel_Car + 1;
		int nTmp2 = NetCoreWork.g_n_Sel_Track + 1;
		label80.label.text = "Track : " + nTmp2.ToString();
		nTmp = XML_DB.g_nRec_Daily_Score_Multi;
		nTmp2 = XML_DB.g_nRec_Acc_Score_Multi;
		label72.label.text = g_xml_Text.XML_Get_ITEM_Text("label72",0);
		label72.label.text += " " + nTmp.ToString() + "   " + g_xml_Text.XML_Get_ITEM_Text("label72",1);
		label72.label.text += " " + nTmp2.ToString();
		if (_Dir == 100) return;
		if (NetCoreWork.g_n_Stage == 1 && NetCoreWork.g_n_Server == 1) {
			image30.setEnabled(true);
			image32.setEnabled(true);
			image61.setEnabled(true);
			image62.setEnabled(true);
		} else {
			image30.setEnabled(false);
			image32.setEnabled(false);
			image61.setEnabled(false);
			image62.setEnabled(false);
		}
		// The host's ready button needs both the track and the car unlocked in stage 1. Clients
		// keep whatever Sel_Car decided.
		if (NetCoreWork.g_n_Server == 1) {
			if (XML_DB.lis_SceneData[NetCoreWork.g_n_Sel_Track].nLock == 0 && NetCoreWork.g_n_Stage == 1 && XML_DB.lis_CarData[NetCoreWork.g_n_Sel_Car].nLock == 0) {
				NetCoreWork.g_b_Req_ReadyButtonHide = false;
				if (!NetCoreWork.g_b_ReqDownloadNewGameVersion) button11.setEnabled(true);
				
			} else {
				NetCoreWork.g_b_Req_ReadyButtonHide = true;
				button11.setEnabled(false);
			}
		}
		if (NetCoreWork.g_n_Server == 1 && bNetSend) NetCoreWork.S2C_Track_Set();
	}
	/// <summary>
	/// Reloads the language table for the current XML_DB.g_str_Lang and relabels every banked
	/// widget.
	/// </summary>
	private void Language_Update ( ) {
		SQL_2_LANG();
	}
	/// <summary>
	/// Prefix of the text table name. The current language code is appended, for example
	/// "Language_ggs_" followed by the code.
	/// </summary>
	string g_lang_table_name = "Language_ggs_";
	void SQL_2_LANG ( ) {
		g_xml_Text.Load(g_lang_table_name + XML_DB.g_str_Lang);
		Update_IGUI_ITEMS();
	}
	/// <summary>
	/// Banks of widgets whose captions come from the language table. They are filled once by
	/// Add_Label_To_Bank.
	/// </summary>
	List<iGUILabel> g_lis_igui_lbl;
	List<iGUIButton> g_lis_igui_btn;
	List<iGUIContainer> g_lis_igui_Container;
	/// <summary>
	/// For each banked button and label whose variableName exists in the loaded table, sets its
	/// text and its dynamic font size from the table. Widgets without an entry keep their current
	/// text.
	/// </summary>
	void Update_IGUI_ITEMS () {
		for (int n = 0; n < g_lis_igui_btn.Count; n++) {
			if (g_xml_Text.CHK_VAR_Exist(g_lis_igui_btn[n].variableName, 0)) {
				g_lis_igui_btn[n].label.text = g_xml_Text.Get_VAR_Text(g_lis_igui_btn[n].variableName, 0);
				float fDFS = g_xml_Text.Get_VAR_DFS(g_lis_igui_btn[n].variableName, 0);
				g_lis_igui_btn[n].setDynamicFontSize(fDFS);
			}
		}
		for (int n = 0; n < g_lis_igui_lbl.Count; n++) {
			if (g_xml_Text.CHK_VAR_Exist(g_lis_igui_lbl[n].variableName, 0)) {
				g_lis_igui_lbl[n].label.text = g_xml_Text.Get_VAR_Text(g_lis_igui_lbl[n].variableName, 0);
				float fDFS = g_xml_Text.Get_VAR_DFS(g_lis_igui_lbl[n].variableName, 0);
				g_lis_igui_lbl[n].setDynamicFontSize(fDFS);
			}
		}
	}
	/// <summary>
	/// Registers the widgets that Update_IGUI_ITEMS relabels. A widget missing here keeps its
	/// layout text after a language change.
	/// </summary>
	void Add_Label_To_Bank () {
		g_lis_igui_lbl.Add(label1);
		g_lis_igui_lbl.Add(label127);
		g_lis_igui_lbl.Add(label130);
		g_lis_igui_lbl.Add(label131);
		g_lis_igui_lbl.Add(label132);
		g_lis_igui_lbl.Add(label134);
		g_lis_igui_lbl.Add(label135);
		g_lis_igui_lbl.Add(label136);
		g_lis_igui_lbl.Add(label144);
		g_lis_igui_lbl.Add(label148);
		g_lis_igui_lbl.Add(label2);
		g_lis_igui_lbl.Add(label28);
		g_lis_igui_lbl.Add(label3);
		g_lis_igui_lbl.Add(label4);
		g_lis_igui_lbl.Add(label6);
		g_lis_igui_lbl.Add(label69);
		g_lis_igui_lbl.Add(label7);
		g_lis_igui_lbl.Add(label71);
		g_lis_igui_lbl.Add(label72);
		g_lis_igui_lbl.Add(label74);
		g_lis_igui_lbl.Add(label75);
		g_lis_igui_lbl.Add(label8);
		g_lis_igui_lbl.Add(label83);
		g_lis_igui_lbl.Add(label84);
		g_lis_igui_lbl.Add(label87);
		g_lis_igui_lbl.Add(label89);
		g_lis_igui_lbl.Add(label9);
		g_lis_igui_lbl.Add(label90);
		g_lis_igui_lbl.Add(label91);
		g_lis_igui_lbl.Add(label92);
		g_lis_igui_lbl.Add(label93);
		g_lis_igui_lbl.Add(label94);
		g_lis_igui_lbl.Add(label95);
		g_lis_igui_lbl.Add(label97);
		g_lis_igui_lbl.Add(label98);
		g_lis_igui_lbl.Add(label99);

		
		g_lis_igui_btn.Add(button1);
		g_lis_igui_btn.Add(button2);
		g_lis_igui_btn.Add(button3);
		g_lis_igui_btn.Add(button4);
		g_lis_igui_btn.Add(button5);
		g_lis_igui_btn.Add(button6);
		g_lis_igui_btn.Add(button7);
		g_lis_igui_btn.Add(button8);
		g_lis_igui_btn.Add(button9);
		g_lis_igui_btn.Add(button10);
		g_lis_igui_btn.Add(button11);
		g_lis_igui_btn.Add(button12);
		g_lis_igui_btn.Add(button13);
		g_lis_igui_btn.Add(button14);
		g_lis_igui_btn.Add(button15);
		g_lis_igui_btn.Add(button16);
		g_lis_igui_btn.Add(button17);
		g_lis_igui_btn.Add(button18);
		g_lis_igui_btn.Add(button19);
		g_lis_igui_btn.Add(button20);
		g_lis_igui_btn.Add(button21);
		g_lis_igui_btn.Add(button22);
		g_lis_igui_btn.Add(button23);
		g_lis_igui_btn.Add(button24);
		g_lis_igui_btn.Add(button25);
		g_lis_igui_btn.Add(button26);
		g_lis_igui_btn.Add(button27);
		g_lis_igui_btn.Add(button28);
		g_lis_igui_btn.Add(button32);
		g_lis_igui_btn.Add(button35);

		g_lis_igui_Container.Add(container1);
		g_lis_igui_Container.Add(container2);
		g_lis_igui_Container.Add(container3);
		g_lis_igui_Container.Add(container4);
		g_lis_igui_Container.Add(container5);
		g_lis_igui_Container.Add(container6);
		g_lis_igui_Container.Add(container7);
	}
	/// <summary>
	/// Reacts to results reported by cdo_fb_work and cdo_adv_work: a finished story post, a return
	/// from an interstitial, an interstitial failing to present, and a return after leaving the app
	/// through the banner. Each handled state is moved on at once, so each result is acted on only
	/// once.
	/// </summary>
	private void Check_Admob_Click ( ) {
		if (!root2.enabled) return;
		// State 1 is moved to 2. When the post was not a room-master invite, the room chosen in
		// the list is joined.
		if (cdo_fb_work.g_n_storypost == 1 && !g_b_RoomMasterInvite) {
			cdo_fb_work.g_n_storypost = 2;
			container9.setEnabled(false);
			container11.passive = false;
			string sThisRoom = XML_DB.g_str_OnlineRoom_Header + "$" + g_str_Room_Sel;
			NetCoreWork.g_str_RoomName_Disp = g_str_Room_Sel;
			PhotonCore.JoinRoom(sThisRoom);
		}
		if (cdo_fb_work.g_n_storypost == 1 && g_b_RoomMasterInvite) {
			cdo_fb_work.g_n_storypost = 2;
		}
		if (cdo_adv_work.g_n_InterLeaveApp == 1) {  // due to the full screen interstitial ads clicked
			cdo_adv_work.g_n_InterLeaveApp = 0;
			// The difference between the resume and pause times must reach 10 before the join goes
			// ahead. A shorter absence turns label91 red and shows button15 again for another try.
			int nDelay10;
			nDelay10 = 10;
			if (cdo_adv_work.g_l_time_app_resume - cdo_adv_work.g_l_time_app_pause >= nDelay10) {
				container9.setEnabled(false);
				container11.passive = false;
				string sThisRoom = XML_DB.g_str_OnlineRoom_Header + "$" + g_str_Room_Sel;
				NetCoreWork.g_str_RoomName_Disp = g_str_Room_Sel;
				PhotonCore.JoinRoom(sThisRoom);
			} else {
				label91.labelColor = Color.red;
				button15.setEnabled(true);
			}
			
			// Clears the reload timer and both interstitial states, so the next interstitial
			// starts from a clean state.
			cdo_adv_work.g_f_Time2ReloadInterAdv = 0f;
			cdo_adv_work.g_n_InterLeaveApp = 0;
			cdo_adv_work.g_n_InterPresentScreen = 0;
		}
		// An interstitial that failed to present (state -1 or lower) brings back button15 once 3
		// seconds have accumulated on the reload timer.
		if (cdo_adv_work.g_n_InterPresentScreen <= -1 && cdo_adv_work.g_n_InterLeaveApp < 1 && cdo_adv_work.g_f_Time2ReloadInterAdv >= 3f ) {
			cdo_adv_work.g_n_InterPresentScreen = 0;
			cdo_adv_work.g_f_Time2ReloadInterAdv = 0f;
			label91.labelColor = Color.red;
			button15.setEnabled(true);
		}
		
		// A return from the banner moves its state to 2. After a long enough absence, the banner
		// is hidden and, if XML_DB.Value_Change allows it, the click counters are raised and saved
		// and the container14 overlay opens. A short absence opens the container13 overlay. Either
		// way, the other containers are made passive first.
		if (cdo_adv_work.g_n_BannerLeaveApp == 1) {
			cdo_adv_work.g_n_BannerLeaveApp = 2;
			int nDelay10;
			nDelay10 = 10;
			if (cdo_adv_work.g_l_time_app_resume - cdo_adv_work.g_l_time_app_pause >= nDelay10) {
				cdo_adv_work.Act_Hide_Banner();
				if (XML_DB.Value_Change(0,1,0)) {
					XML_DB.g_nRec_AdvClick++;
					XML_DB.g_nRec_Daily_AdvClick++;

					XML_DB.Q_DataSave();
					container13.setEnabled(false);
					label133.label.text = XML_DB.g_nRec_AdvClick.ToString();
					// While container14 is shown, all other containers ignore input. image57
					// restores them.
					container1.passive = true;
					container2.passive = true;
					container3.passive = true;
					container4.passive = true;
					container5.passive = true;
					container6.passive = true;
					container7.passive = true;
					container8.passive = true;
					container9.passive = true;
					container10.passive = true;
					container11.passive = true;
					container12.passive = true;
					textfield6.value = XML_DB.g_str_Dispname;
					container14.setEnabled(true);
				}
				
			} else {
				container1.passive = true;
				container2.passive = true;
				container3.passive = true;
				container4.passive = true;
				container5.passive = true;
				container6.passive = true;
				container7.passive = true;
				container8.passive = true;
				container9.passive = true;
				container10.passive = true;
				container11.passive = true;
				container12.passive = true;
				container13.setEnabled(true);
			}
		}
	}

	/// <summary>
	/// Handles a tap on row slot _ID, which is a slot index and not a record index. It redraws the
	/// zebra colours, marks the tapped row red when it holds a room, and records the selection. It
	/// then joins an open room directly or opens the password panel (container15) for a locked one.
	/// </summary>
	private void OnlineRoom_Bar_Click (int _ID) {
		for (int n = 0; n < g_lis_OnlineRoomGUIItems.Count; n++) {
			// Row colour follows the parity of the record shown (nID), so stripes stay stable
			// while slots are recycled.
			if (g_lis_OnlineRoomGUIItems[n].nID % 2 == 0) {
				g_lis_OnlineRoomGUIItems[n].img_bar.color = Color.white;
			} else {
				g_lis_OnlineRoomGUIItems[n].img_bar.color = Color.gray;
			}
		}
		if (_ID >= 0 && _ID < g_lis_OnlineRoomGUIItems.Count) {
			g_n_OnlineRoom_Sel = _ID;
			if (g_lis_OnlineRoomGUIItems[_ID].lblName.enabled) {
				g_lis_OnlineRoomGUIItems[_ID].img_bar.color = Color.red;
				g_s_OnlineRoom_Sel = g_lis_OnlineRoomGUIItems[_ID].sRef0;
				// Removes the "count$header$" prefix. Example: entry "2$H$abc$..." has its first
				// '$' at 1, and with a header of length 1 the text starts at 1 + 1 + 2 = 4, giving
				// "abc$...".
				g_str_Room_Sel = g_s_OnlineRoom_Sel.Substring(g_s_OnlineRoom_Sel.IndexOf('$') + XML_DB.g_str_OnlineRoom_Header.Length + 2);
				if (g_lis_OnlineRoomGUIItems[_ID].img_lock.enabled == false) {
					if (Check_OnlineRoom_Existing2(g_lis_OnlineRoomGUIItems[_ID].sRef0)) {
						container9.setEnabled(false);
						container11.setEnabled(false);
						foreach (RoomInfo game in PhotonNetwork.GetRoomList()) {
							if (g_lis_OnlineRoomGUIItems[_ID].sRef0.Contains(game.name)) {
								NetCoreWork.g_str_RoomName_Disp = Get_OnlineRoomInfo(2,g_lis_OnlineRoomGUIItems[_ID].sRef0);
								PhotonCore.JoinRoom(game.name);
							}
						}
					}
				} else {
					container15.setEnabled(true);
					container11.setEnabled(false);
				}
			}
		}
	}

	public class clsOnlineRoomList {
		public bool bUsed;
		public string strName;
		public int nCur;
	}

	/// <summary>
	/// One reusable row of the online room list. nID is the record index in g_myList it currently
	/// shows. fPos_Up and fPos_Down are its top and bottom inside the scroll area. sRef0 holds the
	/// full "count$roomname" entry it shows.
	/// </summary>
	public class clsOnlineRoomGUIItems {
		public bool bUsed;
		public iGUIImage img_bar;
		public iGUIImage img_region;
		public iGUIImage img_lock;
		public iGUILabel lblNo;
		public iGUILabel lblName;
		public iGUILabel lblQty;
		public iGUILabel lblHostName;
		public float fPos_Up;
		public float fPos_Down;
		public int nID;
		public string sRef0;
	}
	List<clsOnlineRoomList> g_lis_OnlineRoom;
	public List<clsOnlineRoomGUIItems> g_lis_OnlineRoomGUIItems;
	List<iGUIImage> g_lis_igui_image_OnlineRoom_bar;
	/// <summary>
	/// Static request flags that other scripts raise and Update consumes.
	/// </summary>
	public static bool g_b_ReqFresh = false;
	public static bool g_bReq_LangUpdate = false;
	int g_n_OnlineRoom_Page = 0;
	string g_s_OnlineRoom_Sel = string.Empty;
	int g_n_OnlineRoom_Sel = -1;
	/// <summary>
	/// Starts at 1, so the first room-list refresh comes about 2 seconds after the list opens.
	/// </summary>
	float g_f_OnlineRoom_Time2Refresh = 1f;
	int g_nRunCheck = 0;

	/// <summary>
	/// Creates nine row slots and binds each to fixed bar, region, lock, number, name, count and
	/// host widgets. It also banks the bar images and clears the row texts. Positions are set later
	/// by OnlineRoomGUIItem_Arrange.
	/// </summary>
	void InitOnlineRoom () {
		g_lis_OnlineRoom = new List<clsOnlineRoomList>();
		g_lis_OnlineRoomGUIItems = new List<clsOnlineRoomGUIItems>();
		for (int n = 0; n < 9; n++) {
			clsOnlineRoomGUIItems objItems = new clsOnlineRoomGUIItems();
			objItems.bUsed = false;
			g_lis_OnlineRoomGUIItems.Add(objItems);
		}
		g_lis_OnlineRoomGUIItems[0].img_region = image66;
		g_lis_OnlineRoomGUIItems[1].img_region = image67;
		g_lis_OnlineRoomGUIItems[2].img_region = image68;
		g_lis_OnlineRoomGUIItems[3].img_region = image69;
		g_lis_OnlineRoomGUIItems[4].img_region = image70;
		g_lis_OnlineRoomGUIItems[5].img_region = image71;
		g_lis_OnlineRoomGUIItems[6].img_region = image72;
		g_lis_OnlineRoomGUIItems[7].img_region = image73;
		g_lis_OnlineRoomGUIItems[8].img_region = image74;

		g_lis_OnlineRoomGUIItems[0].img_lock = image75;
		g_lis_OnlineRoomGUIItems[1].img_lock = image76;
		g_lis_OnlineRoomGUIItems[2].img_lock = image77;
		g_lis_OnlineRoomGUIItems[3].img_lock = image78;
		g_lis_OnlineRoomGUIItems[4].img_lock = image79;
		g_lis_OnlineRoomGUIItems[5].img_lock = image80;
		g_lis_OnlineRoomGUIItems[6].img_lock = image81;
		g_lis_OnlineRoomGUIItems[7].img_lock = image82;
		g_lis_OnlineRoomGUIItems[8].img_lock = image83;

		g_lis_OnlineRoomGUIItems[0].img_bar = image45;
		g_lis_OnlineRoomGUIItems[1].img_bar = image46;
		g_lis_OnlineRoomGUIItems[2].img_bar = image47;
		g_lis_OnlineRoomGUIItems[3].img_bar = image48;
		g_lis_OnlineRoomGUIItems[4].img_bar = image49;
		g_lis_OnlineRoomGUIItems[5].img_bar = image50;
		g_lis_OnlineRoomGUIItems[6].img_bar = image51;
		g_lis_OnlineRoomGUIItems[7].img_bar = image52;
		g_lis_OnlineRoomGUIItems[8].img_bar = image53;

		g_lis_OnlineRoomGUIItems[0].lblNo = label100;
		g_lis_OnlineRoomGUIItems[1].lblNo = label101;
		g_lis_OnlineRoomGUIItems[2].lblNo = label102;
		g_lis_OnlineRoomGUIItems[3].lblNo = label103;
		g_lis_OnlineRoomGUIItems[4].lblNo = label104;
		g_lis_OnlineRoomGUIItems[5].lblNo = label105;
		g_lis_OnlineRoomGUIItems[6].lblNo = label106;
		g_lis_OnlineRoomGUIItems[7].lblNo = label107;
		g_lis_OnlineRoomGUIItems[8].lblNo = label108;

		g_lis_OnlineRoomGUIItems[0].lblName = label109;
		g_lis_OnlineRoomGUIItems[1].lblName = label110;
		g_lis_OnlineRoomGUIItems[2].lblName = label111;
		g_lis_OnlineRoomGUIItems[3].lblName = label112;
		g_lis_OnlineRoomGUIItems[4].lblName = label113;
		g_lis_OnlineRoomGUIItems[5].lblName = label114;
		g_lis_OnlineRoomGUIItems[6].lblName = label115;
		g_lis_OnlineRoomGUIItems[7].lblName = label116;
		g_lis_OnlineRoomGUIItems[8].lblName = label117;

		g_lis_OnlineRoomGUIItems[0].lblQty = label118;
		g_lis_OnlineRoomGUIItems[1].lblQty = label119;
		g_lis_OnlineRoomGUIItems[2].lblQty = label120;
		g_lis_OnlineRoomGUIItems[3].lblQty = label121;
		g_lis_OnlineRoomGUIItems[4].lblQty = label122;
		g_lis_OnlineRoomGUIItems[5].lblQty = label123;
		g_lis_OnlineRoomGUIItems[6].lblQty = label124;
		g_lis_OnlineRoomGUIItems[7].lblQty = label125;
		g_lis_OnlineRoomGUIItems[8].lblQty = label126;

		g_lis_OnlineRoomGUIItems[0].lblHostName = label149;
		g_lis_OnlineRoomGUIItems[1].lblHostName = label150;
		g_lis_OnlineRoomGUIItems[2].lblHostName = label151;
		g_lis_OnlineRoomGUIItems[3].lblHostName = label152;
		g_lis_OnlineRoomGUIItems[4].lblHostName = label153;
		g_lis_OnlineRoomGUIItems[5].lblHostName = label154;
		g_lis_OnlineRoomGUIItems[6].lblHostName = label155;
		g_lis_OnlineRoomGUIItems[7].lblHostName = label156;
		g_lis_OnlineRoomGUIItems[8].lblHostName = label157;

		g_lis_igui_image_OnlineRoom_bar = new List<iGUIImage>();
		g_lis_igui_image_OnlineRoom_bar.Add(image45);
		g_lis_igui_image_OnlineRoom_bar.Add(image46);
		g_lis_igui_image_OnlineRoom_bar.Add(image47);
		g_lis_igui_image_OnlineRoom_bar.Add(image48);
		g_lis_igui_image_OnlineRoom_bar.Add(image49);
		g_lis_igui_image_OnlineRoom_bar.Add(image50);
		g_lis_igui_image_OnlineRoom_bar.Add(image51);
		g_lis_igui_image_OnlineRoom_bar.Add(image52);
		g_lis_igui_image_OnlineRoom_bar.Add(image53);

		for (int n = 0; n < g_lis_OnlineRoomGUIItems.Count; n++) {
			g_lis_OnlineRoomGUIItems[n].lblNo.label.text = string.Empty;
			g_lis_OnlineRoomGUIItems[n].lblName.label.text = string.Empty;
			g_lis_OnlineRoomGUIItems[n].lblQty.label.text = string.Empty;
		}
	}
	string g_str_Room_Sel = "none";
	/// <summary>
	/// Room list entries in the form "playerCount$roomname", with the Photon room name kept whole
	/// after the first '$'.
	/// </summary>
	List<string> g_myList = new List<string>();
	/// <summary>
	/// Rebuilds g_myList from the rooms carrying this game's header and sizes the scroll area to
	/// fit. Fewer than 8 rooms still get 8 rows of space, so the view never shrinks below its own
	/// height.
	/// </summary>
	void OnlineRoom_DataSet_Get ( ) {
		g_myList.Clear();
		foreach (RoomInfo game in PhotonNetwork.GetRoomList()) {
			string _roomName = game.name;
			string[] results = _roomName.Split('$');
			if (results[0] == XML_DB.g_str_OnlineRoom_Header) {
				g_myList.Add(game.playerCount + "$" + game.name);
			}
		}
		// Ordinary string sort, so entries order by their player-count prefix first. With
		// single-digit counts, emptier rooms come first.
		g_myList.Sort();
		print("gmylist count " + g_myList.Count);
		Rect rtAbsolutePix = scrollView6.getAbsoluteRectNonScaled();
		// Row height is one eighth of the view. Example: a view 400 high gives 50 per row, and 12
		// rooms make the area 600 high.
		float fItemHeight = rtAbsolutePix.height / 8;
		if (g_myList.Count < 8) scrollView6.setAreaHeight((fItemHeight * 8));
		else scrollView6.setAreaHeight(fItemHeight * g_myList.Count);
	}
	/// <summary>
	/// Refills every slot from the g_myList record at its nID: name, shortened host name, count,
	/// region flag and lock. Slots whose nID is outside the list hide their labels and flag. The
	/// lock shows only for a used slot whose decoded password has at least 3 characters.
	/// </summary>
	void OnlineRoom_DataSet_Update ( ) {
		int i, n;
		string sTmp;
		bool bUse;
		bool bFlagLock = false;
		
		for (i = 0; i < g_lis_OnlineRoomGUIItems.Count; i++) {
			n = g_lis_OnlineRoomGUIItems[i].nID;
			bUse = false;
			if (n >= 0 && n < g_myList.Count) {
				bUse = true;
				g_lis_OnlineRoomGUIItems[i].lblName.label.text = Get_OnlineRoomInfo(2, g_myList[n]);
				g_lis_OnlineRoomGUIItems[i].lblHostName.label.text = Get_OnlineRoomInfo(6, g_myList[n]);
				// The count shows the first field of the entry over a fixed 6.
				g_lis_OnlineRoomGUIItems[i].lblQty.label.text = Get_OnlineRoomInfo(0, g_myList[n]) + "/6";
				sTmp = Get_OnlineRoomInfo(4, g_myList[n]);
				g_lis_OnlineRoomGUIItems[i].img_region.image = Resources.Load("flags/" + sTmp) as Texture;
				g_lis_OnlineRoomGUIItems[i].sRef0 = g_myList[n];
				bFlagLock = false;
				if (Get_OnlineRoomInfo(3, g_myList[n]).Length >= 3) bFlagLock = true; //pwd length at least 3
			}
			g_lis_OnlineRoomGUIItems[i].lblName.setEnabled(bUse);
			g_lis_OnlineRoomGUIItems[i].lblHostName.setEnabled(bUse);
			g_lis_OnlineRoomGUIItems[i].lblQty.setEnabled(bUse);
			g_lis_OnlineRoomGUIItems[i].img_region.setEnabled(bUse);
			// The lock is hidden first and shown again only for a locked room, so a recycled slot
			// never keeps an old lock icon.
			g_lis_OnlineRoomGUIItems[i].img_lock.setEnabled(false);
			if (bUse && bFlagLock) g_lis_OnlineRoomGUIItems[i].img_lock.setEnabled(bUse);
		}
	}
	/// <summary>
	/// Lays out the nine slots as rows of one eighth of the view height, numbered from 1, with
	/// placeholder text. Nine rows cover the eight visible ones plus one partly scrolled row. It
	/// sets the starting area to 22 rows until the first DataSet_Get resizes it.
	/// </summary>
	private void OnlineRoomGUIItem_Arrange ( ) {
		Rect rtAbsolutePix = scrollView6.getAbsoluteRectNonScaled();
		float fItemHeight = rtAbsolutePix.height / 8;
		for (int n = 0; n < g_lis_OnlineRoomGUIItems.Count; n++) {
			g_lis_OnlineRoomGUIItems[n].nID = n;
			// fPos_Up and fPos_Down are what Update_SVItems compares with the scroll offset.
			// Example: slot 2 with 50-pixel rows spans 100 to 150.
			g_lis_OnlineRoomGUIItems[n].fPos_Up = (n) * fItemHeight;
			g_lis_OnlineRoomGUIItems[n].fPos_Down = (n) * fItemHeight + fItemHeight;
			g_lis_OnlineRoomGUIItems[n].img_bar.setPosition(new Vector2(0,((n) * (fItemHeight))));
			g_lis_OnlineRoomGUIItems[n].img_bar.setScale(1);
			g_lis_OnlineRoomGUIItems[n].img_bar.setWidth(rtAbsolutePix.width);
			g_lis_OnlineRoomGUIItems[n].img_bar.setHeight(fItemHeight);
			g_lis_OnlineRoomGUIItems[n].img_bar.refreshRect();
			g_lis_OnlineRoomGUIItems[n].img_bar.setEnabled(true);
			// Column layout by view width. Example: for width 700, region is at 70, lock at 140,
			// name at 210 (250 wide), count at 315, and the right-aligned host name at 450.
			g_lis_OnlineRoomGUIItems[n].img_region.setPosition(new Vector2(rtAbsolutePix.width * 0.1f,((n) * (fItemHeight))));
			g_lis_OnlineRoomGUIItems[n].img_region.setScale(1);
			g_lis_OnlineRoomGUIItems[n].img_region.setWidth(fItemHeight);
			g_lis_OnlineRoomGUIItems[n].img_region.setHeight(fItemHeight);
			g_lis_OnlineRoomGUIItems[n].img_region.refreshRect();
			g_lis_OnlineRoomGUIItems[n].img_region.setEnabled(true);
			g_lis_OnlineRoomGUIItems[n].img_lock.setPosition(new Vector2(rtAbsolutePix.width * 0.2f,((n) * (fItemHeight))));
			g_lis_OnlineRoomGUIItems[n].img_lock.setScale(1);
			g_lis_OnlineRoomGUIItems[n].img_lock.setWidth(fItemHeight);
			g_lis_OnlineRoomGUIItems[n].img_lock.setHeight(fItemHeight);
			g_lis_OnlineRoomGUIItems[n].img_lock.refreshRect();
			g_lis_OnlineRoomGUIItems[n].img_lock.setEnabled(true);

			g_lis_OnlineRoomGUIItems[n].lblNo.setPosition(new Vector2(0,((n) * (fItemHeight))));
			g_lis_OnlineRoomGUIItems[n].lblNo.setScale(1);
			g_lis_OnlineRoomGUIItems[n].lblNo.setWidth(rtAbsolutePix.width / 5);
			g_lis_OnlineRoomGUIItems[n].lblNo.setHeight(fItemHeight);
			g_lis_OnlineRoomGUIItems[n].lblNo.refreshRect();
			g_lis_OnlineRoomGUIItems[n].lblNo.setDynamicFontSize(0.8f);
			g_lis_OnlineRoomGUIItems[n].lblNo.label.text = (g_lis_OnlineRoomGUIItems[n].nID + 1).ToString();
			g_lis_OnlineRoomGUIItems[n].lblNo.setEnabled(true);

			g_lis_OnlineRoomGUIItems[n].lblName.setPosition(new Vector2(rtAbsolutePix.width * 0.3f,((n) * (fItemHeight))));
			g_lis_OnlineRoomGUIItems[n].lblName.setScale(1);
			g_lis_OnlineRoomGUIItems[n].lblName.setWidth(rtAbsolutePix.width * 5f / 14f);
			g_lis_OnlineRoomGUIItems[n].lblName.setHeight(fItemHeight);
			g_lis_OnlineRoomGUIItems[n].lblName.refreshRect();
			g_lis_OnlineRoomGUIItems[n].lblName.setDynamicFontSize(.5f);
			// Placeholder texts are replaced by OnlineRoom_DataSet_Update on the first refresh.
			g_lis_OnlineRoomGUIItems[n].lblName.label.text = "Testing01234";
			g_lis_OnlineRoomGUIItems[n].lblName.setEnabled(true);
			g_lis_OnlineRoomGUIItems[n].lblName.style.alignment = TextAnchor.MiddleLeft;

			g_lis_OnlineRoomGUIItems[n].lblQty.setPosition(new Vector2(rtAbsolutePix.width * 0.45f,((n) * (fItemHeight))));
			g_lis_OnlineRoomGUIItems[n].lblQty.setScale(1);
			g_lis_OnlineRoomGUIItems[n].lblQty.setWidth(rtAbsolutePix.width * 5f / 14f);
			g_lis_OnlineRoomGUIItems[n].lblQty.setHeight(fItemHeight);
			g_lis_OnlineRoomGUIItems[n].lblQty.refreshRect();
			g_lis_OnlineRoomGUIItems[n].lblQty.setDynamicFontSize(.5f);
			g_lis_OnlineRoomGUIItems[n].lblQty.label.text = "6/6";
			g_lis_OnlineRoomGUIItems[n].lblQty.setEnabled(true);
			g_lis_OnlineRoomGUIItems[n].lblQty.style.alignment = TextAnchor.MiddleCenter;

			g_lis_OnlineRoomGUIItems[n].lblHostName.setPosition(new Vector2(rtAbsolutePix.width - rtAbsolutePix.width * 5 / 14f,((n) * (fItemHeight))));
			g_lis_OnlineRoomGUIItems[n].lblHostName.setScale(1);
			g_lis_OnlineRoomGUIItems[n].lblHostName.setWidth(rtAbsolutePix.width * 5f / 14f);
			g_lis_OnlineRoomGUIItems[n].lblHostName.setHeight(fItemHeight);
			g_lis_OnlineRoomGUIItems[n].lblHostName.refreshRect();
			g_lis_OnlineRoomGUIItems[n].lblHostName.setDynamicFontSize(.5f);
			g_lis_OnlineRoomGUIItems[n].lblHostName.label.text = "hostname1234";
			g_lis_OnlineRoomGUIItems[n].lblHostName.setEnabled(true);
			g_lis_OnlineRoomGUIItems[n].lblHostName.style.alignment = TextAnchor.MiddleRight;
		}
		scrollView6.setAreaWidth(0);
		scrollView6.setAreaHeight(fItemHeight * 22);
	}
	/// <summary>
	/// The nine bar images map in order to row slots 0 to 8.
	/// </summary>
	public void image45_Click(iGUIImage caller) {
		XML_DB.SndEffect_Play(0);
		OnlineRoom_Bar_Click(0);
	}
	public void image46_Click(iGUIImage caller) {
		XML_DB.SndEffect_Play(0);
		OnlineRoom_Bar_Click(1);
	}
	public void image47_Click(iGUIImage caller) {
		XML_DB.SndEffect_Play(0);
		OnlineRoom_Bar_Click(2);
	}
	public void image48_Click(iGUIImage caller) {
		XML_DB.SndEffect_Play(0);
		OnlineRoom_Bar_Click(3);
	}
	public void image49_Click(iGUIImage caller) {
		XML_DB.SndEffect_Play(0);
		OnlineRoom_Bar_Click(4);
	}
	public void image50_Click(iGUIImage caller) {
		XML_DB.SndEffect_Play(0);
		OnlineRoom_Bar_Click(5);
	}
	public void image51_Click(iGUIImage caller) {
		XML_DB.SndEffect_Play(0);
		OnlineRoom_Bar_Click(6);
	}
	public void image52_Click(iGUIImage caller) {
		XML_DB.SndEffect_Play(0);
		OnlineRoom_Bar_Click(7);
	}
	public void image53_Click(iGUIImage caller) {
		XML_DB.SndEffect_Play(0);
		OnlineRoom_Bar_Click(8);
	}
	
	/// <summary>
	/// Feeds every current touch, or the held left mouse button when there is no touch, to the
	/// arrow hit test. The touch path is taken when any touch exists, so mouse input is ignored on
	/// touch devices while a finger is down.
	/// </summary>
	private void Touch_MouseClick () {
		bool bTouch = false;
		Vector3 vScreen;
		foreach (var touch in Input.touches) {
	        bTouch = true;
			vScreen = touch.position;
			// Flips y from bottom-origin screen coordinates to the top-origin coordinates of GUI
			// rects. Example: on an 800-pixel screen, touch y 100 becomes 700.
			vScreen.y = Screen.height - vScreen.y;
			Touch_Arrow_Detect_car_Track(vScreen);
			
	    }
		if (!bTouch && Input.GetMouseButton(0)) {
			vScreen = Input.mousePosition;
			vScreen.y = Screen.height - vScreen.y;
			Touch_Arrow_Detect_car_Track(vScreen);
		}
	}
	/// <summary>
	/// Repeats car or track steps while a pointer is held on one of the four touch arrows. It
	/// ignores input when the room panel is hidden or passive, such as under an overlay. Only
	/// enabled arrows count, so clients cannot step the track.
	/// </summary>
	private void Touch_Arrow_Detect_car_Track (Vector3 vScreen) {
		if (!container3.enabled) return;
		if (container3.passive) return;
		// The step fires when the shared counter exceeds 2, which is every third call over an
		// arrow. Holding for nine frames therefore steps three times.
		int _FreqMax = 2;
		if (image59.enabled && image59.rect.Contains(vScreen)) {
			g_nTouchFreq++;
			if (g_nTouchFreq > _FreqMax) {
				XML_DB.SndEffect_Play(0);
				Sel_Car(-1, true);
				g_nTouchFreq = 0;
			}
		}
		if (image60.enabled && image60.rect.Contains(vScreen)) {
			g_nTouchFreq++;
			if (g_nTouchFreq > _FreqMax) {
				XML_DB.SndEffect_Play(0);
				Sel_Car(1, true);
				g_nTouchFreq = 0;
			}
		}
		if (image61.enabled && image61.rect.Contains(vScreen)) {
			g_nTouchFreq++;
			if (g_nTouchFreq > _FreqMax) {
				XML_DB.SndEffect_Play(0);
				Sel_Scene(-1, true);
				g_nTouchFreq = 0;
			}
		}
		if (image62.enabled && image62.rect.Contains(vScreen)) {
			g_nTouchFreq++;
			if (g_nTouchFreq > _FreqMax) {
				XML_DB.SndEffect_Play(0);
				Sel_Scene(1, true);
				g_nTouchFreq = 0;
			}
		}
	}
	/// <summary>
	/// Two-button toggle for the room type. Both buttons first get their onNormal background for
	/// every state, and then the chosen one (button32 for open, button35 for locked) gets onActive.
	/// The password label and field show only for the locked type.
	/// </summary>
	void UpdateStatus_OnlineRoomType () {
		button32.style.normal.background = button32.style.onNormal.background;
		button32.style.hover.background = button32.style.onNormal.background;
		button32.style.active.background = button32.style.onNormal.background;

		button35.style.normal.background = button35.style.onNormal.background;
		button35.style.hover.background = button35.style.onNormal.background;
		button35.style.active.background = button35.style.onNormal.background;
		if (XML_DB.g_n_OnlineRoomType == 0) {
			label148.setEnabled(false);
			textfield8.setEnabled(false);
			button32.style.normal.background = button32.style.onActive.background;
			button32.style.hover.background = button32.style.onActive.background;
			button32.style.active.background = button32.style.onActive.background;
		} else {
			label148.setEnabled(true);
			textfield8.setEnabled(true);
			button35.style.normal.background = button35.style.onActive.background;
			button35.style.hover.background = button35.style.onActive.background;
			button35.style.active.background = button35.style.onActive.background;
		}
	}
	/// <summary>
	/// Switches the room type to open and re-runs both field checks, so label94 matches the new
	/// type. button35 below does the same for the locked type.
	/// </summary>
	public void button32_ClickUp(iGUIButton caller) {
		XML_DB.SndEffect_Play(0);
		XML_DB.g_n_OnlineRoomType = 0;
		UpdateStatus_OnlineRoomType();
		TextField5_Update();
		TextField8_Update();
	}
	public void button35_ClickUp(iGUIButton caller) {
		XML_DB.SndEffect_Play(0);
		XML_DB.g_n_OnlineRoomType = 1;
		UpdateStatus_OnlineRoomType();
		TextField5_Update();
		TextField8_Update();
	} 
	/// <summary>
	/// Recycles the nine row slots while the room list scrolls. It runs only when the scroll offset
	/// changed. A slot whose bottom went above the visible top jumps 9 records down, and a slot
	/// whose top fell below the visible bottom jumps 9 up. Only slots landing on an existing record
	/// are moved and refilled.
	/// </summary>
	void Update_SVItems () {
		if (!container11.enabled) return;
		if (scrollView6.scrollPosition.y != g_f_Prev_ScrollY) {
			g_f_Prev_ScrollY = scrollView6.scrollPosition.y;
		} else return;
		int n;
		int nRecord = 0;
		Rect rtAbsolutePix = scrollView6.getAbsoluteRectNonScaled();
		float fItemHeight = rtAbsolutePix.height / 8;
		bool bNeedUpdate = false;
		for (n = 0; n < g_lis_OnlineRoomGUIItems.Count; n++) {
			bNeedUpdate = false;
			nRecord = 0;
			// Example with 50-pixel rows: at scroll 120, slot 0 (bottom 50) becomes record 9 at
			// 450 and slot 1 (bottom 100) becomes record 10 at 500. This covers the 120 to 520
			// window.
			if (g_lis_OnlineRoomGUIItems[n].fPos_Down < scrollView6.scrollPosition.y) {
				g_lis_OnlineRoomGUIItems[n].nID += 9;
				nRecord = g_lis_OnlineRoomGUIItems[n].nID; 
				print("down " + n.ToString() + "  " + nRecord);
				bNeedUpdate = true;
			}
			// The view height is added to the offset to get the visible bottom edge. The upward
			// jump is tested only for non-negative offsets.
			if (scrollView6.scrollPosition.y >= 0 && g_lis_OnlineRoomGUIItems[n].fPos_Up >= (scrollView6.scrollPosition.y + rtAbsolutePix.height)) {
				g_lis_OnlineRoomGUIItems[n].nID -= 9;
				nRecord = g_lis_OnlineRoomGUIItems[n].nID; 
				print("up " + n.ToString() + "  " + nRecord);
				bNeedUpdate = true;
			}
			if (bNeedUpdate && g_lis_OnlineRoomGUIItems[n].nID >= 0 && g_lis_OnlineRoomGUIItems[n].nID < g_myList.Count) {
				// Forces another pass on the next frame, so a large scroll that needs several
				// 9-record jumps finishes over successive frames.
				g_f_Prev_ScrollY = -100f;
				g_lis_OnlineRoomGUIItems[n].img_bar
					.setPosition(new Vector2(0,((nRecord) * (fItemHeight))));
				if (g_lis_OnlineRoomGUIItems[n].nID % 2 == 0) {
					g_lis_OnlineRoomGUIItems[n].img_bar.setColor(Color.white);
				} else {
					g_lis_OnlineRoomGUIItems[n].img_bar.setColor(Color.gray);
				}
				g_lis_OnlineRoomGUIItems[n].fPos_Up = (nRecord) * fItemHeight;
				g_lis_OnlineRoomGUIItems[n].fPos_Down = (nRecord) * fItemHeight + fItemHeight;

				g_lis_OnlineRoomGUIItems[n].lblNo.label.text = (g_lis_OnlineRoomGUIItems[n].nID + 1).ToString();
				g_lis_OnlineRoomGUIItems[n].lblNo.setPosition(new Vector2(0,((nRecord) * (fItemHeight))));

				g_lis_OnlineRoomGUIItems[n].lblName.setPosition(new Vector2(rtAbsolutePix.width * 0.3f,((nRecord) * (fItemHeight))));

				g_lis_OnlineRoomGUIItems[n].img_region.setPosition(new Vector2(rtAbsolutePix.width * 0.1f,((nRecord) * (fItemHeight))));

				g_lis_OnlineRoomGUIItems[n].img_lock.setPosition(new Vector2(rtAbsolutePix.width * 0.2f,((nRecord) * (fItemHeight))));

				g_lis_OnlineRoomGUIItems[n].lblQty.setPosition(new Vector2(rtAbsolutePix.width * 0.45f,((nRecord) * (fItemHeight))));

				g_lis_OnlineRoomGUIItems[n].lblHostName.setPosition(new Vector2(rtAbsolutePix.width - rtAbsolutePix.width * 5 / 14f,((nRecord) * (fItemHeight))));
				

				// Refills every slot, not only the moved one, because the slot texts depend on the
				// new nID.
				OnlineRoom_DataSet_Update();
			}
		}
	}

	/// <summary>
	/// Reads field nType from a "count$header$name$password$region$id$displayname" list entry. It
	/// decodes the base64 fields (2, 3, 5 and 6) and returns fields 0 and 4 as they are. Type 1 and
	/// unknown types return an empty string. An entry with too few fields throws on the missing
	/// index.
	/// </summary>
	private string Get_OnlineRoomInfo(int nType, string sIn) {
		string sRet = string.Empty;
		string[] results = sIn.Split('$');
		string sTmp = string.Empty;
		switch(nType) {
			case 0:
				sRet = results[0];
				break;
			case 1:
				break;
			case 2:
				//room
				sTmp = XML_DB.Convert_base642String(results[2]);
				sRet = sTmp;
				break;
			case 3:
				//PWD
				sTmp = XML_DB.Convert_base642String(results[3]);
				sRet = sTmp;
				break;
			case 4:
				sRet = results[4];
				break;
			case 5:
				sTmp = XML_DB.Convert_base642String(results[5]);
				sRet = sTmp;
				break;
			case 6:
				sTmp = XML_DB.Convert_base642String(results[6]);
				// The host name is cut to 8 characters to fit its column.
				if (sTmp.Length > 8) sTmp = sTmp.Substring(0,8);
				sRet = sTmp;
				break;
		}	
		return sRet;
	}

	/// <summary>
	/// Closes the password panel and returns to the room list.
	/// </summary>
	public void button34_ClickUp(iGUIButton caller) {
		XML_DB.SndEffect_Play(0);
		container15.setEnabled(false);
		container11.setEnabled(true);
	}
	/// <summary>
	/// Checks the typed password against the decoded password of the selected room. Every live room
	/// whose name occurs in the selection is joined if not full. Otherwise label146 reports that
	/// the room is full or that the password is incorrect.
	/// </summary>
	public void button33_ClickUp(iGUIButton caller) {
		XML_DB.SndEffect_Play(0);
		string sPWD = Get_OnlineRoomInfo(3,g_s_OnlineRoom_Sel);
		if (textfield7.value == sPWD) {
			foreach (RoomInfo game in PhotonNetwork.GetRoomList()) {
				if (g_s_OnlineRoom_Sel.Contains(game.name)) {
					if (game.playerCount < game.maxPlayers) {
						NetCoreWork.g_str_RoomName_Disp = Get_OnlineRoomInfo(2,g_s_OnlineRoom_Sel);
						PhotonCore.JoinRoom(game.name);
					} else {
						label146.label.text = "the room is full";
					}
				}
			}
		} else {
			label146.label.text = "Password is incorrect";
		}
	}
	/// <summary>
	/// Hides every panel that Menu_OnOff manages. Containers 4, 5, 6 and 12 are left untouched.
	/// </summary>
	private void CloseAll_Containers () {
		container1.setEnabled(false);
		container2.setEnabled(false);
		container3.setEnabled(false);
		container7.setEnabled(false);
		container8.setEnabled(false);
		container9.setEnabled(false);
		container10.setEnabled(false);
		container11.setEnabled(false);
		container13.setEnabled(false);
		container14.setEnabled(false);
		container15.setEnabled(false);
	}
	/// <summary>
	/// Sets the passive flag on the same panels CloseAll_Containers hides.
	/// </summary>
	private void Set_All_Container_Passive(bool bPassive) {
		container1.passive = bPassive;
		container2.passive = bPassive;
		container3.passive = bPassive;
		container7.passive = bPassive;
		container8.passive = bPassive;
		container9.passive = bPassive;
		container10.passive = bPassive;
		container11.passive = bPassive;
		container13.passive = bPassive;
		container14.passive = bPassive;
		container15.passive = bPassive;		
		
	}
	/// <summary>
	/// Applies a changed menu code once. It first makes all managed panels interactive and hidden,
	/// then enables the single panel for the code. An unknown code leaves every panel hidden. The
	/// applied code is copied to XML_DB.g_str_ggs_Menu_Cur.
	/// </summary>
	private void Menu_OnOff () {
		if (g_str_Menu_Cur != g_str_Menu_Pre) {
			g_str_Menu_Pre = g_str_Menu_Cur;
		} else return;
		Set_All_Container_Passive(false);
		CloseAll_Containers();
		print("menu on off");
		// The room codes (the ones ending in .1 or .2 after a lobby or join step) all show the
		// room panel. Each time, the invite and share buttons are set again by logon type.
		switch (g_str_Menu_Cur) {
		case "10":
			container1.setEnabled(true);
			textfield2.value = XML_DB.g_str_Dispname;
			image84.image = ImagePickerCore.texture;
			break;
		case "10.1":
		case "10.2":
		case "10.3":
			container2.setEnabled(true);
			break;
		case "10.1.1":
		case "10.1.2":
		case "10.2.1":
		case "10.2.2":
		case "10.2.3.1":
		case "10.3.1.1":
		case "10.3.2.1":
			button9.setEnabled(false);
			button28.setEnabled(false);
			if (XML_DB.g_n_LogonType == 2) {
				button9.setEnabled(true);
				button28.setEnabled(true);
			}
			if (XML_DB.g_n_LogonType == 3) button28.setEnabled(false);
			print("haha haha");
			container3.setEnabled(true);
			break;
		case "10.2.3":
			container8.setEnabled(true);
			break;
		case "10.3.1":
			container10.setEnabled(true);
			break;
		case "10.3.2":
			container11.setEnabled(true);
			break;
		}
		// Stores the code in XML_DB, where other code can read which menu was open.
		XML_DB.g_str_ggs_Menu_Cur = g_str_Menu_Cur;
	}
}
