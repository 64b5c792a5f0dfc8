/*
 * Sets up a race scene from the saved settings in XML_DB and the scene index in gDat_Battle. InitG
 * builds the HUD for the current game mode and view setting, and creates the seven-slot gobjs_Car
 * and g_list_scp_Player arrays. Create_Cars then fills those slots. It spawns each car at a tagged
 * marker and configures its CarAI_CKIT controller, with slot 0 as the player and the other slots
 * as randomly equipped opponents, so InitG has to run before Create_Cars. Add_LabBtn_To_Bank
 * gathers the iGUI labels and buttons into two lists.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using CodeStage.AntiCheat.Storage;
using CnControls;
using GoogleMobileAds.Api;

public partial class iGUICode_Scence0 : MonoBehaviour {

/**
 * 
 *    UI creat befor = NULL , to creat some button
 *    pthread will stop , while creat NULL
 *    
**/	

	void	Create_Cars(){				
		
		//game lines not ready cant use auto play mode
		if(XML_DB.g_GV_GameMode == 10 || XML_DB.g_GV_GameMode == 15 || XML_DB.g_GV_GameMode == 20 || XML_DB.g_GV_GameMode == 25)
		{
			// Modes 10, 15, 20 and 25 leave Create_Cars before any car is spawned and before
			// Check_Missile_Trigger_allow runs, so in these modes this method fills no slot of
			// gobjs_Car or g_list_scp_Player.
			return;
		}
		
		GameObject	car;
		int	ii;
		string[]	tmp2,tmp3;

		// The scene row at this index supplies the NPC_Car and Car_LineID strings that drive the
		// spawn loop.
		int	sc_id = gDat_Battle.g_s_nSceneID;

		int	isn = 0;int	tracksel = 0;

		// The car count is settled by steps that override one another in order: mode 2 gives 1,
		// mode 3 gives 2, auto run forces 2, and mode 1 then picks a count by scene. Any other
		// mode keeps whatever g_nTotalCar already held.
		if(XML_DB.g_GV_GameMode == 2)
		{
			g_nTotalCar = 1;
		}
		else
			if(XML_DB.g_GV_GameMode == 3)
		{
			g_nTotalCar = 2;
		}

		if(g_b_AutoRun == true)
		{
			g_nTotalCar = 2;
		}
		
			// This runs after the auto-run check, so in mode 1 scenes 0–7 replace the forced 2;
			// for example, auto run in mode 1 on scene 4 still spawns 6 cars. Scenes above 7 keep
			// the earlier value, and the largest count here, 7, equals the array size made in
			// InitG.
			if(XML_DB.g_GV_GameMode == 1)
		{
			switch(gDat_Battle.g_s_nSceneID)
			{
				case 0:g_nTotalCar = 4;break;
				case 1:g_nTotalCar = 4;break;
				case 2:g_nTotalCar = 5;break;
				case 3:g_nTotalCar = 5;break;
				case 4:g_nTotalCar = 6;break;
				case 5:g_nTotalCar = 6;break;
				case 6:g_nTotalCar = 7;break;
				case 7:g_nTotalCar = 7;break;
			}
		}
		
		// An out-of-range scene index skips all spawning, but the method still reaches
		// Check_Missile_Trigger_allow at the end.
		if(sc_id >= 0 && sc_id < XML_DB.g_lis_Scene.Count)
		{
			for(ii=0;ii<g_nTotalCar;ii++)
			{
				// Slot ii spawns at the object tagged "Pos"+ii, so car 0 uses "Pos0". FindWithTag
				// returns null when no object carries that tag, so each slot in use needs a tagged
				// marker in the scene.
				car = GameObject.FindWithTag("Pos"+ii.ToString());
				
				// Mode 2 puts its single car at "Pos7"; mode 3 keeps car 0 at "Pos0" and moves car
				// 1 to "Pos7".
				if(XML_DB.g_GV_GameMode == 2)
				{
					car = GameObject.FindWithTag("Pos7");
				}
				if(XML_DB.g_GV_GameMode == 3 && ii == 1)
				{
					car = GameObject.FindWithTag("Pos7");
				}
				
				// The car is placed one unit above the marker and keeps only the marker's yaw, so
				// any pitch or roll on the marker is dropped.
				Vector3	ddst = car.transform.position;
				Vector3	ddrot = new Vector3(0.0f,car.transform.eulerAngles.y,0.0f);
				Quaternion	ddq = Quaternion.Euler(ddrot);
				string	ins;
				int	log_id = gDat_Battle.g_s_nSceneID;
				
				ddst.y += 1;				
				// NPC_Car is an underscore-separated list of car indices for the opponents only,
				// and opponent ii reads entry ii-1. For example, "3_5" gives car 1 index 3 and car
				// 2 index 5, while car 0 always uses the player's chosen car.
				tmp2 = XML_DB.g_lis_Scene[sc_id].NPC_Car.Split( '_');				
				if(ii==0)
				{tracksel = XML_DB.g_nCarSel;
				}else{
				ins = tmp2[ii-1];
				isn = int.Parse(ins);
				
				// Mode 3 ignores the list and uses the scene index plus 1, clamped to the last
				// car: scene 4 with five cars in the table gives min(5, 4) = 4.
				if(XML_DB.g_GV_GameMode == 3)
				{
					isn = gDat_Battle.g_s_nSceneID + 1;
					if(isn >= XML_DB.g_lis_Car.Count)
					{isn = XML_DB.g_lis_Car.Count - 1;}
				}
				
				tracksel = isn;}
				
				// tracksel indexes g_lis_Car for the prefab name here and again below for the
				// armor and control stats.
				var prefab = Resources.Load("PreFab/"+XML_DB.g_lis_Car[tracksel].PreFabName, typeof(GameObject)) as GameObject;	
				gobjs_Car[ii] = Instantiate(prefab, ddst, ddq) as GameObject;
				// Instantiate names the copy "<prefab>(Clone)", and the appended "ID<n>_" makes
				// each slot's name distinct, e.g. "...(Clone)ID2_".
				gobjs_Car[ii].name = gobjs_Car[ii].name + "ID" + ii.ToString()+"_";

				int	aa_0 = 0;
				// The controller is stored in g_list_scp_Player at the same index as its
				// GameObject in gobjs_Car.
				CarAI_CKIT	code_temp = gobjs_Car[ii].GetComponent<CarAI_CKIT>();
				g_list_scp_Player[ii] = code_temp;
				code_temp.Set_Init_Rot(car.transform.eulerAngles.y);
				code_temp.g_n_Car_Sel = tracksel;
				code_temp.nLine = ii;
				// Every car starts without player control; only car 0 can receive it further down.
				code_temp.g_bPlayerControl = false;//just in sec , player gui up
				
				code_temp.g_nSet_SW_Snd = XML_DB.g_nSet_SW_Snd;
				code_temp.g_nSet_SW_Vibra = XML_DB.g_nSet_SW_Vibra;
				code_temp.SetCarKit_Sound_Flag(XML_DB.g_nSet_SW_Snd);
				
				// Mode 1 starts at 3 laps and maps tracks 0–1 to 1 lap, 2–4 to 2 and 5–7 to 3,
				// leaving 3 for higher tracks. Mode 2 uses 100 laps and mode 3 uses 6, and auto
				// run overrides every one of these with 1.
				if(XML_DB.g_GV_GameMode == 1)
				{
					code_temp.g_nRace_TotalCircle = 3;
					switch(XML_DB.g_nTrackSel)
					{
						case 0:code_temp.g_nRace_TotalCircle = 1;break;
						case 1:code_temp.g_nRace_TotalCircle = 1;break;
						case 2:code_temp.g_nRace_TotalCircle = 2;break;
						case 3:code_temp.g_nRace_TotalCircle = 2;break;
						case 4:code_temp.g_nRace_TotalCircle = 2;break;
						case 5:code_temp.g_nRace_TotalCircle = 3;break;
						case 6:code_temp.g_nRace_TotalCircle = 3;break;
						case 7:code_temp.g_nRace_TotalCircle = 3;break;
					}
				}
				else
					if(XML_DB.g_GV_GameMode == 2)
				{
					code_temp.g_nRace_TotalCircle = 100;//with no finish goal
				}
				else
					if(XML_DB.g_GV_GameMode == 3)
				{
					code_temp.g_nRace_TotalCircle = 6;
				}
				
				if(g_b_AutoRun == true)
				{
					code_temp.g_nRace_TotalCircle = 1;
				}
				
				
				// Armor defence and starting body health take the same nArmor value from the car
				// table.
				code_temp.g_nArmorDefend = XML_DB.g_lis_Car[tracksel].nArmor;
				code_temp.g_nBodyHealth = XML_DB.g_lis_Car[tracksel].nArmor;
				
				if(ii==0)
				{			
					g_scpt_PlayerAI = code_temp;
					// WeaponRot2View reads g_nSet_View here, before the player branch further down
					// resets that setting to 0.
					if(XML_DB.g_nTrackSel >= 16)
					{
						code_temp.WeaponRot2View(XML_DB.g_nSet_View);
					}
					
					code_temp.g_nSet_Accelero_Axis_Swap = XML_DB.g_nSet_Accelero_Axis_Swap;
					code_temp.g_PlayerControlType = XML_DB.g_nSet_Ctrl;
					// The player's colour, part levels and weapon levels all come from the saved
					// record of the selected car, lis_CarData[g_nCarSel].
					code_temp.g_n_CS0_Color = XML_DB.lis_CarData[XML_DB.g_nCarSel].nColor;
					code_temp.g_n_CS1_Engine = XML_DB.lis_CarData[XML_DB.g_nCarSel].nL_Engine;
					code_temp.g_n_CS2_Turbo = XML_DB.lis_CarData[XML_DB.g_nCarSel].nL_Turbo;
					code_temp.g_n_CS3_Gear = XML_DB.lis_CarData[XML_DB.g_nCarSel].nL_Gears;
					code_temp.g_n_CS4_Wheel = XML_DB.lis_CarData[XML_DB.g_nCarSel].nL_Wheels;
					code_temp.g_n_CS5_brake = XML_DB.lis_CarData[XML_DB.g_nCarSel].nL_Brake;
					code_temp.g_n_CS6_susp = XML_DB.lis_CarData[XML_DB.g_nCarSel].nL_Susp;
					code_temp.g_n_CS6_shield = XML_DB.lis_CarData[XML_DB.g_nCarSel].nL_Shield;
					code_temp.g_nWD_L_Launcher = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Launcher;
					code_temp.g_nWD_L_Rocket_SRKM_Ground = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_SRKM_Ground;
					code_temp.g_nWD_L_Rocket_SRKM_Sky = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_SRKM_Sky;
					code_temp.g_nWD_L_Rocket_LRKM_Ground = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_LRKM_Ground;
					code_temp.g_nWD_L_Rocket_LRKM_Sky = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_LRKM_Sky;
					code_temp.g_nWD_L_Rocket_AntiM_Ground = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_AntiM_Ground;
					code_temp.g_nWD_L_Rocket_AntiM_Sky = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_AntiM_Sky;
					code_temp.g_nWD_L_Gun = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Gun;
					code_temp.g_nWD_L_Mine = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Mine;
					
					// Sensitivity steps 0–4 map to 0.5–1.5 in steps of 0.25; any other value
					// leaves g_f_Sensitive as the component already had it.
					switch(XML_DB.g_nRec_Sensitive)
					{
						case 0:code_temp.g_f_Sensitive = 0.5f;break;
						case 1:code_temp.g_f_Sensitive = 0.75f;break;
						case 2:code_temp.g_f_Sensitive = 1.0f;break;
						case 3:code_temp.g_f_Sensitive = 1.25f;break;
						case 4:code_temp.g_f_Sensitive = 1.5f;break;
					}
				
				}else
				{
					// The integer overload of Random.Range excludes its maximum, so the colour is
					// 0–3, and the clamp keeps it in that range.
					aa_0 = Mathf.FloorToInt(Random.Range(0,4));if(aa_0 >= 4){aa_0 = 3;}
					code_temp.g_n_CS0_Color = aa_0;
					
					int	aa_20 = 0;int	aa_21 = 0;
					
					// The opponent engine level is drawn from max(player engine − 2, 0) up to, but
					// not including, min(g_nCarSel + 4, g_nTrackSel). Example: player engine 3,
					// car 2 and track 5 give bounds 1 and 5, so the level is 1–4.
					aa_21 = XML_DB.g_nCarSel + 4 ;
					if(aa_21 > XML_DB.g_nTrackSel)
					{
					aa_21 = XML_DB.g_nTrackSel ;	
					}
					
					aa_20 = XML_DB.lis_CarData[XML_DB.g_nCarSel].nL_Engine - 2 ;
					if(aa_20 < 0){aa_20 = 0;}
					
					code_temp.g_n_CS1_Engine = Mathf.FloorToInt(Random.Range(aa_20,aa_21));
					
					// Every other part and weapon level is drawn from 0 up to, but not including,
					// the size XML_DB reports for that part index or for that weapon group and
					// item.
					aa_20 = 0;
					aa_21 = XML_DB.Get_Max_CarDetail_Parts(2);
					code_temp.g_n_CS2_Turbo = Mathf.FloorToInt(Random.Range(aa_20,aa_21));
					
					aa_21 = XML_DB.Get_Max_CarDetail_Parts(3);
					code_temp.g_n_CS3_Gear = Mathf.FloorToInt(Random.Range(aa_20,aa_21));					
					
					aa_21 = XML_DB.Get_Max_CarDetail_Parts(4);
					code_temp.g_n_CS4_Wheel = Mathf.FloorToInt(Random.Range(aa_20,aa_21));
					
					aa_21 = XML_DB.Get_Max_CarDetail_Parts(5);
					code_temp.g_n_CS5_brake = Mathf.FloorToInt(Random.Range(aa_20,aa_21));
					
					aa_21 = XML_DB.Get_Max_CarDetail_Parts(6);
					code_temp.g_n_CS6_susp =  Mathf.FloorToInt(Random.Range(aa_20,aa_21));
					
					aa_21 = XML_DB.Get_Max_CarDetail_Parts(8);
					code_temp.g_n_CS6_shield = Mathf.FloorToInt(Random.Range(aa_20,aa_21));
					
					aa_21 = XML_DB.Get_WeaponDetail_Item_Size(0,0);
					code_temp.g_nWD_L_Launcher = Mathf.FloorToInt(Random.Range(aa_20,aa_21));
					
					aa_21 = XML_DB.Get_WeaponDetail_Item_Size(1,0);
					code_temp.g_nWD_L_Rocket_SRKM_Ground = Mathf.FloorToInt(Random.Range(aa_20,aa_21));
					
					aa_21 = XML_DB.Get_WeaponDetail_Item_Size(1,1);
					code_temp.g_nWD_L_Rocket_SRKM_Sky = Mathf.FloorToInt(Random.Range(aa_20,aa_21));
					
					aa_21 = XML_DB.Get_WeaponDetail_Item_Size(1,2);
					code_temp.g_nWD_L_Rocket_LRKM_Ground = Mathf.FloorToInt(Random.Range(aa_20,aa_21));
					
					aa_21 = XML_DB.Get_WeaponDetail_Item_Size(1,3);
					code_temp.g_nWD_L_Rocket_LRKM_Sky = Mathf.FloorToInt(Random.Range(aa_20,aa_21));
					
					aa_21 = XML_DB.Get_WeaponDetail_Item_Size(1,4);
					code_temp.g_nWD_L_Rocket_AntiM_Ground = Mathf.FloorToInt(Random.Range(aa_20,aa_21));
					
					aa_21 = XML_DB.Get_WeaponDetail_Item_Size(1,5);
					code_temp.g_nWD_L_Rocket_AntiM_Sky = Mathf.FloorToInt(Random.Range(aa_20,aa_21));
					
					aa_21 = XML_DB.Get_WeaponDetail_Item_Size(2,0);
					code_temp.g_nWD_L_Gun = Mathf.FloorToInt(Random.Range(aa_20,aa_21));
					aa_21 = XML_DB.Get_WeaponDetail_Item_Size(3,0);
					code_temp.g_nWD_L_Mine = Mathf.FloorToInt(Random.Range(aa_20,aa_21));
					
				}
				
				// On both branches this is called only after every colour, part and weapon level
				// is set, so it sees the final values; g_nArmor and g_nControl are written after
				// this call.
				code_temp.Update_Inside_Property();
				
				code_temp.g_nArmor = XML_DB.g_lis_Car[tracksel].Acc;
				code_temp.g_nControl = XML_DB.g_lis_Car[tracksel].Control;
				
				// These stocks are what opponents keep; car 0 gets its saved stocks further down,
				// replacing these.
				code_temp.g_nItem_Gun = 10000;
				code_temp.g_nItem_Speed = 1000;
				code_temp.g_nItem_Missile = 1000;
				code_temp.g_nItem_Mine = 1000;
					
				code_temp.g_nItem_Missile_SRAM_S = 1000;
				code_temp.g_nItem_Missile_LRCM_G = 1000;
				code_temp.g_nItem_Missile_LRCM_S = 1000;
				code_temp.g_nItem_Missile_AMM_G = 1000;
				code_temp.g_nItem_Missile_AMM_S = 1000;
				code_temp.g_nItem_Gun_S = 1000;
					
				code_temp.g_fRaceTrackLineID = 0.0f;
				
				code_temp.g_nGameMode = XML_DB.g_GV_GameMode;
				
				// Every car starts with 500 life, the same value InitG puts on the mode 2 life
				// bar.
				code_temp.g_nLife = 500;
				
				// Car_LineID holds one underscore-separated entry per car, car 0 included, so it
				// needs at least g_nTotalCar entries; float.Parse throws on an entry that is not a
				// number.
				tmp3 = XML_DB.g_lis_Scene[sc_id].Car_LineID.Split( '_');
				ins = tmp3[ii];
				
				if(ii > 0)
				{
				isn = int.Parse(ins);

					// For an opponent, the entry times 1.5 becomes the lane value (for example,
					// "2" gives 3.0), and Init_Set_TargetPos runs only after that value is set.
					code_temp.g_fRaceTrackLineID = float.Parse(tmp3[ii]) * 1.5f;

					code_temp.Init_Set_TargetPos();
				}else{
					// For the player, the first entry times 1.5 sets the auto-slip driving range
					// instead of a lane.
					code_temp.g_f_AutoSlip_DrivingRange = float.Parse(tmp3[0]) * 1.5f;
				}
				
				if(ii==0)
				{
					
					code_temp.g_nItem_Gun = XML_DB.g_nRec_Item_Gun_G;
					code_temp.g_nItem_Speed = XML_DB.g_nRec_Item_Speed;
					code_temp.g_nItem_Missile = XML_DB.g_nRec_Item_Missile_SRAM_G;
					code_temp.g_nItem_Mine = XML_DB.g_nRec_Item_Mine;
					
					code_temp.g_nItem_Missile_SRAM_S = XML_DB.g_nRec_Item_Missile_SRAM_S;
					code_temp.g_nItem_Missile_LRCM_G = XML_DB.g_nRec_Item_Missile_LRCM_G;
					code_temp.g_nItem_Missile_LRCM_S = XML_DB.g_nRec_Item_Missile_LRCM_S;
					code_temp.g_nItem_Missile_AMM_G = XML_DB.g_nRec_Item_Missile_AMM_G;
					code_temp.g_nItem_Missile_AMM_S = XML_DB.g_nRec_Item_Missile_AMM_S;
					code_temp.g_nItem_Gun_S = XML_DB.g_nRec_Item_Gun_S;
			
					// The anti slip-out direction comes from the current scene row.
					code_temp.g_n_AnitSlipOut = XML_DB.g_nAntiSO;
					code_temp.g_nAntiSODir = XML_DB.g_lis_Scene[log_id].AntiSODir;

					// Under auto run the player car stays under AI control; otherwise the player
					// takes control here.
					if(g_b_AutoRun == true)
					{
						code_temp.g_bPlayerControl = false;
					}else{
						code_temp.g_bPlayerControl = true;
					}
					
					code_temp.g_PlayerControlType = XML_DB.g_nSet_Ctrl;
					
					// The main camera must carry a camfollow component, which is pointed at car 0.
					camfollow c = Camera.main.GetComponent(typeof(camfollow)) as camfollow;
					c.target=gobjs_Car[0].transform;
					
					// The view setting is reset after WeaponRot2View has used it, so later reads
					// of XML_DB.g_nSet_View see 0.
					XML_DB.g_nSet_View = 0;
				}
								
			}//car for loop
		}
		

		// Runs after every car is configured, in every case except the early mode return at the
		// top.
		Check_Missile_Trigger_allow();
		
	}//create end

	/// <summary>
	/// An element's list index follows the add order, not the number in its name: label29 lands at
	/// index 27 after label1–label27, and button29 lands at index 22 after button1–button22. The
	/// lists are not cleared here, so a second call appends a second copy of every element.
	/// </summary>
	void	Add_LabBtn_To_Bank(){
		g_lis_igui_lbl.Add(label1);
		g_lis_igui_lbl.Add(label2);
		g_lis_igui_lbl.Add(label3);
		g_lis_igui_lbl.Add(label4);
		g_lis_igui_lbl.Add(label5);
		g_lis_igui_lbl.Add(label6);
		g_lis_igui_lbl.Add(label7);
		g_lis_igui_lbl.Add(label8);
		g_lis_igui_lbl.Add(label9);
		g_lis_igui_lbl.Add(label10);
		g_lis_igui_lbl.Add(label11);
		g_lis_igui_lbl.Add(label12);
		g_lis_igui_lbl.Add(label13);
		g_lis_igui_lbl.Add(label14);
		g_lis_igui_lbl.Add(label15);
		g_lis_igui_lbl.Add(label16);
		g_lis_igui_lbl.Add(label17);
		g_lis_igui_lbl.Add(label18);
		g_lis_igui_lbl.Add(label19);
		g_lis_igui_lbl.Add(label20);
		g_lis_igui_lbl.Add(label21);
		g_lis_igui_lbl.Add(label22);
		g_lis_igui_lbl.Add(label23);
		g_lis_igui_lbl.Add(label24);
		g_lis_igui_lbl.Add(label25);
		g_lis_igui_lbl.Add(label26);
		g_lis_igui_lbl.Add(label27);
		        
		g_lis_igui_lbl.Add(label29);
		g_lis_igui_lbl.Add(label30);
		g_lis_igui_lbl.Add(label31);
		g_lis_igui_lbl.Add(label32);

		g_lis_igui_lbl.Add(label51);
		g_lis_igui_lbl.Add(label52);
		g_lis_igui_lbl.Add(label53);
		g_lis_igui_lbl.Add(label54);
		g_lis_igui_lbl.Add(label55);
		g_lis_igui_lbl.Add(label56);

		g_lis_igui_lbl.Add(label57);
		g_lis_igui_lbl.Add(label58);
		g_lis_igui_lbl.Add(label59);
		g_lis_igui_lbl.Add(label60);
		g_lis_igui_lbl.Add(label61);
		g_lis_igui_lbl.Add(label62);
		g_lis_igui_lbl.Add(label64);

		g_lis_igui_lbl.Add(label65);
		g_lis_igui_lbl.Add(label66);
		g_lis_igui_lbl.Add(label67);
		g_lis_igui_lbl.Add(label68);
		g_lis_igui_lbl.Add(label69);
		g_lis_igui_lbl.Add(label70);
		g_lis_igui_lbl.Add(label71);
		g_lis_igui_lbl.Add(label72);
		g_lis_igui_lbl.Add(label73);
		        
		g_lis_igui_lbl.Add(label74);
		g_lis_igui_lbl.Add(label75);
		g_lis_igui_lbl.Add(label76);
		g_lis_igui_lbl.Add(label77);
		g_lis_igui_lbl.Add(label78);
		g_lis_igui_lbl.Add(label79);
		g_lis_igui_lbl.Add(label80);
		g_lis_igui_lbl.Add(label81);

		g_lis_igui_lbl.Add(label83);
		g_lis_igui_lbl.Add(label84);
		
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
		g_lis_igui_btn.Add(button29);
		g_lis_igui_btn.Add(button30);
		
		g_lis_igui_btn.Add(button32);
		g_lis_igui_btn.Add(button33);
		g_lis_igui_btn.Add(button34);
		g_lis_igui_btn.Add(button35);
		g_lis_igui_btn.Add(button36);
		g_lis_igui_btn.Add(button37);
				
		g_lis_igui_btn.Add(button38);
		g_lis_igui_btn.Add(button39);
		g_lis_igui_btn.Add(button40);
		g_lis_igui_btn.Add(button41);
		g_lis_igui_btn.Add(button42);
		g_lis_igui_btn.Add(button43);
		g_lis_igui_btn.Add(button44);
		
		
	}

	/// <summary>
	/// Loads the language text first, then sets the HUD from the saved settings in XML_DB:
	/// mode-specific images, view icons, item counts and the two seven-slot arrays that Create_Cars
	/// fills.
	/// </summary>
	void	InitG(){
		//READ XML DB	
		XML_LOAD_Lang_all();
		
		g_str_Lang = XML_DB.g_str_Lang;
		
		print("===========");
		print(g_str_Lang);
		
		print("game mode   " + XML_DB.g_GV_GameMode);
		
		// button44's caption uses variant 1 when the control setting is 1, and variant 0 for any
		// other value.
		if(XML_DB.g_nSet_Ctrl==1)
		{
			button44.label.text = XML_Get_ITEM_Text("button44",1);
		}else{
			button44.label.text = XML_Get_ITEM_Text("button44",0);
		}
		
		Touch_Disp_Update();
		
		// Mode 2 switches the HUD titles to life and score, shows the life bar at 500, and hides
		// label1 and images 16–21. Mode 3 hides images 17–21 and shows a distance title.
		if(XML_DB.g_GV_GameMode == 2)
		{
			image22.image = Resources.Load("game/TEXT_Life") as Texture;
			image23.image = Resources.Load("game/TEXT_Score") as Texture;
			
			progressBar1.setEnabled(true);
			progressBar1.value = 500.0f;
			
			label1.setEnabled(false);
			
			image16.setEnabled(false);
			image17.setEnabled(false);
			image18.setEnabled(false);
			image19.setEnabled(false);
			image20.setEnabled(false);
			image21.setEnabled(false);
			
		}else	
			if(XML_DB.g_GV_GameMode == 3)
		{
			image17.setEnabled(false);
			image18.setEnabled(false);
			image19.setEnabled(false);
			image20.setEnabled(false);
			image21.setEnabled(false);
			
			image23.image = Resources.Load("game/TEXT_Distance") as Texture;
		}else
		if(XML_DB.g_GV_GameMode == 15 || XML_DB.g_GV_GameMode == 20 || XML_DB.g_GV_GameMode == 25)
		{
			//view turn off button
			
			button4.setEnabled(false);
			// In modes 15, 20 and 25 both view buttons are switched off.
			button14.setEnabled(false);
		}
		
		// Settings below 10 highlight the first-person icon image3 and dim image44, while 10 and
		// above do the reverse. The last digit picks the texture set: 0 or 10 loads set 3, 1 or 11
		// loads set 1, and 2 or 12 loads set 2. Any other value keeps the current textures.
		if(XML_DB.g_nSet_View < 10)//FPV
		{
			image3.opacity = 1.0f;//fpv
			image44.opacity = 0.5f;//tpv
			
			image3.setScale(1.0f);
			image44.setScale(0.8f);
			//check swap
			if(XML_DB.g_nSet_View == 0)
			{
				
				image3.image = Resources.Load("game/view_front_3") as Texture;
				image44.image = Resources.Load("game/view_rear_3") as Texture;
			}else
			if(XML_DB.g_nSet_View == 1)
			{
				
				image3.image = Resources.Load("game/view_front_1") as Texture;
				image44.image = Resources.Load("game/view_rear_1") as Texture;
			}else
			if(XML_DB.g_nSet_View == 2)
			{
				
				image3.image = Resources.Load("game/view_front_2") as Texture;
				image44.image = Resources.Load("game/view_rear_2") as Texture;
			}
		}else
		{
			image3.opacity = 0.5f;
			image44.opacity = 1.0f;
			
			image3.setScale(0.8f);
			image44.setScale(1.0f);
			
			if(XML_DB.g_nSet_View == 10)
			{
				
				image3.image = Resources.Load("game/view_front_3") as Texture;
				image44.image = Resources.Load("game/view_rear_3") as Texture;
			}else
			if(XML_DB.g_nSet_View == 11)
			{
				
				image3.image = Resources.Load("game/view_front_1") as Texture;
				image44.image = Resources.Load("game/view_rear_1") as Texture;
			}else
			if(XML_DB.g_nSet_View == 12)
			{
				
				image3.image = Resources.Load("game/view_front_2") as Texture;
				image44.image = Resources.Load("game/view_rear_2") as Texture;
			}
			
		}

		
		// Caps the frame rate at 30.
		Application.targetFrameRate = 30;
			
		float sc_rate = Screen.width / 800;
		float sc_h = 90 * Screen.width / 800;
		
		// Labels 1–12 end up at scale 1.
		sc_rate = 1;
		label1.setScale(sc_rate);		
		label2.setScale(sc_rate);
		label3.setScale(sc_rate);
		label4.setScale(sc_rate);
		label5.setScale(sc_rate);
		label6.setScale(sc_rate);
		label7.setScale(sc_rate);
		label8.setScale(sc_rate);
		label9.setScale(sc_rate);
		label10.setScale(sc_rate);
		label11.setScale(sc_rate);		
		label12.setScale(sc_rate);
		
		// Seven slots bound the car count. Create_Cars writes into these arrays by slot index, so
		// InitG must run first and g_nTotalCar must stay at or below 7.
		gobjs_Car = new GameObject[7];
		g_list_scp_Player = new CarAI_CKIT[7];
		
		// The item buttons show the saved stocks that Create_Cars gives car 0. button26 shows the
		// LRCM ground count and button25 the sky count, and button28 and button27 are paired the
		// same way for AMM.
		button10.label.text = XML_DB.g_nRec_Item_Speed.ToString();
		button11.label.text = XML_DB.g_nRec_Item_Gun_G.ToString();
		button12.label.text = XML_DB.g_nRec_Item_Missile_SRAM_G.ToString();
		button13.label.text = XML_DB.g_nRec_Item_Mine.ToString();
		
		button23.label.text = XML_DB.g_nRec_Item_Gun_S.ToString();
		button24.label.text = XML_DB.g_nRec_Item_Missile_SRAM_S.ToString();
		button26.label.text = XML_DB.g_nRec_Item_Missile_LRCM_G.ToString();
		button25.label.text = XML_DB.g_nRec_Item_Missile_LRCM_S.ToString();
		button28.label.text = XML_DB.g_nRec_Item_Missile_AMM_G.ToString();
		button27.label.text = XML_DB.g_nRec_Item_Missile_AMM_S.ToString();
		
		Language_Update();
				
		Update_Direct_Button_Change();
		Update_Direct_Label_Change();
		
		// The anti slip-out icon is green only when the setting is exactly 1.
		if(XML_DB.g_nAntiSO ==1)
		{
			image29.image = Resources.Load("game/antislipout_green") as Texture;
		}else{
			image29.image = Resources.Load("game/antislipout_grey") as Texture;
		}
		
		// Modes 1 and 2 set label18 to variants 0 and 1 of "LB_T_18", while mode 3 writes variant
		// 2 into label17; other modes change neither label.
		if(XML_DB.g_GV_GameMode == 1)
		{
				label18.label.text = XML_Get_ITEM_Text("LB_T_18",0);
		}else
		if(XML_DB.g_GV_GameMode == 2)
		{
				label18.label.text = XML_Get_ITEM_Text("LB_T_18",1);
		}else
		if(XML_DB.g_GV_GameMode == 3)
		{
				label17.label.text = XML_Get_ITEM_Text("LB_T_18",2);
		}
		
		g_n_Facebook_Stage = 0;
		
		button16.label.text = XML_Get_ITEM_Text("button16",0);
		button18.label.text = XML_Get_ITEM_Text("button18",0);
		
		// The sensitivity and axis-swap captions use the setting value itself as the variant
		// index.
		button20.label.text = XML_Get_ITEM_Text("button20",XML_DB.g_nRec_Sensitive);
		
		button22.label.text = XML_Get_ITEM_Text("button22",XML_DB.g_nSet_Accelero_Axis_Swap);
		
		// The battle counter rises on every call to InitG.
		XML_DB.g_n_BattleCount++;
		
		// Mode 10 starts the countdown at stage 20.
		if(XML_DB.g_GV_GameMode == 10)
		{
			g_nBattleStartCountDownStage = 20;
		}
		
		//ADVANCE
		label62.label.text = XML_Get_ITEM_Text("label62",0) + " : " +  (gDat_Battle.g_s_nSceneID+1).ToString();
		// label62 shows the scene number counting from 1, so scene index 0 reads "... : 1"; scene
		// indices of 16 and above also show image53.
		label62.setEnabled(true);
		if(gDat_Battle.g_s_nSceneID >= 16)
		{
			image53.setEnabled(true);
		}
		
		g_nSel_PlatformID = XML_DB.g_nSel_PlatformID;
	}//init g end
}
