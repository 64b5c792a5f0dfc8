/*
 * Handles the click and value-change events of one game screen: ranking submission and paging,
 * shop item details, sharing, language flags, logout and data reset, car and scene browsing, ad
 * dialogs and a share-count picker. Most handlers play sound effect 0 first, then switch iGUI
 * elements between enabled, disabled and passive, and record where the player is in
 * g_str_Menu_Cur, a dotted menu path such as "5.6.0". Work is handed to the helper objects
 * g_wd_Rank, g_wd_Shop, g_wd_Cardetail, g_wd_Scetrack and g_wd_Core, and persistent values live in
 * static XML_DB fields. Several handlers return before doing anything, including the sound, when
 * g_nRec_Device_Warn_Level is 2 or more or when g_b_SV3_NotAllow_Press is set.
 */
using System;
using UnityEngine;
public partial class iGUICode_World : MonoBehaviour {
	/// <summary>
	/// Submits a ranking entry of the kind held in g_wd_Rank.g_n_Rank_Input_Type. Each branch
	/// builds one request string by putting three numbers between four text fragments from
	/// XML_DB.g_lis_BaseValue_S: an accumulated value, a daily value and the selected car index. It
	/// starts g_wd_Core.Post_Data as a coroutine with that string and XML_DB.g_sRec_GID. Only types
	/// 0 to 6, 15 and 25 post. Any other type posts nothing, but the banner call and the second
	/// save still run.
	/// </summary>
	public void button41_ClickUp(iGUI.iGUIButton caller) {
		XML_DB.SndEffect_Play(0);
		((iGUI.iGUIElement)image203).setEnabled(false);
		// The save runs before the car and scene actions and the post, and again at the end, so
		// the stored record matches both before and after this submission.
		XML_DB.Q_DataSave();
		Update_Label_moeny_now();
		g_wd_Cardetail.Car_Action((string)XML_DB.g_lis_BaseValue_S[79].sValue, (string)XML_DB.g_lis_BaseValue_S[80].sValue);
		g_wd_Cardetail.Car_Action((string)XML_DB.g_lis_BaseValue_S[79].sValue, (string)XML_DB.g_lis_BaseValue_S[81].sValue);
		g_wd_Scetrack.Scene_Action((string)XML_DB.g_lis_BaseValue_S[79].sValue, (string)XML_DB.g_lis_BaseValue_S[80].sValue);
		g_wd_Scetrack.Scene_Action((string)XML_DB.g_lis_BaseValue_S[79].sValue, (string)XML_DB.g_lis_BaseValue_S[81].sValue);
		// An empty string is the starting value. It is replaced only when one of the type branches
		// below matches.
		String sStr = String.Empty;
		// Only type 0 disables button41 itself. For every other type the button stays clickable
		// after a submission.
		if (g_wd_Rank.g_n_Rank_Input_Type == 0) {
			((iGUI.iGUIElement)button41).setEnabled(false);
			// Fragments 25 to 28 go with type 0. Each later type uses the next four entries: type
			// 1 uses 29 to 32, and type 25 uses 57 to 60.
			sStr = (string)XML_DB.g_lis_BaseValue_S[25].sValue+XML_DB.g_nRec_Acc_Score+
					(string)XML_DB.g_lis_BaseValue_S[26].sValue+XML_DB.g_nRec_Daily_Score+
					(string)XML_DB.g_lis_BaseValue_S[27].sValue+XML_DB.g_nCarSel+
					(string)XML_DB.g_lis_BaseValue_S[28].sValue;
			// Post_Data runs as a coroutine, so this handler returns before the post completes,
			// and the banner and save below run at once.
			StartCoroutine(g_wd_Core.Post_Data(sStr, XML_DB.g_sRec_GID));		
		}
		else if (g_wd_Rank.g_n_Rank_Input_Type == 1) {
			// For type 1, the first number is the count returned by Get_Scenes_unlock, not a
			// stored record field. Type 2 does the same with Get_Cars_unlock.
			int iNum = g_wd_Scetrack.Get_Scenes_unlock();
			sStr = (string)XML_DB.g_lis_BaseValue_S[29].sValue+iNum+
					(string)XML_DB.g_lis_BaseValue_S[30].sValue+XML_DB.g_nRec_Daily_Scene+
					(string)XML_DB.g_lis_BaseValue_S[31].sValue+XML_DB.g_nCarSel+
					(string)XML_DB.g_lis_BaseValue_S[32].sValue;
			StartCoroutine(g_wd_Core.Post_Data(sStr, XML_DB.g_sRec_GID));							
		}
		else if (g_wd_Rank.g_n_Rank_Input_Type == 2) {
			int iNum = g_wd_Cardetail.Get_Cars_unlock();
			sStr = (string)XML_DB.g_lis_BaseValue_S[33].sValue+iNum+
					(string)XML_DB.g_lis_BaseValue_S[34].sValue+XML_DB.g_nRec_Daily_Cars+
					(string)XML_DB.g_lis_BaseValue_S[35].sValue+XML_DB.g_nCarSel+
					(string)XML_DB.g_lis_BaseValue_S[36].sValue;
			StartCoroutine(g_wd_Core.Post_Data(sStr, XML_DB.g_sRec_GID));							
		}
		else if (g_wd_Rank.g_n_Rank_Input_Type == 3) {
			sStr = (string)XML_DB.g_lis_BaseValue_S[37].sValue+XML_DB.g_nRec_Acc_MoneyAdd+
					(string)XML_DB.g_lis_BaseValue_S[38].sValue+XML_DB.g_nRec_Daily_AddCoin+
					(string)XML_DB.g_lis_BaseValue_S[39].sValue+XML_DB.g_nCarSel+
					(string)XML_DB.g_lis_BaseValue_S[40].sValue;
			StartCoroutine(g_wd_Core.Post_Data(sStr, XML_DB.g_sRec_GID));
		}
		else if (g_wd_Rank.g_n_Rank_Input_Type == 4) {
			sStr = (string)XML_DB.g_lis_BaseValue_S[41].sValue+XML_DB.g_nRec_AdvClick+
					(string)XML_DB.g_lis_BaseValue_S[42].sValue+XML_DB.g_nRec_Daily_AdvClick+
					(string)XML_DB.g_lis_BaseValue_S[43].sValue+XML_DB.g_nCarSel+
					(string)XML_DB.g_lis_BaseValue_S[44].sValue;
			StartCoroutine(g_wd_Core.Post_Data(sStr, XML_DB.g_sRec_GID));
		}
		else if (g_wd_Rank.g_n_Rank_Input_Type == 5) {
			sStr = (string)XML_DB.g_lis_BaseValue_S[45].sValue+XML_DB.g_nRec_FBShare+
					(string)XML_DB.g_lis_BaseValue_S[46].sValue+XML_DB.g_nRec_Daily_FBShare+
					(string)XML_DB.g_lis_BaseValue_S[47].sValue+XML_DB.g_nCarSel+
					(string)XML_DB.g_lis_BaseValue_S[48].sValue;
			// Only the type 5 branch also writes the built string to the Unity log.
			UnityEngine.MonoBehaviour.print("fff "+sStr);
			StartCoroutine(g_wd_Core.Post_Data(sStr, XML_DB.g_sRec_GID));
		}
		else if (g_wd_Rank.g_n_Rank_Input_Type == 6) {
			sStr = (string)XML_DB.g_lis_BaseValue_S[49].sValue+XML_DB.g_nRec_GIFT_Total+
					(string)XML_DB.g_lis_BaseValue_S[50].sValue+XML_DB.g_nRec_GIFT_Daily+
					(string)XML_DB.g_lis_BaseValue_S[51].sValue+XML_DB.g_nCarSel+
					(string)XML_DB.g_lis_BaseValue_S[52].sValue;
			StartCoroutine(g_wd_Core.Post_Data(sStr, XML_DB.g_sRec_GID));
		}		
		else if (g_wd_Rank.g_n_Rank_Input_Type == 15) {
			sStr = (string)XML_DB.g_lis_BaseValue_S[53].sValue+XML_DB.g_nRec_Acc_Score_Multi+
					(string)XML_DB.g_lis_BaseValue_S[54].sValue+XML_DB.g_nRec_Daily_Score_Multi+
					(string)XML_DB.g_lis_BaseValue_S[55].sValue+XML_DB.g_nCarSel+
					(string)XML_DB.g_lis_BaseValue_S[56].sValue;
			StartCoroutine(g_wd_Core.Post_Data(sStr, XML_DB.g_sRec_GID));
		}
		else if (g_wd_Rank.g_n_Rank_Input_Type == 25) {
			sStr = (string)XML_DB.g_lis_BaseValue_S[57].sValue+XML_DB.g_nRec_Acc_Score_Online+
					(string)XML_DB.g_lis_BaseValue_S[58].sValue+XML_DB.g_nRec_Daily_Score_Online+
					(string)XML_DB.g_lis_BaseValue_S[59].sValue+XML_DB.g_nCarSel+
					(string)XML_DB.g_lis_BaseValue_S[60].sValue;
			StartCoroutine(g_wd_Core.Post_Data(sStr, XML_DB.g_sRec_GID));
		}
		cdo_adv_work.Act_Show_Banner();
		XML_DB.Q_DataSave();
	}	
	/// <summary>
	/// Steps the ranking dropdown back by one and wraps below 0 to index 17. It then re-runs the
	/// rank dropdown action, because changing selectedIndex from code does not go through
	/// dropDownList1_ValueChange.
	/// </summary>
	public void button47_ClickUp(iGUI.iGUIButton caller) {
		((iGUI.iGUIElement)button48).setEnabled(true);
		dropDownList1.selectedIndex--;
		if (dropDownList1.selectedIndex < 0)
			dropDownList1.selectedIndex = 17; 
		XML_DB.SndEffect_Play(0);
		g_wd_Rank.DropDownList_TriggerAction();
	}	
	/// <summary>
	/// Steps the ranking dropdown forward by one. Any index of 17 or more wraps to 0, so from 16
	/// the next index is 0. Going back from 0 with button47 gives 17.
	/// </summary>
	public void button48_ClickUp(iGUI.iGUIButton caller) {
		((iGUI.iGUIElement)button47).setEnabled(true);
		dropDownList1.selectedIndex++;						
		if (dropDownList1.selectedIndex >= 17)
			dropDownList1.selectedIndex = 0; 						
		XML_DB.SndEffect_Play(0);
		g_wd_Rank.DropDownList_TriggerAction();
	}	
	/// <summary>
	/// Re-runs the current dropdown ranking action without changing the selected index.
	/// </summary>
	public void button49_ClickUp(iGUI.iGUIButton caller) {
		XML_DB.SndEffect_Play(0);
		g_wd_Rank.DropDownList_TriggerAction();
	}	
	/// <summary>
	/// Selects ranking view type 6. button59 selects type 7. The type is stored in XML_DB before
	/// the image refresh is called.
	/// </summary>
	public void button58_ClickUp(iGUI.iGUIButton caller) {
		XML_DB.SndEffect_Play(0);
		XML_DB.g_nRec_rank_sel_type = 6;
		g_wd_Rank.Update_Rank_Sel_Type_Image_data();
	}	
	public void button59_ClickUp(iGUI.iGUIButton caller) {
		XML_DB.SndEffect_Play(0);
		XML_DB.g_nRec_rank_sel_type = 7;
		g_wd_Rank.Update_Rank_Sel_Type_Image_data();
	}	
	public void button42_ClickUp(iGUI.iGUIButton caller) {
		XML_DB.SndEffect_Play(0);
		g_str_Menu_Cur = "2";
	}	
	/// <summary>
	/// Opens the add-coins panel and stores fragment 115 as the menu to go back to. All five
	/// purchase buttons are first made active and the notice label is hidden. When g_b_BillReady is
	/// false, the buttons are then made passive again and label125 is shown, so the second block
	/// always overrides the first.
	/// </summary>
	public void button43_ClickUp(iGUI.iGUIButton caller) {
		if (XML_DB.g_nRec_Device_Warn_Level >= 2)
			return;		
		XML_DB.SndEffect_Play(0);
		Update_Label_moeny_now();
		g_str_AddCoins_PrevMenu = (string)XML_DB.g_lis_BaseValue_S[115].sValue;
		((iGUI.iGUIElement)container20).passive = true;
		((iGUI.iGUIElement)container21).setEnabled(true);
		((iGUI.iGUIElement)button35).passive = false;
		((iGUI.iGUIElement)button36).passive = false;
		((iGUI.iGUIElement)button37).passive = false;
		((iGUI.iGUIElement)button38).passive = false;
		((iGUI.iGUIElement)button39).passive = false;	
		((iGUI.iGUIElement)label125).setEnabled(false);
		if (g_b_BillReady == false) {
			((iGUI.iGUIElement)button35).passive = true;
			((iGUI.iGUIElement)button36).passive = true;
			((iGUI.iGUIElement)button37).passive = true;
			((iGUI.iGUIElement)button38).passive = true;
			((iGUI.iGUIElement)button39).passive = true;	
			((iGUI.iGUIElement)label125).setEnabled(true);
		}
	}
	/// <summary>
	/// Opens the shop item detail panel for item 0. button51, button52 and button53 do the same for
	/// items 1, 2 and 3. Each of them also sets the menu path to "4.1" and is ignored while
	/// g_b_SV3_NotAllow_Press is set.
	/// </summary>
	public void button50_ClickUp(iGUI.iGUIButton caller) {
		if (g_b_SV3_NotAllow_Press == true)
			return;
		XML_DB.SndEffect_Play(0);
		((iGUI.iGUIElement)container10).setEnabled(true);
		g_wd_Shop.setup_shop_item_detail_show(0);
		g_str_Menu_Cur = "4.1";
	}	
	public void button51_ClickUp(iGUI.iGUIButton caller) {
		if (g_b_SV3_NotAllow_Press == true)
			return;
		XML_DB.SndEffect_Play(0);
		((iGUI.iGUIElement)container10).setEnabled(true);	
		g_wd_Shop.setup_shop_item_detail_show(1);	
		g_str_Menu_Cur = "4.1";	
	}	
	public void button52_ClickUp(iGUI.iGUIButton caller) {
		if (g_b_SV3_NotAllow_Press == true)
			return;
		XML_DB.SndEffect_Play(0);
		((iGUI.iGUIElement)container10).setEnabled(true);	
		g_wd_Shop.setup_shop_item_detail_show(2);		
		g_str_Menu_Cur = "4.1";
	}	
	public void button53_ClickUp(iGUI.iGUIButton caller) {
		if (g_b_SV3_NotAllow_Press == true)
			return;		
		XML_DB.SndEffect_Play(0);
		((iGUI.iGUIElement)container10).setEnabled(true);	
		g_wd_Shop.setup_shop_item_detail_show(3);			
		g_str_Menu_Cur = "4.1";
	}	
	public void button54_ClickUp(iGUI.iGUIButton caller) {
		XML_DB.SndEffect_Play(0);
		g_wd_Shop.Shop_Buy_Item();
	}	
	/// <summary>
	/// Closes the shop detail panel, makes the shop list and its scroll view respond again, and
	/// returns the menu path to "4".
	/// </summary>
	public void button55_ClickUp(iGUI.iGUIButton caller) {
		XML_DB.SndEffect_Play(0);
		((iGUI.iGUIElement)container9).passive = false;
		((iGUI.iGUIElement)scrollView1).passive = false;
		((iGUI.iGUIElement)container10).setEnabled(false);	
		g_str_Menu_Cur = "4";
	}		
	/// <summary>
	/// Toggles g_nAntiSO between 0 and 1. Any value above 1 after the increment wraps to 0, so 1
	/// becomes 2, which becomes 0. Then the sound setting message is refreshed.
	/// </summary>
	public void button56_ClickUp(iGUI.iGUIButton caller) {
		XML_DB.SndEffect_Play(0);
		XML_DB.g_nAntiSO = (XML_DB.g_nAntiSO+1);
		if (XML_DB.g_nAntiSO > 1)
			XML_DB.g_nAntiSO = 0;	
		setup_message_sound_update();
	}	
	/// <summary>
	/// Sharing works only for logon types 2 and 3. For any other type the click does nothing at
	/// all, not even the sound.
	/// </summary>
	public void button57_ClickUp(iGUI.iGUIButton caller) {
		if ((XML_DB.g_n_LogonType != 2)&&(XML_DB.g_n_LogonType != 3))
			return;
		g_b_Adv_Click_Down = false;			
		XML_DB.SndEffect_Play(0);		
		// When there is no network, the button shows text item 1 and stays enabled so the player
		// can try again. Otherwise text item 0 is restored first.
		if (Application.internetReachability == NetworkReachability.NotReachable) {
			((iGUI.iGUIElement)button57).label.text = g_xml_Text.XML_Get_ITEM_Text("button57", 1);
			return;
		}
		else
			((iGUI.iGUIElement)button57).label.text = g_xml_Text.XML_Get_ITEM_Text("button57", 0);		
		// Logon type 2 shares through cdo_fb_work and type 3 through cdo_tt_work. Both are passed
		// the selected platform ID, and the button is then disabled.
		if (XML_DB.g_n_LogonType == 2)
			cdo_fb_work.ShareMessage(XML_DB.g_nSel_PlatformID);		
		else
			cdo_tt_work.SharePureMessage_PlatformType(XML_DB.g_nSel_PlatformID);
		((iGUI.iGUIElement)button57).setEnabled(false);
	}		
	public void dropDownList1_ValueChange(iGUI.iGUIDropDownList caller) {
		XML_DB.SndEffect_Play(0);
		g_wd_Rank.DropDownList_TriggerAction();
	}	
	/// <summary>
	/// When g_n_ForceClose is 2, this dialog's button quits the application. Otherwise it
	/// reactivates all containers, closes container24 and shows the banner again.
	/// </summary>
	public void button60_ClickUp(iGUI.iGUIButton caller) {
		XML_DB.SndEffect_Play(0);
		if (g_n_ForceClose == 2) {
			Application.Quit();
			return;	
		}			
		Set_All_Container_Passive(false);
		((iGUI.iGUIElement)container24).setEnabled(false);
		cdo_adv_work.Act_Show_Banner();	
	}
	public void image40_Click(iGUI.iGUIImage caller) {	
	}
	public void image41_Click(iGUI.iGUIImage caller) {	
	}
	/// <summary>
	/// Dims all thirteen flag images to 35% opacity and shows the flag that matches the code at
	/// full opacity. An unknown code leaves every flag dimmed. Unlike Select_Flag_Lange, it only
	/// sets g_str_Lang on this screen. It does not change XML_DB.g_str_Lang and does not refresh
	/// any text.
	/// </summary>
	public void Select_Flag_Lange_pic(String _strLang) {
		((iGUI.iGUIElement)image43).setOpacity(0.35f);	
		((iGUI.iGUIElement)image44).setOpacity(0.35f);	
		((iGUI.iGUIElement)image45).setOpacity(0.35f);	
		((iGUI.iGUIElement)image46).setOpacity(0.35f);	
		((iGUI.iGUIElement)image47).setOpacity(0.35f);		
		((iGUI.iGUIElement)image50).setOpacity(0.35f);	
		((iGUI.iGUIElement)image70).setOpacity(0.35f);	
		((iGUI.iGUIElement)image75).setOpacity(0.35f);	
		((iGUI.iGUIElement)image76).setOpacity(0.35f);			
		((iGUI.iGUIElement)image281).setOpacity(0.35f);	
		((iGUI.iGUIElement)image282).setOpacity(0.35f);	
		((iGUI.iGUIElement)image283).setOpacity(0.35f);	
		((iGUI.iGUIElement)image284).setOpacity(0.35f);	
		g_str_Lang = _strLang;	
		switch (_strLang) {
			case "ENG": ((iGUI.iGUIElement)image43).setOpacity(1f); break;
			case "RUS": ((iGUI.iGUIElement)image44).setOpacity(1f); break;
			case "THAI": ((iGUI.iGUIElement)image45).setOpacity(1f); break;
			case "IND": ((iGUI.iGUIElement)image46).setOpacity(1f); break;
			case "BIG5": ((iGUI.iGUIElement)image47).setOpacity(1f); break;			
			case "GB": ((iGUI.iGUIElement)image50).setOpacity(1f); break;
			case "SPA": ((iGUI.iGUIElement)image70).setOpacity(1f); break;
			case "KOR": ((iGUI.iGUIElement)image75).setOpacity(1f); break;
			case "JAP": ((iGUI.iGUIElement)image76).setOpacity(1f); break;
			case "TUR": ((iGUI.iGUIElement)image281).setOpacity(1f); break;
			case "FRE": ((iGUI.iGUIElement)image282).setOpacity(1f); break;
			case "GER": ((iGUI.iGUIElement)image283).setOpacity(1f); break;
			case "NOR": ((iGUI.iGUIElement)image284).setOpacity(1f); break;			
		}
	}
	/// <summary>
	/// Does the same highlighting as Select_Flag_Lange_pic and also applies the language. The code
	/// is stored in XML_DB.g_str_Lang before Language_Update and AddCoins_Label_Update run.
	/// </summary>
	public void Select_Flag_Lange(String _strLang) {
		((iGUI.iGUIElement)image43).setOpacity(0.35f);	
		((iGUI.iGUIElement)image44).setOpacity(0.35f);	
		((iGUI.iGUIElement)image45).setOpacity(0.35f);	
		((iGUI.iGUIElement)image46).setOpacity(0.35f);	
		((iGUI.iGUIElement)image47).setOpacity(0.35f);		
		((iGUI.iGUIElement)image50).setOpacity(0.35f);	
		((iGUI.iGUIElement)image70).setOpacity(0.35f);	
		((iGUI.iGUIElement)image75).setOpacity(0.35f);	
		((iGUI.iGUIElement)image76).setOpacity(0.35f);		
		((iGUI.iGUIElement)image281).setOpacity(0.35f);	
		((iGUI.iGUIElement)image282).setOpacity(0.35f);	
		((iGUI.iGUIElement)image283).setOpacity(0.35f);	
		((iGUI.iGUIElement)image284).setOpacity(0.35f);	
		g_str_Lang = _strLang;	
		switch (_strLang) {
			case "ENG": ((iGUI.iGUIElement)image43).setOpacity(1f); break;
			case "RUS": ((iGUI.iGUIElement)image44).setOpacity(1f); break;
			case "THAI": ((iGUI.iGUIElement)image45).setOpacity(1f); break;
			case "IND": ((iGUI.iGUIElement)image46).setOpacity(1f); break;
			case "BIG5": ((iGUI.iGUIElement)image47).setOpacity(1f); break;			
			case "GB": ((iGUI.iGUIElement)image50).setOpacity(1f); break;
			case "SPA": ((iGUI.iGUIElement)image70).setOpacity(1f); break;
			case "KOR": ((iGUI.iGUIElement)image75).setOpacity(1f); break;
			case "JAP": ((iGUI.iGUIElement)image76).setOpacity(1f); break;
			case "TUR": ((iGUI.iGUIElement)image281).setOpacity(1f); break;
			case "FRE": ((iGUI.iGUIElement)image282).setOpacity(1f); break;
			case "GER": ((iGUI.iGUIElement)image283).setOpacity(1f); break;
			case "NOR": ((iGUI.iGUIElement)image284).setOpacity(1f); break;			
		}		
		XML_DB.g_str_Lang = _strLang;	
		Language_Update();
		AddCoins_Label_Update();		
	}
	/// <summary>
	/// Each flag image handler from here to image284_Click passes its own fixed code to
	/// Select_Flag_Lange. The code must match one of the switch cases, or no flag is highlighted.
	/// </summary>
	public void image43_Click(iGUI.iGUIImage caller) {
		XML_DB.SndEffect_Play(0);
		Select_Flag_Lange("ENG");
	}	
	public void image44_Click(iGUI.iGUIImage caller) {
		XML_DB.SndEffect_Play(0);
		Select_Flag_Lange("RUS");
	}	
	public void image45_Click(iGUI.iGUIImage caller) {
		XML_DB.SndEffect_Play(0);
		Select_Flag_Lange("THAI");
	}	
	public void image46_Click(iGUI.iGUIImage caller) {
		XML_DB.SndEffect_Play(0);
		Select_Flag_Lange("IND");
	}
	public void image47_Click(iGUI.iGUIImage caller) {
		XML_DB.SndEffect_Play(0);
		Select_Flag_Lange("BIG5");					
	}	
	public void image50_Click(iGUI.iGUIImage caller) {
		XML_DB.SndEffect_Play(0);
		Select_Flag_Lange("GB");
	}
	public void image70_Click(iGUI.iGUIImage caller) {
		XML_DB.SndEffect_Play(0);
		Select_Flag_Lange("SPA");
	}	
	public void image75_Click(iGUI.iGUIImage caller) {
		XML_DB.SndEffect_Play(0);
		Select_Flag_Lange("KOR");
	}
	public void image76_Click(iGUI.iGUIImage caller) {
		XML_DB.SndEffect_Play(0);
		Select_Flag_Lange("JAP");
	}
	public void image281_Click(iGUI.iGUIImage caller) {
		XML_DB.SndEffect_Play(0);
		Select_Flag_Lange("TUR");
	}
	public void image282_Click(iGUI.iGUIImage caller) {
		XML_DB.SndEffect_Play(0);
		Select_Flag_Lange("FRE");
	}	
	public void image283_Click(iGUI.iGUIImage caller) {
		XML_DB.SndEffect_Play(0);
		Select_Flag_Lange("GER");
	}	
	public void image284_Click(iGUI.iGUIImage caller) {
		XML_DB.SndEffect_Play(0);
		Select_Flag_Lange("NOR");
	}	
	/// <summary>
	/// Opens the language menu ("9") and highlights the flag for the current g_str_Lang without
	/// re-applying the language.
	/// </summary>
	public void button62_ClickUp(iGUI.iGUIButton caller) {
		if (g_b_SV3_NotAllow_Press == true)
			return;			
		g_str_Menu_Cur = "9";
		XML_DB.SndEffect_Play(0);
		Select_Flag_Lange_pic(g_str_Lang);
	}
	/// <summary>
	/// Leaves the language menu for menu "2" and saves the record. It then sets the static
	/// g_bReq_LangUpdate flag on iGUICode_ggs, so other screens can tell that a language update was
	/// requested.
	/// </summary>
	public void button61_ClickUp(iGUI.iGUIButton caller) {
		XML_DB.SndEffect_Play(0);
		Set_All_Container_Passive(false);
		g_str_Menu_Cur = "2";
		XML_DB.Q_DataSave();
		iGUICode_ggs.g_bReq_LangUpdate = true;			
	}
	/// <summary>
	/// Returns to the login container and resets the player data. XML_DB.g_sRec_GID is left
	/// unchanged, unlike in button63.
	/// </summary>
	public void button185_ClickUp(iGUI.iGUIButton caller) {
		XML_DB.SndEffect_Play(0);
		CloseAll_Containers();
		((iGUI.iGUIElement)container39).setEnabled(true);
		((iGUI.iGUIElement)image51).setEnabled(false);
		((iGUI.iGUIElement)image16).setEnabled(false);			
		XML_DB.g_nLogin_and_getdata_done = 0;
		scrollView3.scrollToTop();
		((iGUI.iGUIElement)scrollView3).passive = true;
		XML_DB.DataReset();	
		((iGUI.iGUIElement)label287).setEnabled(false);		
	}
	/// <summary>
	/// Logs out. It starts the Post_Logout coroutine, resets both share helpers and shows the login
	/// container. It clears the stored data and the GID, and sets the menu path to "1". The
	/// coroutine is started before the GID is cleared.
	/// </summary>
	public void button63_ClickUp(iGUI.iGUIButton caller) {
		XML_DB.SndEffect_Play(0);
		StartCoroutine(Post_Logout());
		cdo_fb_work.Reset();
		cdo_tt_work.Reset();
		((iGUI.iGUIElement)container26).setEnabled(false);
		((iGUI.iGUIElement)container39).setEnabled(true);
		((iGUI.iGUIElement)image51).setEnabled(false);
		((iGUI.iGUIElement)image16).setEnabled(false);	
		XML_DB.g_nLogin_and_getdata_done = 0;
		scrollView3.scrollToTop();
		((iGUI.iGUIElement)scrollView3).passive = true;		
		XML_DB.DataReset();
		XML_DB.g_sRec_GID = String.Empty;
		((iGUI.iGUIElement)label287).setEnabled(false);
		g_str_Menu_Cur = "1";
	}
	/// <summary>
	/// Closes container26 without logging out and returns to menu "2".
	/// </summary>
	public void button64_ClickUp(iGUI.iGUIButton caller) {
		Set_All_Container_Passive(false);
		((iGUI.iGUIElement)container26).setEnabled(false);
		XML_DB.SndEffect_Play(0);
		g_str_Menu_Cur = "2";
	}
	/// <summary>
	/// Opens the store listing page for the selected platform: ID 0, 2 or 4. Any other platform ID
	/// does nothing, and this handler plays no sound.
	/// </summary>
	public void button65_ClickUp(iGUI.iGUIButton caller) {
		switch (XML_DB.g_nSel_PlatformID)	{
			case 0:
			{
				Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio+Limited");			
			}
			break;
			case 2:
			{
				Application.OpenURL("https://itunes.apple.com/us/developer/sample-studio-limited/id000000000");			
			}
			break;
			case 4:
			{
				Application.OpenURL("https://www.amazon.com/s/ref=bl_sr_mobile-apps?_encoding=UTF8&field-brandtextbin=Sample%20Studio%20Limited&node=2350149011");			
			}
			break;
		}			
	}
	/// <summary>
	/// The four handlers from here to button69 pass fragment 114 with fragment 80 or 81 to the car
	/// or scene action. They are ignored when the device warning level is 2 or more. The two car
	/// handlers also redraw the full car detail view.
	/// </summary>
	public void button66_ClickUp(iGUI.iGUIButton caller) {
		if (XML_DB.g_nRec_Device_Warn_Level >= 2)
			return;		
		XML_DB.SndEffect_Play(0);
		g_wd_Cardetail.Car_Action((string)XML_DB.g_lis_BaseValue_S[114].sValue, (string)XML_DB.g_lis_BaseValue_S[80].sValue);
		g_wd_Cardetail.CarDetail_Display_FULL();
	}	
	public void button67_ClickUp(iGUI.iGUIButton caller) {
		if (XML_DB.g_nRec_Device_Warn_Level >= 2)
			return;		
		XML_DB.SndEffect_Play(0);
		g_wd_Cardetail.Car_Action((string)XML_DB.g_lis_BaseValue_S[114].sValue, (string)XML_DB.g_lis_BaseValue_S[81].sValue);
		g_wd_Cardetail.CarDetail_Display_FULL();	
	}	
	public void button68_ClickUp(iGUI.iGUIButton caller) {
		if (XML_DB.g_nRec_Device_Warn_Level >= 2)
			return;		
		XML_DB.SndEffect_Play(0);
		g_wd_Scetrack.Scene_Action((string)XML_DB.g_lis_BaseValue_S[114].sValue, (string)XML_DB.g_lis_BaseValue_S[80].sValue);
	}	
	public void button69_ClickUp(iGUI.iGUIButton caller) {
		if (XML_DB.g_nRec_Device_Warn_Level >= 2)
			return;		
		XML_DB.SndEffect_Play(0);
		g_wd_Scetrack.Scene_Action((string)XML_DB.g_lis_BaseValue_S[114].sValue, (string)XML_DB.g_lis_BaseValue_S[81].sValue);
	}	
	/// <summary>
	/// Opens the ad dialog in container29 with every other container passive, and sets the menu
	/// path to "5.2". button83 is hidden when g_b_Disable_Admob is true.
	/// </summary>
	public void button70_ClickUp(iGUI.iGUIButton caller) {
		XML_DB.SndEffect_Play(0);
		Set_All_Container_Passive(true);
		((iGUI.iGUIElement)container29).setEnabled(true);
		((iGUI.iGUIElement)container29).passive = false;
		g_str_Menu_Cur = "5.2";
		if (g_b_Disable_Admob == true)
			((iGUI.iGUIElement)button83).setEnabled(false);												
	}	
	/// <summary>
	/// Disables its own button, then sets the interstitial type to 1 before starting and showing
	/// the interstitial ad, so the ad code sees type 1.
	/// </summary>
	public void button71_ClickUp(iGUI.iGUIButton caller) {
		XML_DB.SndEffect_Play(0);
		((iGUI.iGUIElement)button71).setEnabled(false);
		g_n_InterAdType = 1;
		cdo_adv_work.Act_Start_InterAd();
		cdo_adv_work.Act_Show_InterAd();		
	}
	/// <summary>
	/// Closes container27 and makes the ad dialog active again. Ticks are in 100 ns units, so
	/// dividing by 10,000,000 gives seconds. If fewer than g_n_GetGoldTime seconds have passed
	/// since g_l_interstitalAdv, the interstitial stage is set to 2. Otherwise button83 is made
	/// active.
	/// </summary>
	public void button72_ClickUp(iGUI.iGUIButton caller) {
		XML_DB.SndEffect_Play(0);
		((iGUI.iGUIElement)container27).setEnabled(false);
		((iGUI.iGUIElement)container29).passive = false;	
			if (((DateTime.Now.Ticks / 10000000L) - XML_DB.g_l_interstitalAdv) < XML_DB.g_n_GetGoldTime)	
				 g_n_InterAdv_Stage = 2;
			else 
				((iGUI.iGUIElement)button83).passive = false;			
		// A pending gift upload takes priority. The banner is hidden, the request is cleared, and
		// the ranking input for type 6 opens instead of any menu path change.
		if (g_n_Gift_UploadReq == 1) {
			cdo_adv_work.Act_Hide_Banner();
			g_n_Gift_UploadReq = 0;
			g_wd_Rank.RankInputShow(6);
		}
		else {	
			if (g_str_Menu_Cur == "5.5") 	
				g_str_Menu_Cur = "5";
			if (g_str_Menu_Cur == "5.6.0.0") 	
				g_str_Menu_Cur = "5.6.0";
			if (g_str_Menu_Cur == "5.6.1.1") 	
				g_str_Menu_Cur = "5.6.1";
			if (g_str_Menu_Cur == "5.6.2.1") 	
				g_str_Menu_Cur = "5.6.2";
			if (g_str_Menu_Cur == "5.6.3.1") 	
				g_str_Menu_Cur = "5.6.3";
			if (g_str_Menu_Cur == "5.6.4.1") 	
				g_str_Menu_Cur = "5.6.4";
			if (g_str_Menu_Cur == "5.6.5.1") 	
				g_str_Menu_Cur = "5.6.5";
			if (g_str_Menu_Cur == "5.6.6.1") 	
				g_str_Menu_Cur = "5.6.6";
			if (g_str_Menu_Cur == "5.6.7.1") 	
				g_str_Menu_Cur = "5.6.7";
			if (g_str_Menu_Cur == "5.6.8.1") 	
				g_str_Menu_Cur = "5.6.8";
			if (g_str_Menu_Cur == "3.3.1") 	
				g_str_Menu_Cur = "3.3";
			if (g_str_Menu_Cur == "3.4.1") 	
				g_str_Menu_Cur = "3.4";
			if (g_str_Menu_Cur == "3.5.1") 	
				g_str_Menu_Cur = "3.5";	
		}
	}
	/// <summary>
	/// Shows the ad dialog like button70 but keeps the current menu path. button83 is made active
	/// only when strictly more than g_n_GetGoldTime seconds have passed, so exactly g_n_GetGoldTime
	/// seconds leaves it unchanged.
	/// </summary>
	public void button73_ClickUp(iGUI.iGUIButton caller) {
		XML_DB.SndEffect_Play(0);
		Set_All_Container_Passive(true);
		((iGUI.iGUIElement)container29).setEnabled(true);
		((iGUI.iGUIElement)container29).passive = false;
		if (g_b_Disable_Admob == true)
				((iGUI.iGUIElement)button83).setEnabled(false);		
		if (((DateTime.Now.Ticks / 10000000L) - XML_DB.g_l_interstitalAdv) > XML_DB.g_n_GetGoldTime)							
			((iGUI.iGUIElement)button83).passive = false;
	}
	/// <summary>
	/// Switches from container31 to the colour panel in container32. If the selected car has a
	/// stored colour (nColor is not -1), that skin is applied first.
	/// </summary>
	public void button74_ClickUp(iGUI.iGUIButton caller) {
		((iGUI.iGUIElement)container31).setEnabled(false);
		((iGUI.iGUIElement)container32).setEnabled(true);		
		XML_DB.SndEffect_Play(0);
		if (XML_DB.lis_CarData[XML_DB.g_nCarSel].nColor != -1)
			g_wd_Cardetail.Change_Car_Skin(XML_DB.lis_CarData[XML_DB.g_nCarSel].nColor);
		// button90 takes its hover background as its normal look to mark it as selected. The other
		// seven colour buttons are reset to their onNormal background. Car_Color_Action(0) then
		// applies colour slot 0, and the menu path becomes "5.6.0".
		button90.style.normal.background = button90.style.onHover.background;
		button91.style.normal.background = button91.style.onNormal.background;
		button92.style.normal.background = button92.style.onNormal.background;
		button93.style.normal.background = button93.style.onNormal.background;
		button96.style.normal.background = button96.style.onNormal.background;
		button97.style.normal.background = button97.style.onNormal.background;
		button3.style.normal.background = button3.style.onNormal.background;
		button99.style.normal.background = button99.style.onNormal.background;
		((iGUI.iGUIElement)container33).setEnabled(true);
		((iGUI.iGUIElement)button95).setEnabled(false);		
		g_wd_Cardetail.Car_Color_Action(0);
		g_str_Menu_Cur = "5.6.0";
	}
	/// <summary>
	/// Increases the count shown in label132 by one, up to XML_DB.g_obs_Now_nFBShare. label134
	/// shows the count times 20,000 in currency format with no decimals, so 3 becomes 4, shown as
	/// 80,000 in the current culture's currency format. The label text must hold an integer, or
	/// int.Parse throws. button75 does the same.
	/// </summary>
	public void image62_Click(iGUI.iGUIImage caller) {
		XML_DB.SndEffect_Play(0);
		int iTmp = int.Parse(((iGUI.iGUIElement)label132).label.text);
		iTmp++;
		if (iTmp > XML_DB.g_obs_Now_nFBShare)
			iTmp = XML_DB.g_obs_Now_nFBShare;
		((iGUI.iGUIElement)label132).label.text = iTmp.ToString();
		((iGUI.iGUIElement)label134).label.text = (iTmp*20000).ToString("c0");
		((iGUI.iGUIElement)label136).setEnabled(false);
	}
	public void button75_ClickUp(iGUI.iGUIButton caller) {
		XML_DB.SndEffect_Play(0);
		int iTmp = int.Parse(((iGUI.iGUIElement)label132).label.text);
		iTmp++;
		if (iTmp > XML_DB.g_obs_Now_nFBShare)
			iTmp = XML_DB.g_obs_Now_nFBShare;		
		((iGUI.iGUIElement)label132).label.text = iTmp.ToString();
		((iGUI.iGUIElement)label134).label.text = (iTmp*20000).ToString("c0");
		((iGUI.iGUIElement)label136).setEnabled(false);
	}
	/// <summary>
	/// Decreases the count in label132 by one, with 0 as the lowest value, and updates the
	/// 20,000-per-unit amount in label134. From 0 it stays 0 and shows zero currency. button76 does
	/// the same, and both hide label136.
	/// </summary>
	public void image63_Click(iGUI.iGUIImage caller) {
		XML_DB.SndEffect_Play(0);
		int iTmp = int.Parse(((iGUI.iGUIElement)label132).label.text);
		iTmp--;
		if (iTmp < 0)
			iTmp = 0;
		((iGUI.iGUIElement)label132).label.text = iTmp.ToString();
		((iGUI.iGUIElement)label134).label.text = (iTmp*20000).ToString("c0");
		((iGUI.iGUIElement)label136).setEnabled(false);
	}	
	public void button76_ClickUp(iGUI.iGUIButton caller) {
		XML_DB.SndEffect_Play(0);
		int iTmp = int.Parse(((iGUI.iGUIElement)label132).label.text);
		iTmp--;
		if (iTmp < 0)
			iTmp = 0;
		((iGUI.iGUIElement)label132).label.text = iTmp.ToString();
		((iGUI.iGUIElement)label134).label.text = (iTmp*20000).ToString("c0");
		((iGUI.iGUIElement)label136).setEnabled(false);
	}			
}
