/*
 * Handles the clicks and polled updates for one game menu screen. These cover turning friend
 * shares into coins, opening outside links, setting up the interstitial-ad dialog, granting and
 * counting down a daily item reward, switching car-detail tabs and previewing skins, and moving
 * into the multiplayer screens. Most dialogs open the same way: Set_All_Container_Passive(true),
 * then the one container is enabled and made active. Closing reverses this. Daily_Reward,
 * Go2MultiMode and Multi_Update read flags that other handlers or NetCoreWork set, and they clear
 * those flags once acted on, so each change is handled on one call.
 */
using System;
using UnityEngine;
using iGUI;
using CodeStage.AntiCheat.ObscuredTypes;

public partial class iGUICode_World : MonoBehaviour {

	public void button77_ClickUp(iGUIButton caller){
		XML_DB.SndEffect_Play(0);
		// The count is read back from the label that button85 and this method fill. int.Parse
		// throws if the label text is not a plain integer.
		int WD_n_FriNow = int.Parse(label132.label.text);
		if(WD_n_FriNow<=0) return;
		// The credited total is count times base value 12. With 3 shares and a base value of 500,
		// 1500 goes to Value_Change with -3 as its third argument, and is added to
		// g_n_Acc_AdvFBsCoins only if Value_Change returns true.
		if( WD_n_FriNow>0 && WD_n_FriNow<=XML_DB.g_obs_Now_nFBShare)
			if(XML_DB.Value_Change(WD_n_FriNow*(int)XML_DB.g_lis_BaseValue_I[12].nValue,0,-WD_n_FriNow))
				XML_DB.g_n_Acc_AdvFBsCoins+=WD_n_FriNow*(int)XML_DB.g_lis_BaseValue_I[12].nValue;
		//Update Label
		Update_Label_moeny_now();
		XML_DB.Q_DataSave();
		label136.setEnabled(true);
		// The share count is read again after the conversion, so the labels show what is left
		// rather than what was typed.
		WD_n_FriNow = XML_DB.g_obs_Now_nFBShare;
		label132.label.text = WD_n_FriNow.ToString();
		// Shown as count times 20000 in currency format with no decimals under the current
		// culture. For example, 3 gives 60,000 with the culture's symbol.
		label134.label.text = (WD_n_FriNow*20000).ToString("c0");
	}
	
	public void button78_ClickUp(iGUIButton caller){
		XML_DB.SndEffect_Play(0);
		container28.setEnabled(false);
		container29.passive = false;
	}
	
	public void button79_ClickUp(iGUIButton caller){
	}
	
	public void image78_Click(iGUIImage caller){
	}
	
	/// <summary>
	/// Uses the gpic link path when gpic reports the item visible, which means Get_b_Visible_ADV
	/// returned exactly 1. Every other value falls back to XML_DB.OpenGameURL. The image handlers
	/// below each pass a fixed index from 0 to 8.
	/// </summary>
	private void OpenGameURLLocal(int nType){
		XML_DB.SndEffect_Play(0);
		if(gpic.Get_b_Visible_ADV(nType)==1){
			gpic.OpenURL_ADV(nType,g_n_PlatformID);
		}else{
			XML_DB.OpenGameURL(nType,g_n_PlatformID);
		}
	}
	
	public void image79_Click(iGUIImage caller){
		OpenGameURLLocal(3);
	}
	
	public void image80_Click(iGUIImage caller){
		OpenGameURLLocal(4);
	}
	
	public void image77_Click(iGUIImage caller){
		OpenGameURLLocal(5);
	}
	
	public void image83_Click(iGUIImage caller){
		OpenGameURLLocal(1);
	}
	
	public void image17_Click(iGUIImage caller){
		OpenGameURLLocal(2);
	}
	
	public void image38_Click(iGUIImage caller){
		OpenGameURLLocal(0);
	}
	
	public void image290_Click(iGUIImage caller){
		OpenGameURLLocal(6);
	}
	
	public void image291_Click(iGUIImage caller){
		OpenGameURLLocal(7);
	}
	
	public void image292_Click(iGUIImage caller){
		OpenGameURLLocal(8);
	}
	
	public void button82_ClickUp(iGUIButton caller){
		XML_DB.SndEffect_Play(0);
		Set_All_Container_Passive(false);
		container29.setEnabled(false);
		// Closing this dialog from submenu 5.2 returns the current menu to 5.
		if(g_str_Menu_Cur=="5.2") g_str_Menu_Cur="5";
	}
	
	public void button83_ClickUp(iGUIButton caller){
		XML_DB.SndEffect_Play(0);
		label128.setEnabled(false);
		button71.setEnabled(false);
		// When there is no network, the dialog is not opened and only button83's text changes, to
		// entry 2.
		if(Application.internetReachability==NetworkReachability.NotReachable){
			button83.label.text = g_xml_Text.XML_Get_ITEM_Text("button83",2);
		}else{
			label126.label.text = g_xml_Text.XML_Get_ITEM_Text("label126",0);
			button71.label.text = g_xml_Text.XML_Get_ITEM_Text("button71",0);
			button71.setEnabled(true);
			Set_All_Container_Passive(true);
			container27.setEnabled(true);
			container27.passive=false;
			button83.passive=true;
			// Mode 0 marks this dialog as opened from button83. button86 uses mode 2 for the same
			// container.
			g_n_InterAd_Mode=0;
		}
		// Both branches clear the trigger and done flags, so an earlier ad result does not carry
		// over into this attempt.
		g_b_ADV_Trigger = false;
		g_b_InterAdvDone = false;
	}
	
	public void button84_ClickUp(iGUIButton caller){
		XML_DB.SndEffect_Play(0);
		g_wd_Cardetail.CarDetail_Select(g_n_Car_Detail_Sel);
	}
	
	public void button85_ClickUp(iGUIButton caller){
		XML_DB.SndEffect_Play(0);
		label136.setEnabled(false);
		Set_All_Container_Passive(true);
		container28.setEnabled(true);
		container28.passive=false;
		
		int WD_n_FriNow = XML_DB.g_obs_Now_nFBShare;
		label132.label.text = WD_n_FriNow.ToString();
		label134.label.text = (WD_n_FriNow*20000).ToString("c0");			
	}
	
	public void button86_ClickUp(iGUIButton caller){
		XML_DB.SndEffect_Play(0);
		label128.setEnabled(false);
		button71.setEnabled(false);
		// Opens only when the Chartboost stage is 1. In any other stage the click just plays the
		// sound and hides label128 and button71.
		if(g_n_InterAdv_Chartboost_Stage==1){
			label126.label.text = g_xml_Text.XML_Get_ITEM_Text("label126",0);
			button71.label.text = g_xml_Text.XML_Get_ITEM_Text("button71",1);
			button71.setEnabled(true);
			Set_All_Container_Passive(true);
			container27.setEnabled(true);
			container27.passive=false;
			button86.passive=true;
			g_n_InterAd_Mode=2;
		}
	}
	
	public void button87_ClickUp(iGUIButton caller){
		XML_DB.SndEffect_Play(0);
		Set_All_Container_Passive(false);
		container30.setEnabled(false);
	}
	
	public void button88_ClickUp(iGUIButton caller){
		XML_DB.SndEffect_Play(0);

		label141.label.text = "+"+XML_DB.g_n_daily_reward_speed.ToString();
		label142.label.text = "+"+XML_DB.g_n_daily_reward_mine.ToString();
		label143.label.text = "+"+XML_DB.g_n_daily_reward_missile.ToString();
		label144.label.text = "+"+XML_DB.g_n_daily_reward_gun.ToString();
		// The preview row shows tomorrow's amount: each amount plus its daily step, capped as
		// Daily_Reward caps it. For example, speed 14 becomes 16, which is capped to 15.
		int WD_n_Temp = XML_DB.g_n_daily_reward_speed+2; if(WD_n_Temp>=15) WD_n_Temp=15;
		label370.label.text = "+"+WD_n_Temp.ToString();
		WD_n_Temp = XML_DB.g_n_daily_reward_mine+2; if(WD_n_Temp>=15) WD_n_Temp=15;
		label372.label.text = "+"+WD_n_Temp.ToString();
		WD_n_Temp = XML_DB.g_n_daily_reward_missile+4; if(WD_n_Temp>=30) WD_n_Temp=30;
		label371.label.text = "+"+WD_n_Temp.ToString();
		WD_n_Temp = XML_DB.g_n_daily_reward_gun+15; if(WD_n_Temp>=175) WD_n_Temp=175;
		label373.label.text = "+"+WD_n_Temp.ToString();
		// The icons are loaded from Resources by name. For example, a rocket level of 2 loads
		// weap/weap_1_0_2.
		string WD_str_Temp = "weap_1_0_"+XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_SRKM_Ground;
		image91.image = Resources.Load("weap/"+WD_str_Temp) as Texture;
		WD_str_Temp = "weap_3_0_"+XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Mine;
		image90.image = Resources.Load("weap/"+WD_str_Temp) as Texture;

		Set_All_Container_Passive(true);
		container30.setEnabled(true);
		container30.passive=false;
	}
	
	private void Daily_Reward()
	{
		// No reward is granted while any of these three containers is shown, so the notice never
		// opens over them.
		if(container25.enabled) return;
		if(container19.enabled) return;
		if(container7.enabled) return;
		if(g_n_DailyReward_Stage==0){
			// The stage moves to 1 before the time check, so the grant is evaluated only once
			// until stage 1 resets it.
			g_n_DailyReward_Stage=1;
			// DateTime ticks are 100 ns, so dividing by 10^7 gives seconds. A claim needs more
			// than 86400 seconds, that is 24 hours, since the last one.
			long WD_nSec_Now = System.DateTime.Now.Ticks/10000000;
			if(WD_nSec_Now>(XML_DB.g_nLastTime_DailyReward+86400)){
				XML_DB.g_nLastTime_DailyReward = WD_nSec_Now;
				// A speed amount of 0 means no reward was ever given, so the starting amounts 5,
				// 5, 100 and 10 apply.
				if(XML_DB.g_n_daily_reward_speed==0){
					XML_DB.g_n_daily_reward_speed=5;
					XML_DB.g_n_daily_reward_mine=5;
					XML_DB.g_n_daily_reward_gun=100;
					XML_DB.g_n_daily_reward_missile=10;
				}else{
					XML_DB.g_n_daily_reward_speed+=2;
					XML_DB.g_n_daily_reward_mine+=2;
					XML_DB.g_n_daily_reward_gun+=15;
					XML_DB.g_n_daily_reward_missile+=4;
					// A streak breaks when a stored date exists and today is not exactly one after
					// it. The increment then happens before halving, with integer division. For
					// example, gun 100 goes to 115 and then to 57.
					if(( XML_DB.g_n_LastRewardDate!=0)&&(XML_DB.g_n_LastRewardDate+1-XML_DB.g_nYDay!=0)){
						XML_DB.g_n_daily_reward_speed/=2;
						XML_DB.g_n_daily_reward_mine/=2;
						XML_DB.g_n_daily_reward_gun/=2;
						XML_DB.g_n_daily_reward_missile/=2;
					}
				}
				XML_DB.g_n_LastRewardDate= XML_DB.g_nYDay;
				// Caps are applied after halving. Speed and mine stop at 15, gun at 175 and
				// missile at 30.
				if(XML_DB.g_n_daily_reward_speed>15) XML_DB.g_n_daily_reward_speed=15;
				if(XML_DB.g_n_daily_reward_mine>15) XML_DB.g_n_daily_reward_mine=15;
				if(XML_DB.g_n_daily_reward_gun>175) XML_DB.g_n_daily_reward_gun=175;
				if(XML_DB.g_n_daily_reward_missile>30) XML_DB.g_n_daily_reward_missile=30;
				int WD_n_Temp = XML_DB.g_n_daily_reward_speed;
				label141.label.text = "+"+WD_n_Temp.ToString();
				WD_n_Temp = XML_DB.g_n_daily_reward_mine;
				label142.label.text = "+"+WD_n_Temp.ToString();
				int WD_n_Temp2 = XML_DB.g_n_daily_reward_missile;
				label143.label.text = "+"+WD_n_Temp2.ToString();
				int WD_n_Temp3 = XML_DB.g_n_daily_reward_gun;
				label144.label.text = "+"+WD_n_Temp3.ToString();

				WD_n_Temp = XML_DB.g_n_daily_reward_speed+2; if(WD_n_Temp>=15) WD_n_Temp=15;
				label370.label.text = "+"+WD_n_Temp.ToString();
				WD_n_Temp = XML_DB.g_n_daily_reward_mine+2; if(WD_n_Temp>=15) WD_n_Temp=15;
				label372.label.text = "+"+WD_n_Temp.ToString();
				WD_n_Temp2 = XML_DB.g_n_daily_reward_missile+4; if(WD_n_Temp2>=30) WD_n_Temp2=30;
				label371.label.text = "+"+WD_n_Temp2.ToString();
				WD_n_Temp3 = XML_DB.g_n_daily_reward_gun+15; if(WD_n_Temp3>=175) WD_n_Temp3=175;
				label373.label.text = "+"+WD_n_Temp3.ToString();
				// Show notice
				Set_All_Container_Passive(true);
				container30.setEnabled(true);
				container30.passive=false;
				// Add rewards
				// The amounts are added to the stored items only after the notice is set up, and
				// the result is saved at once.
				XML_DB.g_nRec_Item_Speed += XML_DB.g_n_daily_reward_speed;
				XML_DB.g_nRec_Item_Gun_G += XML_DB.g_n_daily_reward_gun;
				XML_DB.g_nRec_Item_Missile_SRAM_G += XML_DB.g_n_daily_reward_missile;
				XML_DB.g_nRec_Item_Mine += XML_DB.g_n_daily_reward_mine;
				XML_DB.Q_DataSave();
			}
		}else if(g_n_DailyReward_Stage==1){
			// In stage 1, once the day has passed again, the stage resets to 0 so the next call
			// grants a new reward. Until then, the open notice shows a countdown.
			long WD_nSec_Now = System.DateTime.Now.Ticks/10000000;
			if(WD_nSec_Now>(XML_DB.g_nLastTime_DailyReward+86400)){
				g_n_DailyReward_Stage=0;
				if(container30.enabled) label145.label.text = g_xml_Text.XML_Get_ITEM_Text("label145",2);
			}else{
				if(container30.enabled){
					// The remaining seconds are split into hours, minutes and seconds. For
					// example, 3725 gives 1, 2 and 5, shown as 1''2'5.
					int WD_nPoint = (int)(XML_DB.g_nLastTime_DailyReward+86400-WD_nSec_Now);
					int WD_nHour = WD_nPoint/3600;
					int WD_nRemainder_Hour = WD_nPoint%3600;
					int WD_nMin = WD_nRemainder_Hour/60;
					int WD_nSec = WD_nRemainder_Hour%60;
					string WD_str_Sec = WD_nHour.ToString()+"''"+WD_nMin.ToString()+"'"+WD_nSec.ToString();
					label145.label.text = g_xml_Text.XML_Get_ITEM_Text("label145",0)+WD_str_Sec+" "+g_xml_Text.XML_Get_ITEM_Text("label145",1);
				}
			}
		}
	}
	
	//=================================================
	public void button90_ClickUp(iGUIButton caller){
		XML_DB.SndEffect_Play(0);
		// A stored color of -1 means no skin is saved, so tab 0 keeps the current skin in that
		// case.
		if(XML_DB.lis_CarData[XML_DB.g_nCarSel].nColor!=-1){
			g_wd_Cardetail.Change_Car_Skin(XML_DB.lis_CarData[XML_DB.g_nCarSel].nColor);
		}
		g_wd_Cardetail.CarDetail_Display_Update(0);
		g_wd_Cardetail.CarDetail_Sel_Reset();
		g_str_Menu_Cur="5.6.0";
	}
	
	public void button91_ClickUp(iGUIButton caller){
		XML_DB.SndEffect_Play(0);
		// The tab is refreshed again after the selection reset and the grade-arrow call, so it
		// shows the state those calls leave. Each tab handler below follows this pattern with its
		// own tab index and menu code.
		g_wd_Cardetail.CarDetail_Display_Update(1);
		g_wd_Cardetail.CarDetail_Sel_Reset();
		g_wd_Cardetail.CarDetail_Grade_Arrow(1);
		g_wd_Cardetail.CarDetail_Display_Update(1);
		g_str_Menu_Cur="5.6.1";
	}
	
	public void button92_ClickUp(iGUIButton caller){
		XML_DB.SndEffect_Play(0);
		g_wd_Cardetail.CarDetail_Display_Update(2);
		g_wd_Cardetail.CarDetail_Sel_Reset();
		g_wd_Cardetail.CarDetail_Grade_Arrow(1);
		g_wd_Cardetail.CarDetail_Display_Update(2);
		g_str_Menu_Cur="5.6.2";
	}
	
	public void button93_ClickUp(iGUIButton caller){
		XML_DB.SndEffect_Play(0);
		g_wd_Cardetail.CarDetail_Display_Update(3);
		g_wd_Cardetail.CarDetail_Sel_Reset();
		g_wd_Cardetail.CarDetail_Grade_Arrow(1);
		g_wd_Cardetail.CarDetail_Display_Update(3);
		g_str_Menu_Cur="5.6.3";
	}
	
	public void button96_ClickUp(iGUIButton caller){
		XML_DB.SndEffect_Play(0);
		g_wd_Cardetail.CarDetail_Display_Update(4);
		g_wd_Cardetail.CarDetail_Sel_Reset();
		g_wd_Cardetail.CarDetail_Grade_Arrow(1);
		g_wd_Cardetail.CarDetail_Display_Update(4);
		g_str_Menu_Cur="5.6.4";
	}
	
	public void button97_ClickUp(iGUIButton caller){
		XML_DB.SndEffect_Play(0);
		g_wd_Cardetail.CarDetail_Display_Update(5);
		g_wd_Cardetail.CarDetail_Sel_Reset();
		g_wd_Cardetail.CarDetail_Grade_Arrow(1);
		g_wd_Cardetail.CarDetail_Display_Update(5);
		g_str_Menu_Cur="5.6.5";
	}
	
	public void button3_ClickUp(iGUIButton caller){
		XML_DB.SndEffect_Play(0);
		g_wd_Cardetail.CarDetail_Display_Update(6);
		g_wd_Cardetail.CarDetail_Sel_Reset();
		g_wd_Cardetail.CarDetail_Grade_Arrow(1);
		g_wd_Cardetail.CarDetail_Display_Update(6);
		g_str_Menu_Cur="5.6.6";
	}
	
	public void button186_ClickUp(iGUIButton caller){
		XML_DB.SndEffect_Play(0);
		g_wd_Cardetail.CarDetail_Display_Update(8);
		g_wd_Cardetail.CarDetail_Sel_Reset();
		g_wd_Cardetail.CarDetail_Grade_Arrow(1);
		g_wd_Cardetail.CarDetail_Display_Update(8);
		g_str_Menu_Cur="5.6.8";
	}
	
	
	/// <summary>
	/// Leaves car detail. It hides the detail subcontainers, restores container31 and the saved
	/// skin, and shows the stat labels and bars again with white text.
	/// </summary>
	public void button94_ClickUp(iGUIButton caller){
		XML_DB.SndEffect_Play(0);
		g_wd_Cardetail.CarDetail_Sel_Reset();
		container32.setEnabled(false);
		container33.setEnabled(false);
		container35.setEnabled(false);
		container36.setEnabled(false);
        container31.setEnabled(true);
        if(XML_DB.lis_CarData[XML_DB.g_nCarSel].nColor!=-1){
            g_wd_Cardetail.Change_Car_Skin(XML_DB.lis_CarData[XML_DB.g_nCarSel].nColor);
        }
        label48.setEnabled(true);
        label47.setEnabled(true);
        label41.setEnabled(true);
        image126.setEnabled(true);
        label357.setEnabled(true);
        label358.setEnabled(true);
        label359.setEnabled(true);
        label360.setEnabled(true);
        label361.setEnabled(true);
        progressBar4.setEnabled(true);
        progressBar5.setEnabled(true);
        progressBar6.setEnabled(true);
        progressBar7.setEnabled(true);
        progressBar8.setEnabled(true);
        label363.setEnabled(true);
        label364.setEnabled(true);
        label365.setEnabled(true);
        label366.setEnabled(true);
        label367.setEnabled(true);

        label357.labelColor = Color.white;
        label358.labelColor = Color.white;
        label359.labelColor = Color.white;
        label360.labelColor = Color.white;
        label361.labelColor = Color.white;
        label363.labelColor = Color.white;
        label364.labelColor = Color.white;
        label365.labelColor = Color.white;
        label366.labelColor = Color.white;
        label367.labelColor = Color.white;
        g_str_Menu_Cur="5";
	}
	
	public void image95_Click(iGUIImage caller){
		// Previewing a skin uses Car_Color_Action(0). button95 commits with Car_Color_Action(1).
		g_wd_Cardetail.Car_Color_Action(0);
		XML_DB.SndEffect_Play(0);
		g_wd_Cardetail.Change_Car_Skin(0);
		// The apply button is offered only when the previewed skin differs from the saved color.
		// The three handlers below do the same for skins 1 to 3.
		if (XML_DB.lis_CarData[XML_DB.g_nCarSel].nColor != 0)
			button95.setEnabled(true);
		else
			button95.setEnabled(false);
		
	}
	
	public void image96_Click(iGUIImage caller){
		g_wd_Cardetail.Car_Color_Action(0);
		XML_DB.SndEffect_Play(0);
		g_wd_Cardetail.Change_Car_Skin(1);
		if (XML_DB.lis_CarData[XML_DB.g_nCarSel].nColor != 1)
			button95.setEnabled(true);
		else
			button95.setEnabled(false);
	}
	
	public void image97_Click(iGUIImage caller){
		g_wd_Cardetail.Car_Color_Action(0);
		XML_DB.SndEffect_Play(0);
		g_wd_Cardetail.Change_Car_Skin(2);
		if (XML_DB.lis_CarData[XML_DB.g_nCarSel].nColor != 2)
			button95.setEnabled(true);
		else
			button95.setEnabled(false);
	}
	
	public void image100_Click(iGUIImage caller){
		g_wd_Cardetail.Car_Color_Action(0);
		XML_DB.SndEffect_Play(0);
		g_wd_Cardetail.Change_Car_Skin(3);
		if (XML_DB.lis_CarData[XML_DB.g_nCarSel].nColor != 3)
			button95.setEnabled(true);
		else
			button95.setEnabled(false);
	}
	
	public void button95_ClickUp(iGUIButton caller){
		XML_DB.SndEffect_Play(0);
		g_wd_Cardetail.Car_Color_Action(1);
	}
	//>>Multi Game======================
	private void Go2MultiMode()   { // 15, 20, 25 MultiMode move
        // Each branch clears g_n_Go2_MultiMode first so it acts once, records the game mode, and
        // hands control from root1 to the root2 screen on menu 10. It also resets NetCoreWork and
        // hides the banner.
        if (g_n_Go2_MultiMode==15){
			button112.passive=false;
			XML_DB.SndEffect_Play(0);
			g_n_Go2_MultiMode=0;
			XML_DB.g_GV_GameMode=15;
			iGUICode_ggs.g_b_ReqFresh = true;
			iGUICode_ggs.root2.setEnabled(true);
			root1.setEnabled(false);
			iGUICode_ggs.g_str_Menu_Cur="10";
			NetCoreWork.Reset();
			cdo_adv_work.Act_Hide_Banner();
		}
        if (g_n_Go2_MultiMode==20){
			button138.passive=false;
			XML_DB.SndEffect_Play(0);
			g_n_Go2_MultiMode=0;
			XML_DB.g_GV_GameMode=20;
			iGUICode_ggs.g_b_ReqFresh = true;
			iGUICode_ggs.root2.setEnabled(true);
			root1.setEnabled(false);
			iGUICode_ggs.g_str_Menu_Cur="10";
			NetCoreWork.Reset();
			cdo_adv_work.Act_Hide_Banner();
		}
        if (g_n_Go2_MultiMode==25){
			if (XML_DB.g_nSel_PlatformID == 2){
				cdo_adv_work.Act_Hide_Banner();
			}
			button139.passive=false;
			XML_DB.SndEffect_Play(0);
			g_n_Go2_MultiMode=0;
			XML_DB.g_GV_GameMode=25;
			iGUICode_ggs.g_b_ReqFresh = true;
			iGUICode_ggs.root2.setEnabled(true);
			root1.setEnabled(false);
			iGUICode_ggs.g_str_Menu_Cur="10";
			NetCoreWork.Reset();
			cdo_adv_work.Act_Hide_Banner();
		}
	}

	public void button112_ClickUp(iGUIButton caller){
		button112.passive=true;
		// Only records the request. Go2MultiMode performs the switch when it next sees 15, 20 or
		// 25.
		g_n_Go2_MultiMode=15;
		g_str_Menu_Cur="3.2";
	}
	
	public void button138_ClickUp(iGUIButton caller){
		button112.passive=true;
		g_n_Go2_MultiMode=20;
		g_str_Menu_Cur="3.1";
	}
	
	public void button139_ClickUp(iGUIButton caller){
		button112.passive=true;
		g_n_Go2_MultiMode=25;
		g_str_Menu_Cur="3.0";
	}
	
	private void Multi_Update()
	{
		// Nothing is processed while container19 is shown, so network stage changes wait until it
		// closes.
		if(container19.enabled) return;
		// Stage 10 is consumed by setting it to 1. The root2 screen then opens on container3 with
		// the saved menu, and the player's statistics are sent to all.
		if(NetCoreWork.g_n_Stage==10){
			NetCoreWork.g_n_Stage=1;
			iGUICode_ggs.root2.setEnabled(true);
			container2.setEnabled(false);
			container6.setEnabled(true);
			iGUICode_ggs.container1.setEnabled(false);
			iGUICode_ggs.container3.setEnabled(true);
			root1.setEnabled(false);
			iGUICode_ggs.g_str_Menu_Cur=XML_DB.g_str_ggs_Menu_Cur;
			iGUICode_ggs.g_str_Menu_Pre=string.Empty;
			NetCoreWork.g_b_ReqUpdate = true;
			NetCoreWork.Send2All_MyStatistics();
		}
		// A nonzero score shows the result. Modes 15 and 20 read the multi records, and mode 25
		// reads the online records. Other containers are hidden and the matching rank input opens.
		if(NetCoreWork.g_Result_Score_Got>0){
			label2.label.text = NetCoreWork.g_Result_Score_Got.ToString();
			if (XML_DB.g_GV_GameMode == 15 || XML_DB.g_GV_GameMode == 20){
				label52.label.text = XML_DB.g_nRec_Daily_Score_Multi.ToString();
				label3.label.text = XML_DB.g_nRec_Acc_Score_Multi.ToString();
			}
			if (XML_DB.g_GV_GameMode == 25){
				label52.label.text = XML_DB.g_nRec_Daily_Score_Online.ToString();
				label3.label.text = XML_DB.g_nRec_Acc_Score_Online.ToString();
			}
			container1.setEnabled(false);
			container2.setEnabled(false);
			container3.setEnabled(false);
			container4.setEnabled(false);
			container5.setEnabled(false);
			container6.setEnabled(false);
			container7.setEnabled(false);
			container8.setEnabled(false);
			container9.setEnabled(false);
			container10.setEnabled(false);
			container12.setEnabled(false);
			container15.setEnabled(false);
			if (XML_DB.g_GV_GameMode == 15 || XML_DB.g_GV_GameMode == 20){
				g_wd_Rank.RankInputShow(15);
			}
			if (XML_DB.g_GV_GameMode == 25){
				g_wd_Rank.RankInputShow(25);
			}
			
			// Zeroing the score keeps the result from being shown twice. It also lets the stage 20
			// and 30 checks below run.
			NetCoreWork.g_Result_Score_Got = 0;
		}
		// Stage 20 opens the same screen as stage 10, but only once no result is pending and
		// container19 is hidden.
		if(NetCoreWork.g_n_Stage==20 && NetCoreWork.g_Result_Score_Got==0 && !container19.enabled){
			NetCoreWork.g_n_Stage=1;
            container2.setEnabled(false);
			container6.setEnabled(true);
			iGUICode_ggs.root2.setEnabled(true);
			iGUICode_ggs.container1.setEnabled(false);
			iGUICode_ggs.container3.setEnabled(true);
			root1.setEnabled(false);
			iGUICode_ggs.g_str_Menu_Cur=XML_DB.g_str_ggs_Menu_Cur;
			iGUICode_ggs.g_str_Menu_Pre=string.Empty;
			NetCoreWork.Send2All_MyStatistics();
			NetCoreWork.g_b_ReqUpdate = true;
		}
		// Stage 30 returns the stage to 0 instead of 1. It also leaves container3 unchanged and
		// sends no statistics.
		if(NetCoreWork.g_n_Stage==30 && NetCoreWork.g_Result_Score_Got==0 && !container19.enabled){
			NetCoreWork.g_n_Stage=0;
			container2.setEnabled(false);
			container6.setEnabled(true);
			iGUICode_ggs.root2.setEnabled(true);
			iGUICode_ggs.container1.setEnabled(false);
			root1.setEnabled(false);
			NetCoreWork.g_b_ReqUpdate = true;
		}
	}

}
