/*
 * Handles the account, friend, chat, ranking and achievement screens of the world UI. Most
 * handlers play sound 0 and then do one of three things: switch containers, set shared XML_DB
 * fields, or start a g_wd_Core, g_wd_Chat or connection coroutine. Registration and profile
 * editing share one form, and g_n_Reg_Type selects its mode; that value is set before
 * RegType_UI_Update fills the form and is read again on submit and cancel. Polled helpers turn
 * shared state into unread badges, scroll-drag press blocking and network gating of the login
 * controls.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Linq;
using Random=UnityEngine.Random;

using iGUI;
using Texture2DExtensions;

public partial class iGUICode_World : MonoBehaviour {
	//Event handlers written as public members of type void(iGUIElement) will be registered
	//as event handlers for events fired by elements with variableName ElementName
	
	public void button149_ClickUp(iGUIButton caller){
		
		XML_DB.SndEffect_Play(0);
		
		// Cancel depends on the form mode. In register mode (1) it returns to the login panel
		// container39 and clears label287. In any other mode it returns to container7 and
		// refreshes it through Setting_Info_Now.
		if(g_n_Reg_Type==1){
			container39.setEnabled(true);
			container40.setEnabled(false);
			label287.label.text = string.Empty;
			label287.setEnabled(false);
		}else{
			container7.setEnabled(true);
			Setting_Info_Now();
			container40.setEnabled(false);
		}
		
	}

	/// <summary>
	/// Opens the image picker panel container41 over the form, with the rotate and confirm buttons
	/// disabled at this point.
	/// </summary>
	public void image296_Click(iGUIImage caller){
		XML_DB.SndEffect_Play(0);
		
		container41.setEnabled(true);
		container40.setEnabled(false);
		button150.setEnabled(false);
		button151.setEnabled(false);
		button153.setEnabled(false);
	}
	
	public void button152_ClickUp(iGUIButton caller){
		XML_DB.SndEffect_Play(0);
		ImagePickerCore.Browse_Image();
	}

	public void button154_ClickUp(iGUIButton caller){
		XML_DB.SndEffect_Play(0);
		container41.setEnabled(false);
		container40.setEnabled(true);
	}
	
	public void button150_ClickUp(iGUIButton caller){
		XML_DB.SndEffect_Play(0);
		// Rotates ImagePickerCore.texture a quarter turn per press through the Rotate extension;
		// the next handler turns it the opposite way.
		ImagePickerCore.texture.Rotate(-90.0f);
	}
	
	public void button151_ClickUp(iGUIButton caller){
		XML_DB.SndEffect_Play(0);
		ImagePickerCore.texture.Rotate(90.0f);
	}
	
	/// <summary>
	/// Confirms the picked image. It restores label285's default text and white colour, reactivates
	/// container3, returns to the form and shows the texture in image296.
	/// </summary>
	public void button153_ClickUp(iGUIButton caller){
		XML_DB.SndEffect_Play(0);
		label285.label.text = g_xml_Text.XML_Get_ITEM_Text( "label285", 0 );
		label285.labelColor = Color.white;
		if(container3.passive){
			container3.passive = false;
		}
		container41.setEnabled(false);
		container40.setEnabled(true);
		// Setting this to 1 is what makes RegType_UI_Update show the picked texture instead of the
		// default icons.
		XML_DB.g_n_ImagePicker_SelectDone = 1;
		image296.image = ImagePickerCore.texture;
		// g_nMod grows by one only while g_bMod_Up is false; repeated confirms while the flag
		// stays true add nothing.
		if(!XML_DB.g_bMod_Up){
			XML_DB.g_bMod_Up=true;
			XML_DB.g_nMod = XML_DB.g_nMod + 1;
		}
	}
	
	/// <summary>
	/// Returns true when the input contains any of seven characters: = ' ` ; : &gt; &lt;. An empty
	/// string returns false, and a null string throws at the first Contains.
	/// </summary>
	private bool Check_Contains_Special_Chars( string sInput ){
		if (sInput.Contains("=")){
			return true;
		}
		
		if (sInput.Contains("'")){
			return true;
		}

		if (sInput.Contains("`")){
			return true;
		}		
		
		if (sInput.Contains(";")){
			return true;
		}
		
		if (sInput.Contains(":")){
			return true;
		}
		
		if (sInput.Contains(">")){
			return true;
		}		
		
		if (sInput.Contains("<")){
			return true;
		}		
		
		return false;
	}
	/// <summary>
	/// Validates display name, logon name and password in that order and stops at the first
	/// failure, so labels of later fields keep their previous text. Each field must be 3 to 15
	/// characters long and free of the characters Check_Contains_Special_Chars rejects; for
	/// example, a 16-character name shows the yellow length hint. The email is stored but not
	/// checked here.
	/// </summary>
	public void button147_ClickUp(iGUIButton caller){
		XML_DB.SndEffect_Play(0);
		// The XML_DB fields are written before validation, so they hold the typed values even when
		// the submit is rejected.
		XML_DB.g_str_Dispname = textfield4.value;
		XML_DB.g_str_Logonname = textfield5.value;
		XML_DB.g_str_Password = passwordField2.value;
		XML_DB.g_str_Email = textfield6.value;
		
		
		
		if ( XML_DB.g_str_Dispname.Length < 3 || XML_DB.g_str_Dispname.Length >= 16 ){
			label281.labelColor = Color.yellow;
			label281.label.text = g_xml_Text.XML_Get_ITEM_Text("label281", 0) + " ( 3<= " + g_xml_Text.XML_Get_ITEM_Text("word",0) + " <=16 )";
			return;
		}else{
			label281.labelColor = Color.white;
			label281.label.text = g_xml_Text.XML_Get_ITEM_Text("label281", 0);
		}
		if ( Check_Contains_Special_Chars( XML_DB.g_str_Dispname ) ){
			label281.labelColor = Color.yellow;
			label281.label.text = g_xml_Text.XML_Get_ITEM_Text("label281", 0) + " ( " + g_xml_Text.XML_Get_ITEM_Text("word12",0) + " )";
			return;
		}
		
		if ( XML_DB.g_str_Logonname.Length < 3 || XML_DB.g_str_Logonname.Length >= 16 ){
			label282.labelColor = Color.yellow;
			label282.label.text = g_xml_Text.XML_Get_ITEM_Text("label282", 0) + " ( 3<= " + g_xml_Text.XML_Get_ITEM_Text("word",0) + " <=16 )";
			return;
		}else{
			label282.labelColor = Color.white;
			label282.label.text = g_xml_Text.XML_Get_ITEM_Text("label282", 0);
		}
		if ( Check_Contains_Special_Chars( XML_DB.g_str_Logonname ) ){
			label282.labelColor = Color.yellow;
			label282.label.text = g_xml_Text.XML_Get_ITEM_Text("label282", 0) + " ( " + g_xml_Text.XML_Get_ITEM_Text("word12",0) + " )";
			return;
		}		
		if ( XML_DB.g_str_Password.Length < 3 || XML_DB.g_str_Password.Length >= 16 ){
			label283.labelColor = Color.yellow;
			label283.label.text = g_xml_Text.XML_Get_ITEM_Text("label283", 0) + " ( 3<= " + g_xml_Text.XML_Get_ITEM_Text("word",0) + " <=16 )";
			return;
		}else{
			label283.labelColor = Color.white;
			label283.label.text = g_xml_Text.XML_Get_ITEM_Text("label283", 0);
		}
		if ( Check_Contains_Special_Chars( XML_DB.g_str_Password ) ){
			label283.labelColor = Color.yellow;
			label283.label.text = g_xml_Text.XML_Get_ITEM_Text("label283", 0) + " ( " + g_xml_Text.XML_Get_ITEM_Text("word12",0) + " )";
			return;
		}
		
		// Making container40 passive stops input on the form while the request runs. Mode 1 posts
		// a new registration; any other mode posts a profile update.
		container40.passive = true;
		if(g_n_Reg_Type==1){
			StartCoroutine(g_wd_Core.Post_Register());
		}else{
			StartCoroutine(g_wd_Core.Post_Reg_Update());
		}
	}

	public void button148_ClickUp(iGUIButton caller){
		XML_DB.SndEffect_Play(0);
	}
	
	public bool isValidEmail(string inputEmail){
		string strRegex = @"^([a-zA-Z0-9_\-\.]+)@((\[[0-9]{1,3}" + @"\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([a-zA-Z0-9\-]+\" + @".)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$";
		Regex re = new Regex(strRegex);
		if (re.IsMatch(inputEmail))
			return (true);
		else
			return (false);
	}
	
	/// <summary>
	/// Password login as logon type 1; button57 goes passive before validation. Logon name and
	/// password must each be 3 to 15 characters. On success the login panel container39 goes
	/// passive and Post_Login starts.
	/// </summary>
	public void button144_ClickUp(iGUIButton caller){
		XML_DB.g_str_Logonname = textfield3.value;
		XML_DB.g_str_Password = passwordField1.value;
		XML_DB.g_n_LogonType = 1;
		button57.passive = true;
		if ( XML_DB.g_str_Logonname.Length < 3 || XML_DB.g_str_Logonname.Length >= 16 ){
			label279.labelColor = Color.yellow;
			label279.label.text = g_xml_Text.XML_Get_ITEM_Text("label279", 0) + " ( 3<= " + g_xml_Text.XML_Get_ITEM_Text("word0",0) + " <=16 )";
			return;
		}else{
			label279.labelColor = Color.white;
			label279.label.text = g_xml_Text.XML_Get_ITEM_Text("label279", 0);
		}
		
		if ( XML_DB.g_str_Password.Length < 3 || XML_DB.g_str_Password.Length >= 16 ){
			label280.labelColor = Color.yellow;
			label280.label.text = g_xml_Text.XML_Get_ITEM_Text("label280", 0) + " ( 3<= " + g_xml_Text.XML_Get_ITEM_Text("word0",0) + " <=16 )";
			return;
		}else{
			label280.labelColor = Color.white;
			label280.label.text = g_xml_Text.XML_Get_ITEM_Text("label280", 0);
		}
		
		container39.passive = true;
		
		StartCoroutine(g_wd_Core.Post_Login());
	}

	
	/// <summary>
	/// Login through cdo_fb_work as logon type 2. It clears the stored GID and the login-done flag
	/// first, then calls Act_Logout before Act_Login.
	/// </summary>
	public void image295_Click(iGUIImage caller){
		button57.passive = false;
		XML_DB.g_sRec_GID = string.Empty;
		XML_DB.g_nLogin_and_getdata_done = 0;
		XML_DB.g_n_LogonType = 2;
		XML_DB.SndEffect_Play(0);
		cdo_fb_work.Act_Logout();
		cdo_fb_work.Act_Login();
	}

	/// <summary>
	/// Login through cdo_tt_work as logon type 3. g_n_UserInfoArrived is cleared before logout,
	/// g_b_AllowRun is set before Act_Login, and the previous error text is cleared after it.
	/// </summary>
	public void image373_Click(iGUIImage caller){
		button57.passive = false;
		XML_DB.g_n_LogonType = 3;
		cdo_tt_work.g_n_UserInfoArrived = 0;	
		cdo_tt_work.Act_Logout();
		
		cdo_tt_work.g_b_AllowRun = true;
		cdo_tt_work.Act_Login();
		cdo_tt_work.g_str_Error = string.Empty;
	}
	
	public string Cal_Other_LastOnlineTime( int nLastOnlineTime ){
		// Ticks divided by 10000000 gives whole seconds from DateTime's epoch; subtracting
		// g_nSysTimeDelta puts it on the same scale as nLastOnlineTime.
		long sys_time = DateTime.Now.Ticks/10000000-XML_DB.g_nSysTimeDelta;
		int diff_sec = (int)sys_time-nLastOnlineTime;
		// Splits the difference into days, hours, minutes and seconds, and only the largest
		// non-zero unit is shown. Example: 93784 seconds is 1 day (86400), 2 hours (7200), 3
		// minutes (180) and 4 seconds, so the text is word7, then 1, then word4.
		int ndays = diff_sec/24/60/60;
		int nhours = (diff_sec-ndays*24*60*60)/60/60;
		int nmins = (diff_sec-ndays*24*60*60-nhours*60*60)/60;
		int ns = diff_sec-ndays*24*60*60-nhours*60*60-nmins*60;
		
		String s = g_xml_Text.XML_Get_ITEM_Text("word7", 0 ) + " ";
		if ( ndays > 0 ){
			s = s + ndays + " " + g_xml_Text.XML_Get_ITEM_Text("word4", 0 );
		}else if ( nhours > 0 ){
			s = s + nhours + " " + g_xml_Text.XML_Get_ITEM_Text("word6", 0 );
		}else if ( nmins > 0 ){
			s = s + nmins + " " + g_xml_Text.XML_Get_ITEM_Text("word8", 0 );
		}else{
			s = g_xml_Text.XML_Get_ITEM_Text("word9", 0 );
		}
		return s;
	}
	
	
	
	/// <summary>
	/// The three range buttons differ only in the range they store: 0, 1 or 2.
	/// RankSel_RangeType_Update repaints the buttons before DropDownList_TriggerAction runs with
	/// the new range.
	/// </summary>
	public void button44_ClickUp(iGUIButton caller){
		XML_DB.SndEffect_Play(0);
		XML_DB.g_n_RankSelRange = 0;
		RankSel_RangeType_Update();
		g_wd_Rank.DropDownList_TriggerAction();
	}
	
	public void button45_ClickUp(iGUIButton caller){
		XML_DB.SndEffect_Play(0);
		XML_DB.g_n_RankSelRange = 1;
		RankSel_RangeType_Update();
		g_wd_Rank.DropDownList_TriggerAction();
	}
	
	public void button46_ClickUp(iGUIButton caller){
		XML_DB.SndEffect_Play(0);
		XML_DB.g_n_RankSelRange = 2;
		RankSel_RangeType_Update();
		g_wd_Rank.DropDownList_TriggerAction();
	}
	
	/// <summary>
	/// Handles the action button of each friend row, matching rows by the caller's variableName.
	/// nRef0 selects the action: 0 only prints, 2 accepts a request, 3 opens chat.
	/// </summary>
	public void FriendRow_Button_ClickUp( iGUIElement caller ){
		
		// Ignored while a scroll drag is in progress, so lifting a finger after scrolling the list
		// does not act on a row.
		if (g_b_SV3_NotAllow_Press){
			return;
		}
		
		for ( int i = 0; i < g_wd_Frd.g_lis_Friends_UIItems.Count; i++ ){
			if (g_wd_Frd.g_lis_Friends_UIItems[i].btn_add.variableName==caller.variableName ){
				if ( g_wd_Frd.g_lis_Friends_UIItems[i].nRef0==0){
					print("add friend");
					// continue skips the rest of the body for this row; the loop still visits the
					// remaining rows.
					continue;
				}
				if ( g_wd_Frd.g_lis_Friends_UIItems[i].nRef0==2){//agree
					int nID = g_wd_Frd.g_lis_Friends_UIItems[i].nID;
					// nID indexes g_myInt, which maps the row to its index in
					// XML_DB.g_lis_FriendData. The bounds check drops rows whose nID is out of
					// range.
					if ( nID>=0 && nID< g_wd_Frd.g_myInt.Count ){	
						String sSes = XML_DB.g_lis_FriendData[g_wd_Frd.g_myInt[nID]].sSession;
						// Posts with code 3 using the friend's session and GID. The row then
						// becomes a talk button (nRef0 3) at once, without waiting for the
						// coroutine.
						StartCoroutine(g_wd_Core.Post_Friends_End( sSes, 3, XML_DB.g_lis_FriendData[g_wd_Frd.g_myInt[nID]].sGID ));	
						g_wd_Frd.g_lis_Friends_UIItems[i].nRef0=3;
						g_wd_Frd.g_lis_Friends_UIItems[i].btn_add.label.text = g_xml_Text.XML_Get_ITEM_Text("word5", 0 );
						g_wd_Frd.g_lis_Friends_UIItems[i].btn_add.labelColor = Color.green;
						g_wd_Frd.g_lis_Friends_UIItems[i].btn_add.style.normal.background = g_wd_Rank.g_lis_RANK_Items[i].btn_add.style.onActive.background;	
						g_wd_Frd.g_lis_Friends_UIItems[i].btn_add.style.hover.background = g_wd_Rank.g_lis_RANK_Items[i].btn_add.style.onActive.background;	
						g_wd_Frd.g_lis_Friends_UIItems[i].btn_add.style.active.background = g_wd_Rank.g_lis_RANK_Items[i].btn_add.style.onActive.background;	
					}					
				}else if ( g_wd_Frd.g_lis_Friends_UIItems[i].nRef0==3){
					int nID = g_wd_Frd.g_lis_Friends_UIItems[i].nID;//talk
					if ( nID>=0 && nID< g_wd_Frd.g_myInt.Count ){	
						String sGID = XML_DB.g_lis_FriendData[g_wd_Frd.g_myInt[nID]].sGID;

						// Opening a chat swaps the friend list container42 for the chat
						// container43 and records the target's GID, name and picture in g_wd_Chat.
						container42.setEnabled( false );
						container43.setEnabled( true );
						
						g_wd_Chat.g_Chat_str_TargetGID = XML_DB.g_lis_FriendData[g_wd_Frd.g_myInt[nID]].sGID;
						g_wd_Chat.g_Chat_str_TargetName = XML_DB.g_lis_FriendData[g_wd_Frd.g_myInt[nID]].sDispName;
						g_wd_Chat.g_Chat_Tex2D_Target = g_wd_Frd.g_lis_Friends_UIItems[i].img_Pic.image;
						image350.image = g_wd_Frd.g_lis_Friends_UIItems[i].img_Pic.image;
						label325.label.text = XML_DB.g_lis_FriendData[g_wd_Frd.g_myInt[nID]].sDispName;
						
						// Scroll position, stage and chat data are reset before
						// ChatUIItems_Arrange so rows of the previous conversation are cleared;
						// Get_Chat then starts for the new target.
						scrollView6.scrollPosition.y = 0;
						scrollView6.setAreaHeight( 0 );
						
						g_wd_Chat.g_Chat_ScrollView_Stage = 0;
						g_wd_Chat.g_lis_ChatData.Clear();
						g_wd_Chat.ChatUIItems_Arrange();
						
						label324.setEnabled( false );
						g_wd_Frd.g_lis_Friends_UIItems[i].btn_add.label.text = g_xml_Text.XML_Get_ITEM_Text("word3", 0 );				
					
						// Zeroing nUnread here lowers the total badge on the next
						// Main_Period_update pass.
						XML_DB.g_lis_FriendData[g_wd_Frd.g_myInt[nID]].nUnread = 0;
						StartCoroutine( g_wd_Chat.Get_Chat( g_wd_Chat.g_Chat_str_TargetGID, (String)XML_DB.g_lis_BaseValue_S[263].sValue ) );
						label326.label.text = g_wd_Frd.g_lis_Friends_UIItems[i].lbl_LastOnlineTime.label.text;
					}	
				}
			}
		}
	}
	
	/// <summary>
	/// Resets all three range buttons to their onNormal background, then gives the selected one its
	/// onActive background. A range outside 0 to 2 leaves none highlighted.
	/// </summary>
	private void RankSel_RangeType_Update(){
		button44.style.normal.background = button44.style.onNormal.background;
		button44.style.hover.background = button44.style.onNormal.background;
		button45.style.normal.background = button45.style.onNormal.background;
		button45.style.hover.background = button45.style.onNormal.background;
		button46.style.normal.background = button46.style.onNormal.background;
		button46.style.hover.background = button46.style.onNormal.background;
		switch (XML_DB.g_n_RankSelRange){
		case 0:
			button44.style.normal.background = button44.style.onActive.background;
			button44.style.hover.background = button44.style.onActive.background;
			break;
		case 1:
			button45.style.normal.background = button45.style.onActive.background;
			button45.style.hover.background = button45.style.onActive.background;
			break;
		case 2:
			button46.style.normal.background = button46.style.onActive.background;
			button46.style.hover.background = button46.style.onActive.background;
			break;
		}
	}
	
	/// <summary>
	/// Polled update that does nothing unless container2 or container42 is shown.
	/// </summary>
	private void Main_Period_update(){
		if ( !container2.enabled && !container42.enabled ){
			return;
		}
		int TotalUnread = 0;	
		int TotalOnline = 0;		
		// While container2 is shown, label327 shows the sum of nUnread over all friends (for
		// example, 2 and 3 give 5). image380 is shown when at least one friend has nStatus 2.
		if ( container2.enabled ){
			for ( int i = 0; i < XML_DB.g_lis_FriendData.Count; i++ ){
				TotalUnread += XML_DB.g_lis_FriendData[i].nUnread;
			}
			if ( TotalUnread > 0 ){
				image351.setEnabled( true );
				label327.setEnabled( true );
				label327.label.text = TotalUnread.ToString();
			}else{
				image351.setEnabled( false );
				label327.setEnabled( false );
			}
			
			
			for ( int i = 0; i < XML_DB.g_lis_FriendData.Count; i++ ){
				if ( XML_DB.g_lis_FriendData[i].nStatus == 2 ){
					TotalOnline ++;
				}
			}			
			if ( TotalOnline > 0 ){
				image380.setEnabled( true );
			}else{
				image380.setEnabled( false );
			}


		}
		// Requests unread messages only when the event counter changes to a new positive value.
		// Storing it in g_n_Ev_MsgUnreadChecked stops the same value from requesting again on each
		// pass.
		if ( XML_DB.g_n_Ev_MsgUnread != XML_DB.g_n_Ev_MsgUnreadChecked && XML_DB.g_n_Ev_MsgUnread > 0 ){
			XML_DB.g_n_Ev_MsgUnreadChecked = XML_DB.g_n_Ev_MsgUnread;
			XML_DB.g_b_ReqGetUnread = true;
		}
		
		if ( container42.enabled ){
			FindOut_Qty_friends();
		}
		
		// g_n_Ev_Friend is consumed here: it is reset to 0 and turned into a one-shot
		// g_b_ReqGetFriends request.
		if ( XML_DB.g_n_Ev_Friend >0 ){
			XML_DB.g_n_Ev_Friend = 0;
			XML_DB.g_b_ReqGetFriends = true;
			print("get freind ............");
		}
		
	}
	
	public void button164_ClickUp(iGUIButton caller){
		XML_DB.SndEffect_Play(0);
		g_str_Menu_Cur = "2";
		XML_DB.g_b_ReqGetUnread = true;
	}
	
	/// <summary>
	/// Region buttons 165 and 166 set g_n_FriendsUI_SelRegion to 0 or 1. Type buttons 167, 168 and
	/// 169 set g_n_FriendsUI_SelType to 3, 2 and 1. Each then calls FriendsUI_Button_Set and
	/// FriendsUIItems_Data_SetInit in that order.
	/// </summary>
	public void button165_ClickUp(iGUIButton caller){
		XML_DB.SndEffect_Play(0);
		
		XML_DB.g_n_FriendsUI_SelRegion = 0;
		g_wd_Frd.FriendsUI_Button_Set();
		g_wd_Frd.FriendsUIItems_Data_SetInit();
	}
	
	public void button166_ClickUp(iGUIButton caller){
		XML_DB.SndEffect_Play(0);
		
		XML_DB.g_n_FriendsUI_SelRegion = 1;
		g_wd_Frd.FriendsUI_Button_Set();
		g_wd_Frd.FriendsUIItems_Data_SetInit();		
	}
	
	public void button167_ClickUp(iGUIButton caller){
		XML_DB.SndEffect_Play(0);
		
		XML_DB.g_n_FriendsUI_SelType = 3;
		g_wd_Frd.FriendsUI_Button_Set();
		g_wd_Frd.FriendsUIItems_Data_SetInit();		
	}
	
	public void button168_ClickUp(iGUIButton caller){
		XML_DB.SndEffect_Play(0);
		XML_DB.g_n_FriendsUI_SelType = 2;
		g_wd_Frd.FriendsUI_Button_Set();
		g_wd_Frd.FriendsUIItems_Data_SetInit();			
	}

	public void button169_ClickUp(iGUIButton caller){
		XML_DB.SndEffect_Play(0);
		XML_DB.g_n_FriendsUI_SelType = 1;
		g_wd_Frd.FriendsUI_Button_Set();
		g_wd_Frd.FriendsUIItems_Data_SetInit();			
	}
	
	/// <summary>
	/// Back from chat: resets the chat scroll stage, shows the friend list again and scrolls it to
	/// the top.
	/// </summary>
	public void button177_ClickUp(iGUIButton caller){
		XML_DB.SndEffect_Play(0);
		g_wd_Chat.g_Chat_ScrollView_Stage = 0;
		container43.setEnabled( false );
		container42.setEnabled( true );	
		scrollView6.scrollToTop();
	}
	
	/// <summary>
	/// Sends only when the text has at least 2 characters, and the field is cleared right after
	/// Post_Chat starts.
	/// </summary>
	public void button178_ClickUp(iGUIButton caller){
		XML_DB.SndEffect_Play(0);
		if ( textarea1.value.Length<2){
			return;
		}		
		
	
		String sTxt = textarea1.value;
		StartCoroutine(g_wd_Chat.Post_Chat( sTxt, g_wd_Chat.g_Chat_str_TargetGID, g_wd_Chat.g_Chat_str_TargetName ));
		textarea1.value = string.Empty;
	}
	
    /// <summary>
    /// Characters of Unicode category OtherLetter, such as CJK ideographs, count twice toward a
    /// limit of 50. Example: 20 Latin letters plus 16 ideographs give 36 + 16 = 52, over the limit,
    /// so the send button is hidden and label324 shows the warning.
    /// </summary>
    public void textarea1_ValueChange(iGUITextarea caller)
    {
		String stmp = textarea1.value;

		int num_chinese=0;
		
		for(int i = 0;i < stmp.Length;i++){
			if(Char.GetUnicodeCategory(stmp[i])==System.Globalization.UnicodeCategory.OtherLetter){ 
				num_chinese ++;
			}
		}
		
		int len = (stmp.Length+num_chinese);
		
		if(len > 50) {
			button178.setEnabled( false );
			label324.setEnabled( true );
			label324.label.text = g_xml_Text.XML_Get_ITEM_Text("label324", 0);
		}else{
			button178.setEnabled( true );
			label324.setEnabled( false );
		}		

    }
	
	/// <summary>
	/// Raises an achievement upload request with parameters 1, 0 and 1.
	/// </summary>
	public void image16_Click(iGUIImage caller){
		XML_DB.SndEffect_Play(0);
		XML_DB.g_n_Ach_UL_P0 = 1;
		XML_DB.g_n_Ach_UL_P1 = 0;
		XML_DB.g_n_Ach_UL_P2 = 1;
		XML_DB.g_b_Ach_ReqUpload = true;
	}
	
	/// <summary>
	/// Achievement tab buttons store type 0, 1 or 2 before Achieve_SelData runs.
	/// </summary>
	public void button180_ClickUp(iGUIButton caller){
		XML_DB.SndEffect_Play(0);
		g_wd_Ach.g_Achieve_nType = 0;
		g_wd_Ach.Achieve_SelData();
	}
	
	public void button181_ClickUp(iGUIButton caller){
		XML_DB.SndEffect_Play(0);
		g_wd_Ach.g_Achieve_nType = 1;
		g_wd_Ach.Achieve_SelData();
	}
	
	public void button187_ClickUp(iGUIButton caller){
		XML_DB.SndEffect_Play(0);
		g_wd_Ach.g_Achieve_nType = 2;
		g_wd_Ach.Achieve_SelData();
	}
	
	
	/// <summary>
	/// The three scroll checks share g_f_Prev_ScrollView3_Y and g_b_SV3_NotAllow_Press, and each
	/// runs only while its container is shown. A move of more than 10 units while a touch is down
	/// blocks row presses and moves the baseline. With no touches, the baseline follows the view
	/// and presses are allowed again. Example: baseline 100 and position 115 with a finger down
	/// sets the block.
	/// </summary>
	private void Check_ScrollView1_Move(){
		if(!container9.enabled){
			return;
		}
		
		if (Mathf.Abs( scrollView1.scrollPosition.y - g_f_Prev_ScrollView3_Y ) > 10 && Input.touches.Length > 0 ){
			g_f_Prev_ScrollView3_Y = scrollView1.scrollPosition.y;
			g_b_SV3_NotAllow_Press = true;
		}
		
		if ( Input.touches.Length==0 ){
			g_f_Prev_ScrollView3_Y = scrollView1.scrollPosition.y;
			g_b_SV3_NotAllow_Press = false;
		}
	}
	
	private void Check_ScrollView3_Move(){
		if(!container2.enabled){
			return;
		}
		
		if (Mathf.Abs( scrollView3.scrollPosition.y - g_f_Prev_ScrollView3_Y ) > 10 && Input.touches.Length > 0 ){
			g_f_Prev_ScrollView3_Y = scrollView3.scrollPosition.y;
			g_b_SV3_NotAllow_Press = true;
		}
		
		if ( Input.touches.Length==0 ){
			g_f_Prev_ScrollView3_Y = scrollView3.scrollPosition.y;
			g_b_SV3_NotAllow_Press = false;
		}
	}
	private void Check_ScrollView5_Move(){
		if(!container42.enabled){
			return;
		}
		
		if (Mathf.Abs( scrollView5.scrollPosition.y - g_f_Prev_ScrollView3_Y ) > 10 && Input.touches.Length > 0 ){
			g_f_Prev_ScrollView3_Y = scrollView5.scrollPosition.y;
			g_b_SV3_NotAllow_Press = true;
		}
		
		if ( Input.touches.Length==0 ){
			g_f_Prev_ScrollView3_Y = scrollView5.scrollPosition.y;
			g_b_SV3_NotAllow_Press = false;
		}
	}	
	
	public void button183_ClickUp(iGUIButton caller){
		XML_DB.SndEffect_Play(0);
		Application.Quit();
	}
	
	/// <summary>
	/// Switches to menu 2 and raises g_bReq_Get_User_Achieve.
	/// </summary>
	public void button179_ClickUp(iGUIButton caller){
		XML_DB.SndEffect_Play(0);
		g_str_Menu_Cur = "2";
		g_wd_Ach.g_bReq_Get_User_Achieve = true;
	}

	/// <summary>
	/// Opens the form in update mode 2 in place of container7. RegType_UI_Update must run after
	/// g_n_Reg_Type is set, because it reads the mode.
	/// </summary>
	public void button184_ClickUp(iGUIButton caller){
		XML_DB.SndEffect_Play(0);
		
		g_n_Reg_Type = 2; //update
		container40.setEnabled(true);
		container7.setEnabled(false);
		RegType_UI_Update();
	}
	
	
	/// <summary>
	/// Clears every field and restores the default labels and image first, so register mode (1)
	/// returns with an empty form. Other modes prefill the fields from XML_DB, lock the logon name
	/// with passive and use text index 1. They show the picked texture only when
	/// g_n_ImagePicker_SelectDone is 1.
	/// </summary>
	private void RegType_UI_Update(){
		textfield4.value = string.Empty;
		textfield5.value = string.Empty;
		textfield5.passive = false;
		passwordField2.value = string.Empty;
		textfield6.value= string.Empty;
		image296.image = Resources.Load("uploadyourimage") as Texture;
		button147.label.text = g_xml_Text.XML_Get_ITEM_Text("button147", 0);
		button149.label.text = g_xml_Text.XML_Get_ITEM_Text("button149", 0);
		if ( g_n_Reg_Type == 1 ){
			return;
		}else{

			button149.label.text = g_xml_Text.XML_Get_ITEM_Text("button149", 1);
			print(">>>>>>>>>>>" + XML_DB.g_str_Dispname );
			textfield4.value = XML_DB.g_str_Dispname;
			textfield5.value = XML_DB.g_str_Logonname;
			textfield6.value = XML_DB.g_str_Email;
			textfield5.passive = true;
			button147.label.text = g_xml_Text.XML_Get_ITEM_Text("button147", 1);
			
			if ( XML_DB.g_n_ImagePicker_SelectDone != 1 ){
				image296.image = Resources.Load("uploadyourimage") as Texture;
				image299.image = Resources.Load("default/user_icon") as Texture;
			}else{
				image296.image = ImagePickerCore.texture;
				image299.image = ImagePickerCore.texture;
			}
			
		}
	}
	
	private void Check_Connection(){

		if ( container39.enabled && container39.passive ==false ){
			if ( Network.player.ipAddress == "0.0.0.0" ){
				label348.label.text = g_xml_Text.XML_Get_ITEM_Text("label348", 2);
				button144.passive = true;
				image295.passive = true;
				image373.passive = true;
				button146.passive = true;
				XML_DB.g_n_LocalNetReady = 0;
			}else{
				
				// State 0 waits for more than 1 second of accumulated frame time, then moves to 10
				// and starts Check_Live. While the value is 10 neither branch runs, so only one
				// check is in flight until Check_Live sets 1.
				if ( XML_DB.g_n_LocalNetReady == 0 ){
					g_fTime2CheckServerLive = g_fTime2CheckServerLive + Time.deltaTime;
					if ( g_fTime2CheckServerLive > 1.0f ){
						g_fTime2CheckServerLive = 0;
						XML_DB.g_n_LocalNetReady = 10;
						StartCoroutine( Check_Live() );
					}
				}
				
				// In state 1 the server is checked again every 3 seconds, and the login controls
				// follow g_n_ServeIsLive.
				if ( XML_DB.g_n_LocalNetReady == 1 ){
					g_fTime2CheckServerLive = g_fTime2CheckServerLive + Time.deltaTime;
					if ( g_fTime2CheckServerLive > 3.0f ){
						g_fTime2CheckServerLive = 0;
						StartCoroutine( Check_Live() );
					}					
					
					if ( XML_DB.g_n_ServeIsLive == 1 ){
						label348.label.text = string.Empty;
						button144.passive = false;
						image295.passive = false;
						image373.passive = false;
						button146.passive = false;
					}else{
						label348.label.text = g_xml_Text.XML_Get_ITEM_Text("label348", 1);
						button144.passive = true;
						image295.passive = true;
						image373.passive = true;
						button146.passive = true;
					}
					
				}

				
			}
		}

	}
	
	/// <summary>
	/// Posts TEST=Live to the URL in base value 96 and waits for the reply. Any completed reply
	/// sets g_n_LocalNetReady to 1; g_n_ServeIsLive becomes 1 only when the reply contains base
	/// value 260.
	/// </summary>
	public IEnumerator Check_Live(){
		
		WWWForm form = new WWWForm();
		form.AddField("TEST", "Live" ); 
		WWW www = new WWW((String) XML_DB.g_lis_BaseValue_S[96].sValue, form);
		yield return www;
		print(www.text);
		XML_DB.g_n_LocalNetReady = 1;
		if (www.text.Contains((String)XML_DB.g_lis_BaseValue_S[260].sValue)){
			XML_DB.g_n_ServeIsLive = 1;
		}
	}
	
	
	private void Monitor_Connect_Status(){
		if ( container45.enabled ){//off to warning
			return;
		}	
		if ( XML_DB.g_n_LocalNetReady == 1 ){
			if ( Network.player.ipAddress == "0.0.0.0" ){
				XML_DB.g_n_LocalNetReady = 0;
				container45.setEnabled(true);
				scrollView3.passive = true;
			}
		}
		
		if (XML_DB.g_n_LocalNetReady == 1 && XML_DB.g_f_Time2ReceiveUpdate > 30.0f ){
			XML_DB.g_n_LocalNetReady = 0;
			container45.setEnabled(true);
			scrollView3.passive = true;	
		}

	}
	
}
