/*
 * Runs the world screen each frame. Update passes a chain of gates (static data loaded, platform
 * init, startup frame count, force-close state, opening fade, login) before it polls the ad,
 * share, purchase, chat, ranking and network helpers. Check_Admob_Click turns flags raised by
 * cdo_adv_work, cdo_fb_work and cdo_tt_work into rewards, saved records and button states, and
 * resets each flag so the same event pays out only once. Ad rewards need the gap between app pause
 * and resume to reach a minimum number of seconds. Swipes and button handlers step the car and
 * track selection, toggle sound and save through XML_DB.Q_DataSave.
 */
using UnityEngine;
using System.Linq;
using System.IO;
using System.Text;
using System;
using System.Xml.Serialization;
using System.Security.Cryptography;
using Facebook.MiniJSON;
using CodeStage;
using CodeStage.AntiCheat;
using CodeStage.AntiCheat.ObscuredTypes;
using SmartIAPLib;
using iGUI;

public partial class iGUICode_World : MonoBehaviour 
{
	/// <summary>
	/// Called once per Update after the login gate. It handles an interstitial cooldown countdown,
	/// the return from an interstitial or banner click, and finished photo or story shares, in that
	/// order.
	/// </summary>
	void Check_Admob_Click()
	{
		// A force-close state of 2 or a hidden ranking stops all ad and share handling here, so
		// pending flags stay set until these clear.
		if (g_n_ForceClose==2) return;
		if (g_b_Hide_Ranking) return;		// ShowAD do not give any add-value
		if (g_n_InterAdv_Stage==2)
		{
			// Works in whole seconds. The seconds left are the cooldown length minus the time
			// since the last rewarded interstitial.
			long l_Cur_Time=System.DateTime.Now.Ticks/TimeSpan.TicksPerSecond;
			long l_remain_Adv=XML_DB.g_n_GetGoldTime-(l_Cur_Time-XML_DB.g_l_interstitalAdv);
			// For example, 125 seconds left gives "2'5", with no zero padding on the seconds.
			string strAdv_Remain=((l_remain_Adv/60).ToString())+"'"+((l_remain_Adv%60).ToString());
			
			if (container29.enabled)
			{
				button83.label.text=strAdv_Remain+" "+g_xml_Text.XML_Get_ITEM_Text("button83",1);
			}
			// Each button whose status is 1 is held passive during the cooldown. The countdown
			// text is shown only while its own menu path is current.
			if (g_nBTN_67_Status==1)
			{
				button67.passive=true;
				if (g_str_Menu_Cur=="5" && l_remain_Adv>0) button67.label.text="( "+strAdv_Remain+" )";
			}
			if (g_nBTN_95_Status==1)
			{
				button95.passive=true;
				if (g_str_Menu_Cur=="5.6.0" && l_remain_Adv>0) button95.label.text="( "+strAdv_Remain+" )";
			}
			if (g_nBTN_104_Status==1)
			{
				button104.passive=true;
				if (g_str_Menu_Cur.Contains("5.6.") && l_remain_Adv>0) button104.label.text="( "+strAdv_Remain+" )";
			}
			if (g_nBTN_128_Status==1)
			{
				button128.passive=true;
				if (g_str_Menu_Cur.Contains("5.6.") && l_remain_Adv>0) button128.label.text="( "+strAdv_Remain+" )";
			}
			if (g_nBTN_69_Status==1)
			{
				button69.passive=true;
				if (g_str_Menu_Cur.Contains("3.3") || g_str_Menu_Cur.Contains("3.4") || g_str_Menu_Cur.Contains("3.5") )
				{
					// Unlike the other buttons, button69 shows the raw second count rather than
					// the minutes-and-seconds text.
					if (l_remain_Adv>0) button69.label.text="( "+l_remain_Adv.ToString()+" )";
				}
			}				
			// At exactly zero the buttons stay passive. They are restored one second later, when
			// the value turns negative, and the stage moves to 3 so this block stops running.
			if (l_remain_Adv<0)		// Restore
			{
				g_n_InterAdv_Stage=3;
				button83.passive=false;
				button83.label.text=g_xml_Text.XML_Get_ITEM_Text("button83",0);
				if (g_nBTN_67_Status==1)
				{
					button67.passive=false;
					// Clearing the previous-menu marker on the current page lets menu handling
					// redraw it with the re-enabled button.
					if (g_str_Menu_Cur=="5") g_str_Menu_Pre="";	
				}
				if (g_nBTN_95_Status==1)
				{
					button95.passive=false;
					if (g_str_Menu_Cur=="5.6.0") g_str_Menu_Pre="";	
				}
				if (g_nBTN_104_Status==1)
				{
					button104.passive=false;
					if (g_str_Menu_Cur.Contains("5.6.")) g_str_Menu_Pre="";	
				}
				if (g_nBTN_128_Status==1)
				{
					button128.passive=false;
					if (g_str_Menu_Cur.Contains("5.6.")) g_str_Menu_Pre="";
				}
				if (g_nBTN_69_Status==1)
				{
					button69.passive=false;
					if (g_str_Menu_Cur.Contains("3.3") || g_str_Menu_Cur.Contains("3.4") || g_str_Menu_Cur.Contains("3.5") ) g_str_Menu_Pre="";
				}
			}
		}
		
		
		// A value of 1 means the player left the app from an interstitial. The flag is cleared at
		// once so the reward is judged a single time.
		if (cdo_adv_work.g_n_InterLeaveApp==1)
		{
			g_b_ADV_Trigger=true;
			cdo_adv_work.g_n_InterLeaveApp=0;
			if (g_str_Menu_Cur=="5.6.7")  g_nBTN_128_Status=1;
			bool bExpireCheckOK=false;
			int nExpireWaitSec=15;
			if (XML_DB.g_nSel_PlatformID==2)		// Android
			{
			}
			// The reward counts only if the app stayed paused for at least 15 seconds. For
			// example, pause at 100 and resume at 112 gives 12, so the "re-show" branch runs
			// instead.
			if (cdo_adv_work.g_l_time_app_resume-cdo_adv_work.g_l_time_app_pause>=nExpireWaitSec ) bExpireCheckOK=true;
			if (bExpireCheckOK)
			{
				g_b_Adv_Click_Done=true;
				if (g_n_InterAdType==1)		// Gift
				{
					g_b_InterAdvDone=true;
					button83.passive=true;
					label128.setEnabled(true);
					label126.label.text=g_xml_Text.XML_Get_ITEM_Text("label126",2);
					label126.setEnabled(true);
					button71.setEnabled(false);
					
					// Value_Change is given base values 11 and 10. Click records grow by base
					// value 10 and coin totals by base value 11, but only if the change is
					// accepted.
					bool bAddValOK=XML_DB.Value_Change(XML_DB.g_lis_BaseValue_I[11].nValue,XML_DB.g_lis_BaseValue_I[10].nValue,0);
					if (bAddValOK)
					{
						XML_DB.g_nRec_AdvClick=XML_DB.g_nRec_AdvClick+XML_DB.g_lis_BaseValue_I[10].nValue;;
						XML_DB.g_nRec_Daily_AdvClick=XML_DB.g_nRec_Daily_AdvClick+XML_DB.g_lis_BaseValue_I[10].nValue;;
						
						XML_DB.g_n_Acc_AdvFBsCoins=XML_DB.g_n_Acc_AdvFBsCoins+XML_DB.g_lis_BaseValue_I[11].nValue;
						// Resetting this timestamp starts a new cooldown that the countdown block
						// above measures against.
						XML_DB.g_l_interstitalAdv=System.DateTime.Now.Ticks/TimeSpan.TicksPerSecond;
						
						g_n_Gift_UploadReq=1;
						XML_DB.g_nRec_GIFT_Total++;
						XML_DB.g_nRec_GIFT_Daily++;
						
						if (container33.enabled)
						{
							g_wd_Cardetail.Car_Color_Action(0);
						}
						// The records are saved before the money label refreshes, so the shown
						// total matches the stored one.
						XML_DB.Q_DataSave();	
						Update_Label_moeny_now();			
					}
					g_b_Adv_Click_Done=true;
					// Achievement triggers run even if Value_Change refused the reward.
					XML_DB.ACH_Trigger_T2(1,14,1);
					XML_DB.ACH_Trigger_ByValue(40,XML_DB.g_nRec_GIFT_Total);
				}
				if (g_n_InterAdType==2)		// Buy Car Detail
				{
					label277.label.text=g_xml_Text.XML_Get_ITEM_Text("label277",1);
					button140.setEnabled(false);
					// Clearing EnB on the selected car unlocks it. The two Car_Action calls then
					// share base string 79 and take 80 and 81 in turn.
					XML_DB.g_lis_Car[XML_DB.g_nCarSel].EnB=0;
					g_wd_Cardetail.Car_Action(XML_DB.g_lis_BaseValue_S[79].sValue,XML_DB.g_lis_BaseValue_S[80].sValue);
					g_wd_Cardetail.Car_Action(XML_DB.g_lis_BaseValue_S[79].sValue,XML_DB.g_lis_BaseValue_S[81].sValue);
					g_b_Adv_Click_Done=true;
				}
				if (g_n_InterAdType==3)		// Buy Scene
				{
					label277.label.text=g_xml_Text.XML_Get_ITEM_Text("label277",1);
					button140.setEnabled(false);
					// The same unlock for the selected track, through the scene helper.
					XML_DB.g_lis_Scene[XML_DB.g_nTrackSel].EnB=0;
					g_wd_Scetrack.Scene_Action(XML_DB.g_lis_BaseValue_S[79].sValue,XML_DB.g_lis_BaseValue_S[80].sValue);
					g_wd_Scetrack.Scene_Action(XML_DB.g_lis_BaseValue_S[79].sValue,XML_DB.g_lis_BaseValue_S[81].sValue);
					g_b_Adv_Click_Done=true;
				}
				if (g_n_InterAdType==5)		// Car Color Detail Show
				{
					label277.label.text=g_xml_Text.XML_Get_ITEM_Text("label277",1);
					button140.setEnabled(false);
					
					g_wd_Cardetail.CarDetail_Enable(g_n_Car_Detail_Sel);
					g_wd_Cardetail.CarDetail_Display_Update(g_n_Car_Detail_Sel);	//UpgradeLevel		
					g_b_Adv_Click_Done=true;
				}
				if (g_n_InterAdType==6)		// Download Weapon
				{
					label277.label.text=g_xml_Text.XML_Get_ITEM_Text("label277",1);
					button140.setEnabled(false);
					g_b_WeaponEnBDone=true;
					g_wd_Weap.WeaponDetail_Select_Arrow(0);
					g_b_Adv_Click_Done=true;
				}
			}
			else	// Re-show interstitalAdv
			{
				// If the player came back too early, the gift prompt switches to text 4 and the
				// close and gift buttons become usable again.
				if (g_n_InterAdType==1)		// Gift
				{
					label126.setEnabled(true);
					label126.label.text=g_xml_Text.XML_Get_ITEM_Text("label126",4);
					button71.passive=false;
					button71.setEnabled(true);		// Interstitial Close
					button83.passive=false;
				}
			}
			
			
			// All interstitial markers are zeroed here, whatever the outcome, so the next ad
			// starts from a clean state.
			cdo_adv_work.g_f_Time2ReloadInterAdv=0;
			cdo_adv_work.g_n_InterLeaveApp=0;
			cdo_adv_work.g_n_InterPresentScreen=0;
		}		
		
		// The helper reports a failed presentation (value -1 or below) after the reload timer
		// reaches 3. The gift prompt then shows text 7 and its buttons unlock.
		if (cdo_adv_work.g_n_InterPresentScreen<=-1 && cdo_adv_work.g_n_InterLeaveApp<1 && cdo_adv_work.g_f_Time2ReloadInterAdv>=3)
		{
			print("aaaa ");
			
			if (g_n_InterAdType==1)		// Gift
			{
				print("bbb ");
				label126.label.text=g_xml_Text.XML_Get_ITEM_Text("label126",7);
				button71.passive=false;
				button71.setEnabled(true);		// Interstitial Close	
				button83.passive=false;
			}
			
		
			cdo_adv_work.g_n_InterPresentScreen=0;
			cdo_adv_work.g_f_Time2ReloadInterAdv=0;
		}
		
		// Banner clicks are judged only while container19 is closed. Moving the flag to 2 makes
		// this block run once per click.
		if (cdo_adv_work.g_n_BannerLeaveApp==1 && container19.enabled==false)
		{
			cdo_adv_work.g_n_BannerLeaveApp=2;
			bool bExpireCheckOK=false;
			int nExpireWaitSec=10;
			if (XML_DB.g_nSel_PlatformID==2)		// Android
			{
			}
			// Banner rewards need 10 seconds away, not the 15 used for interstitials.
			if (cdo_adv_work.g_l_time_app_resume-cdo_adv_work.g_l_time_app_pause>=nExpireWaitSec ) bExpireCheckOK=true;	
			
			if (bExpireCheckOK)
			{
				// A positive result adds one to both the total and the daily click records, then
				// opens ranking input type 4.
				bool bAdDaily_OK=XML_DB.Value_Change(0,1,0);
				if (bAdDaily_OK)
				{
					XML_DB.g_nRec_AdvClick++;
					XML_DB.g_nRec_Daily_AdvClick++;
					if (container33.enabled)
					{
						g_wd_Cardetail.Car_Color_Action(0);
					}
					XML_DB.Q_DataSave();
					g_wd_Rank.RankInputShow(4);
					
				}
			}
			else	// Not enough
			{
				label115.label.text=g_xml_Text.XML_Get_ITEM_Text("LB_T_115",0);	// Leave too early
				label116.label.text=g_xml_Text.XML_Get_ITEM_Text("LB_T_116",0);	// Return for extra power
				button60.label.text=g_xml_Text.XML_Get_ITEM_Text("button60",0);	// Close
				// Freezes every container and shows only the container24 message, with the
				// leave-too-early texts.
				Set_All_Container_Passive(true);
				container24.passive=false;
				container24.setEnabled(true);
				container26.setEnabled(false);
			}
			// The banner is hidden after every judged click, rewarded or not.
			cdo_adv_work.Act_Hide_Banner();
		}
		
		// While the screenshot-record switch is 1, a finished photo share is cleared before the
		// reward check below, so it earns nothing. The switch also resets.
		if (XML_DB.g_n_DisableSSRecord==1 && cdo_fb_work.g_n_imagepost==1)
		{
			XML_DB.g_n_DisableSSRecord=0;
			cdo_fb_work.g_n_imagepost=0;
		}
		if (cdo_fb_work.g_n_imagepost==1)			// FB share done
		{	
			// Moving to 2 marks the share as handled. Value_Change(0,0,1) then decides whether it
			// counts.
			cdo_fb_work.g_n_imagepost=2;
			bool bRec_FB=XML_DB.Value_Change(0,0,1);
			if (bRec_FB)
			{
				XML_DB.g_nRec_FBShare++;	
				XML_DB.g_nRec_Daily_FBShare++;
				XML_DB.g_nFBNew++;
				XML_DB.g_b_FrontFB_Sharing=true;
				XML_DB.Q_DataSave();
				g_wd_Rank.RankInputShow(5);
				
				XML_DB.ACH_Trigger_T2(1,34,1);
				XML_DB.ACH_Trigger_ByValue(90,(int)XML_DB.g_nRec_FBShare);
			}
		}
		
		// A Facebook story and a second-platform story finishing in the same frame are both marked
		// handled, but they earn a single reward.
		if (cdo_fb_work.g_n_storypost==1 || cdo_tt_work.g_n_storypost==1)			// Story share done
		{
			if (cdo_fb_work.g_n_storypost==1) cdo_fb_work.g_n_storypost=2;
			if (cdo_tt_work.g_n_storypost==1) cdo_tt_work.g_n_storypost=2;
			bool bRec_FB=XML_DB.Value_Change(0,0,1);
			if (bRec_FB)
			{
				XML_DB.g_nRec_FBShare++;	
				XML_DB.g_nRec_Daily_FBShare++;
				XML_DB.g_nFBNew++;
				XML_DB.g_b_FrontFB_Sharing=true;
				XML_DB.Q_DataSave();
				g_wd_Rank.RankInputShow(5);
				
				XML_DB.ACH_Trigger_T2(1,34,1);
				XML_DB.ACH_Trigger_ByValue(90,(int)XML_DB.g_nRec_FBShare);
			}
		}		
		
	}
	
	/// <summary>
	/// Each gate below returns early, so later steps run only once all earlier conditions hold.
	/// Menu_OnOff, GPIC_Update and Test_Function still run every frame after init.
	/// </summary>
	void Update ()
	{
		if (!XML_DB.g_bLoad_Done) return;		// Load Static Data from local XML
		
		if (!gpic.g_b_InitDone) return;
		Menu_OnOff();	// All UI has to initial, before Menu On
		
		GPIC_Update();				// Google Play
		
		Test_Function();
		
		OneByFrame_Start();		// 2s
		// Everything below waits until the startup counter reaches 1000.
		if (g_n_OneByFrame_Start<1000) return;	
		
		if (g_n_ForceClose==2) return;
		// A force-close request shows the blocking container24 message once, then moves to state
		// 2. The check above then halts all later frames.
		if (g_n_ForceClose==1)
		{
			Set_All_Container_Passive(true);
			container24.passive=false;
			container24.setEnabled(true);	
			label115.label.text=g_xml_Text.XML_Get_ITEM_Text("LB_T_115",2);
			label116.label.text=g_xml_Text.XML_Get_ITEM_Text("LB_T_116",2);
			g_n_ForceClose=2;
		}
		Create_Ranking_UI();
		if (!g_b_DynamCreate) return;
		Opening_Show();	
		// While the opening container is still fading, nothing past this point runs.
		if (container1.enabled) return;	

		Check_Connection();
		g_wd_Fb.Check_FB_Input_After_Battle();
		
		if (container41.enabled)
		{
			if (ImagePickerCore.g_b_Get_Done)
			{
				ImagePickerCore.g_b_Get_Done=false;
				image299.image=ImagePickerCore.texture;
				// Only a square picked image enables the three image action buttons. Any other
				// shape shows hint text 0 instead.
				if (ImagePickerCore.texture.width==ImagePickerCore.texture.height)
				{
					button150.setEnabled(true);
					button151.setEnabled(true);
					button153.setEnabled(true);
					label286.label.text="";
				}
				else
				{
					button150.setEnabled(false);
					button151.setEnabled(false);
					button153.setEnabled(false);
					label286.label.text=g_xml_Text.XML_Get_ITEM_Text("label286",0);
				}
			}
			if (ImagePickerCore.g_b_Error)
			{
				ImagePickerCore.g_b_Error=false;
				label286.label.text=g_xml_Text.XML_Get_ITEM_Text("label286",1);
			}
		}
		g_wd_Fb.Check_FB_Login();
		g_wd_Tt.Check_TT_Login();
		
		Check_ScrollView1_Move();
		Check_ScrollView3_Move();
		Check_ScrollView5_Move();

		
		if (g_b_ReqPreInit)		// Initial Login
		{
			g_b_ReqPreInit=false;
			textfield3.value=XML_DB.g_str_Logonname;
			passwordField1.value=XML_DB.g_str_Password;
		}

		// Daily timers, rewards and the rest wait for login and data fetch to finish.
		if (XML_DB.g_nLogin_and_getdata_done==0) return;
		g_wd_Core.check_Daily_Time_Start();	// Daily Gift
		Update_Daily_Remain_Hours();		// 1h UI display
		
		// The language picker opens only when neither container24 nor container19 is showing.
		// Until then the request stays pending.
		if (XML_DB.g_b_req_lang_sel && container24.enabled==false && container19.enabled==false)
		{
			XML_DB.g_b_req_lang_sel=false;
			Set_All_Container_Passive(true);	
			Select_Flag_Lange_pic(g_str_Lang);
			container25.setEnabled(true);
			container25.passive=false;
			g_str_Menu_Cur="9";
		}
		
		// Counts Update calls that get past the gates above, one per such frame.
		g_n_DeviceID_TimeCount++;		// ++ every 1sec
		
		if (g_bReqGameInit)	// Req 
		{
			g_bReqGameInit=false;
				long l_Cur_Time=System.DateTime.Now.Ticks/TimeSpan.TicksPerSecond;
				// More than 86400 seconds (one day) since the last server init clears the
				// first-time daily reward flag.
				if (l_Cur_Time>XML_DB.g_nLastTime_GetServerInit+86400) 
				{
					XML_DB.g_b_DailyRewardFirstTime=false;
				}
				if (XML_DB.g_b_ServerGameInit==false)
				{
					StartCoroutine(g_wd_Core.Post_GameInit());
				}
			// Every object tagged "Light" has its light switched on through the GameObject light
			// accessor.
			GameObject[] gos=GameObject.FindGameObjectsWithTag("Light");			
			foreach (GameObject go in gos)
			{
				go.light.enabled=true;
			}
			
		}

		// With ranking hidden, any battle score is dropped, so a finished battle takes the
		// zero-score path below.
		if (g_b_Hide_Ranking) 
		{
			XML_DB.g_n_tmp_Acc_Score_Battle_New=0;
		}
		// Moving the status to 101 first means the zero-score branch cannot also run in this
		// frame. The score is added to the total and daily records, then cleared and saved.
		if (XML_DB.g_n_WordGUIStatus==1 && XML_DB.g_n_tmp_Acc_Score_Battle_New>0 && container19.enabled==false)	// Battle done
		{
			XML_DB.g_n_WordGUIStatus=101;
			
			label2.label.text=XML_DB.g_n_tmp_Acc_Score_Battle_New.ToString();
			XML_DB.g_nRec_Acc_Score=XML_DB.g_nRec_Acc_Score+XML_DB.g_n_tmp_Acc_Score_Battle_New;
			XML_DB.g_nRec_Daily_Score=XML_DB.g_nRec_Daily_Score+XML_DB.g_n_tmp_Acc_Score_Battle_New;
			XML_DB.ACH_Trigger_ByValue(25,(int)XML_DB.g_nRec_Acc_Score);
			
			label3.label.text=XML_DB.g_nRec_Acc_Score.ToString();
			
			g_wd_Core.check_Daily_Time_Start();	// Check Daily Time
			label52.label.text=XML_DB.g_nRec_Daily_Score.ToString();
			
			XML_DB.g_n_tmp_Acc_Score_Battle_New=0;
			XML_DB.Q_DataSave();
			CloseAll_Containers();
			g_wd_Rank.RankInputShow(0);		// Ranking
			 
			textfield1.focus();
			textfield1.value=XML_DB.g_str_Dispname;
		}
		// Game modes 1, 2 and 3 map to menus 3.5, 3.4 and 3.3. These are the pages where
		// Check_Admob_Click shows button69's countdown.
		if (XML_DB.g_n_WordGUIStatus==1 && XML_DB.g_n_tmp_Acc_Score_Battle_New==0 && container19.enabled==false)
		{
			if (XML_DB.g_GV_GameMode==1) g_str_Menu_Cur="3.5";
			if (XML_DB.g_GV_GameMode==2) g_str_Menu_Cur="3.4";
			if (XML_DB.g_GV_GameMode==3) g_str_Menu_Cur="3.3";
			// The slider is 1-based while g_nTrackSel is 0-based.
			intHorizontalSlider1.setValueSilent(XML_DB.g_nTrackSel+1);
			g_wd_Scetrack.sel_track_show_map();
			image108.setEnabled(true);
			image109.setEnabled(true);
			image288.setEnabled(true);
			image289.setEnabled(true);
			// Next arrows hide on the last track and previous arrows on the first. For example,
			// with 5 scenes and g_nTrackSel 4, 4+1>=5 hides images 109 and 289.
			if (XML_DB.g_nTrackSel+1>=XML_DB.lis_SceneData.Count) 
			{
				image109.setEnabled(false);
				image289.setEnabled(false);
			}
			if (XML_DB.g_nTrackSel-1<0)
			{
				image108.setEnabled(false);
				image288.setEnabled(false);
			}
	
			XML_DB.g_n_WordGUIStatus=11;
			XML_DB.Q_DataSave();
			
			Set_All_Container_Passive(false);
			setup_message_sound_update();
			// button57 is usable only for logon types 2 and 3.
			if (XML_DB.g_n_LogonType!=2 && XML_DB.g_n_LogonType!=3)
			{
				button57.passive=true;
			}
			else
			{
				button57.passive=false;
			}
		}
		
		// The per-frame pollers run in a fixed order. Ad and purchase results are applied before
		// periodic updates and the deferred save.
		Check_Admob_Click();
		Check_Connection_EnB();
		Check_IAB_Done();
		Check_IAP_IOS_Done();
		Daily_Reward();
		Multi_Update();	
		g_wd_Shop.ShopDetail_ItemQty();
		Touch_MouseClick();
		g_wd_Rank.Update_SVItems();
		g_wd_Chat.ChatUIItems_Data_DynamChange();
		g_wd_Chat.ChatDat_Period_Get();
		g_wd_Frd.FriendsUI_Period_Update();
		Main_Period_update();
		// Other code sets g_bReqSave to ask for one save here instead of saving right away.
		if (g_bReqSave)
		{
			g_bReqSave=false;
			XML_DB.Q_DataSave();
		}
		Net_Update();

		Go2MultiMode();
		if (cdo_adv_work.g_n_BannerReceive==1 && label61.enabled) label61.setEnabled(false);
		
		Monitor_Connect_Status();
		if (container7.enabled && g_str_Menu_Cur=="10")			// Registor Form
		{
			// A linked Facebook or second-platform user ID longer than 5 characters disables
			// button184 on the registration form.
			if (cdo_fb_work.g_str_User_ID.Length>5 || cdo_tt_work.g_str_User_ID.Length>5)
			{
				button184.setEnabled(false);
			}
			else
			{
				button184.setEnabled(true);
			}
		}
	}
	
	/// <summary>
	/// The Bluetooth lock switches button112 between text and font-size entry 1 (passive) and entry
	/// 0 (active).
	/// </summary>
	void Net_Update()
	{
		if (NetCoreWork.g_b_BToothLock)
		{
			button112.passive=true;
			button112.label.text=g_xml_Text.XML_Get_ITEM_Text("button112",1);	// Disabled
			button112.setDynamicFontSize(g_xml_Text.Get_VAR_DFS("button112",1));
		}
		else
		{
			button112.label.text=g_xml_Text.XML_Get_ITEM_Text("button112",0);
			button112.setDynamicFontSize(g_xml_Text.Get_VAR_DFS("button112",0));
			button112.passive=false;
		}
	}
	
	/// <summary>
	/// Angles from 135 up to 225 step to the next item. Angles below 45 or from 315 up step to the
	/// previous one. Up and down only log.
	/// </summary>
	void OnSwipe( SwipeInfo sw ) 
	{
		if (sw.angle>=45 && sw.angle<135)
		{
			Debug.Log("swipe up");
		}
		else if (sw.angle>=135 && sw.angle<225)
		{
			// Swipes do nothing while any of containers 19, 21 and 27 to 30 is open.
			if (container21.enabled==false && container19.enabled==false && container27.enabled==false && container28.enabled==false && 
					container29.enabled==false && container30.enabled==false )
			{
				Debug.Log("swipe left");
				if (container31.enabled && container15.enabled && image143.enabled)	// Car
				{
					g_wd_Cardetail.Car_Sel_Next();
				}
				// Car and track checks are separate here, so both can act on one left swipe. The
				// right-swipe branch uses else-if, so the car view takes priority there.
				if (container11.enabled && image109.enabled)	// Scene
				{
					g_wd_Scetrack.Sel_Track_Next();
					g_wd_Scetrack.Scene_Action(XML_DB.g_lis_BaseValue_S[79].sValue,XML_DB.g_lis_BaseValue_S[80].sValue);
					g_wd_Scetrack.Scene_Action(XML_DB.g_lis_BaseValue_S[79].sValue,XML_DB.g_lis_BaseValue_S[81].sValue);
				}
			}
		}
		else if (sw.angle>=225 && sw.angle<315)
		{
			Debug.Log("swipe down");
		}
		else
		{
			if (container21.enabled==false && container19.enabled==false && container27.enabled==false && container28.enabled==false && 
					container29.enabled==false && container30.enabled==false )
			{
				if (container31.enabled && container15.enabled)
				{
					if (image142.enabled)	// Car
					{
						g_wd_Cardetail.Car_Sel_Prev();
					}
					
				}
				else if (container11.enabled && image108.enabled)	// Scene
				{
					g_wd_Scetrack.Sel_Track_Prev();
					g_wd_Scetrack.Scene_Action(XML_DB.g_lis_BaseValue_S[79].sValue,XML_DB.g_lis_BaseValue_S[80].sValue);
					g_wd_Scetrack.Scene_Action(XML_DB.g_lis_BaseValue_S[79].sValue,XML_DB.g_lis_BaseValue_S[81].sValue);
				}
				Debug.Log("swipe right");
			}		
		}
	}
	
	void OnEnable() 
	{
	}
	void OnDisable() 
	{
	}	
	void OnOn( Vector2 pos ) 
	{
	}	
	


	/// <summary>
	/// Lowers the fade value by the frame time. Opacity follows it once it drops below 1. For
	/// example, a start value of 3 stays opaque for 2 seconds, then fades over 1.
	/// </summary>
	void Opening_Show()
	{
		if (container1.enabled==false) return;
		if (!g_b_DynamCreate) return;
		g_f_Open_FadeOutRate-=Time.deltaTime;
		if (g_f_Open_FadeOutRate<1)
			container1.opacity=g_f_Open_FadeOutRate;
		// When the fade ends, the opening hides, container2 accepts input and the banner shows. A
		// user who is not logged in is logged out of Facebook and sent to menu "1".
		if (g_f_Open_FadeOutRate<0)
		{
			container1.setEnabled(false);
			container2.passive=false;
			cdo_adv_work.Act_Show_Banner();
			if (XML_DB.g_nLogin_and_getdata_done==0)
			{
				cdo_fb_work.Act_Logout();
				g_str_Menu_Cur="1";
			}
			print ("XML_DB.g_sRec_GID  "+XML_DB.g_sRec_GID);
		}
	}


	/// <summary>
	/// Turns both sound effects and music on, saves, then switches from container18 to container17.
	/// </summary>
	public void button1_ClickUp (iGUIButton caller) 
	{
		XML_DB.g_nSet_SW_Snd=1;
		XML_DB.g_nSet_SW_Music=1;
		XML_DB.Q_DataSave();
		
		container17.setEnabled(true);
		container18.setEnabled(false);
		XML_DB.SndEffect_Play(1);
	}

	/// <summary>
	/// Turns both sound effects and music off, with the same save and container switch.
	/// </summary>
	public void button2_ClickUp (iGUIButton caller) 
	{
		XML_DB.g_nSet_SW_Snd=0;
		XML_DB.g_nSet_SW_Music=0;
		XML_DB.Q_DataSave();		
		
		container17.setEnabled(true);
		container18.setEnabled(false);
		XML_DB.SndEffect_Play(1);
	}

	
	/// <summary>
	/// Sets the passive flag on every container in g_lis_igui_container. Passing true freezes input
	/// on the listed containers, and callers then unfreeze the one they need.
	/// </summary>
	public void Set_All_Container_Passive(bool _bPassive)
	{
		for (int i=0;i<g_lis_igui_container.Count;i++)
		{
			g_lis_igui_container[i].passive=_bPassive;
		}
	}
	
	/// <summary>
	/// Runs only while a daily timer label is visible. It counts down to the next 86400-second
	/// boundary after g_nSysTimeDelta. For example, a gap of 90000 leaves 86400-3600=82800, shown
	/// as 23, 0, 0.
	/// </summary>
	void Update_Daily_Remain_Hours()
	{
		if (label50.enabled || label51.enabled)
		{
			long l_Cur_Time=System.DateTime.Now.Ticks/TimeSpan.TicksPerSecond;
			long l_Sec_GAP=l_Cur_Time-XML_DB.g_nSysTimeDelta;
			long nLeftOver=86400-l_Sec_GAP%86400;
			int h=((int)nLeftOver)/3600;
			int m0=((int)nLeftOver)%3600;
			int m=((int)m0/60);
			int s=((int)nLeftOver)%60;
		
			g_str_Daily_Remain_Time=g_str_dailyTime_0+h+" \" "+m+" ' "+s;
			label50.label.text=g_str_Daily_Remain_Time;
			label51.label.text=g_str_Daily_Remain_Time;
		}
	}
	
	void Update_Device_Warn()
	{
	}
	
	// Check Version 
	public bool NewVersionCome(string strVer_Prog, string strVer_Server)	// Version String like "1.0.1"
	{
		// Both strings need a dot, or the result is false.
		if (strVer_Prog.Contains(".") && strVer_Server.Contains("."))
		{
		}
		else return false;
		
		
		string[] strArrVer_Prog=strVer_Prog.Split('.');
		string[] strArrVer_Server=strVer_Server.Split('.');
		// Only the first three parts count, and int.Parse throws on a part that is not a number.
		// For example, "1.2.10" gives 10210 and "1.3.0" gives 10300, so the server is newer.
		if (strArrVer_Server.Length>2 && strArrVer_Prog.Length>2)
		{
			// The weights 10000 and 100 keep the order right only while the minor and patch parts
			// stay below 100.
			int nProg=int.Parse(strArrVer_Prog[0])*10000+int.Parse(strArrVer_Prog[1])*100+int.Parse(strArrVer_Prog[2]);
			int nServer=int.Parse(strArrVer_Server[0])*10000+int.Parse(strArrVer_Server[1])*100+int.Parse(strArrVer_Server[2]);
			print (nProg+" ============  "+nServer);
			if (nServer>nProg) return true;
		}
		return false;	
	}
	
	public string Sha256Sum(string input)
	{
	    // Use input string to calculate SHA-256 hash
	    System.Security.Cryptography.SHA256 sha256 = System.Security.Cryptography.SHA256.Create();
	    // ASCII encoding turns any non-ASCII character into '?' before hashing.
	    byte[] inputBytes = System.Text.Encoding.ASCII.GetBytes(input);
	    byte[] hashBytes = sha256.ComputeHash(inputBytes);
	
	    // Convert the byte array to hexadecimal string
	    StringBuilder sb = new StringBuilder();
	    for (int i = 0; i < hashBytes.Length; i++)
	    {
	        // Each byte becomes two uppercase hex digits, so the result is always 64 characters
	        // long.
	        sb.Append(hashBytes[i].ToString("X2"));
	    }
	    return sb.ToString();
	}	
	
	void Create_Ranking_UI()
	{
		// Runs once. It fills progressBar2 and sets the flag that Update and Opening_Show wait on.
		if (g_b_DynamCreate) return;		
		
		progressBar2.value=100;
		g_b_DynamCreate=true;
	}

	/// <summary>
	/// Ignored while g_b_SV3_NotAllow_Press is set. Otherwise it opens the scene page as menu "3"
	/// and redraws the scene with the same base string pair as a swipe.
	/// </summary>
	public void button98_ClickUp (iGUIButton caller) // Car -> Scene
	{
		if (g_b_SV3_NotAllow_Press) return;
		g_str_Menu_Cur="3";
		XML_DB.SndEffect_Play(0);
		container6.setEnabled(true);	// Scene
		
		g_wd_Scetrack.Scene_Action(XML_DB.g_lis_BaseValue_S[79].sValue,XML_DB.g_lis_BaseValue_S[80].sValue);
		g_wd_Scetrack.Scene_Action(XML_DB.g_lis_BaseValue_S[79].sValue,XML_DB.g_lis_BaseValue_S[81].sValue);
	
		long l_Cur_Time=0;
		if (g_b_Disable_Admob==false)
		{
			// When an interstitial is loaded, button83 shows text 0 and is usable only in stage 1.
			// Otherwise it stays visible but passive.
			if (cdo_adv_work.g_n_InterReceive==1)
			{
				button83.label.text=g_xml_Text.XML_Get_ITEM_Text("button83",0);
				button83.setEnabled(true);
				if (g_n_InterAdv_Stage==1)
				{
				button83.passive=false;
				}
				else
				{
					button83.passive=true;
				}
			}
			else
			{
				if ((l_Cur_Time-XML_DB.g_l_interstitalAdv)<XML_DB.g_n_GetGoldTime) 
				{
					g_n_InterAdv_Stage=2;
				}
				button83.setEnabled(true);
				button83.passive=true;
			}
		}
		// Keeps the 1-based slider in line with the current track.
		intHorizontalSlider1.setValueSilent(XML_DB.g_nTrackSel+1);
	}

	
	
}
