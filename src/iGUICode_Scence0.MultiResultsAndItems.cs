/*
 * Handles the end-of-race result screen for multiplayer modes 15, 20 and 25, the in-race settings
 * and weapon buttons, the opening fade-out, the item shop panel and the rewards tied to
 * interstitial ads. Item counts are kept in two places, the player AI (g_scpt_PlayerAI) and the
 * persisted XML_DB records, and the methods copy between them before saving. Save_Weapon copies AI
 * counts into XML_DB, while OneDollarItemAdd first pulls the AI count, adds to it and writes it
 * back to both. Check_Admob_Click raises XML_DB.g_f_extraQtyRate step by step, and
 * OneDollarItemAdd uses that rate once and then resets it to 1. Menu navigation is driven by the
 * dotted path string g_str_Menu_Cur.
 */
using UnityEngine;
using iGUI;

public partial class iGUICode_Scence0 : MonoBehaviour {

	#region func_bank



	/// <summary>
	/// Result_Menu_Multiplayer runs for every mode; the rest of this method only runs in modes 15,
	/// 20 and 25.
	/// </summary>
	private void Result_Mode_Multiplayer()
	{
		Result_Menu_Multiplayer();

		if (XML_DB.g_GV_GameMode!=15 && XML_DB.g_GV_GameMode!=20 && XML_DB.g_GV_GameMode!=25)
			return;

		int j;
		int nPrizeOrg;
		string [] weapon;
		string strLang = "ENG";

		// Number of finishing places that count as a win, chosen by g_n_InitTotal: 2–3 players
		// give 1, 4–5 give 2, 6 gives 3, and any other count keeps 3. For example, with 4 players
		// rank 2 still wins but rank 3 loses.
		int nRankCriterion = 3;

		switch(g_n_InitTotal)
		{
		case 2: nRankCriterion = 1; break;
		case 3: nRankCriterion = 1; break;
		case 4: nRankCriterion = 2; break;
		case 5: nRankCriterion = 2; break;
		case 6: nRankCriterion = 3; break;
		}
		
		float fPlayerTime, otherTime; 
		int nPlayer_Rank;
		int nRecRank;

		CarAI_CKIT otherCarAI;

		float nPriceRate;

		// Runs once per race: it needs the player to have stopped and container2 to still be
		// hidden, and it enables container2 straight away, so later calls skip the whole block.
		if (!g_scpt_PlayerAI.g_bRun && !container2.enabled)
		if (XML_DB.g_GV_GameMode==15 || XML_DB.g_GV_GameMode==20 || XML_DB.g_GV_GameMode==25 )
		{
			container1.setEnabled(false);
			container2.setEnabled(true);
			
			g_str_Menu_Cur = "1.3.3";
			
			CreateTraps.g_b_Allow = false;
			// The current camera view is stored before view 3 is forced for the result screen.
			g_nPrev_View_Type = XML_DB.g_nSet_View;
			g_RadialProgressBarBehaviour.Hide();
			
			XML_DB.g_nSet_View=3;
			
			if (g_n_No_Restart==1)
			{
				image54.setEnabled(true);
				button4.setEnabled(false);
			}
			
			fPlayerTime =g_scpt_PlayerAI.g_faccRaceTime;
			
			//////////////////Get rank
			
			nPlayer_Rank = 1;
			// Rank is 1 plus the number of other counted members with a strictly smaller race
			// time, so ties do not push the player down. The player's own seat index is skipped. A
			// member counts only if it is in use and either has status CHOOSE_OK or an nRank other
			// than -1. Member index j is also used to index g_list_scp_Player. Example: player 50
			// s, others 48 s and 52 s gives rank 2.
			for (j=0;j<(NetCoreWork.g_lis_RoomMemeber.Count) ;j++)
			{
				if (j!=NetCoreWork.g_n_ChatRoomSeqID)
				if ( (NetCoreWork.g_lis_RoomMemeber[j].nStatus==(int)NetCoreWork.status_id.CHOOSE_OK)
				     ||
				     (NetCoreWork.g_lis_RoomMemeber[j].nRank!=-1) 
				     )
				{
					if (NetCoreWork.g_lis_RoomMemeber[j].bUse)
					{
						otherCarAI 	= g_list_scp_Player[j];
						otherTime 	= otherCarAI.g_faccRaceTime;
						
						
						if (otherTime < fPlayerTime )
						{
							nPlayer_Rank++;
						}
					}
				}
			}
			g_nPlayer_Rank = nPlayer_Rank;
			
			// A lower rank is better, so the stored best rank for this scene is replaced only when
			// the new rank is strictly smaller.
			nRecRank = XML_DB.lis_SceneData[gDat_Battle.g_s_nSceneID].nRank;
			
			if (g_nPlayer_Rank<nRecRank)
			{
				XML_DB.lis_SceneData[gDat_Battle.g_s_nSceneID].nRank = g_nPlayer_Rank;
				nRecRank = g_nPlayer_Rank;
			}
			label5.label.text = nRecRank.ToString();
			label6.label.text = g_nPlayer_Rank.ToString();
			label7.label.text = g_strPlayer_Time;
			
			
			//////////////////Get score
			
			int nResult_Score_Got=0;
			nPriceRate = 1f;
			
			// The prize multiplier uses g_nTotalCar, not g_n_InitTotal: 2 cars give 0.25, 3 give
			// 0.5, 5 give 1.5, 6 give 2, and 4 or any other count keep 1.
			switch(g_nTotalCar)
			{
			case 2: nPriceRate = 0.25f; break;
			case 3: nPriceRate = 0.5f; break;
			case 5: nPriceRate = 1.5f; break;
			case 6: nPriceRate = 2; break;
			}
			
			
			// Only winning ranks earn a score; nResult_Score_Got stays 0 for a loss.
			if (g_nPlayer_Rank<=nRankCriterion)
			{
				if (XML_DB.g_GV_GameMode==15||XML_DB.g_GV_GameMode==20)
				{
					XML_DB.g_n_Offline_Win ++;
				}
				
				if (XML_DB.g_GV_GameMode==25)
				{
					XML_DB.g_n_Online_Win ++;
				}

				// PrizeType0 is an underscore-separated list that is indexed by rank minus one. It
				// needs at least as many entries as the win criterion, and each entry must parse
				// as an integer, or this throws. Example: "300_200_100" with rank 2 and 5 cars
				// gives 200 × 1.5 = 300. With 2 cars, 150 × 0.25 = 37.5 is truncated to 37.
				weapon= XML_DB.g_lis_Scene[gDat_Battle.g_s_nSceneID].PrizeType0.Split('_');
				nPrizeOrg = int.Parse(weapon[g_nPlayer_Rank-1]);
				
				nResult_Score_Got = (int)(  nPrizeOrg *nPriceRate );
							
				label8.label.text = nResult_Score_Got.ToString();
				
				
				//send result score got to master
				NetCoreWork.g_Result_Score_Got = nResult_Score_Got;
				
				////////Add Coins
				Get_Award( nResult_Score_Got );
				
				
				// Bluetooth and Wi-Fi modes (15, 20) add to the multiplayer totals, and mode 25
				// adds to the online totals. Achievement 30 or 35 is checked against the
				// accumulated total.
				if (XML_DB.g_GV_GameMode==15||XML_DB.g_GV_GameMode==20)
				{
					XML_DB.g_nRec_Daily_Score_Multi = XML_DB.g_nRec_Daily_Score_Multi + nResult_Score_Got;
					XML_DB.g_nRec_Acc_Score_Multi = XML_DB.g_nRec_Acc_Score_Multi + nResult_Score_Got;
					
					
					// achievement 30
					XML_DB.ACH_Trigger_ByValue(30,XML_DB.g_nRec_Acc_Score_Multi);
				}
				
				
				if (XML_DB.g_GV_GameMode==25)
				{
					XML_DB.g_nRec_Daily_Score_Online = XML_DB.g_nRec_Daily_Score_Online + nResult_Score_Got;
					
					XML_DB.g_nRec_Acc_Score_Online = XML_DB.g_nRec_Acc_Score_Online + nResult_Score_Got;
					
					// achievement 35
					XML_DB.ACH_Trigger_ByValue(35,XML_DB.g_nRec_Acc_Score_Online);
				}
				
				
				// The rank counting starts at 1 and only goes up, so this block runs only for
				// first place.
				if (g_nPlayer_Rank==1)
				{
					
					if (XML_DB.g_GV_GameMode==15)
					{
						XML_DB.ACH_Trigger_T2(1,8,1);
						XML_DB.g_n_ach_Win_MP_BT ++;
						XML_DB.ACH_Trigger_ByValue(115,XML_DB.g_n_ach_Win_MP_BT);
					}
					else if (XML_DB.g_GV_GameMode==20)
					{
						XML_DB.ACH_Trigger_T2(1,10,1);
						XML_DB.g_n_ach_Win_MP_WIFI ++;
						XML_DB.ACH_Trigger_ByValue(120,XML_DB.g_n_ach_Win_MP_WIFI);
					}
					else if (XML_DB.g_GV_GameMode==25)
					{
						XML_DB.ACH_Trigger_T2(1,12,1);
						XML_DB.g_n_ach_Win_MP_ONLINE ++;
						XML_DB.ACH_Trigger_ByValue(125,XML_DB.g_n_ach_Win_MP_ONLINE);
					}
				}
			}
			else
			{
				if (XML_DB.g_GV_GameMode==15||XML_DB.g_GV_GameMode==20)
				{
					XML_DB.g_n_Offline_Lose ++;
				}
				
				if (XML_DB.g_GV_GameMode==25)
				{
					XML_DB.g_n_Online_Lose ++;
				}
			}
			
			// Counters and scores are saved before the result is sent; the message carries the
			// zero-based rank and the score, which is 0 on a loss.
			XML_DB.Q_DataSave();	
			
			
			// Send Trigger for Save Score and Coins, and need sub command
			NetCoreWork.Send(0,"110",(g_nPlayer_Rank-1).ToString(),nResult_Score_Got.ToString(),string.Empty);
			
			////////////////hide retry button 	
			button5.setEnabled(false);
			
			////////////////hide restart count 
			label22.setEnabled(false);
			
			
			/////////////////Show title
			Color tColor = new Color();
			
			
			tColor.r = 255;
			tColor.g = 128; 
			tColor.b = 128;		
			tColor.a = 255;
			
			label28.label.text = XML_Get_ITEM_Text("label28", XML_DB.g_GV_GameMode);
			label28.setColor(tColor);
			image27.setEnabled(true);
			
			// The win criterion is at most 3, so these three cases cover every winning rank, each
			// with its own banner and rank image.
			if (g_nPlayer_Rank<=nRankCriterion)
			{
				switch (g_nPlayer_Rank) 
				{
				case 1:
					image27.image = Resources.Load("game/over_ui_ordinary_" + strLang) as Texture; 
					image28.image = Resources.Load("track/rank_1") as Texture;
					
					break;
				case 2:
					image27.image = Resources.Load("game/over_ui_perfect_" + strLang) as Texture; 				
					image28.image = Resources.Load("track/rank_2") as Texture;
					break;						
				case 3:
					image27.image = Resources.Load("game/over_ui_good_" + strLang) as Texture; 
					image28.image = Resources.Load("track/rank_3") as Texture;
					break;							
				}										
			}
			
			// A losing rank gets the failure banner and hides the rank image.
			if (g_nPlayer_Rank > nRankCriterion)
			{
				image27.image = Resources.Load("game/over_ui_failure_" + strLang) as Texture; 
				image28.setEnabled(false);
			}	
			
			// Whatever items the player has left after the race are stored and saved.
			Save_Weapon();
			
			////////////////container 9 ready
			container5.setEnabled(true);
			// Making container5 non-passive lets it receive input.
			container5.passive = false;
		}		
	}
	
	
	/// <summary>
	/// Checks whether the position is in front of the main camera and within range.
	/// </summary>
	/// <returns><c>true</c>, if in camera view was checked, <c>false</c> otherwise.</returns>
	/// <param name="vPosObj">V position object.</param>
	private bool Check_Visible_In_Camera(Vector3 vPosObj)
	{
		
		Vector3 v_cam_to_target ;
		float angle;		
		
		// Returns true only when the distance from the main camera is between 10 and 300 inclusive
		// and the angle from its forward axis is under 90 degrees. That means anywhere in front of
		// the camera, not just inside the view frustum. Example: an object 5 units straight ahead
		// is rejected as too close.
		v_cam_to_target = vPosObj - Camera.main.transform.position;
		
		angle = Vector3.Angle(Camera.main.transform.forward , v_cam_to_target);
		
		
		if (Vector3.Magnitude(v_cam_to_target) > 300f || Vector3.Magnitude(v_cam_to_target) < 10f)
		{
			return false;
		}				
		
		if (angle < 90)
		{
			return true;
		}
		else
		{
			return false;
		}
	}
	
	
	public void button21_ClickUp(iGUIButton caller){
		// In mode 10 the game stage is set to 12 before the quit request flag is raised.
		if (XML_DB.g_GV_GameMode==10)
		{						
			XML_DB.g_n_Stage_Game = 12; 
		}
		
		g_bReq_Quit = true;
	}
	
	
	/// <summary>
	/// Fades the opening panel a little on each call and stops early if the opening is not allowed,
	/// the panel is hidden, or the countdown stage is 20.
	/// </summary>
	void Opening_Show()
	{
		if (!g_b_OpenShow_Allow)
			return;		
		
		if (!container4.enabled)
			return;
		
		if (g_nBattleStartCountDownStage == 20)
			return;		
		
		// Each call removes 0.02 of opacity in mode 10 and 0.06 in other modes. Starting from 1,
		// that takes about 50 calls or about 17 calls.
		g_f_Open_FadeOutRate = g_f_Open_FadeOutRate - 0.02f;
		
		if (XML_DB.g_GV_GameMode!=10)
		g_f_Open_FadeOutRate = g_f_Open_FadeOutRate - 0.04f;

		container4.opacity=g_f_Open_FadeOutRate;
		
		// Once opacity drops below zero, the panel is hidden and the menu returns to the root path
		// "1".
		if ( g_f_Open_FadeOutRate < 0 )
		{
			container4.setEnabled(false);
			
			g_str_Menu_Cur = "1";
		}
	}
	
	
	
	private void SendWeapon2Other(int _nType,Vector3 v3Pos, Quaternion quaRot, int nP0, int nP1, int nP2)
	{
		// Modes below 10 return here, so weapon shots are only forwarded to other players in the
		// network modes.
		if ( XML_DB.g_GV_GameMode < 10 )
			return;			
		
		NetCoreWork.Send2O_WeaponShot(_nType, v3Pos, quaRot, nP0, nP1, nP2);
	}
	
	
	public void button20_ClickUp(iGUIButton caller){
		XML_DB.SndEffect_Play(4);
		
		// Sensitivity steps through 0–4 and wraps to 0. The mapped value is 0.5 + 0.25 × step, so
		// step 4 gives 1.5 and the next press returns to 0.5.
		XML_DB.g_nRec_Sensitive = XML_DB.g_nRec_Sensitive +1;
		
		if ( XML_DB.g_nRec_Sensitive > 4 ) 
			XML_DB.g_nRec_Sensitive = 0;
		
		button20.label.text = XML_Get_ITEM_Text("button20",XML_DB.g_nRec_Sensitive);
		
		switch ( XML_DB.g_nRec_Sensitive )
		{
		case 0: g_scpt_PlayerAI.g_f_Sensitive = 0.5f; break;
		case 1: g_scpt_PlayerAI.g_f_Sensitive = 0.75f; break;
		case 2: g_scpt_PlayerAI.g_f_Sensitive = 1f; break;
		case 3: g_scpt_PlayerAI.g_f_Sensitive = 1.25f; break;		
		case 4: g_scpt_PlayerAI.g_f_Sensitive = 1.5f; break;
		}
		
		XML_DB.Q_DataSave();		
	}
	
	private void Publish_Image_On_Facebook()
	{
		string strPath;
				
		// ReadAllBytes throws if the screenshot file does not exist.
		strPath=Application.persistentDataPath+"/"+screenshotFilename;
		
		var bytes =System.IO.File.ReadAllBytes(strPath);
		
		
		Texture2D m_Texture = null;
		
		byte[] bytes2 = System.IO.File.ReadAllBytes(strPath);	
		// The 2×2 size is only a starting size; LoadImage resizes the texture to the decoded
		// image.
		m_Texture = new Texture2D(2, 2);
		m_Texture.LoadImage(bytes2);
		
		
		// post image to facebook 
				
		cdo_fb_work.Act_Post_Image( m_Texture );		
	}
	
	private void Checking_FB_UserInfo ()
	{
	}
	
	public void button22_ClickUp(iGUIButton caller){
		XML_DB.SndEffect_Play(4);
				
		// The axis swap setting toggles between 0 and 1. It is copied to the player AI so the
		// change takes effect in the current race.
		XML_DB.g_nSet_Accelero_Axis_Swap = XML_DB.g_nSet_Accelero_Axis_Swap +1;
		
		if ( XML_DB.g_nSet_Accelero_Axis_Swap > 1 ) 
			XML_DB.g_nSet_Accelero_Axis_Swap = 0;
		
		button22.label.text = XML_Get_ITEM_Text("button22", XML_DB.g_nSet_Accelero_Axis_Swap);
		
		g_scpt_PlayerAI.g_nSet_Accelero_Axis_Swap = XML_DB.g_nSet_Accelero_Axis_Swap;
		
		
		XML_DB.Q_DataSave();		
	}
	
	public void button24_ClickDown(iGUIButton caller){
		// Judging by the counts these buttons show in OneDollarItemAdd, the first argument selects
		// the variant (1 for the _S counts, 0 for the _G counts). The second argument selects SRAM
		// (0), LRCM (1) or AMM (2).
		Act_Missile_KeyDown(1,0);
	}
	
	public void button25_ClickDown(iGUIButton caller){
		Act_Missile_KeyDown(1,1);
	}
	
	public void button26_ClickDown(iGUIButton caller){
		Act_Missile_KeyDown(0,1);
	}
	
	
	public void button27_ClickDown(iGUIButton caller){
		Act_Missile_KeyDown(1,2);
	}
	
	public void button28_ClickDown(iGUIButton caller){
		Act_Missile_KeyDown(0,2);
	}
	
	public void button19_ClickDown(iGUIButton caller){
		// Steps back one menu level. "1.1" becomes "1" and time resumes; "1.0.0" becomes "1.0".
		// Because the checks run in sequence, the first change cannot trigger the second.
		XML_DB.SndEffect_Play(4);
		
		if (g_str_Menu_Cur=="1.1")
		{
			g_str_Menu_Cur="1";
			Time.timeScale = 1;
		}
		
		if (g_str_Menu_Cur=="1.0.0")
		{
			g_str_Menu_Cur="1.0";
		}		
	}

	/// <summary>
	/// The weapon images take their level from the selected car's data. Each label shows the pack
	/// size from g_lis_BaseValue_I entries 13 to 21 and the stored count. These are the same
	/// indices OneDollarItemAdd uses, 13 plus its case number.
	/// </summary>
	private void Items_Display()
	{
		
		int nValue;
		string sz_Left = XML_Get_ITEM_Text("label25",1);
		
		
		image35.image=Resources.Load("shop/bonus_nitro") as Texture;
		
		image54.image=Resources.Load("weap/weap_2_0_"+XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Gun+"_B") as Texture;
		image38.image=Resources.Load("weap/weap_3_0_"+XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Mine ) as Texture;
		image81.image=Resources.Load("weap/weap_1_0_"+XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_SRKM_Ground) as Texture;
		image82.image=Resources.Load("weap/weap_1_1_"+XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_SRKM_Sky)as Texture;
		image83.image=Resources.Load("weap/weap_1_2_"+XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_LRKM_Ground)as Texture;
		image84.image=Resources.Load("weap/weap_1_3_"+XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_LRKM_Sky) as Texture;
		image85.image=Resources.Load("weap/weap_1_4_"+XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_AntiM_Ground)as Texture;
		image86.image=Resources.Load("weap/weap_1_5_"+XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_AntiM_Sky)as Texture;
		
		nValue =(int)XML_DB.g_lis_BaseValue_I[13].nValue;
		label25.label.text = "" + XML_Get_ITEM_Text("label25",0) + " (+" + nValue + ")"
			+ "\n[ "+ sz_Left + ": " +XML_DB.g_nRec_Item_Speed+" ]";
		
		nValue =(int)XML_DB.g_lis_BaseValue_I[14].nValue;
		label26.label.text = "" + XML_Get_ITEM_Text("label26",0) + " (+" + nValue + ")"
			+ "\n[ "+ sz_Left + ": " +XML_DB.g_nRec_Item_Mine+" ]";
		
		nValue =(int)XML_DB.g_lis_BaseValue_I[15].nValue;
		label27.label.text = "" + XML_Get_ITEM_Text("label27",0) + " (+" + nValue + ")"
			+ "\n[ "+ sz_Left + ": " +XML_DB.g_nRec_Item_Gun_G+" ]";
		
		nValue =(int)XML_DB.g_lis_BaseValue_I[16].nValue;
		label54.label.text = "" + XML_Get_ITEM_Text("label54",0) + " (+"+nValue+")" 
			+ "\n[ "+ sz_Left + ": " +XML_DB.g_nRec_Item_Missile_SRAM_G+" ]";
		
		
		nValue =(int)XML_DB.g_lis_BaseValue_I[17].nValue;
		label55.label.text = "" + XML_Get_ITEM_Text("label55",0) + " (+"+nValue+")" 
			+ "\n[ "+ sz_Left + ": " +XML_DB.g_nRec_Item_Missile_SRAM_S+" ]";
		
		
		nValue =(int)XML_DB.g_lis_BaseValue_I[18].nValue;
		label56.label.text = "" + XML_Get_ITEM_Text("label56",0) + " (+"+nValue+")" 
			+ "\n[ "+ sz_Left + ": " +XML_DB.g_nRec_Item_Missile_LRCM_G+" ]";
		
		
		nValue =(int)XML_DB.g_lis_BaseValue_I[19].nValue;
		label57.label.text = "" + XML_Get_ITEM_Text("label57",0) + " (+"+nValue+")" 
			+ "\n[ "+ sz_Left + ": " +XML_DB.g_nRec_Item_Missile_LRCM_S+" ]";
		
		
		nValue =(int)XML_DB.g_lis_BaseValue_I[20].nValue;
		label58.label.text = "" + XML_Get_ITEM_Text("label58",0) + " (+"+nValue+")" 
			+ "\n[ "+ sz_Left + ": " +XML_DB.g_nRec_Item_Missile_AMM_G+" ]";
		
		
		nValue =(int)XML_DB.g_lis_BaseValue_I[21].nValue;
		label59.label.text = "" + XML_Get_ITEM_Text("label59",0) + " (+"+nValue+")" 
			+ "\n[ "+ sz_Left + ": " +XML_DB.g_nRec_Item_Missile_AMM_S+" ]";

		label85.setEnabled(false);
		image97.color= Color.white;
	}
	
	public void button29_ClickDown(iGUIButton caller){
		
		// When adding coins is disabled, the panel does not open and no sound plays.
		if (XML_DB.g_n_disable_addcoins==1)	
			return;
		
		XML_DB.SndEffect_Play(4);
		
		container7.setEnabled(true);
		// The shop container7 is shown and container3 is made passive, so it ignores input while
		// the shop is open.
		container3.passive = true;
		
		label60.label.text = XML_Get_ITEM_Text("label60",0);
		label60.labelColor = Color.white;
		
		//////////////////////////////////prescreen control
		Items_Image_Reset();
		Items_Display();
		
		// With no network, the header switches to a yellow notice; the panel still opens.
		if ( Application.internetReachability == NetworkReachability.NotReachable )
		{				
			label60.label.text = XML_Get_ITEM_Text("label60",3);
			label60.labelColor = Color.yellow;
		}
		else
		{
		}
		
		// This menu path is the one button19 steps back from to "1.0".
		g_str_Menu_Cur = "1.0.0";
		
	}

	
	private void Save_Weapon()
	{
		
		
		// Copies all ten item counts from the player AI into the records, then saves them.
		XML_DB.g_nRec_Item_Gun_G	 			=  g_scpt_PlayerAI.g_nItem_Gun;
		XML_DB.g_nRec_Item_Speed	 			=  g_scpt_PlayerAI.g_nItem_Speed;
		XML_DB.g_nRec_Item_Missile_SRAM_G 		=  g_scpt_PlayerAI.g_nItem_Missile;
		XML_DB.g_nRec_Item_Mine	 				=  g_scpt_PlayerAI.g_nItem_Mine;
		
		XML_DB.g_nRec_Item_Gun_S	 			=  g_scpt_PlayerAI.g_nItem_Gun_S;
		XML_DB.g_nRec_Item_Missile_SRAM_S 		=  g_scpt_PlayerAI.g_nItem_Missile_SRAM_S;
		XML_DB.g_nRec_Item_Missile_LRCM_G	 	=  g_scpt_PlayerAI.g_nItem_Missile_LRCM_G;
		XML_DB.g_nRec_Item_Missile_LRCM_S 		=  g_scpt_PlayerAI.g_nItem_Missile_LRCM_S;
		XML_DB.g_nRec_Item_Missile_AMM_G 		=  g_scpt_PlayerAI.g_nItem_Missile_AMM_G;
		XML_DB.g_nRec_Item_Missile_AMM_S 		=  g_scpt_PlayerAI.g_nItem_Missile_AMM_S;
		
		
		
		
		XML_DB.Q_DataSave();		
	}
	
	
	
	private void Check_Admob_Click()
	{
		// Stage 1 moves to 2 before starting and showing the interstitial, so the ad is started
		// only once.
		if (g_n_InterstitLoadStage == 1)
		{
			g_n_InterstitLoadStage = 2;
			
			cdo_adv_work.Act_Start_InterAd ();
			cdo_adv_work.Act_Show_InterAd ();			
		}
		
		if (cdo_adv_work.g_n_InterPresentScreen == -1)
		{
			cdo_adv_work.g_n_InterPresentScreen = 0;		
			
			// Only modes other than the multiplayer ones (15, 20, 25) pause the game while the ad
			// is on screen.
			if (XML_DB.g_GV_GameMode!=15 && XML_DB.g_GV_GameMode!=20 && XML_DB.g_GV_GameMode!=25)
			{
				Time.timeScale=0;
			}
			
			label84.label.text = XML_Get_ITEM_Text("label83",11);
			label84.labelColor= Color.cyan;
		}
		
		// Once the ad has taken the player out of the app, the flag moves to 2 so this reward
		// check runs once.
		if (cdo_adv_work.g_n_InterLeaveApp == 1)
		{		
			if (XML_DB.g_GV_GameMode!=15 && XML_DB.g_GV_GameMode!=20 && XML_DB.g_GV_GameMode!=25)
			{
				Time.timeScale=0;
			}
			cdo_adv_work.g_n_InterLeaveApp = 2;
			
			int nLimitTime;
			nLimitTime = 10;
			
			// The reward applies only when the app was away for at least 10 units of the pause and
			// resume timestamps.
			if ((cdo_adv_work.g_l_time_app_resume - cdo_adv_work.g_l_time_app_pause) >= nLimitTime)
			{
				int nLimitHour = 1;
				bool bResetTimer = false;
				
				// The bonus rate climbs one step per qualifying return: 1 → 1.05 → 1.1 → 1.15 →
				// 1.2. At 1.2 the hour counter grows instead. The steps rely on exact float
				// matches with these same literals, so any other value does not step.
				if (XML_DB.g_f_extraQtyRate==1f)
				{
					XML_DB.g_f_extraQtyRate= 1.05f;
					nLimitHour = 5;
					bResetTimer=true;
				}
				else if (XML_DB.g_f_extraQtyRate==1.05f)
				{
					XML_DB.g_f_extraQtyRate= 1.1f;
					nLimitHour = 10;
				}
				else if (XML_DB.g_f_extraQtyRate==1.1f)
				{
					XML_DB.g_f_extraQtyRate= 1.15f;
					nLimitHour = 15;
				}
				else if (XML_DB.g_f_extraQtyRate==1.15f)
				{
					XML_DB.g_f_extraQtyRate= 1.2f;
					nLimitHour = 15;
				}
				else if (XML_DB.g_f_extraQtyRate==1.2f)
				{
					XML_DB.g_f_extraQtyTimeHour = XML_DB.g_f_extraQtyTimeHour +1;					
				}
				
				if (bResetTimer)
				{
					// Ticks are 100-nanosecond units, so dividing by 10,000,000 gives seconds,
					// which are then offset by g_nSysTimeDelta. The timer restarts only on the
					// first step from 1.
					XML_DB.g_f_extraQtyTimeStamp = ( System.DateTime.Now.Ticks / 10000000 - XML_DB.g_nSysTimeDelta  ) ;
					XML_DB.g_f_extraQtyTimeHour = 1;
				}
				
				print("extraqty time stamp " + XML_DB.g_f_extraQtyTimeStamp);
				
				
				label84.label.text = XML_Get_ITEM_Text("label84",1);
				button41.setEnabled(false);
				button42.label.text = XML_Get_ITEM_Text("button42",1);
			}
			else
			{
				label84.label.text = XML_Get_ITEM_Text("label83",10);	
			}
			
			// Setting the reload timer to zero happens whether or not the reward applied.
			cdo_adv_work.g_f_Time2ReloadInterAdv = 0;
		}
	}
	
	
	private void OneDollarItemAdd ()
	{
		// For each item type, the live AI count is read first, so items used during the race are
		// not restored. Then the pack size times the bonus rate is added, and the total is written
		// to the AI, the record and the button label.
		switch (g_n_1dollarItemType )
		{
		case 0: // speed
			XML_DB.g_nRec_Item_Speed = g_scpt_PlayerAI.g_nItem_Speed;
			// The pack size is cast to int before it is multiplied by the rate, and the product is
			// truncated. Example: pack 10 at rate 1.15 gives 11.5, so 11 is added.
			XML_DB.g_nRec_Item_Speed = XML_DB.g_nRec_Item_Speed + (int)((int) XML_DB.g_lis_BaseValue_I[13].nValue * XML_DB.g_f_extraQtyRate) ;
			
			g_scpt_PlayerAI.g_nItem_Speed = XML_DB.g_nRec_Item_Speed;
			
			button10.label.text = "" + XML_DB.g_nRec_Item_Speed;
			
			break;
		case 1: // mine
			XML_DB.g_nRec_Item_Mine = g_scpt_PlayerAI.g_nItem_Mine;
			XML_DB.g_nRec_Item_Mine = XML_DB.g_nRec_Item_Mine + (int)((int) XML_DB.g_lis_BaseValue_I[14].nValue * XML_DB.g_f_extraQtyRate) ;
			
			g_scpt_PlayerAI.g_nItem_Mine = XML_DB.g_nRec_Item_Mine;
			
			button13.label.text = "" + XML_DB.g_nRec_Item_Mine;			
			break;
		case 2: // gun
			
			XML_DB.g_nRec_Item_Gun_G = g_scpt_PlayerAI.g_nItem_Gun;
			XML_DB.g_nRec_Item_Gun_G = XML_DB.g_nRec_Item_Gun_G + (int)((int) XML_DB.g_lis_BaseValue_I[15].nValue * XML_DB.g_f_extraQtyRate) ;
			
			g_scpt_PlayerAI.g_nItem_Gun = XML_DB.g_nRec_Item_Gun_G;
			
			button11.label.text = "" + XML_DB.g_nRec_Item_Gun_G;
			break;
		case 3: // SRAM G
			
			XML_DB.g_nRec_Item_Missile_SRAM_G = g_scpt_PlayerAI.g_nItem_Missile;
			XML_DB.g_nRec_Item_Missile_SRAM_G = XML_DB.g_nRec_Item_Missile_SRAM_G + (int)((int) XML_DB.g_lis_BaseValue_I[16].nValue * XML_DB.g_f_extraQtyRate) ;
			
			g_scpt_PlayerAI.g_nItem_Missile = XML_DB.g_nRec_Item_Missile_SRAM_G;
			
			button12.label.text = "" + XML_DB.g_nRec_Item_Missile_SRAM_G;
			break;
		case 4: // SRAM S
						
			XML_DB.g_nRec_Item_Missile_SRAM_S = g_scpt_PlayerAI.g_nItem_Missile_SRAM_S;
			XML_DB.g_nRec_Item_Missile_SRAM_S = XML_DB.g_nRec_Item_Missile_SRAM_S + (int)((int) XML_DB.g_lis_BaseValue_I[17].nValue * XML_DB.g_f_extraQtyRate) ;
			
			g_scpt_PlayerAI.g_nItem_Missile_SRAM_S = XML_DB.g_nRec_Item_Missile_SRAM_S;
			
			button24.label.text = "" + XML_DB.g_nRec_Item_Missile_SRAM_S;
			break;
		case 5: // LRCM G
						
			XML_DB.g_nRec_Item_Missile_LRCM_G = g_scpt_PlayerAI.g_nItem_Missile_LRCM_G;
			XML_DB.g_nRec_Item_Missile_LRCM_G = XML_DB.g_nRec_Item_Missile_LRCM_G + (int)((int) XML_DB.g_lis_BaseValue_I[18].nValue * XML_DB.g_f_extraQtyRate) ;
			
			g_scpt_PlayerAI.g_nItem_Missile_LRCM_G = XML_DB.g_nRec_Item_Missile_LRCM_G;
			
			button26.label.text = "" + XML_DB.g_nRec_Item_Missile_LRCM_G;
			break;
		case 6: // LRCM S
						
			XML_DB.g_nRec_Item_Missile_LRCM_S = g_scpt_PlayerAI.g_nItem_Missile_LRCM_S;
			XML_DB.g_nRec_Item_Missile_LRCM_S = XML_DB.g_nRec_Item_Missile_LRCM_S + (int)((int) XML_DB.g_lis_BaseValue_I[19].nValue * XML_DB.g_f_extraQtyRate) ;
			
			g_scpt_PlayerAI.g_nItem_Missile_LRCM_S = XML_DB.g_nRec_Item_Missile_LRCM_S;
			
			button25.label.text = "" + XML_DB.g_nRec_Item_Missile_LRCM_S;
			break;
		case 7: // AMM G
						
			XML_DB.g_nRec_Item_Missile_AMM_G = g_scpt_PlayerAI.g_nItem_Missile_AMM_G;
			XML_DB.g_nRec_Item_Missile_AMM_G = XML_DB.g_nRec_Item_Missile_AMM_G + (int)((int) XML_DB.g_lis_BaseValue_I[20].nValue * XML_DB.g_f_extraQtyRate) ;
			
			g_scpt_PlayerAI.g_nItem_Missile_AMM_G = XML_DB.g_nRec_Item_Missile_AMM_G;
			
			button28.label.text = "" + XML_DB.g_nRec_Item_Missile_AMM_G;
			break;
		case 8: // AMM S			
			XML_DB.g_nRec_Item_Missile_AMM_S = g_scpt_PlayerAI.g_nItem_Missile_AMM_S;
			XML_DB.g_nRec_Item_Missile_AMM_S = XML_DB.g_nRec_Item_Missile_AMM_S + (int)((int) XML_DB.g_lis_BaseValue_I[21].nValue * XML_DB.g_f_extraQtyRate) ;
			
			g_scpt_PlayerAI.g_nItem_Missile_AMM_S = XML_DB.g_nRec_Item_Missile_AMM_S;
			
			button27.label.text = "" + XML_DB.g_nRec_Item_Missile_AMM_S;
			break;
		}
		
		container8.setEnabled(true);
		
		// The bonus rate and hour are reset even when the item type matches no case, so any bonus
		// is spent by a single purchase.
		XML_DB.g_f_extraQtyRate = 1f;
		XML_DB.g_f_extraQtyTimeHour = 1f;
		XML_DB.Q_DataSave();		
	}


	#endregion
}
