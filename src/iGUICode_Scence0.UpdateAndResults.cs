/*
 * Runs the race screen's per-frame logic and its end-of-race results for the partial class. Update
 * waits until both data stores report loading done, then performs a one-time layout init. After
 * that it calls the per-frame tasks: countdown, HUD effects, steering and wheel animation. Every
 * tenth frame it calls the heavier pass: HUD text, mode-specific progress and ranking, the results
 * screen and store checks. The results branches share container2 as a once-only latch and write
 * best scores, rank, awards and unlocks into XML_DB before saving. The button handlers below
 * leave, restart or advance to the next scene.
 */
#pragma warning disable 109
using System.IO;
using iGUI;
using UnityEngine;
using System.Runtime.InteropServices;

public partial class iGUICode_Scence0 : MonoBehaviour
{
	void CountDown()
	{
		// Modes 10 and above skip this countdown entirely; CountDown_Bluetooth is called
		// separately from Update.
		if ( XML_DB.g_GV_GameMode >= 10 )
		return;
		// Stage runs 0,1,2,3, then jumps to 8 and finally 9; stage 9 ends all countdown work for
		// the race.
		if ( g_nBattleStart == 0 && g_nBattleStartCountDownStage < 9 )
		{
			g_b_OpenShow_Allow = true;
			camfollow.g_b_RunAllow = true;
			// The player's steering input is held at neutral for the whole countdown.
			g_nPlayerMoveDir = 0;
			g_fBattleStartCountDown += Time.deltaTime;
			// At 2 s the "3" image appears and fades out over one second.
			if ( g_fBattleStartCountDown >= 2.0f && g_nBattleStartCountDownStage == 0 )
			{
				image11.setEnabled( true );
				image11.setOpacity( 1.0f );
				image11.image = Resources.Load( "game/CoutDown_3" ) as Texture;
				image11.fadeTo( 0.0f, 1.0f );
				g_nBattleStartCountDownStage = 1;
				XML_DB.SndEffect_Play( 0 );
			}
			// The windows are open intervals, so a frame landing exactly on a whole second falls
			// through and the step runs on the next frame instead.
			if ( g_fBattleStartCountDown > 3.0f && g_fBattleStartCountDown < 4.0f )
			{
				if ( g_nBattleStartCountDownStage == 1 )
				{
					image11.setOpacity( 1.0f );
					image11.image = Resources.Load( "game/CoutDown_2" ) as Texture;
					image11.fadeTo( 0.0f, 1.0f );
					g_nBattleStartCountDownStage = 2;
					XML_DB.SndEffect_Play( 1 );
				}
				image11.image = Resources.Load( "game/CoutDown_2" ) as Texture;
			}
			else if ( g_fBattleStartCountDown > 4.0f && g_fBattleStartCountDown < 5.0f )
			{
				if ( g_nBattleStartCountDownStage == 2 )
				{
					image11.setOpacity( 1.0f );
					image11.image = Resources.Load( "game/CoutDown_1" ) as Texture;
					image11.fadeTo( 0.0f, 1.0f );
					g_nBattleStartCountDownStage = 3;
					XML_DB.SndEffect_Play( 2 );
				}
			}
			else if ( g_fBattleStartCountDown > 5.0f && g_fBattleStartCountDown < 6.0f )
			{
				if ( g_nBattleStartCountDownStage == 3 )
				{
					// Stage 8 is set first so that this launch block cannot run twice while the
					// timer is still inside the 5 to 6 s window.
					g_nBattleStartCountDownStage = 8;
					// Every car, including index 0, gets RunStart(1), and g_nBattleStart becomes 1
					// once any car exists.
					for ( int i = 0; i < g_nTotalCar; i++ )
					{
						CarAI_CKIT scp ;
						scp = gobjs_Car[ i ].GetComponent<CarAI_CKIT>();
						scp.RunStart( 1 );
						g_nBattleStart = 1;
					}
					
					// Traps are allowed only after the cars are released.
					CreateTraps.g_b_Allow = true;
					
					image11.setEnabled( false );
					
					image12.setEnabled( true );
					image12.setOpacity( 1.0f );
					image12.setScale( 1 );
					image12.fadeTo( 0.0f, 1.0f );
					image12.scaleTo( 3.0f, 1.0f );
					XML_DB.SndEffect_Play( 3 );
					// Background music starts only when the music setting is 1.
					if ( XML_DB.g_nSet_SW_Music == 1 )
					{
						bgmMusic.Play();
					
						bgmMusic.loop = true;
					}
				}
			}
			else if ( g_fBattleStartCountDown > 8.0f && g_nBattleStartCountDownStage == 8 )
			{
				g_nBattleStartCountDownStage = 9;
				image12.setEnabled( false );
			}
		}
	}
	
	void SpeedUP_Menu_Effect()
	{
		// The speed-up overlay runs only once the race has started and the camera FOV is above 51;
		// in every other case both images are hidden.
		if ( camfollow.CamFOV > 51.0f && g_nBattleStart == 1 )
		{
			g_nGlobalRunCount++;
			// The counter advances once per call, so image13 shows on every third frame and is
			// hidden on the two frames between.
			if ( ( g_nGlobalRunCount % 3 ) == 0 )
			{
				image13.setEnabled( true );
				image14.setEnabled( false );
			}
			else
				if ( ( g_nGlobalRunCount % 6 ) == 3 )
			{
				image13.setEnabled( false );
				image14.setEnabled( true );
			}
			else
			{
				image13.setEnabled( false );
				image14.setEnabled( false );
			}
		}
		else
		{
			image13.setEnabled( false );
			image14.setEnabled( false );
		}
	}
	
	void Car_Moving()
	{
		// Only control setting 0 (touch) drives the player car from here. The stored direction
		// maps -1 to argument 0, 1 to argument 1, and 0 to argument -1.
		if ( XML_DB.g_nSet_Ctrl == 0 )//Touch
		{
			if ( g_nPlayerMoveDir == -1 )
				g_scpt_PlayerAI.Car_Touch_Ctrl( 0 );
			if ( g_nPlayerMoveDir == 1 )
				g_scpt_PlayerAI.Car_Touch_Ctrl( 1 );
			if ( g_nPlayerMoveDir == 0 )
				g_scpt_PlayerAI.Car_Touch_Ctrl( -1 );
		}
		
	}
	
	
	void Racing_Menu_Info()
	{
		// The item counters are copied and relabelled only when the player script raises its flag,
		// and the flag is cleared at once so the copy happens once per change.
		if ( g_scpt_PlayerAI.g_bReqUIUpdate )
		{
			g_scpt_PlayerAI.g_bReqUIUpdate = false;
			XML_DB.g_nRec_Item_Gun_G = g_scpt_PlayerAI.g_nItem_Gun;
			XML_DB.g_nRec_Item_Speed = g_scpt_PlayerAI.g_nItem_Speed;
			XML_DB.g_nRec_Item_Missile_SRAM_G = g_scpt_PlayerAI.g_nItem_Missile;
			XML_DB.g_nRec_Item_Mine = g_scpt_PlayerAI.g_nItem_Mine;
			XML_DB.g_nRec_Item_Missile_SRAM_S = g_scpt_PlayerAI.g_nItem_Missile_SRAM_S;
			XML_DB.g_nRec_Item_Missile_LRCM_G = g_scpt_PlayerAI.g_nItem_Missile_LRCM_G;
			XML_DB.g_nRec_Item_Missile_LRCM_S = g_scpt_PlayerAI.g_nItem_Missile_LRCM_S;
			XML_DB.g_nRec_Item_Missile_AMM_G = g_scpt_PlayerAI.g_nItem_Missile_AMM_G;
			XML_DB.g_nRec_Item_Missile_AMM_S = g_scpt_PlayerAI.g_nItem_Missile_AMM_S;
			
			button10.label.text = XML_DB.g_nRec_Item_Speed.ToString();
			button11.label.text = XML_DB.g_nRec_Item_Gun_G.ToString();
			button12.label.text = XML_DB.g_nRec_Item_Missile_SRAM_G.ToString();
			button13.label.text = XML_DB.g_nRec_Item_Mine.ToString();
			button24.label.text = XML_DB.g_nRec_Item_Missile_SRAM_S.ToString();
			button26.label.text = XML_DB.g_nRec_Item_Missile_LRCM_G.ToString();
			button25.label.text = XML_DB.g_nRec_Item_Missile_LRCM_S.ToString();
			button28.label.text = XML_DB.g_nRec_Item_Missile_AMM_G.ToString();
			button27.label.text = XML_DB.g_nRec_Item_Missile_AMM_S.ToString();
		}
		
		// Lap display reads "current / total".
		label1.label.text = g_scpt_PlayerAI.g_nCircle.ToString() + "  /  " + g_scpt_PlayerAI.g_nRace_TotalCircle.ToString();
		
		// The speed shown is the rigidbody speed multiplied by 1.8 and rounded to a whole number.
		label4.label.text = ( ( Mathf.Round( g_scpt_PlayerAI.rigidbody.velocity.magnitude * 1.8f ) ).ToString() ) + " km/h";
		
		// The lap time is split into whole minutes, seconds and hundredths. For example, 83.5 s
		// gives 1, 23 and 50, shown as "1:23:50".
		int minutes = Mathf.FloorToInt( g_scpt_PlayerAI.g_fCircleTime / 60F );
		int seconds = Mathf.FloorToInt( g_scpt_PlayerAI.g_fCircleTime - minutes * 60 );
		int milliseconds = Mathf.FloorToInt( ( g_scpt_PlayerAI.g_fCircleTime - minutes * 60 - seconds ) * 100 );
		// The formatted string is kept in g_str_niceTime so that Running_diff_mode can copy it as
		// the player's final time.
		g_str_niceTime = string.Format( "{0:0}:{1:00}:{2:00}", minutes, seconds, milliseconds );
		label3.label.text = g_str_niceTime;
		
		g_RadialProgressBarBehaviour.SetFillerSize( g_scpt_PlayerAI.g_fShieldUPTime );
	}
	
	void Running_diff_mode()
	{
		// g_bWin is recomputed from scratch on every pass.
		g_bWin = false;
		CarAI_CKIT scptEnemy;
		// scptEnemy starts out as the player's own script and is reassigned further down depending
		// on the mode.
		scptEnemy = g_scpt_PlayerAI;
		
		if ( XML_DB.g_GV_GameMode == 2 )
		{
			
			
			progressBar1.value = scptEnemy.g_nLife;
			label2.label.text = scptEnemy.g_nScore.ToString();	
			
			
			// In mode 2, progress is (accumulated distance + current run length) × 4, clamped to
			// the range 0 to g_nTg_Dist. For example, 100 and 50 give 600; with a target of 500 it
			// is capped at 500, the player stops running and the round counts as won.
			float tmp_compare_dist = ( scptEnemy.g_Race_fAccDistance + scptEnemy.g_Race_fRunLength ) * 4.0f;
			if ( tmp_compare_dist < 0 )
				tmp_compare_dist = 0;
			if ( tmp_compare_dist > g_nTg_Dist )
			{
				tmp_compare_dist = g_nTg_Dist;
				scptEnemy.g_bRun = false;
				g_bWin = true;
			}
			else
				g_bWin = false;
			
			label2.label.text = ( ( int )tmp_compare_dist ).ToString() + " / " + g_nTg_Dist.ToString();
		}
		
		
		
		if ( XML_DB.g_GV_GameMode == 3 )
		{
			// In mode 3, the player's scaled distance is compared with car 1's scaled distance,
			// and the gap is shown against the target.
			float tmp_compare_dist = ( scptEnemy.g_Race_fAccDistance + scptEnemy.g_Race_fRunLength ) * 4.0f;
			
			scptEnemy = gobjs_Car[ 1 ].GetComponent<CarAI_CKIT>();
			float tmp_compare_distEnemy = ( scptEnemy.g_Race_fAccDistance + scptEnemy.g_Race_fRunLength ) * 4.0f;
			
			float dist = tmp_compare_dist - tmp_compare_distEnemy;
			
			label2.label.text = ( ( int )dist ).ToString() + " / " + g_nTg_Dist.ToString() + "M";
			// Once the gap exceeds the target, both car 1 and the player are stopped, and that
			// stop is what lets Result_Mode open the mode 3 results.
			if ( dist > g_nTg_Dist )
			{
				scptEnemy.g_bRun = false;
				scptEnemy = g_scpt_PlayerAI;
				scptEnemy.g_bRun = false;
				g_bWin = true;
			}
			else
				g_bWin = false;
		}
		
		
		
		
		// Ranking runs only while the car is still running and the results container is closed.
		if ( scptEnemy.g_bRun && !container2.enabled )
		{
			
			int i;
			int nTotalCar = g_nTotalCar;
			float fDistThis = scptEnemy.g_Race_fAccDistance + scptEnemy.g_Race_fRunLength;
			float fDistOther;
			
			// The multiplayer modes (15, 20 and 25) rank the same way as mode 1 but skip the CPU
			// speed monitoring.
			if ( XML_DB.g_GV_GameMode == 15 || XML_DB.g_GV_GameMode == 20 || XML_DB.g_GV_GameMode == 25 )
			{
				nTotalCar = g_nTotalCar;
				
				// Rank starts at the car count and drops by one for each other car with less
				// distance. For example, with 4 cars and 2 of them behind, the rank is 2. Index 0
				// is skipped as the player.
				for ( i = 1; i < g_nTotalCar; i++ )
				{
					scptEnemy = gobjs_Car[ i ].GetComponent<CarAI_CKIT>();
					
					fDistOther = scptEnemy.g_Race_fAccDistance + scptEnemy.g_Race_fRunLength;
					if ( fDistThis > fDistOther )
					{
						nTotalCar--;
					}
				}
				
				
				label2.label.text = nTotalCar.ToString();
				g_nPlayer_Rank = nTotalCar;
			}
			
			
			
			if ( XML_DB.g_GV_GameMode == 1 )
			{
				nTotalCar = g_nTotalCar;
				for ( i = 1; i < g_nTotalCar; i++ )
				{
					scptEnemy = gobjs_Car[ i ].GetComponent<CarAI_CKIT>();
					
					fDistOther = scptEnemy.g_Race_fAccDistance + scptEnemy.g_Race_fRunLength;
					if ( fDistThis > fDistOther )
					{
						nTotalCar--;
					}
				}
				
				
				label2.label.text = nTotalCar.ToString();
				// The current rank is passed to Monitor_CPU_Car_Speed in single-player mode 1.
				Monitor_CPU_Car_Speed( nTotalCar );
				g_nPlayer_Rank = nTotalCar;
			}
			
			g_strPlayer_Time = g_str_niceTime;
			
		}
	}
	
	void Result_Mode()
	{
		// Mode 10 has no results screen here.
		if ( XML_DB.g_GV_GameMode == 10 )
			return;
			
		int i;
		int nTotalCar = g_nTotalCar;
		// The results artwork uses a language suffix: "BIG5" or "GB" when selected, otherwise
		// "ENG".
		string lang = "ENG";
		if(g_str_Lang=="BIG5" || g_str_Lang=="GB")
			lang=g_str_Lang;
		
		
		
		
		CarAI_CKIT scptEnemy;
		
		// Each mode's branch is guarded by !container2.enabled and then enables container2, so it
		// runs once per race end even though this method is polled every tenth frame.
		if ( !g_scpt_PlayerAI.g_bRun && !container2.enabled && XML_DB.g_GV_GameMode == 3 )
		{
			container1.setEnabled( false );
			container3.setEnabled( false );
		
			
			container2.setEnabled( true );
			
			g_RadialProgressBarBehaviour.Hide();
			
			// The player's camera view is saved before the results view (3) is forced; the
			// next-scene buttons restore it.
			g_nPrev_View_Type = XML_DB.g_nSet_View;
			
			XML_DB.g_nSet_View = 3;
			image28.setEnabled( false );
			g_str_Menu_Cur = "1.3";
			// When restart is disabled, the restart button is hidden and image54 is shown in its
			// place.
			if ( g_RT_n_Disable_Restart == 1 )
			{
				image54.setEnabled( true );
				button4.setEnabled( false );
			}
			
			
			int nScore_prev = XML_DB.lis_SceneData[ gDat_Battle.g_s_nSceneID ].nScore3;
			// The mode 3 score is track length × 24 minus lap time × 50. For example, length 100
			// and 30 s give 2400 − 1500 = 900.
			g_scpt_PlayerAI.g_nScore = ( int )( gDat_Battle.g_fLen_Track * 6.0f* 4.0f -  g_scpt_PlayerAI.g_fCircleTime * 50f );
			
			
			
			
			// The stored best is replaced only by a strictly higher score, while label5 still
			// shows the best from before this race.
			if ( nScore_prev < g_scpt_PlayerAI.g_nScore )
			{
				XML_DB.lis_SceneData[ gDat_Battle.g_s_nSceneID ].nScore3 = g_scpt_PlayerAI.g_nScore;
			}
			
			label5.label.text = nScore_prev.ToString();
			
			label6.label.text = g_scpt_PlayerAI.g_nScore.ToString();
			label7.label.text = g_strPlayer_Time;
			if ( g_bWin )
			{
				label8.label.text = "$" + g_nTg_Award.ToString( );
				image27.image = Resources.Load( "game/over_ui_good_"+ lang ) as Texture;
				// A chase win pays the fixed g_nTg_Award, adds it to the battle tally and saves.
				Get_Award( g_nTg_Award );
				XML_DB.g_n_tmp_Acc_Score_Battle_New += g_nTg_Award;
				XML_DB.Q_DataSave();
				
				button5.setEnabled( false );
				// The more button is enabled only while the scene index is below the scene count.
				if ( gDat_Battle.g_s_nSceneID < XML_DB.g_lis_Scene.Count )
				{
					button5.setEnabled( true );
				}
				
				
				//Achievement
				XML_DB.ACH_Trigger_T2( 1, 6, 1 );
			
				XML_DB.g_n_ach_Win_SP_Chase++;				
				XML_DB.ACH_Trigger_ByValue( 110, XML_DB.g_n_ach_Win_SP_Chase );
			}
			else
			{
				label8.label.text = "$0";
				image27.image = Resources.Load( "game/over_ui_failure_"+ lang ) as Texture;
				button5.setEnabled( false );
			}
			
			// Weapon stock is saved whether the race was won or lost.
			Save_Weapon();
			
			
			Color myColor;
			myColor = new Color();
			
			myColor.r = 0;
			myColor.g = 255;
			myColor.b = 255;
			myColor.a = 255;
			label28.label.text = XML_Get_ITEM_Text( "label28", XML_DB.g_GV_GameMode );
			label28.setColor( myColor );
			
			
			XML_DB.Q_DataSave();
		}
		
		if ( !g_scpt_PlayerAI.g_bRun && !container2.enabled && XML_DB.g_GV_GameMode == 2 )
		{
			
			container1.setEnabled( false );
			container2.setEnabled( true );
			
			g_RadialProgressBarBehaviour.Hide();
			
			g_nPrev_View_Type = XML_DB.g_nSet_View;
			
			XML_DB.g_nSet_View = 3;
			image28.setEnabled( false );
			g_str_Menu_Cur = "1.3";
			if ( g_RT_n_Disable_Restart == 1 )
			{
				image54.setEnabled( true );
				button4.setEnabled( false );
			}
			
			
			int nScore_prev = XML_DB.lis_SceneData[ gDat_Battle.g_s_nSceneID ].nScore2;
			// The mode 2 score is the target distance minus lap time × 20. When it beats the
			// stored best, it is saved and nScore_prev is set equal to it.
			g_scpt_PlayerAI.g_nScore = ( int )( g_nTg_Dist  -  g_scpt_PlayerAI.g_fCircleTime * 20f );
			if ( nScore_prev < g_scpt_PlayerAI.g_nScore )
			{
				nScore_prev = g_scpt_PlayerAI.g_nScore;
				XML_DB.lis_SceneData[ gDat_Battle.g_s_nSceneID ].nScore2 = g_scpt_PlayerAI.g_nScore;
				XML_DB.Q_DataSave();
			}
			label5.label.text = nScore_prev.ToString();
			label6.label.text = g_scpt_PlayerAI.g_nScore.ToString();
			label7.label.text = g_strPlayer_Time;
			
			Color myColor;
			myColor = new Color();
						
			myColor.r = 0;
			myColor.g = 255;
			myColor.b = 132;
			myColor.a = 255;
			label28.label.text = XML_Get_ITEM_Text( "label28", XML_DB.g_GV_GameMode );
			label28.setColor( myColor );
			// Mode 2 counts as won if the player still has life left, independent of the g_bWin
			// flag.
			if ( g_scpt_PlayerAI.g_nLife > 0 )
			{
				label8.label.text = g_nTg_Award.ToString();
				Get_Award( g_nTg_Award );
				XML_DB.g_n_tmp_Acc_Score_Battle_New += g_nTg_Award;
				XML_DB.Q_DataSave();
				
				// The perfect artwork appears only when this run set or tied the stored best,
				// because nScore_prev was raised to the new score above.
				if ( nScore_prev == g_scpt_PlayerAI.g_nScore )				
					image27.image = Resources.Load( "game/over_ui_perfect_"+ lang ) as Texture;
				
				else
					image27.image = Resources.Load( "game/over_ui_good_"+ lang ) as Texture;
				
				if ( gDat_Battle.g_s_nSceneID < XML_DB.g_lis_Scene.Count )
				{
					button5.setEnabled( true );
				}
				
				
				XML_DB.ACH_Trigger_T2( 1, 4, 1 );
				
				XML_DB.g_n_ach_Win_SP_Survial++;
				XML_DB.ACH_Trigger_ByValue( 105, XML_DB.g_n_ach_Win_SP_Survial );
			}
			else
			{
				image27.image = Resources.Load( "game/over_ui_failure_"+ lang ) as Texture;
				button5.setEnabled( false );
			}
			
			Save_Weapon();
			
			XML_DB.Q_DataSave();
		}
		
		
		if ( !g_scpt_PlayerAI.g_bRun && !container2.enabled && XML_DB.g_GV_GameMode == 1 )
		{ 
			container1.setEnabled( false );
			container2.setEnabled( true );
			g_nPrev_View_Type = XML_DB.g_nSet_View;
			
			g_RadialProgressBarBehaviour.Hide();
			
			XML_DB.g_nSet_View = 3;
			g_str_Menu_Cur = "1.3";
			if ( g_RT_n_Disable_Restart == 1 )
			{
				image54.setEnabled( true );
				button4.setEnabled( false );
			}
			
			// The final rank compares accumulated race times: each other car with a larger time
			// moves the player up one place from last.
			float fPlayer_AccTime = g_scpt_PlayerAI.g_faccRaceTime;
			nTotalCar = g_nTotalCar;
			for ( i = 1; i < g_nTotalCar; i++ )
			{
				float fEnemy_AccTime;
				scptEnemy = gobjs_Car[ i ].GetComponent<CarAI_CKIT>();
				fEnemy_AccTime = scptEnemy.g_faccRaceTime;
				if ( fEnemy_AccTime > fPlayer_AccTime )
				{
					nTotalCar--;
				}
			}
			
			g_nPlayer_Rank = nTotalCar;
			
			// Lower rank is better, so the stored best is overwritten only by a smaller number.
			int nPrev_Rank = XML_DB.lis_SceneData[ gDat_Battle.g_s_nSceneID ].nRank;
			if ( g_nPlayer_Rank < nPrev_Rank )
			{
				nPrev_Rank = g_nPlayer_Rank;
				XML_DB.lis_SceneData[ gDat_Battle.g_s_nSceneID ].nRank = nPrev_Rank;
				XML_DB.Q_DataSave();
			}
			label5.label.text = nPrev_Rank.ToString();
			
			label6.label.text = g_nPlayer_Rank.ToString();
			label7.label.text = g_strPlayer_Time;
			
			
			// Only ranks 1 to 3 earn a prize. PrizeType0 is split on '_' and indexed by rank − 1;
			// for example, "500_300_100" gives rank 2 the value "300".
			if ( g_nPlayer_Rank < 4 )
			{
				string[] Prize;
				Prize = XML_DB.g_lis_Scene[ gDat_Battle.g_s_nSceneID ].PrizeType0.Split( '_' );
				label8.label.text = Prize[ g_nPlayer_Rank - 1 ];
				int nCoin = 0;
				nCoin = int.Parse( Prize[ g_nPlayer_Rank - 1 ] );
				Get_Award( nCoin );
				XML_DB.g_n_tmp_Acc_Score_Battle_New += int.Parse( Prize[ g_nPlayer_Rank - 1 ] );
				XML_DB.Q_DataSave();
				
				
				button5.setEnabled( true );
				label22.setEnabled( false );
				
				//unlock
				
				if ( gDat_Battle.g_s_nSceneID < XML_DB.g_lis_Scene.Count - 1 )
				{
					int selScene = gDat_Battle.g_s_nSceneID + 1;
					
					int unlockState = XML_DB.lis_SceneData[ selScene ].nLock;
					
					if ( unlockState == 1 )
					{
						label22.setEnabled( true );
						XML_DB.lis_SceneData[ selScene ].nLock = 0;
						XML_DB.Q_DataSave();
						
						// The unlocked-scenes achievement is re-triggered with the new total
						// count.
						XML_DB.ACH_Trigger_ByValue( 10, XML_DB.Get_unlock_scenes() );
						
						
						//unlock car
						if ( selScene < XML_DB.lis_CarData.Count )
						{
							container9.setEnabled( true );
							image96.image = Resources.Load( "car/rank_car" + selScene ) as Texture;
						}
					}
				}
				
				
				// Only first place advances the standard-win achievement counters.
				if ( g_nPlayer_Rank < 2 )
				{
					XML_DB.g_n_ach_Win_SP_Standard++;
					
					XML_DB.ACH_Trigger_ByValue( 100, XML_DB.g_n_ach_Win_SP_Standard );
					
					XML_DB.ACH_Trigger_T2( 1, 2, 1 );
					
				}
				
				Save_Weapon();
			}
			
			Color myColor;
			myColor = new Color();
						
			myColor.r = 255;
			myColor.g = 128;
			myColor.b = 128;
			myColor.a = 255;
			label28.label.text = XML_Get_ITEM_Text( "label28", XML_DB.g_GV_GameMode );
			
			
			label28.setColor( myColor );
			image27.setEnabled( true );
			
			// Ranks 0 and 1 share the first-place artwork. Any rank above 3 gets the failure
			// image, hides the rank badge and switches the menu to "1.3.1".
			switch ( g_nPlayer_Rank )
			{
			case 0:
			case 1:
				image27.image = Resources.Load( "game/over_ui_ordinary_"+ lang ) as Texture;
				image28.image = Resources.Load( "track/rank_1" ) as Texture;
				break;
			case 2:
				image27.image = Resources.Load( "game/over_ui_perfect_"+ lang ) as Texture;
				image28.image = Resources.Load( "track/rank_2" ) as Texture;
				break;
			case 3:
				image27.image = Resources.Load( "game/over_ui_good_"+ lang ) as Texture;
				image28.image = Resources.Load( "track/rank_3" ) as Texture;
				break;
			}
			if ( g_nPlayer_Rank > 3 )
			{
				image27.image = Resources.Load( "game/over_ui_failure_"+ lang ) as Texture;
				image28.setEnabled( false );
				g_str_Menu_Cur = "1.3.1";
			}
			
			XML_DB.Q_DataSave();
		}
		
	}
	
	
	void Menu_Wheel_Anim()
	{
		// The steering wheel picture eases 35% of the remaining way toward its target each frame.
		// With the anti-slip setting on, the target is the auto-slip range × 10; otherwise it is
		// the steer angle × 30 degrees.
		if ( XML_DB.g_nAntiSO == 1 )
			g_f_Pic_tiring_angle = Mathf.Lerp( g_f_Pic_tiring_angle, 10f * g_scpt_PlayerAI.g_f_AutoSlip_DrivingRange, 0.35f );
		else
			g_f_Pic_tiring_angle = Mathf.Lerp( g_f_Pic_tiring_angle, 30f * g_scpt_PlayerAI.g_fRT_SteerAngle, 0.35f );
		
		image29.setRotation( g_f_Pic_tiring_angle );
	}
	
	
	void Update()
	{
		// While container4 is shown, time runs at normal speed and the view is reset to 0.
		if ( container4.enabled )
		{
			Time.timeScale = 1;
			XML_DB.g_nSet_View = 0;
		}
		
		// These two run before the load check, so they work even while the data is still loading.
		Menu_OnOff();
		
		Show_ExtraQtyMsg();
		
		// XML_DB all inited
		if ( !XML_DB.g_bLoad_Done || !gDat_Battle.g_bLoad_Done )
			return;
		
		
		
		// The one-time init scales the radial bar to the screen width. For example, a width of
		// 1000 gives a scale of 1.4 and a position of 110,110.
		if ( g_bReq_Init )
		{
			g_bReq_Init = false;
			InitG();
			
			
			float fScale = ( float )0.7f * Screen.width / 500f;
			float fSizeCircle = ( float )55 * Screen.width / 500f;
			g_RadialProgressBarBehaviour.SetScale( fScale );
			g_RadialProgressBarBehaviour.SetPos( fSizeCircle, fSizeCircle );
		}
		
		
		Editor_Input();
		
		Check_FB_Share();
		
		Sim_Keyboard();
		
		AndroidControlling();
		
		
		InitPlaySet();
		
		Arrow_Anim();
		
		AndroidSpecKey();
		
		
		ResultMenu_Anim_Capture();
		
		
		CountDown();
		
		CountDown_Bluetooth();
		
		MapPos_update();
		MapPos_update_Multi();
		
		Meter_update();
		
		SpeedUP_Menu_Effect();
		
		
		
		
		Car_Moving();
		
		Menu_Wheel_Anim();
		
		Opening_Show();
		
		Checking_FB_UserInfo();
		
		Multiplayer_Other_Pic_Pos_update();
		
		// The steps below this gate run once every ten frames, after the counter is reset.
		g_nRunCount++;
		
		
		if ( g_nRunCount < 10 )
			return;
		
		g_nRunCount = 0;
		
		Racing_Menu_Info();
		Running_diff_mode();
		
		
		Result_Mode();
		
		Result_Mode_Multiplayer();
		
		Check_Admob_Click();
		
		Check_IAB_Done();
		Check_IAP_IOS_Done();
		
		// A pending quit request reloads scene 1; the request is cleared first so it fires only
		// once.
		if ( g_bReq_Quit )
		{
			g_bReq_Quit = false;
			
			Application.LoadLevel( 1 );
		}
		
	}
	
	private void Get_Award( int _Amount )
	{
		// The balance is saved only when Value_Change reports success.
		if ( XML_DB.Value_Change( _Amount , 0 , 0 ) )
		{
			XML_DB.Q_DataSave();
		}
	}
	
	
	
	public void button7_ClickUp( iGUIButton caller ) 
	{
		
		
		StreamWriter t_ = null;
		// The waypoint export writes an XML file under the project's Resources/xml folder, named
		// after the battle's waypoint file name.
		t_ = File.CreateText( Application.dataPath + "/Resources/xml/" + gDat_Battle.g_st_stWPFileName + ".XML" );
		print( " saving WP " + Application.dataPath + "/Resources/xml/" + gDat_Battle.g_st_stWPFileName + ".XML" );
		string prt = "aaaa";
		t_.WriteLine( "<SCENE>" );
		GameObject obj;
		Vector3 t2, p, n;
		p = new Vector3();
		n = new Vector3();
		Ray tt1 = new Ray();
		{
			RaycastHit hh;
			// Waypoints are looked up as the head name plus a three-digit, zero-padded index from
			// 000 to 299; missing indices are skipped, so gaps are allowed.
			for ( int i = 0; i < 300; i++ )
			{
		
				if ( i < 10 )
					obj = GameObject.Find( gstr_WPHead + "_00" + i.ToString() );
				else if ( i >= 10 && i < 100 )
					obj = GameObject.Find( gstr_WPHead + "_0" + i.ToString() );
					else
					obj = GameObject.Find( gstr_WPHead + "_" + i.ToString() );
				
				if ( obj )
				{
					t2 = obj.transform.position;
					// Each ray starts 0.2 above the waypoint and is cast along the waypoint's
					// right and left axes, up to 10000 units, to find the two track edges.
					t2.y += 0.2f;
					tt1.origin = t2;
					tt1.direction = obj.transform.right; 
					
					// When a ray hits nothing, p or n keeps the previous waypoint's hit, or zero
					// for the first.
					if ( Physics.Raycast( tt1, out hh, 10000.0f ) )
					{
						
						p = hh.point;
					}
					
					tt1.direction = -obj.transform.right;
					
					if ( Physics.Raycast( tt1, out hh, 10000.0f ) )
					{
						
						n = hh.point; 
					}
					
					// Each element records the centre point as x0/y0/z0, the right hit as x1/y1/z1
					// and the left hit as x2/y2/z2, with the index as both ID and text.
					prt = string.Format( "<WAYPOINT ID=\"" + i.ToString ()
					+ "\" x0=\"" + t2.x.ToString () + "\" y0=\"" + t2.y.ToString () + "\" z0=\"" + t2.z.ToString ()
					+ "\" x1=\"" + p.x.ToString () + "\" y1=\"" + p.y.ToString () + "\" z1=\"" + p.z.ToString ()
					+ "\" x2=\"" + n.x.ToString () + "\" y2=\"" + n.y.ToString () + "\" z2=\"" + n.z.ToString (), i );
					prt += "\" >" + i.ToString() + "</WAYPOINT>";
					t_.WriteLine( prt ); 
				}
				
				
			}
		}
		t_.WriteLine( "</SCENE>\n" );
		t_.Close();
		
	}
	
	public void button3_ClickUp( iGUIButton caller ) 
	{//_1P_NO
		XML_DB.SndEffect_Play( 4 );
		g_RadialProgressBarBehaviour.Hide();
		
		// Single-player modes (below 5) return the menu to status 1 and save weapons and data
		// before leaving.
		if ( XML_DB.g_GV_GameMode < 5 )//none vs
		{
			XML_DB.g_n_WordGUIStatus = 1;
			Save_Weapon();
			XML_DB.Q_DataSave();
		}
		
		// In the multiplayer modes, the other players are told the game was left unfinished and
		// the network stage is set to 20.
		if ( XML_DB.g_GV_GameMode == 15 || XML_DB.g_GV_GameMode == 20 || XML_DB.g_GV_GameMode == 25 )
		{
			NetCoreWork.g_n_Stage = 20;
			NetCoreWork.Send2All_Back2ChatRoom_UnfinishedGame();
			NetCoreWork.g_n_OtherGameQuit = 0;
		}
		
		
		g_bReq_Quit = true;
		
		Application.LoadLevel( 1 );
	}
	
	public void button4_ClickUp( iGUIButton caller ) 
	{//_1P_RS	
		XML_DB.SndEffect_Play( 4 );
		Save_Weapon();
		reStartGame();
	}
	
	public void button5_ClickUp( iGUIButton caller ) 
	{//_1P_MORE
		g_str_Menu_Cur = "1.3.2";
	}
	
	public void button39_ClickUp( iGUIButton caller ) 
	{//_1P_0TXT
		g_str_Menu_Cur = "1.3.2.0";
		
	}
	
	public void button42_ClickUp( iGUIButton caller ) 
	{//_MR_SURE
		XML_DB.SndEffect_Play( 4 );
		// The next scene index is clamped to the last scene so the lock lookup stays in range. For
		// example, with 5 scenes, scene 4 clamps to 4, and the count check below then sends the
		// player back to scene 1.
		int id = gDat_Battle.g_s_nSceneID + 1;
		if ( id >= XML_DB.g_lis_Scene.Count )
			id = XML_DB.g_lis_Scene.Count - 1;
		
		Save_Weapon();
		
		int unlockState = XML_DB.lis_SceneData[ id ].nLock;
		
		XML_DB.g_nSet_View = g_nPrev_View_Type;
								
		// The next scene loads only if it exists and is unlocked; otherwise the player returns to
		// the menu scene with status 1.
		if ( gDat_Battle.g_s_nSceneID + 1 < XML_DB.g_lis_Scene.Count &&  unlockState == 0)
		{
			XML_DB.Q_DataSave();
			
			XML_DB.g_nTrackSel = gDat_Battle.g_s_nSceneID + 1;
			string s = XML_DB.g_lis_Scene[ gDat_Battle.g_s_nSceneID + 1].strLoadScene;
			Application.LoadLevel( s );
		}
		else
		{
			g_nTestValue = 888;
			XML_DB.g_n_WordGUIStatus = 1;
			XML_DB.Q_DataSave();
			g_bReq_Quit = true;
			Application.LoadLevel( 1 );
		}
	}
	
	public void button40_ClickUp( iGUIButton caller ) 
	{//_1P_NEXT
		XML_DB.SndEffect_Play( 4 );
		// Same flow as button42: clamp the next index, restore the saved view, then either load
		// the next unlocked scene or quit to scene 1.
		int id = gDat_Battle.g_s_nSceneID + 1;
		if ( id >= XML_DB.g_lis_Scene.Count )
			id = XML_DB.g_lis_Scene.Count - 1;
		
		Save_Weapon();
		
		int unlockState = XML_DB.lis_SceneData[ id ].nLock;
		
		XML_DB.g_nSet_View = g_nPrev_View_Type;		
		if ( gDat_Battle.g_s_nSceneID + 1 < XML_DB.g_lis_Scene.Count &&  unlockState == 0)
		{
			XML_DB.Q_DataSave();
			
			XML_DB.g_nTrackSel = gDat_Battle.g_s_nSceneID + 1;
			string s = XML_DB.g_lis_Scene[ gDat_Battle.g_s_nSceneID + 1 ].strLoadScene;
			Application.LoadLevel( s );
		}
		else
		{
			g_nTestValue = 888;
			XML_DB.g_n_WordGUIStatus = 1;
			XML_DB.Q_DataSave();
			g_bReq_Quit = true;
			Application.LoadLevel( 1 );
		}
	}
	
	public void button6_ClickUp( iGUIButton caller ) 
	{
		
		// Closing the popup clears its stage, hides container3, restores normal time speed and
		// returns the menu to "1".
		g_nPopUpMenuStage = 0;
		XML_DB.SndEffect_Play( 4 );
		container3.setEnabled( false );
		
		Time.timeScale = 1;
		g_nPopUpMenuStage = 0;
		g_str_Menu_Cur = "1";
	}
	
}
