/*
 * Loads the game's fixed data tables (cars, items, scenes, part and weapon details, achievements,
 * sounds) into static lists once, holds the whole player profile in static fields, and turns that
 * profile into a '#'-separated string and back. Start must run before any static helper, because
 * every list stays null until then. The string table from GameBase.bytes must also load before
 * anything else, since its entries act as save keys, form field names, URLs and reply markers.
 * Static code cannot start coroutines, so it only raises flags such as g_b_ReqUploadData.
 * LateUpdate turns each raised flag into one save or web request on the next frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Security.Cryptography;
using CodeStage.AntiCheat.ObscuredTypes;
using iGUI;
using System.Text;

/// <summary>
/// Most state is static, so other scripts read and change it without a reference to this component.
/// The single instance in the scene is still needed to run Start, LateUpdate and the coroutines.
/// </summary>
public class XML_DB : MonoBehaviour {

	// Part types of g_lis_cardetail (nT) and the garage tabs.
	public enum SAMPLE_WEAP { ITEM_CAR_ENGINE = 1, ITEM_CAR_TURBO = 2, ITEM_CAR_GEAR = 3, ITEM_CAR_WHEEL = 4, ITEM_CAR_BRAKE = 5, ITEM_CAR_SUSP = 6, ITEM_CAR_COLOR = 7, ITEM_CAR_SHIELD = 8 }
	// Indexes into g_lis_BaseValue_S: ValueN is N.
	public enum cs_s { Value66 = 66, Value69 = 69, Value149 = 149, Value150 = 150, Value151 = 151, Value153 = 153, Value167 = 167 }
	// Values of g_nSel_PlatformID (0 google, 2 ios, 4 amazon).
	public enum DB_PlatformID { DB_PLATFORM_PLAY = 0, DB_PLATFORM_IOS_SMARTPHONE = 2, DB_PLATFORM_IOS_TABLET = 4 }

	/// <summary>
	/// Name of the XML file under Resources/xml that Create_List_snd reads. The position of each
	/// SND entry in that file becomes its sound ID for SndEffect_Play.
	/// </summary>
	public string g_snd_table_name = "SND_World";
	public static Texture2D g_tex2d_profile = null;
	/// <summary>
	/// Must be assigned before Start runs. Create_List_snd reads its transform for every
	/// AudioSource it adds, so a null reference throws during loading.
	/// </summary>
	public GameObject g_obj_camera = null;

	/// <summary>
	/// Filled once from dat_achievement. Each entry's nType0/nType1 pair identifies an achievement,
	/// and nP0 is the threshold used by ACH_Trigger_ByValue.
	/// </summary>
	public static List<cls_AchieveSource> g_lis_AchieveSource = null;
	public static List<cls_AchieveResult> g_lis_AchieveResult = null;
	/// <summary>
	/// Built by InitSize with one entry per source entry and nPass -1. Server replies and the
	/// ACH_Trigger methods update it or append to it.
	/// </summary>
	public static List<cls_AchieveResult> g_lis_AchieveResult_User = null;
	/// <summary>
	/// Rebuilt from the server by Get_Achieve_Friends. g_lis_AchieveResult is then replaced with a
	/// copy of it, so g_lis_AchieveResult mirrors whichever fetch finished last.
	/// </summary>
	public static List<cls_AchieveResult> g_lis_AchieveResult_Friend = null;

	/// <summary>
	/// Per-player scene progress, one entry per g_lis_Scene row. Created in Start and stored in the
	/// profile string as key 1000 records.
	/// </summary>
	public static List<clsSceneData> lis_SceneData = null;
	/// <summary>
	/// Per-player car progress, one entry per g_lis_Car row. Created in Start and stored in the
	/// profile string as key 1001 records.
	/// </summary>
	public static List<clsCarData> lis_CarData = null;

	/// <summary>
	/// Integers from GameBase.bytes tag TBV. Indexes 0 to 4 give the starting money and item
	/// counts, so the file needs at least five values.
	/// </summary>
	public static List<clsBaseIntValue> g_lis_BaseValue_I = null;
	/// <summary>
	/// Strings from GameBase.bytes tag TBT. Code throughout reads them by fixed index as save keys,
	/// form field names, URLs and reply markers, so reordering that file changes all of these at
	/// once.
	/// </summary>
	public static List<clsBaseStringValue> g_lis_BaseValue_S = null;
	/// <summary>
	/// One AudioSource per SND entry, in file order. Rebuilt by Create_List_snd on every Start.
	/// </summary>
	public static List<AudioSource> g_audio = null;
	/// <summary>
	/// Cleared and refilled each time Get_Friends_Info gets a valid reply. The per-friend online
	/// time and unread count are filled in later by other coroutines.
	/// </summary>
	public static List<clsFriendData> g_lis_FriendData = null;


	public static int g_n_DisableSSRecord = 0;
	/// <summary>
	/// Set true at the end of Data_Int_set_To. Nothing in this class clears it; that is left to the
	/// code that reads it.
	/// </summary>
	public static bool g_b_req_Refresh_Car_look = false;

	/// <summary>
	/// Car table from tlb_cars.xml. lis_CarData is built parallel to it, index for index.
	/// </summary>
	public static List<clsCars> g_lis_Car = null;
	public static List<clsItem> g_lis_Item = null;
	public static List<clsScene> g_lis_Scene = null;
	/// <summary>
	/// Part rows from car_detail.xml, searched linearly by type and level.
	/// </summary>
	public static List<clsCarDetail> g_lis_cardetail = null;
	public static List<clsWeaponDetail> g_lis_WeaponDetail = null;
	/// <summary>
	/// Weapon purchases, one (car, nT0, nT1, nT2) tuple each. Stored in the profile string as key
	/// 1002 records and cleared only by Data_Reset_BeforeLogin.
	/// </summary>
	public static List<clsWeaponDetail_Buy> g_lis_WeaponDetail_Buy = null;

	/// <summary>
	/// The achievement counters that follow are stored in the profile string under keys 79 to 94.
	/// </summary>
	public static int g_n_disable_addcoins = 1;
	public static int g_n_ach_coins50k = 0;
	public static int g_n_ach_coins125k = 0;
	public static int g_n_ach_coins300k = 0;
	public static int g_n_ach_coins800k = 0;
	public static int g_n_ach_coins1500k = 0;
	public static int g_n_ach_coins6000k = 0;

	public static int g_n_LoadPicFromServer = 0;

	public static int g_n_ach_packageA = 0;
	public static int g_n_ach_packageB = 0;
	public static int g_n_ach_packageC = 0;

	/// <summary>
	/// Post_UpdateTime adds 5 for each valid reply. Dividing by 3600 gives the hour count passed to
	/// achievement type 15.
	/// </summary>
	public static long g_l_ach_OnlineSec = 0;

	public static int g_n_ach_Win_SP_Standard = 0;
	public static int g_n_ach_Win_SP_Survial = 0;
	public static int g_n_ach_Win_SP_Chase = 0;

	public static int g_n_ach_Win_MP_BT = 0;
	public static int g_n_ach_Win_MP_WIFI = 0;
	public static int g_n_ach_Win_MP_ONLINE= 0;

	/// <summary>
	/// Small stage machine. Other code sets it to 1 to ask for a fetch; LateUpdate moves it to 2
	/// and starts the coroutine, which sets 3 when it finishes. The value 2 keeps a second fetch
	/// from starting while one is running.
	/// </summary>
	public static int g_n_Stage_Get_Achieve_User = 0;
	public static int g_n_Stage_Get_Achieve_Friend = 0;

	/// <summary>
	/// Single pending-upload slot; the three fields below hold its parameters. LateUpdate posts it
	/// and clears the flag, and ACH_Trigger_ByValue queues nothing while it is set.
	/// </summary>
	public static bool g_b_Ach_ReqUpload = false;
	public static int g_n_Ach_UL_P0 = 0;
	public static int g_n_Ach_UL_P1 = 0;
	public static int g_n_Ach_UL_P2 = 0;

	/// <summary>
	/// Index into g_lis_AchieveSource of the achievement ACH_Trigger last matched. -1 until the
	/// first match.
	/// </summary>
	public static int g_n_Ach_Get = -1;

	/// <summary>
	/// Stored in the profile string as floats under keys 95 to 97. They are written with ToString
	/// and read with float.Parse, both using the current culture.
	/// </summary>
	public static float g_f_extraQtyRate = 1.0f;
	public static float g_f_extraQtyTimeStamp = 0.0f;
	public static float g_f_extraQtyTimeHour = 0.0f;

	public static int g_n_Ss_SliencePostLevel = 0;

	/// <summary>
	/// Event counts copied from each Post_UpdateTime reply. The Checked fields below are not
	/// written in this class.
	/// </summary>
	public static int g_n_Ev_MsgUnread = 0;
	public static int g_n_Ev_Friend = 0;
	public static int g_n_Ev_Offline = 0;
	public static int g_n_Ev_Sys = 0;

	public static int g_n_Ev_MsgUnreadChecked = 0;
	public static int g_n_Ev_FriendChecked = 0;
	public static int g_n_Ev_OfflineChecked = 0;
	public static int g_n_Ev_SysChecked = 0;

	public static int g_n_GetGoldTime = 30;
	public static int g_n_Init_Get_Achieve = 0;

	public static string g_str_OnlineRoom_Header = "ACAROL";
	public static string g_str_PlatformType = "google";
	public static int g_n_OnlineRoomType = 0;
	/// <summary>
	/// Grows only on frames that send a periodic update, by that frame's deltaTime. Reset to 0 when
	/// a valid reply arrives.
	/// </summary>
	public static float g_f_Time2ReceiveUpdate = 0.0f;

	public static bool g_bMod_Up = false;
	public static int g_nMod = 0;
	/// <summary>
	/// False while Start is running and true once it has finished, including the per-instance steps
	/// after the one-time load.
	/// </summary>
	public static bool g_bLoad_Done = false;
	public static string g_strFBUserID = string.Empty;


	public static string g_str_Lang = "ENG";
	public static int g_n_LastOnlineDate = 0;
	public static int g_n_LastRewardDate = 0;
	public static int g_n_Acc_OnlineDay = 0;


	/// <summary>
	/// Server day number from reply field Pxy8. Compared with g_n_LastOnlineDate to count
	/// consecutive online days.
	/// </summary>
	public static int g_nYDay = 0;
	public static string g_str_Profile_ServerLocation = string.Empty;
	/// <summary>
	/// Data_Int_set_To clears it whenever a profile string is applied. Both reset methods set it
	/// back to true.
	/// </summary>
	public static bool g_b_req_lang_sel = true;

	/// <summary>
	/// Checksum over money, ad clicks and shares. Value_Change refuses any change unless this
	/// matches the recomputed hash, so it must be updated whenever those three values change.
	/// </summary>
	public static ObscuredString g_obs_str_Hash = "none";

	public static int g_n_ServeIsLive = 0;
	public static int g_n_LocalNetReady = 0;
	public static int g_n_LogonType = 0;
	public static string g_strWIFI_IP_Join = string.Empty;
	public static string g_str_OnlineRoomName = string.Empty;
	public static int g_nSet_SW_Snd = 1 ;

	public static bool g_b_Hide_FB_Button = false;
	public static bool g_b_Hide_Ranking = false;
	public static bool g_b_Hide_Game_FB = false;
	public static bool g_b_Hide_Game_IAP = false ;
	public static string g_str_TodayTime = string.Empty;
	public static int g_n_RankSelRange = 0;

	public static int g_n_GetIPRegion = 0;
	public static long g_l_Time2GetIPRegion = 0;

	public static bool g_b_ServerGameInit = false;

	public static bool g_b_FrontFB_Sharing = false;

	public static bool g_b_DailyRewardFirstTime = true;

	public static ObscuredString g_obs_str_GPGS_Cloud = (string.Empty);

	public static string g_str_Anon_Login = string.Empty;
	public static string g_str_Anon_Pass = string.Empty;

	public static string g_str_Dispname = string.Empty;
	public static string g_str_Logonname = string.Empty;
	public static string g_str_Password = string.Empty;
	public static string g_str_Email = string.Empty;
	public static int g_n_Simple_Logon = 0;
	public static bool g_b_newbie = false;


	public static int g_n_Stage_Game = 0;

	public static int g_Result_Score_Got = 0;

	public static string g_str_PlatformVer = string.Empty;
	public static string g_s_InstallVersion = "0.0.0";
	public static string g_s_SaveVersion = string.Empty;
	public static string g_str_ip = string.Empty;
	public static string g_str_region = string.Empty;

	public static string g_str_OnlineRoomPWD = "na";
	public static string g_str_ggs_Menu_Cur = string.Empty;


	public static ObscuredString g_strUDID = "none";

	public static int g_n_ImagePicker_SelectDone = 0;

	public static string g_msg = "none";

	public static int g_n_Offline_Total = 0;
	public static int g_n_Offline_Win = 0;
	public static int g_n_Offline_Lose = 0;

	public static int g_n_Online_Total = 0;
	public static int g_n_Online_Win = 0;
	public static int g_n_Online_Lose = 0;

	public static int g_nRec_Daily_Score_Online = 0;
	public static int g_nRec_Acc_Score_Online = 0;

	public static int g_nLogin_and_getdata_done = 0;
	public static bool  g_b_ReqUploadData = false;
	public static bool  g_b_ReqGetFriends = false;
	public static bool  g_b_ReqGetFriendOnlineTime = false;
	public static bool  g_b_ReqGetUnread = false;

	public static int g_n_FriendsUI_SelRegion = 0;
	public static int g_n_FriendsUI_SelType = 3;

	/// <summary>
	/// Value_Change checks the hash over this value. Assigning it directly without recomputing
	/// g_obs_str_Hash makes every later Value_Change call return false.
	/// </summary>
	public static ObscuredInt g_obs_nMoney=0;
	public static ObscuredInt g_nRec_Item_Gun_G=0;
	public static ObscuredInt g_nRec_Item_Speed=0;
	public static ObscuredInt g_nRec_Item_Missile_SRAM_G=0;
	public static ObscuredInt g_nRec_Item_Mine=0;
	public static ObscuredInt g_nRec_Item_Missile_SRAM_S=0;
	public static ObscuredInt g_nRec_Item_Missile_LRCM_G=0;
	public static ObscuredInt g_nRec_Item_Missile_LRCM_S=0;
	public static ObscuredInt g_nRec_Item_Missile_AMM_G=0;
	public static ObscuredInt g_nRec_Item_Missile_AMM_S=0; 
	public static ObscuredInt g_nRec_Item_Gun_S=0;

	/// <summary>
	/// The settings block that follows is stored under profile keys 12 to 18. The sound switch is
	/// stored separately under key 14.
	/// </summary>
	public static int g_nSet_View=0;
	public static int g_nSet_Ctrl=0;
	public static int g_nSet_SW_Music=0;
	public static int g_nSet_SW_Vibra=0;
	public static int g_nSet_SW_fog = 0;
	public static int g_nSet_viewrange = 0;

	public static int g_nRec_Daily_Score=0;
	public static int g_nRec_Daily_TimeStart=0;
	public static ObscuredInt g_nRec_Acc_Score=0;
	public static ObscuredInt g_nRec_Acc_MoneyAdd = 0;
	public static ObscuredInt g_nRec_AdvClick=0;
	public static ObscuredInt g_nRec_FBShare=0;
	public static ObscuredInt g_obs_Now_nAdvClick = 0;

	public static int g_nRec_rank_sel_type=1;
	/// <summary>
	/// Stays "na" until a login sets it. LateUpdate posts data only when its length is over 3, and
	/// Period_Update does nothing while its length is under 3.
	/// </summary>
	public static string g_sRec_GID = "na";

	/// <summary>
	/// Set by Post_UpdateTime to the local clock in whole seconds (DateTime ticks / 10,000,000)
	/// minus the server seconds in Pxy1.
	/// </summary>
	public static long g_nSysTimeDelta = 0;
	/// <summary>
	/// Set to TimeInSecond_Now minus the server value Pxy3. serverTime2Local adds it to server
	/// second counts before formatting them.
	/// </summary>
	public static long g_l_sec_DeltaDay = 0; 
	public static long g_l_sec_TimeInServerFrom2016 = 0;
	public static long g_nLastTime_GetServerInit = 0;


	public static int g_nRec_Daily_AddCoin = 0;
	public static int g_nRec_Daily_AdvClick = 0;
	public static int g_nRec_Daily_FBShare = 0;
	public static int g_nRec_Daily_Cars = 0;
	public static int g_nRec_Daily_Scene = 0;
	public static int g_nRec_LastUpdateSystemTime = 0;

	/// <summary>
	/// Stored under profile key 36. Both reset methods set it back to 0.
	/// </summary>
	public static int g_nCarSel = 0;
	public static int g_nAntiSO = 1 ;
	public static int g_nRec_Device_Warn_Level = 0 ;

	public static long g_l_interstitalAdv = 0;
	public static long g_l_interstitalAdvVungle = 0;
	public static long g_l_interstitalAdvChartboost = 0;

	public static int g_n_BattleCount = 0;

	public static int g_n_Acc_AdvFBsCoins = 0 ;

	public static int g_n_daily_reward_speed = 0 ;
	public static int g_n_daily_reward_mine = 0;
	public static int g_n_daily_reward_gun = 0;
	public static int g_n_daily_reward_missile = 0;
	public static long g_nLastTime_DailyReward = 0;

	public static int g_nRec_Daily_Score_Multi=0;
	public static int g_nRec_Acc_Score_Multi=0;



	public static int g_n_tmp_Acc_Score_Battle_New = 0;

	public static int g_n_WordGUIStatus = -1 ;
	public static int g_nFBNew = 0 ;
	public static int g_GV_GameMode = 0 ;
	public static int g_nRec_GIFT_Daily = 0;
	public static int g_nSel_PlatformID = 0;
	public static int g_nSet_3D_Quality = 0;
	public static int g_nTrackSel = 0;
	public static int g_obs_Now_nFBShare = 0;
	public static int g_RT_n_Disable_Restart = 0;
	public static int g_nAntiSlipOut = 1;
	public static int g_nRec_Sensitive = 2 ;
	public static int g_n_FB_Logon = 0;
	public static int g_nSet_Accelero_Axis_Swap=0;
	public static int g_nRec_GIFT_Total = 0;


	/// <summary>
	/// Starts above the 10-second threshold, so the first Period_Update after login posts at once.
	/// ACH_Trigger sets it to 100 for the same effect.
	/// </summary>
	public static float g_f_Time2PeriodUpdate = 20.0f;

	/// <summary>
	/// Static, so the table loading in Start runs once per process even when a new scene creates a
	/// new XML_DB. The per-instance steps at the end of Start still run every time.
	/// </summary>
	private static bool g_b_InitXMLDone = false;

	/// <summary>
	/// Flattens g_lis_Car into one '#'-joined string of 14 fields per car and saves it to
	/// GBase_0.bytes under tag ALL. The field order here is the order CAR_ES2_LOAD reads back.
	/// Index 0 is read before the loop, so an empty list throws.
	/// </summary>
	private void CAR_XML_2_ES2 () {
		int i = 0;
		string strChain = g_lis_Car[0].CarID + "#"
						  + g_lis_Car[0].Price + "#"
						  + g_lis_Car[0].nColor + "#"
						  + g_lis_Car[0].strColor_P + "#"
						  + g_lis_Car[0].Speed + "#"
						  + g_lis_Car[0].Acc + "#"
						  + g_lis_Car[0].Control + "#"
						  + g_lis_Car[0].fHeadPoint + "#"
						  + g_lis_Car[0].PreFabName + "#"
						  + g_lis_Car[0].nam_eng + "#"
						  + g_lis_Car[0].nam_big5 + "#"
						  + g_lis_Car[0].nam_gb + "#"
						  + g_lis_Car[0].Price_PLAY + "#"
						  +  g_lis_Car[0].nArmor;
		// The separator goes before each later record, so the string has no trailing '#'. For
		// example, two cars give 28 fields joined by 27 separators.
		for (i = 1; i < g_lis_Car.Count; i++) {
			strChain += "#";
			strChain = strChain + g_lis_Car[i].CarID + "#"
					   + g_lis_Car[i].Price + "#"
					   + g_lis_Car[i].nColor + "#"
					   + g_lis_Car[i].strColor_P + "#"
					   + g_lis_Car[i].Speed + "#"
					   + g_lis_Car[i].Acc + "#"
					   + g_lis_Car[i].Control + "#"
					   + g_lis_Car[i].fHeadPoint + "#"
					   + g_lis_Car[i].PreFabName + "#"
					   + g_lis_Car[i].nam_eng + "#"
					   + g_lis_Car[i].nam_big5 + "#"
					   + g_lis_Car[i].nam_gb + "#"
					   + g_lis_Car[i].Price_PLAY + "#"
					   + g_lis_Car[i].nArmor;		
		}
		print(strChain);
		// Saved without a savelocation parameter, while the loaders read with
		// savelocation=resources.
		ES2.Save (strChain, "GBase_0.bytes" + "?tag=ALL");
	}

	/// <summary>
	/// Reads GBase_0.bytes from the resources save location and rebuilds g_lis_Car from the
	/// '#'-split fields. Every numeric field goes through int.Parse or float.Parse, so one
	/// malformed field throws and stops the load partway through.
	/// </summary>
	private void CAR_ES2_LOAD () {
		// Cleared first, so each load replaces the table instead of adding to it.
		g_lis_Car.Clear ();
		int nAdd;
		string strChain = ES2.Load<string> ("GBase_0.bytes" + "?tag=ALL"+"&savelocation=resources");
		string[] strTmp = strChain.Split ('#');
		// The record count is the field count divided by 16, at most 9. Within record n, field k
		// is read from index k + 17 * n.
		int nTotal = (strTmp.Length / 16);
		if (nTotal > 9) {
			nTotal = 9;
		}
		print("total  " + nTotal);
		for (nAdd = 0; nAdd < nTotal; nAdd++) {
			clsCars clsCar = new clsCars ();
			// These are the same 14 fields, in the same order, that CAR_XML_2_ES2 writes.
			clsCar.CarID = int.Parse (strTmp [0 + 17 * nAdd]);
			clsCar.Price = int.Parse (strTmp [1 + 17 * nAdd]);
			clsCar.nColor = int.Parse (strTmp [2 + 17 * nAdd]);
			clsCar.strColor_P = strTmp [3 + 17 * nAdd];
			clsCar.Speed = int.Parse (strTmp [4 + 17 * nAdd]);
			clsCar.Acc = int.Parse (strTmp [5 + 17 * nAdd]);
			clsCar.Control = int.Parse (strTmp [6 + 17 * nAdd]);
			clsCar.fHeadPoint = float.Parse (strTmp [7 + 17 * nAdd]);
			clsCar.PreFabName = strTmp [8 + 17 * nAdd];
			clsCar.nam_eng = strTmp [9 + 17 * nAdd];
			clsCar.nam_big5 = strTmp [10 + 17 * nAdd];
			clsCar.nam_gb = strTmp [11 + 17 * nAdd];
			clsCar.Price_PLAY =( strTmp [12 + 17 * nAdd]);
			clsCar.nArmor =  int.Parse( strTmp [13 + 17 * nAdd]) ;
			g_lis_Car.Add (clsCar);
		}
	}

	/// <summary>
	/// Reads Resources/xml/tlb_cars and adds one clsCars per RECORD element. The ID element is read
	/// but not stored. A missing TextAsset throws at ToString.
	/// </summary>
	private void XML_LOAD_Car_T2() {
		g_lis_Car.Clear();
		TextAsset tA = (TextAsset)Resources.Load("xml/tlb_cars", typeof(TextAsset));
		string strFileContent = tA.ToString();
		XMLInStream inStream = new XMLInStream(strFileContent);
		// XMLInStream calls this lambda once per RECORD, in document order, so list order follows
		// the XML file.
		inStream.List("RECORD", entryStream => {
			int nID,nCarID,Price,nColor;
			int Speed;
			int Acc;
			int EnB;
			int Control;
			float fHeadPoint;
			string PreFabName,nam_eng,nam_big5,nam_gb;
			string Color_P;
			string Price_PLAY;
			int Armor;
			entryStream.Content("ID", out nID)
				.Content("NAME_ENG", out nam_eng).Content("NAME_BIG5", out nam_big5).Content("NAME_GB", out nam_gb)
				.Content("CarID", out nCarID).Content("Price", out Price)
				.Content("Color", out nColor).Content("Color_P", out Color_P)		
				.Content("Speed", out Speed).Content("Acc", out Acc).Content("EnB", out EnB)
				.Content("Control", out Control).Content("HeadPoint", out fHeadPoint)
				.Content("PreFabName", out PreFabName)
				.Content("Price_PLAY", out Price_PLAY)
				.Content("Armor", out Armor);

			clsCars clsCar =new clsCars();
			clsCar.CarID = nCarID;
			clsCar.nam_eng = nam_eng;
			clsCar.nam_big5 = nam_big5;
			clsCar.nam_gb = nam_gb;
			clsCar.Price = Price;
			clsCar.Speed = Speed;
			clsCar.Acc = Acc;
			// EnB_origin keeps the value from the file, so Reset_EnB can restore EnB after in-game
			// changes.
			clsCar.EnB = EnB;	
			clsCar.EnB_origin = EnB;
			clsCar.Control = Control;
			clsCar.fHeadPoint = fHeadPoint;
			clsCar.PreFabName = PreFabName;
			clsCar.nColor = nColor;
			clsCar.strColor_P = Color_P;
			clsCar.Price_PLAY = Price_PLAY;
			clsCar.nArmor = Armor;
			g_lis_Car.Add(clsCar);
		});
	}

	/// <summary>
	/// Rebuilds g_lis_Item from GBase_1.bytes using four fields per item: ID, name, price and
	/// quantity.
	/// </summary>
	private void ITEM_ES2_LOAD () {
		g_lis_Item.Clear ();
		int nAdd;
		string strChain = ES2.Load<string> ("GBase_1.bytes" + "?tag=ALL"+"&savelocation=resources");
		string[] strTmp = strChain.Split ('#');
		// Integer division drops leftover fields. For example, 13 fields give 3 items, and the
		// thirteenth field is ignored.
		int nTotal = (strTmp.Length / 4);
		print("total item " + nTotal);
		for (nAdd = 0; nAdd < nTotal; nAdd++) {
			clsItem clsIT = new clsItem ();
			clsIT.ItemID = int.Parse (strTmp [0 + 4 * nAdd]);
			clsIT.Name = strTmp [1 + 4 * nAdd];
			clsIT.Price = int.Parse (strTmp [2 + 4 * nAdd]);
			clsIT.Quantity = int.Parse (strTmp [3 + 4 * nAdd]);
			g_lis_Item.Add (clsIT);
		}
	}
	/// <summary>
	/// Writes g_lis_Item as four '#'-joined fields per item to GBase_1.bytes. Throws on an empty
	/// list because index 0 is read directly.
	/// </summary>
	private void ITEM_XML_2_ES2 () {
		int i = 0;
		string strChain = g_lis_Item[0].ItemID + "#"
						  + g_lis_Item[0].Name + "#"
						  + g_lis_Item[0].Price + "#"
						  + g_lis_Item[0].Quantity;
		for (i = 1; i < g_lis_Item.Count; i++) {
			strChain += "#";
			strChain = strChain + g_lis_Item[i].ItemID + "#"
					   + g_lis_Item[i].Name + "#"
					   + g_lis_Item[i].Price + "#"
					   + g_lis_Item[i].Quantity;
		}
		print(strChain);
		ES2.Save (strChain, "GBase_1.bytes" + "?tag=ALL");
	}
	/// <summary>
	/// Reads Resources/xml/tlb_items and adds one clsItem per RECORD. The ID element is read but
	/// not stored.
	/// </summary>
	private void XML_LOAD_Item_T2() {
		g_lis_Item.Clear();
		TextAsset tA = (TextAsset)Resources.Load("xml/tlb_items", typeof(TextAsset));
		string strFileContent = tA.ToString();
		XMLInStream inStream = new XMLInStream(strFileContent);
		inStream.List("RECORD", entryStream => {
			int nID, ItemID;
			string Name;
			int Price;
			int Quantity;
			entryStream.Content("ID", out nID) .Content("ItemID", out ItemID) .Content("Name", out Name)
			.Content("Price", out Price) .Content("Quantity", out Quantity);
			clsItem clsIT=new clsItem();
			clsIT.ItemID = ItemID;
			clsIT.Name = Name;
			clsIT.Price = Price;
			clsIT.Quantity = Quantity;
			g_lis_Item.Add(clsIT);

		});

	}
	/// <summary>
	/// Writes g_lis_Scene as eleven '#'-joined fields per scene to GBase_2.bytes under tag ALL.
	/// Throws on an empty list because index 0 is read directly.
	/// </summary>
	private void SCENE_XML_2_ES2 () {
		int i = 0;
		string strChain = g_lis_Scene[0].SceneID + "#"
						  + g_lis_Scene[0].Price + "#"
						  + g_lis_Scene[0].NPC_Car + "#"
						  + g_lis_Scene[0].Car_LineID + "#"
						  + g_lis_Scene[0].PrizeType0 + "#"
						  + g_lis_Scene[0].PrizeType1 + "#"
						  + g_lis_Scene[0].PrizeType2 + "#"
						  + g_lis_Scene[0].PosMapName + "#"
						  + g_lis_Scene[0].PosMapSize + "#"
						  + g_lis_Scene[0].AntiSODir + "#"
						  + g_lis_Scene[0].Price_PLAY;

		for (i = 1; i < g_lis_Scene.Count; i++) {
			strChain += "#";
			strChain = strChain + g_lis_Scene[i].SceneID + "#"
					   + g_lis_Scene[i].Price + "#"
					   + g_lis_Scene[i].NPC_Car + "#"
					   + g_lis_Scene[i].Car_LineID + "#"
					   + g_lis_Scene[i].PrizeType0 + "#"
					   + g_lis_Scene[i].PrizeType1 + "#"
					   + g_lis_Scene[i].PrizeType2 + "#"
					   + g_lis_Scene[i].PosMapName + "#"
					   + g_lis_Scene[i].PosMapSize + "#"
					   + g_lis_Scene[i].AntiSODir + "#"
					   + g_lis_Scene[i].Price_PLAY;

		}
		print(strChain);
		ES2.Save (strChain, "GBase_2.bytes" + "?tag=ALL");
	}

	/// <summary>
	/// Rebuilds g_lis_Scene from GBase_2.bytes. Only indexes 0 to 10 of each 14-field block are
	/// read.
	/// </summary>
	private void SCENE_ES2_LOAD () {
		g_lis_Scene.Clear ();
		int nAdd;
		string strChain = ES2.Load<string> ("GBase_2.bytes" + "?tag=ALL"+"&savelocation=resources");
		string[] strTmp = strChain.Split ('#');
		// The record count is the field count divided by 14, at most 9. For example, 154 fields
		// give 11, which is capped to 9.
		int nTotal = (strTmp.Length / 14);
		if (nTotal > 9) {
			nTotal = 9;
		}
		print("total scene " + nTotal);
		for (nAdd = 0; nAdd < nTotal; nAdd++) {
			clsScene clsSC = new clsScene ();
			clsSC.SceneID = int.Parse (strTmp [0 + 14 * nAdd]);
			clsSC.Price = int.Parse (strTmp [1 + 14 * nAdd]);
			clsSC.NPC_Car = strTmp [2 + 14 * nAdd];
			clsSC.Car_LineID = strTmp [3 + 14 * nAdd];
			clsSC.PrizeType0 = strTmp [4 + 14 * nAdd];
			clsSC.PrizeType1 = strTmp [5 + 14 * nAdd];
			clsSC.PrizeType2 = strTmp [6 + 14 * nAdd];
			clsSC.PosMapName = strTmp [7 + 14 * nAdd];
			clsSC.PosMapSize = float.Parse (strTmp [8 + 14 * nAdd]);
			clsSC.AntiSODir = int.Parse (strTmp [9 + 14 * nAdd]);
			clsSC.Price_PLAY = (strTmp [10 + 14 * nAdd]);
			g_lis_Scene.Add (clsSC);
		}
	}

	/// <summary>
	/// Reads Resources/xml/tlb_scenes and adds one clsScene per RECORD. This reader also fills EnB,
	/// strLoadScene and sWorldMView, which the GBase_2 format does not carry.
	/// </summary>
	private void XML_LOAD_Scene_T2() {
		g_lis_Scene.Clear();
		TextAsset tA = (TextAsset)Resources.Load("xml/tlb_scenes", typeof(TextAsset));
		string strFileContent = tA.ToString();
		XMLInStream inStream = new XMLInStream(strFileContent);
		inStream.List("RECORD", entryStream => {
			int nID, SceneID;
			int Price;			
			string NPC_Car;
			string Car_LineID;
			string PrizeType0;
			string PrizeType1;
			string PrizeType2;
			string PosMapName;
			float	PosMapSize;
			int	AntiSODir;
			int EnB;

			string	Price_PLAY;

			// LoadScene and WorldMView are read here so they can be stored on the scene entry
			// below.
			string	strLoadScene;
			string sWorldMView;
			entryStream.Content("ID", out nID) .Content("SceneID", out SceneID) .Content("Price", out Price) .Content("EnB", out EnB)
				.Content("NPC_Car", out NPC_Car) .Content("Car_LineID", out Car_LineID) 
				.Content("PrizeType0", out PrizeType0)
				.Content("PrizeType1", out PrizeType1).Content("PrizeType2", out PrizeType2)
				.Content("PosMapName", out PosMapName).Content("PosMapSize", out PosMapSize)
				.Content("AntiSODir", out AntiSODir).Content("Price_PLAY", out Price_PLAY)
				.Content("LoadScene",out strLoadScene).Content("WorldMView",out sWorldMView);

			clsScene clsSC=new clsScene();
			clsSC.SceneID = SceneID;
			clsSC.Price = Price;
			// EnB and EnB_origin start equal, so Reset_EnB can restore the value from the file.
			clsSC.EnB = EnB;
			clsSC.EnB_origin = EnB;		
			clsSC.NPC_Car = NPC_Car;
			clsSC.Car_LineID = Car_LineID;
			clsSC.PrizeType0= PrizeType0;
			clsSC.PrizeType1 = PrizeType1;
			clsSC.PrizeType2 = PrizeType2;
			clsSC.PosMapName = PosMapName;
			clsSC.PosMapSize = PosMapSize;
			clsSC.AntiSODir = AntiSODir;
			clsSC.Price_PLAY = Price_PLAY;
			clsSC.strLoadScene = strLoadScene;
			clsSC.sWorldMView = sWorldMView;
			g_lis_Scene.Add(clsSC);
		});
	}

	/// <summary>
	/// Rebuilds g_lis_cardetail from GBase_3.bytes using five fields per row, in the order
	/// CarDetail_XML_2_ES2 writes them.
	/// </summary>
	private void CarDetail_ES2_LOAD () {
		g_lis_cardetail.Clear ();
		int nAdd;
		string strChain = ES2.Load<string> ("GBase_3.bytes" + "?tag=ALL"+"&savelocation=resources");
		string[] strTmp = strChain.Split ('#');
		// Integer division drops any partial trailing record. For example, 12 fields give 2 rows.
		int nTotal = (strTmp.Length / 5);
		print("total CarDetail " + nTotal);
		for (nAdd = 0; nAdd < nTotal; nAdd++) {
			clsCarDetail clsCD = new clsCarDetail ();
			clsCD.nT = int.Parse (strTmp [0 + 5 * nAdd]);
			clsCD.strType = strTmp [1 + 5 * nAdd];
			clsCD.nLv = int.Parse (strTmp [2 + 5 * nAdd]);
			clsCD.nP = int.Parse (strTmp [3 + 5 * nAdd]);
			clsCD.strContent = strTmp [4 + 5 * nAdd];
			g_lis_cardetail.Add (clsCD);
		}
	}

	/// <summary>
	/// Writes g_lis_cardetail as five '#'-joined fields per row to GBase_3.bytes. Throws on an
	/// empty list.
	/// </summary>
	private void CarDetail_XML_2_ES2 () {
		int i = 0;
		string strChain = g_lis_cardetail[0].nT + "#"
						  + g_lis_cardetail[0].strType + "#"
						  + g_lis_cardetail[0].nLv + "#"
						  + g_lis_cardetail[0].nP + "#"
						  + g_lis_cardetail[0].strContent;
		for (i = 1; i < g_lis_cardetail.Count; i++) {
			strChain += "#";
			strChain = strChain + g_lis_cardetail[i].nT + "#"
					   + g_lis_cardetail[i].strType + "#"
					   + g_lis_cardetail[i].nLv + "#"
					   + g_lis_cardetail[i].nP + "#"
					   + g_lis_cardetail[i].strContent;
		}
		print(strChain);
		ES2.Save (strChain, "GBase_3.bytes" + "?tag=ALL");
	}

	/// <summary>
	/// Counts the rows whose nT equals _Type with a linear scan. Returns 0 when there are none, and
	/// throws before Start has allocated the list.
	/// </summary>
	public static int Get_Max_CarDetail_Parts (int _Type) {
		int nAdd;
		int nCount = 0;
		for (nAdd = 0; nAdd < g_lis_cardetail.Count; nAdd++) {
			if (g_lis_cardetail [nAdd].nT == _Type) {
				nCount++;
			}
		}
		return nCount;
	}


	/// <summary>
	/// Reads DETAIL elements from Resources/xml/car_detail as attributes rather than child
	/// elements. PRICE goes into nP, and EnB goes into both nEnB and nEnB_origin.
	/// </summary>
	private void XML_LOAD_Car_Detail() {
		g_lis_cardetail.Clear();
		TextAsset tA = (TextAsset)Resources.Load("xml/car_detail", typeof(TextAsset));
		string strFileContent = tA.ToString();
		XMLInStream inStream = new XMLInStream(strFileContent);
		inStream.List("DETAIL", entryStream => {
			string strType;
			int nLv;
			int nP;
			int nT;
			int nEnB;
			string strContent;
			entryStream.Attribute("TYPE", out strType).Attribute("LV", out nLv)
				.Attribute("nT", out nT)
				.Attribute("EnB", out nEnB)
				.Attribute("PRICE", out nP)
				.Attribute("CONTENT", out strContent);
			clsCarDetail clsCD =new clsCarDetail();
			clsCD.strType = strType;
			clsCD.nLv = nLv;
			clsCD.nP = nP;
			clsCD.nT = nT;			
			// Keeping a copy of the loaded flag lets Reset_EnB undo in-game changes on the next
			// Start.
			clsCD.nEnB = nEnB;
			clsCD.nEnB_origin = nEnB;
			clsCD.strContent = strContent;
			g_lis_cardetail.Add(clsCD);
		});
	}

	/// <summary>
	/// Reads DETAIL attributes from Resources/xml/weapon_detail. The lookups below treat (nT0, nT1,
	/// nT2) as the key and return the first matching row.
	/// </summary>
	private void XML_LOAD_Weapon_Detail() {
		g_lis_WeaponDetail.Clear();
		TextAsset tA = (TextAsset)Resources.Load("xml/weapon_detail", typeof(TextAsset));
		string strFileContent = tA.ToString();
		XMLInStream inStream = new XMLInStream(strFileContent);
		inStream.List("DETAIL", entryStream => {
			int nT0;
			int nT1;
			int nT2;
			int nP;
			string strModel;
			string strContent;
			int nEnB;
			entryStream.Attribute("nT0", out nT0)
				.Attribute("EnB", out nEnB)
				.Attribute("nT1", out nT1)
				.Attribute("nT2", out nT2)
				.Attribute("PRICE", out nP)
				.Attribute("MODEL", out strModel)
				.Attribute("CONTENT", out strContent);
			clsWeaponDetail clsWD =new clsWeaponDetail();
			clsWD.EnB = nEnB;
			clsWD.EnB_origin = nEnB;
			clsWD.nT0 = nT0;
			clsWD.nT1 = nT1;
			clsWD.nT2 = nT2;
			clsWD.nP = nP;
			clsWD.strModel = strModel;
			clsWD.strContent = strContent;
			g_lis_WeaponDetail.Add(clsWD);
		});

	}

	/// <summary>
	/// Counts the rows sharing the first two keys, which gives the number of distinct nT2 entries
	/// for that pair. For example, three rows with nT0=1 and nT1=2 give 3.
	/// </summary>
	public static int Get_WeaponDetail_Item_Size(int _T0, int _T1) {
		int nAdd = 0;
		for (int nAdd1 = 0; nAdd1 < g_lis_WeaponDetail.Count; nAdd1++) {
			if (g_lis_WeaponDetail[nAdd1].nT0 == _T0 && g_lis_WeaponDetail[nAdd1].nT1 == _T1) {
				nAdd++;
			}
		}
		return nAdd;
	}
	/// <summary>
	/// Returns the model of the first row matching all three keys, or the string "none" when no row
	/// matches.
	/// </summary>
	public static string Get_WeaponDetail_Model(int _T0, int _T1, int _T2) {
		for (int nAdd = 0; nAdd < g_lis_WeaponDetail.Count; nAdd++) {
			if (g_lis_WeaponDetail[nAdd].nT0 == _T0 && g_lis_WeaponDetail[nAdd].nT1 == _T1 && g_lis_WeaponDetail[nAdd].nT2 == _T2) {
				return g_lis_WeaponDetail[nAdd].strModel;
			}
		}
		return "none";
	}
	public static string Get_WeaponDetail_Content(int _T0, int _T1, int _T2) {
		for (int nAdd = 0; nAdd < g_lis_WeaponDetail.Count; nAdd++) {
			if (g_lis_WeaponDetail[nAdd].nT0 == _T0 && g_lis_WeaponDetail[nAdd].nT1 == _T1 && g_lis_WeaponDetail[nAdd].nT2 == _T2) {
				return g_lis_WeaponDetail[nAdd].strContent;
			}
		}
		return "none";
	}
	/// <summary>
	/// Appends a purchase without queuing a save, which is why Data_Int_set_To uses it while
	/// parsing a stored profile. The arguments shift by one: _T0 becomes nCarID and _T1 to _T3
	/// become nT0 to nT2.
	/// </summary>
	public static void WeaponDetail_Buy_Add(int _T0, int _T1, int _T2, int _T3) {
		clsWeaponDetail_Buy clsWD = new clsWeaponDetail_Buy();
		clsWD.nCarID = _T0;
		clsWD.nT0 = _T1;
		clsWD.nT1 = _T2;
		clsWD.nT2 = _T3;
		g_lis_WeaponDetail_Buy.Add(clsWD);
	}
	/// <summary>
	/// True when any purchase matches all four values exactly. Duplicate entries make no difference
	/// to the result.
	/// </summary>
	public static bool WeaponDetail_Buy_Check(int _T0, int _T1, int _T2, int _T3) {
		for (int nAdd = 0; nAdd < g_lis_WeaponDetail_Buy.Count; nAdd++) {
			if (g_lis_WeaponDetail_Buy[nAdd].nCarID == _T0 && g_lis_WeaponDetail_Buy[nAdd].nT0 == _T1 && g_lis_WeaponDetail_Buy[nAdd].nT1 == _T2 && g_lis_WeaponDetail_Buy[nAdd].nT2 == _T3) {
				return true;
			}
		}
		return false;
	}



	/// <summary>
	/// Returns 0 when no row matches, so a caller cannot tell a missing row from a price of zero.
	/// </summary>
	public static int Get_WeaponDetail_Price(int _T0, int _T1, int _T2) {
		for (int nAdd = 0; nAdd < g_lis_WeaponDetail.Count; nAdd++) {
			if (g_lis_WeaponDetail[nAdd].nT0 == _T0 && g_lis_WeaponDetail[nAdd].nT1 == _T1 && g_lis_WeaponDetail[nAdd].nT2 == _T2) {
				return g_lis_WeaponDetail[nAdd].nP;
			}
		}
		return 0;
	}

	/// <summary>
	/// Returns the EnB value of the first matching row, or 0 when none matches.
	/// </summary>
	public static int Check_WeaponDetail_EnB(int _T0, int _T1, int _T2) {
		for (int nAdd = 0; nAdd < g_lis_WeaponDetail.Count; nAdd++) {
			if (g_lis_WeaponDetail[nAdd].nT0 == _T0 && g_lis_WeaponDetail[nAdd].nT1 == _T1 && g_lis_WeaponDetail[nAdd].nT2 == _T2) {
				return g_lis_WeaponDetail[nAdd].EnB;
			}
		}
		return 0;
	}
	/// <summary>
	/// Sets EnB to 0 on every matching row, in memory only. Reset_EnB does not touch weapon rows,
	/// and this table loads only once per process, so the change lasts until the process ends.
	/// </summary>
	public static void WeaponDetail_EnB_Done(int _T0, int _T1, int _T2) {
		for (int nAdd = 0; nAdd < g_lis_WeaponDetail.Count; nAdd++) {
			if (g_lis_WeaponDetail[nAdd].nT0 == _T0 && g_lis_WeaponDetail[nAdd].nT1 == _T1 && g_lis_WeaponDetail[nAdd].nT2 == _T2) {
				g_lis_WeaponDetail[nAdd].EnB = 0;
			}
		}
	}

	/// <summary>
	/// Same as WeaponDetail_Buy_Add, then calls Q_DataSave. The next LateUpdate therefore saves
	/// locally and, once logged in, uploads the profile.
	/// </summary>
	public static void WeaponDetail_Buy_In(int _T0, int _T1, int _T2, int _T3) {
		clsWeaponDetail_Buy clsWD = new clsWeaponDetail_Buy();
		clsWD.nCarID = _T0;
		clsWD.nT0 = _T1;
		clsWD.nT1 = _T2;
		clsWD.nT2 = _T3;
		g_lis_WeaponDetail_Buy.Add(clsWD);
		Q_DataSave();
	}




	//=======
	void Start () {
		// Cleared first, so other scripts polling it wait until loading has finished.
		g_bLoad_Done = false;

		// Order matters in this block. Achievement sources come before InitSize, which sizes the
		// results from them. The string table comes before Local_DataLoad, which uses strings 0 to
		// 6 as keys. The XML tables come before the progress lists, whose sizes depend on them.
		if (g_b_InitXMLDone == false) {
			// InitSize copies g_sRec_GID into every result. At this point it is still "na" unless
			// other code set it first.
			XML_Load_AchieveSource ();
			InitSize ();

			g_audio = new List<AudioSource> ();
			g_lis_Car = new List<clsCars> ();
			g_lis_Item = new List<clsItem> ();
			g_lis_Scene = new List<clsScene> ();
			g_lis_BaseValue_I = new List<clsBaseIntValue> ();
			g_lis_BaseValue_S = new List<clsBaseStringValue> ();

			g_lis_cardetail = new List<clsCarDetail> ();
			g_lis_WeaponDetail = new List<clsWeaponDetail> ();
			g_lis_WeaponDetail_Buy = new List<clsWeaponDetail_Buy>();

			g_lis_FriendData = new List<clsFriendData> ();

			// Has to precede everything that indexes g_lis_BaseValue_I or g_lis_BaseValue_S,
			// including the lookups at the end of this block.
			ES2_BaseValue_Load ();

			XML_LOAD_Car_T2();

			XML_LOAD_Item_T2();

			XML_LOAD_Scene_T2();

			XML_LOAD_Car_Detail ();

			XML_LOAD_Weapon_Detail();

			// Restores login name, password, language and anonymous credentials from local save
			// keys. It can clear the name and password again based on the device ID and saved
			// time.
			Local_DataLoad ();

			lis_SceneData = new List<clsSceneData> ();
			int i = 0;
			// Race type cycles 1, 2, 3 and scene ID cycles 0 to 3 by index. For example, i = 5
			// gives race type 3 and scene ID 1.
			for (i = 0; i < g_lis_Scene.Count; i++) {
				clsSceneData clsSD = new clsSceneData ();
				clsSD.nID = i;
				// (i % 3) + 1 keeps race types in the range 1 to 3.
				clsSD.nRaceType = (i%3) + 1;

				clsSD.nSceneID = i%4;
				clsSD.nRank =  7 ;
				clsSD.nLock = 1;
				clsSD.nTrial = 1;
				lis_SceneData.Add (clsSD);
			}
			// Only the first scene starts unlocked. This line throws when tlb_scenes has no
			// records.
			lis_SceneData[0].nLock = 0;


			// One progress entry per car. The engine levels start at the car's own index, and
			// every other part level starts at 0.
			lis_CarData = new List<clsCarData> ();
			for (i = 0; i < g_lis_Car.Count; i++) {
				clsCarData clsCD = new clsCarData ();
				clsCD.nID = i;
				clsCD.nSpeed = (int)g_lis_Car [i].Speed;
				clsCD.nAcc = g_lis_Car [i].Acc;
				clsCD.nControl = g_lis_Car [i].Control;
				clsCD.nPrice = (int)g_lis_Car [i].Price;
				clsCD.nLock = 1;
				clsCD.nTrial = 1;

				clsCD.nColor = -1;

				clsCD.nL_Gears = 0;
				// The assignments are repeated just below, and that second set also covers
				// suspension and shield.
				clsCD.nL_Engine = clsCD.nID;
				clsCD.nL_Wheels = 0;
				clsCD.nL_Brake = 0;
				clsCD.nL_Turbo = 0;

				clsCD.nL_Gears = 0;
				clsCD.nL_Engine = clsCD.nID;
				clsCD.nL_Wheels = 0;
				clsCD.nL_Brake = 0;
				clsCD.nL_Turbo = 0;
				clsCD.nL_Susp = 0;
				clsCD.nL_Shield = 0;	


				clsCD.nB_Gears = 0;
				clsCD.nB_Engine = clsCD.nID;
				clsCD.nB_Wheels = 0;
				clsCD.nB_Brake = 0;
				clsCD.nB_Turbo = 0;		
				clsCD.nB_Susp = 0;
				clsCD.nB_Shield = 0;

				lis_CarData.Add (clsCD);

			}
			// Only the first car starts unlocked. The loop after it needs at least four cars, or
			// the index throws.
			lis_CarData[0].nLock = 0;
			// Gives the first four cars higher starting levels. Car 0 gets gears 3, suspension 4
			// and wheels 4; car 3 gets gears 0, suspension 1 and wheels 1. Data_Int_set_To applies
			// the same values as minimums after loading a profile.
			for(i = 0; i < 4; i++) {
				lis_CarData[i].nL_Gears = 3 - i;
				lis_CarData[i].nB_Gears = 3 - i;
				lis_CarData[i].nSel_Gears = 3 - i;
				lis_CarData[i].nL_Susp = 4 - i;
				lis_CarData[i].nB_Susp = 4 - i;
				lis_CarData[i].nSel_Susp = 4 - i;
				lis_CarData[i].nL_Wheels = 4 - i;
				lis_CarData[i].nB_Wheels = 4 - i;
				lis_CarData[i].nSel_Wheels = 4 - i;
			}

			// Starting money and four item counts come from the first five integers in
			// GameBase.bytes.
			g_obs_nMoney = g_lis_BaseValue_I [0].nValue;
			g_nRec_Item_Gun_G = g_lis_BaseValue_I [1].nValue;
			g_nRec_Item_Speed = g_lis_BaseValue_I [2].nValue;
			g_nRec_Item_Missile_SRAM_G = g_lis_BaseValue_I [3].nValue;
			g_nRec_Item_Mine = g_lis_BaseValue_I [4].nValue;


			// The starting hash and the profile image base location both come from fixed string
			// indexes.
			g_obs_str_Hash = g_lis_BaseValue_S[11].sValue;
			g_str_Profile_ServerLocation = g_lis_BaseValue_S[119].sValue;


			// Set only after everything above has succeeded. An exception partway through leaves
			// it false, so the next Start repeats the load.
			g_b_InitXMLDone = true;
		}

		// These run on every Start: Reset_EnB restores the flags from the file values, and
		// Create_List_snd rebuilds the AudioSources on this object.
		Reset_EnB ();
		Load_Data ();
		Create_List_snd ();

		g_bLoad_Done = true;

	}

	void LateUpdate () {
		// Each flag is cleared before its work starts, so one request to save produces exactly one
		// save and at most one upload.
		if (g_b_ReqUploadData == true) {
			g_b_ReqUploadData = false;
			Local_DataSave ();
			// The local save always happens. The upload needs an account ID longer than 3
			// characters, which the default "na" is not.
			if (g_sRec_GID.Length > 3) {
				StartCoroutine (Post_GData ());
			}
		} 

		// Get_Friends_Info starts the online-time and unread coroutines itself after a valid
		// reply. Those also have their own flags below.
		if (g_b_ReqGetFriends == true) {
			g_b_ReqGetFriends = false;
			StartCoroutine (Get_Friends_Info ());
		}

		if (g_b_ReqGetFriendOnlineTime == true) {
			g_b_ReqGetFriendOnlineTime = false;
			StartCoroutine (Get_Friends_OnlineTime ());
		}

		if (g_b_ReqGetUnread == true) {
			g_b_ReqGetUnread = false;
			StartCoroutine (Get_Chat_UnRead ());
		}

		// Runs every frame. Period_Update returns at once until login has finished and an account
		// ID exists.
		Period_Update ();

		// The three queued parameters are read when the coroutine starts. The flag is cleared
		// after that, so ACH_Trigger_ByValue can queue the next one.
		if (g_b_Ach_ReqUpload == true) {
			StartCoroutine (Post_Achieve (g_n_Ach_UL_P0, g_n_Ach_UL_P1, g_n_Ach_UL_P2));
			print ("uploadin.......... achieve");
			g_b_Ach_ReqUpload = false;
		}

		// stage get achieve friend

		if (g_n_Stage_Get_Achieve_Friend == 1) {
			g_n_Stage_Get_Achieve_Friend = 2;
			StartCoroutine (Get_Achieve_Friends ());
		}

		// stage get achieve user
		if (g_n_Stage_Get_Achieve_User == 1) {
			g_n_Stage_Get_Achieve_User = 2;
			StartCoroutine (Get_Achieve_User ());

		}

	}
	//---

	private void Create_List_snd () {
		// Clears the list but does not remove AudioSources added by an earlier Start on the same
		// object.
		g_audio.Clear ();
		// Each SND element's NAME attribute is loaded from Resources/snd. When a clip is missing,
		// Resources.Load returns null, but the source is still added, so later IDs keep their
		// positions.
		TextAsset tA = (TextAsset)Resources.Load("xml/" + g_snd_table_name , typeof(TextAsset));
		int nAddCount = 0;
		string strFileContent = tA.ToString();
		XMLInStream inStream = new XMLInStream(strFileContent);
		inStream.List("SND", entryStream => {
			string strAssetSource;
			entryStream.Attribute("NAME", out strAssetSource);
			// The string overload of AddComponent adds a component to this object and returns it
			// as Component, hence the cast.
			AudioSource audioTmp = (AudioSource) this.gameObject.AddComponent("AudioSource");
			AudioClip AC = (AudioClip)Resources.Load("snd/" + strAssetSource, typeof(AudioClip));
			audioTmp.clip = AC;
			audioTmp.minDistance = 5;
			audioTmp.maxDistance = 500;
			audioTmp.rolloffMode = AudioRolloffMode.Logarithmic;
			audioTmp.volume = 1;
			// Every source is placed where the camera is at load time. They do not follow the
			// camera afterwards.
			audioTmp.transform.position=g_obj_camera.transform.position;
			g_audio.Add(audioTmp);
			nAddCount++;
		});
	}  
	
	public static void SndEffect_Play (int _ID) {
		// Checks only the upper bound. A negative ID throws, and an ID past the end, or sound
		// switched off (g_nSet_SW_Snd not 1), does nothing.
		if (_ID < g_audio.Count && g_nSet_SW_Snd == 1) {
			g_audio [_ID].Play ();
		}
	}

	public static void SndEffect_Play (int _ID, float fVol) {
		if (_ID < g_audio.Count && g_nSet_SW_Snd == 1) {
			// The volume is set after Play and stays on that source, so later one-argument calls
			// play at this volume too.
			g_audio [_ID].Play ();
			g_audio [_ID].volume = fVol;
		}
	}


	private void Load_Data () {
	}
	



	/// <summary>
	/// Writes the integer table joined by '#' under tag TBV, then each string Base64-encoded and
	/// joined by '#' under tag TBT. Base64 output never contains '#', so the split in
	/// ES2_BaseValue_Load still lines up.
	/// </summary>
	private void BaseValue_Save () {
		int nAdd;
		string strChain = g_lis_BaseValue_I [0].nValue.ToString ();
		for (nAdd = 1; nAdd < g_lis_BaseValue_I.Count; nAdd++) {
			strChain = strChain + "#" + g_lis_BaseValue_I [nAdd].nValue.ToString ();
		}
		ES2.Save (strChain, "GameBase.bytes" + "?tag=TBV");
		print (strChain);
		
		// Index 0 is read before the loop, so an empty string table throws here.
		strChain = Convert_String2base64( g_lis_BaseValue_S [0].sValue);
		for (nAdd = 1; nAdd < g_lis_BaseValue_S.Count; nAdd++) {
			string strC=Convert_String2base64( g_lis_BaseValue_S [nAdd].sValue);

			strChain = strChain + "#" + strC;
		}
		ES2.Save (strChain, "GameBase.bytes" + "?tag=TBT");
	}
	
	/// <summary>
	/// Reads both halves of GameBase.bytes from the resources save location and refills the two
	/// tables, keeping their order.
	/// </summary>
	private void ES2_BaseValue_Load () {
		g_lis_BaseValue_I.Clear ();
		g_lis_BaseValue_S.Clear ();
		int nAdd;
		// Every integer field goes through int.Parse. An empty stored string splits into one empty
		// field, which throws FormatException.
		string strChain = ES2.Load<string> ("GameBase.bytes" + "?tag=TBV"+"&savelocation=resources");
		string[] strTmp = strChain.Split ('#');
		for (nAdd = 0; nAdd < strTmp.Length; nAdd++) {
			clsBaseIntValue aa = new clsBaseIntValue ();
			// Positions in this list are the fixed indexes that Start and Data_Reset_BeforeLogin
			// read for money and items.
			aa.nValue = int.Parse (strTmp [nAdd]);
			g_lis_BaseValue_I.Add (aa);
		}
		strChain = ES2.Load<string> ("GameBase.bytes" + "?tag=TBT"+"&savelocation=resources");
		string[] strTmp2 = strChain.Split ('#');
		for (nAdd = 0; nAdd < strTmp2.Length; nAdd++) {
			clsBaseStringValue bb = new clsBaseStringValue ();
			bb.sValue =( Convert_base642String( strTmp2 [nAdd]));
			g_lis_BaseValue_S.Add (bb);
		}
	}

	/// <summary>
	/// Puts scene and car progress, money, counters and the hash back to their starting values. It
	/// does not clear purchases, friends or achievements; Data_Reset_BeforeLogin does. Requires
	/// Start to have built the progress lists.
	/// </summary>
	public static void DataReset () {
		print(" data reset .... ");
		int nAdd = 0;
		for (nAdd = 0; nAdd < lis_SceneData.Count; nAdd++) {
			lis_SceneData [nAdd].nRank =  7 ;
			lis_SceneData [nAdd].nLock = 1;
			lis_SceneData [nAdd].nTrial = 1;
		}
		// Unlocks the first scene again after the loop locked every scene.
		lis_SceneData [0].nLock = 0;
		for (nAdd = 0;nAdd < lis_CarData.Count; nAdd++) {
			lis_CarData [nAdd].nLock = 1;
			lis_CarData [nAdd].nTrial = 1;
			lis_CarData [nAdd].nColor = -1;

			lis_CarData[nAdd].nL_Engine = nAdd;
			lis_CarData[nAdd].nL_Turbo = 0;
			lis_CarData[nAdd].nL_Gears = 0;
			lis_CarData[nAdd].nL_Wheels = 0;
			lis_CarData[nAdd].nL_Brake = 0;
			lis_CarData[nAdd].nL_Susp = 0;
			lis_CarData[nAdd].nL_Shield = 0;
			lis_CarData[nAdd].nSel_Engine = nAdd;
			lis_CarData[nAdd].nSel_Turbo = 0;
			lis_CarData[nAdd].nSel_Gears = 0;
			lis_CarData[nAdd].nSel_Wheels = 0;
			lis_CarData[nAdd].nSel_Brake = 0;
			lis_CarData[nAdd].nSel_Susp = 0;
			lis_CarData[nAdd].nSel_Shield = 0;
			lis_CarData[nAdd].nB_Engine = nAdd;
			lis_CarData[nAdd].nB_Turbo = 0;
			lis_CarData[nAdd].nB_Gears = 0;
			lis_CarData[nAdd].nB_Wheels = 0;
			lis_CarData[nAdd].nB_Brake = 0;		
			lis_CarData[nAdd].nB_Susp = 0;
			lis_CarData[nAdd].nB_Shield = 0;

			lis_CarData [nAdd].nWD_L_Launcher = 0;
			lis_CarData [nAdd].nWD_L_Rocket_SRKM_Ground = 0;
			lis_CarData [nAdd].nWD_L_Rocket_SRKM_Sky = 0;
			lis_CarData [nAdd].nWD_L_Rocket_LRKM_Ground = 0;
			lis_CarData [nAdd].nWD_L_Rocket_LRKM_Sky = 0;
			lis_CarData [nAdd].nWD_L_Rocket_AntiM_Ground = 0;
			lis_CarData [nAdd].nWD_L_Rocket_AntiM_Sky = 0;
			lis_CarData [nAdd].nWD_L_Gun = 0;
			lis_CarData [nAdd].nWD_L_Mine = 0;

			lis_CarData [nAdd].nWD_Sel_Launcher = 0;
			lis_CarData [nAdd].nWD_Sel_Rocket_SRKM_Ground = 0;
			lis_CarData [nAdd].nWD_Sel_Rocket_SRKM_Sky = 0;
			lis_CarData [nAdd].nWD_Sel_Rocket_LRKM_Ground = 0;
			lis_CarData [nAdd].nWD_Sel_Rocket_LRKM_Sky = 0;
			lis_CarData [nAdd].nWD_Sel_Rocket_AntiM_Ground = 0;
			lis_CarData [nAdd].nWD_Sel_Rocket_AntiM_Sky = 0;
			lis_CarData [nAdd].nWD_Sel_Gun = 0;
			lis_CarData [nAdd].nWD_Sel_Mine = 0;

		}
		lis_CarData [0].nLock = 0;
		g_nRec_Item_Gun_G = 0;
		g_nRec_Item_Speed = 0;
		g_nRec_Item_Missile_SRAM_G = 0;
		g_nRec_Item_Mine = 0;
		g_obs_nMoney = 0;
		g_obs_Now_nFBShare = 0;
		g_obs_Now_nAdvClick = 0;

		g_nRec_AdvClick = 0;
		g_nRec_FBShare = 0;
		g_nRec_Acc_Score = 0;
		g_nRec_Acc_MoneyAdd = 0;

		g_nRec_Daily_AddCoin = 0;
		g_nRec_Daily_AdvClick = 0;
		g_nRec_Daily_FBShare = 0;
		g_nRec_Daily_Cars = 0;
		g_nRec_Daily_Scene = 0;


		g_nRec_Daily_Score = 0;

		// The hash is reset from the same base string Start uses. Value_Change succeeds afterwards
		// only if that string matches the checksum for the reset counters.
		g_obs_str_Hash = g_lis_BaseValue_S [11].sValue;
		g_b_req_lang_sel = true;

		g_nLastTime_DailyReward = 0;
		g_nRec_Daily_TimeStart = 0;

	}

	/// <summary>
	/// Fuller reset for switching accounts. It clears progress, purchases, friends, counters,
	/// achievements and stored strings, then reloads starting money and items from the base tables,
	/// the same way Start does.
	/// </summary>
	public static void Data_Reset_BeforeLogin () {
		g_obs_nMoney = 0;
		g_nRec_Item_Gun_G = 0;
		g_nRec_Item_Speed = 0;
		g_nRec_Item_Missile_SRAM_G = 0;
		g_nRec_Item_Mine = 0;
		g_nRec_Item_Missile_SRAM_S = 0;
		g_nRec_Item_Missile_LRCM_G = 0;
		g_nRec_Item_Missile_LRCM_S = 0;
		g_nRec_Item_Missile_AMM_G = 0;
		g_nRec_Item_Missile_AMM_S = 0; 
		g_nRec_Item_Gun_S = 0;

		g_nSet_View = 0;
		g_nSet_Ctrl = 0;
		g_nSet_SW_Music = 0;
		g_nSet_SW_Vibra = 0;
		g_nSet_SW_fog = 0;
		g_nSet_viewrange = 0;
		int nAdd = 0;
		for (nAdd = 0; nAdd < lis_SceneData.Count; nAdd++) {
			lis_SceneData [nAdd].nRank =  7 ;
			lis_SceneData [nAdd].nLock = 1;
			lis_SceneData [nAdd].nTrial = 1;
			lis_SceneData [nAdd].nScore2 = 0;
			lis_SceneData [nAdd].nScore3 = 0;
		}
		lis_SceneData [0].nLock = 0;
		for (nAdd = 0; nAdd < lis_CarData.Count; nAdd++) {
			lis_CarData [nAdd].nLock = 1;
			lis_CarData [nAdd].nTrial = 1;
			lis_CarData [nAdd].nColor = -1;

			lis_CarData [nAdd].nL_Gears = 0;
			lis_CarData [nAdd].nL_Engine = nAdd;
			lis_CarData [nAdd].nL_Wheels = 0;
			lis_CarData [nAdd].nL_Brake = 0;
			lis_CarData [nAdd].nL_Turbo = 0;
			lis_CarData [nAdd].nL_Susp = 0;
			lis_CarData [nAdd].nB_Gears = 0;
			lis_CarData [nAdd].nB_Engine = nAdd;
			lis_CarData [nAdd].nB_Wheels = 0;
			lis_CarData [nAdd].nB_Brake = 0;
			lis_CarData [nAdd].nB_Turbo = 0;		
			lis_CarData [nAdd].nB_Susp = 0;

			lis_CarData [nAdd].nWD_L_Gun = 0;
			lis_CarData [nAdd].nWD_L_Launcher = 0;
			lis_CarData [nAdd].nWD_L_Mine = 0;
			lis_CarData [nAdd].nWD_L_Rocket_AntiM_Ground = 0;
			lis_CarData [nAdd].nWD_L_Rocket_AntiM_Sky = 0;
			lis_CarData [nAdd].nWD_L_Rocket_LRKM_Ground = 0;
			lis_CarData [nAdd].nWD_L_Rocket_LRKM_Sky = 0;
			lis_CarData [nAdd].nWD_L_Rocket_SRKM_Ground = 0;
			lis_CarData [nAdd].nWD_L_Rocket_SRKM_Sky = 0;
			lis_CarData [nAdd].nL_Shield = 0;
			lis_CarData [nAdd].nB_Shield = 0;

			lis_CarData [nAdd].nSel_Engine = nAdd;
			lis_CarData [nAdd].nSel_Turbo = 0;
			lis_CarData [nAdd].nSel_Gears = 0;
			lis_CarData [nAdd].nSel_Wheels = 0;
			lis_CarData [nAdd].nSel_Brake = 0;
			lis_CarData [nAdd].nSel_Susp = 0;
			lis_CarData [nAdd].nSel_Shield = 0;

		}
		lis_CarData [0].nLock = 0;

		// Purchases and friends are cleared here so the next account's profile string, whose 1002
		// records append, starts from an empty list.
		g_lis_WeaponDetail_Buy.Clear ();
		g_lis_FriendData.Clear();


		g_nRec_Daily_Score = 0;
		g_nRec_Daily_TimeStart = 0;
		g_nRec_Acc_Score = 0;
		g_nRec_Acc_MoneyAdd = 0;
		g_nRec_AdvClick = 0;
		g_nRec_FBShare = 0;
		g_obs_Now_nAdvClick = 0;
		g_nRec_rank_sel_type = 1 ;
		g_nSysTimeDelta = 0;
		g_nLastTime_GetServerInit = 0 ;

		g_nRec_Daily_AddCoin = 0;
		g_nRec_Daily_AdvClick = 0;
		g_nRec_Daily_FBShare = 0;
		g_nRec_Daily_Cars = 0;
		g_nRec_Daily_Scene = 0;
		g_nRec_LastUpdateSystemTime = 0;

		g_nCarSel = 0;
		g_nAntiSO = 1 ;
		g_nRec_Device_Warn_Level = 0 ;


		g_l_interstitalAdv = 0;
		g_l_interstitalAdvVungle = 0;
		g_l_interstitalAdvChartboost = 0;

		g_n_BattleCount = 0;

		g_n_Acc_AdvFBsCoins = 0 ;

		g_n_daily_reward_speed = 0 ;
		g_n_daily_reward_mine = 0;
		g_n_daily_reward_gun = 0;
		g_n_daily_reward_missile = 0;
		g_nLastTime_DailyReward = 0;
		g_nRec_Daily_Score_Multi = 0;
		g_nRec_Acc_Score_Multi = 0;
		g_n_tmp_Acc_Score_Battle_New = 0;
		g_n_WordGUIStatus = -1 ;
		g_nFBNew = 0 ;
		g_GV_GameMode = 0 ;
		g_nRec_GIFT_Daily = 0;
		g_nSet_3D_Quality = 0;
		g_nTrackSel = 0;
		g_obs_Now_nFBShare = 0;
		g_RT_n_Disable_Restart = 0;
		g_nAntiSlipOut = 1;
		g_nRec_Sensitive = 2 ;
		g_n_FB_Logon = 0;
		g_nSet_Accelero_Axis_Swap=0;
		g_nRec_GIFT_Total = 0;


		g_n_Offline_Total = 0;
		g_n_Offline_Win = 0;
		g_n_Offline_Lose = 0;

		g_n_Online_Total = 0;
		g_n_Online_Win = 0;
		g_n_Online_Lose = 0;

		g_nRec_Daily_Score_Online = 0;
		g_nRec_Acc_Score_Online = 0;

		g_l_Time2GetIPRegion = 0;

		g_n_LastRewardDate = 0;
		g_n_LastOnlineDate = 0;
		g_n_Acc_OnlineDay = 0;



		g_n_ach_coins50k =		0;
		g_n_ach_coins125k =	0;
		g_n_ach_coins300k =		0;
		g_n_ach_coins800k =		0;
		g_n_ach_coins1500k =	0;
		g_n_ach_coins6000k =	0;

		g_n_ach_packageA =	0;
		g_n_ach_packageB =		0;
		g_n_ach_packageC =		0;

		g_l_ach_OnlineSec = 0;

		g_n_ach_Win_SP_Standard =	0;
		g_n_ach_Win_SP_Survial =	0;
		g_n_ach_Win_SP_Chase =	0;

		g_n_ach_Win_MP_BT =		0;
		g_n_ach_Win_MP_WIFI =		0;
		g_n_ach_Win_MP_ONLINE= 0;

		g_f_extraQtyRate = 1.0f;
		g_f_extraQtyTimeStamp = 0.0f;
		g_f_extraQtyTimeHour = 0.0f;

		g_n_Ss_SliencePostLevel = 0;

		g_str_Lang    = "ENG";
		g_obs_str_Hash = "none";
		g_sRec_GID = "na";			
		g_str_region = string.Empty;
		g_str_OnlineRoomName = string.Empty;
		g_str_TodayTime = string.Empty;

		// Money was set to 0 above; these lines overwrite it and the four item counts with the
		// starting values from GameBase.bytes.
		g_obs_nMoney = g_lis_BaseValue_I [0].nValue;
		g_nRec_Item_Gun_G = g_lis_BaseValue_I [1].nValue;
		g_nRec_Item_Speed = g_lis_BaseValue_I [2].nValue;
		g_nRec_Item_Missile_SRAM_G = g_lis_BaseValue_I [3].nValue;
		g_nRec_Item_Mine = g_lis_BaseValue_I [4].nValue;


		// Replaces the "none" set above, so the hash ends up matching the start state that Start
		// would produce.
		g_obs_str_Hash = g_lis_BaseValue_S[11].sValue;
		g_str_Profile_ServerLocation = g_lis_BaseValue_S[119].sValue;

		g_b_req_lang_sel = true;
		g_nLastTime_DailyReward = 0;
		g_nRec_Daily_TimeStart = 0;
	}
	/// <summary>
	/// Serializes the profile as "key_value" records, each followed by '#'. For composite records
	/// (1000 scene, 1001 car, 1002 purchase), the fields come after the key, each followed by '@'.
	/// Text values (keys 500 to 507) are Base64-encoded, so they contain no '_', '#' or '@' that
	/// would break Data_Int_set_To's split.
	/// </summary>
	public static string Data_Int_set_Get () {
		string strChain = string.Empty;
		int nAdd;
		int nValue;
		long lValue;
		float fValue;
		string strValue;
		nValue = g_obs_nMoney;
		// For example, 150 coins produce the record "0_150#".
		strChain = strChain + "0_" + nValue + "#";
		nValue = g_nRec_Item_Gun_G;
		strChain = strChain + "1_" + nValue + "#";
		nValue = g_nRec_Item_Speed;
		strChain = strChain + "2_" + nValue + "#";
		nValue = g_nRec_Item_Missile_SRAM_G;
		strChain = strChain + "3_" + nValue + "#";
		nValue = g_nRec_Item_Mine;
		strChain = strChain + "4_" + nValue + "#";

		nValue = g_nRec_Item_Mine;
		strChain = strChain + "5_" + nValue + "#";
		nValue = g_nRec_Item_Missile_SRAM_S;
		strChain = strChain + "6_" + nValue + "#";
		nValue = g_nRec_Item_Missile_LRCM_G;
		strChain = strChain + "7_" + nValue + "#";
		nValue = g_nRec_Item_Missile_LRCM_S;
		strChain = strChain + "8_" + nValue + "#";
		nValue = g_nRec_Item_Missile_AMM_G;
		strChain = strChain + "9_" + nValue + "#";
		nValue = g_nRec_Item_Missile_AMM_S;
		strChain = strChain + "10_" + nValue + "#";
		nValue = g_nRec_Item_Gun_S;
		strChain = strChain + "11_" + nValue + "#";

		nValue = g_nSet_View;
		strChain = strChain + "12_" + nValue + "#";
		nValue = g_nSet_Ctrl;
		strChain = strChain + "13_" + nValue + "#";
		nValue = g_nSet_SW_Snd;
		strChain = strChain + "14_" + nValue + "#";
		nValue = g_nSet_SW_Music;
		strChain = strChain + "15_" + nValue + "#";
		nValue = g_nSet_SW_Vibra;
		strChain = strChain + "16_" + nValue + "#";
		nValue = g_nSet_SW_fog;
		strChain = strChain + "17_" + nValue + "#";
		nValue = g_nSet_viewrange;
		strChain = strChain + "18_" + nValue + "#";

		// One record per scene: index, rank, lock, trial and two scores. A locked fresh scene 2
		// gives "1000_2@7@1@1@0@0@#". The trailing '@' makes the split produce 7 pieces, and the
		// reader needs more than 5.
		for (nAdd = 0; nAdd < lis_SceneData.Count; nAdd++) {
			strChain += "1000_";
			strChain = strChain + nAdd + "@";
			strChain = strChain + lis_SceneData [nAdd].nRank + "@";
			strChain = strChain + lis_SceneData [nAdd].nLock + "@";
			strChain = strChain + lis_SceneData [nAdd].nTrial + "@";
			strChain = strChain + lis_SceneData [nAdd].nScore2 + "@";
			strChain = strChain + lis_SceneData [nAdd].nScore3 + "@";


			strChain += "#";
		}
		// One record per car: index plus 26 values. With the trailing '@' the split gives 28
		// pieces; the reader needs more than 24, and reads the shield fields only when there are
		// at least 27.
		for (nAdd = 0; nAdd < lis_CarData.Count; nAdd++) {
			strChain += "1001_";
			strChain = strChain + nAdd + "@";
			strChain = strChain + lis_CarData [nAdd].nLock + "@";
			strChain = strChain + lis_CarData [nAdd].nTrial + "@";
			strChain = strChain + lis_CarData [nAdd].nColor + "@";

			strChain = strChain + lis_CarData [nAdd].nL_Gears + "@";
			strChain = strChain + lis_CarData [nAdd].nL_Engine + "@";
			strChain = strChain + lis_CarData [nAdd].nL_Wheels + "@";
			strChain = strChain + lis_CarData [nAdd].nL_Brake + "@";
			strChain = strChain + lis_CarData [nAdd].nL_Turbo + "@";
			strChain = strChain + lis_CarData [nAdd].nL_Susp + "@";

			strChain = strChain + lis_CarData [nAdd].nB_Gears + "@";
			strChain = strChain + lis_CarData [nAdd].nB_Engine + "@";
			strChain = strChain + lis_CarData [nAdd].nB_Wheels + "@";
			strChain = strChain + lis_CarData [nAdd].nB_Brake + "@";
			strChain = strChain + lis_CarData [nAdd].nB_Turbo + "@";
			strChain = strChain + lis_CarData [nAdd].nB_Susp + "@";

			strChain = strChain + lis_CarData [nAdd].nWD_L_Gun + "@";
			strChain = strChain + lis_CarData [nAdd].nWD_L_Launcher + "@";
			strChain = strChain + lis_CarData [nAdd].nWD_L_Mine + "@";
			strChain = strChain + lis_CarData [nAdd].nWD_L_Rocket_AntiM_Ground + "@";
			strChain = strChain + lis_CarData [nAdd].nWD_L_Rocket_AntiM_Sky + "@";
			strChain = strChain + lis_CarData [nAdd].nWD_L_Rocket_LRKM_Ground + "@";
			strChain = strChain + lis_CarData [nAdd].nWD_L_Rocket_LRKM_Sky + "@";
			strChain = strChain + lis_CarData [nAdd].nWD_L_Rocket_SRKM_Ground + "@";
			strChain = strChain + lis_CarData [nAdd].nWD_L_Rocket_SRKM_Sky + "@";

			strChain = strChain + lis_CarData [nAdd].nL_Shield + "@";
			strChain = strChain + lis_CarData [nAdd].nB_Shield + "@";
			strChain += "#";
		}

		// One record per purchase: list index, car ID and the three weapon keys.
		for (nAdd = 0; nAdd < g_lis_WeaponDetail_Buy.Count; nAdd++) {
			strChain += "1002_";
			strChain = strChain + nAdd + "@";			
			strChain = strChain + g_lis_WeaponDetail_Buy[nAdd].nCarID + "@";
			strChain = strChain + g_lis_WeaponDetail_Buy[nAdd].nT0 + "@";
			strChain = strChain + g_lis_WeaponDetail_Buy[nAdd].nT1 + "@";
			strChain = strChain + g_lis_WeaponDetail_Buy[nAdd].nT2 + "@";

			strChain += "#";
		}

		nValue = g_nRec_Daily_Score;
		strChain = strChain + "19_" + nValue + "#";
		nValue = g_nRec_Daily_TimeStart;
		strChain = strChain + "20_" + nValue + "#";
		nValue = g_nRec_Acc_Score;
		strChain = strChain + "21_" + nValue + "#";
		nValue = g_nRec_Acc_MoneyAdd;
		strChain = strChain + "22_" + nValue + "#";
		nValue = g_nRec_AdvClick;
		strChain = strChain + "23_" + nValue + "#";
		nValue = g_nRec_FBShare;
		strChain = strChain + "24_" + nValue + "#";
		nValue = g_obs_Now_nAdvClick;
		strChain = strChain + "25_" + nValue + "#";
		nValue = g_nRec_rank_sel_type ;
		strChain = strChain + "26_" + nValue + "#";
		// Keys 27 and 74 always carry fixed constants. Data_Int_set_To reads neither key.
		nValue = 123;
		strChain = strChain + "27_" + nValue + "#";
		lValue = g_nSysTimeDelta;
		strChain = strChain + "28_" + lValue + "#";
		lValue = g_nLastTime_GetServerInit;
		strChain = strChain + "29_" + lValue + "#";
		nValue = g_nRec_Daily_AddCoin;
		strChain = strChain + "30_" + nValue + "#";
		nValue = g_nRec_Daily_AdvClick;
		strChain = strChain + "31_" + nValue + "#";
		nValue = g_nRec_Daily_FBShare;
		strChain = strChain + "32_" + nValue + "#";
		nValue = g_nRec_Daily_Cars;
		strChain = strChain + "33_" + nValue + "#";
		nValue = g_nRec_Daily_Scene;
		strChain = strChain + "34_" + nValue + "#";
		nValue = g_nRec_LastUpdateSystemTime;
		strChain = strChain + "35_" + nValue + "#";
		nValue = g_nCarSel;
		strChain = strChain + "36_" + nValue + "#";
		nValue = g_nAntiSO ;
		strChain = strChain + "37_" + nValue + "#";
		nValue = g_nRec_Device_Warn_Level ;
		strChain = strChain + "38_" + nValue + "#";

		lValue = g_l_interstitalAdv;
		strChain = strChain + "39_" + lValue + "#";
		lValue = g_l_interstitalAdvVungle;
		strChain = strChain + "40_" + lValue + "#";
		lValue = g_l_interstitalAdvChartboost;
		strChain = strChain + "41_" + lValue + "#";
		nValue = g_n_BattleCount;
		strChain = strChain + "42_" + nValue + "#";
		nValue = g_n_Acc_AdvFBsCoins ;
		strChain = strChain + "43_" + nValue + "#";
		nValue = g_n_daily_reward_speed ;
		strChain = strChain + "44_" + nValue + "#";
		nValue = g_n_daily_reward_mine ;
		strChain = strChain + "45_" + nValue + "#";
		nValue = g_n_daily_reward_gun ;
		strChain = strChain + "46_" + nValue + "#";
		nValue = g_n_daily_reward_missile ;
		strChain = strChain + "47_" + nValue + "#";
		lValue = g_nLastTime_DailyReward;
		strChain = strChain + "48_" + lValue + "#";
		nValue = g_nRec_Daily_Score_Multi;
		strChain = strChain + "49_" + nValue + "#";
		nValue = g_nRec_Acc_Score_Multi;
		strChain = strChain + "50_" + nValue + "#";
		nValue = g_n_tmp_Acc_Score_Battle_New;
		strChain = strChain + "51_" + nValue + "#";
		nValue = g_n_WordGUIStatus ;
		strChain = strChain + "52_" + nValue + "#";
		nValue = g_nFBNew ;
		strChain = strChain + "53_" + nValue + "#";
		nValue = g_GV_GameMode ;
		strChain = strChain + "54_" + nValue + "#";
		nValue = g_nRec_GIFT_Daily;
		strChain = strChain + "55_" + nValue + "#";
		nValue = g_nSel_PlatformID;
		strChain = strChain + "56_" + nValue + "#";
		nValue = g_nSet_3D_Quality;
		strChain = strChain + "57_" + nValue + "#";
		nValue = g_nTrackSel;
		strChain = strChain + "58_" + nValue + "#";
		nValue = g_obs_Now_nFBShare;
		strChain = strChain + "59_" + nValue + "#";

		nValue = g_RT_n_Disable_Restart ;
		strChain = strChain + "60_" + nValue + "#";
		nValue = g_nAntiSlipOut;
		strChain = strChain + "61_" + nValue + "#";
		nValue = g_nRec_Sensitive ;
		strChain = strChain + "62_" + nValue + "#";
		nValue = g_n_FB_Logon;
		strChain = strChain + "63_" + nValue + "#";
		nValue = g_nSet_Accelero_Axis_Swap;
		strChain = strChain + "64_" + nValue + "#";
		nValue = g_nRec_GIFT_Total;
		strChain = strChain + "65_" + nValue + "#";

		nValue = g_n_Offline_Total;
		strChain = strChain + "66_" + nValue + "#";
		nValue = g_n_Offline_Win;
		strChain = strChain + "67_" + nValue + "#";
		nValue = g_n_Offline_Lose;
		strChain = strChain + "68_" + nValue + "#";

		nValue = g_n_Online_Total;
		strChain = strChain + "69_" + nValue + "#";
		nValue = g_n_Online_Win;
		strChain = strChain + "70_" + nValue + "#";
		nValue = g_n_Online_Lose;
		strChain = strChain + "71_" + nValue + "#";

		nValue = g_nRec_Daily_Score_Online;
		strChain = strChain + "72_" + nValue + "#";
		nValue = g_nRec_Acc_Score_Online;
		strChain = strChain + "73_" + nValue + "#";

		nValue = 222;
		strChain = strChain + "74_" + nValue + "#";

		lValue = g_l_Time2GetIPRegion;
		strChain = strChain + "75_" + lValue + "#";

		nValue = g_n_LastRewardDate;
		strChain = strChain + "76_" + nValue + "#";

		nValue = g_n_LastOnlineDate;
		strChain = strChain + "77_" + nValue + "#";

		nValue = g_n_Acc_OnlineDay;
		strChain = strChain + "78_" + nValue + "#";

		nValue = g_n_ach_coins50k;
		strChain = strChain + "79_" + nValue + "#";
		nValue = g_n_ach_coins125k;
		strChain = strChain + "80_" + nValue + "#";
		nValue = g_n_ach_coins300k;
		strChain = strChain + "81_" + nValue + "#";
		nValue = g_n_ach_coins800k;
		strChain = strChain + "82_" + nValue + "#";
		nValue = g_n_ach_coins1500k;
		strChain = strChain + "83_" + nValue + "#";
		nValue = g_n_ach_coins6000k;
		strChain = strChain + "84_" + nValue + "#";
		nValue = g_n_ach_packageA;
		strChain = strChain + "85_" + nValue + "#";
		nValue = g_n_ach_packageB;
		strChain = strChain + "86_" + nValue + "#";
		nValue = g_n_ach_packageC;
		strChain = strChain + "87_" + nValue + "#";
		lValue = g_l_ach_OnlineSec;
		strChain = strChain + "88_" + lValue + "#";
		nValue = g_n_ach_Win_SP_Standard;
		strChain = strChain + "89_" + nValue + "#";
		nValue = g_n_ach_Win_SP_Survial;
		strChain = strChain + "90_" + nValue + "#";
		nValue = g_n_ach_Win_SP_Chase;
		strChain = strChain + "91_" + nValue + "#";
		nValue = g_n_ach_Win_MP_BT;
		strChain = strChain + "92_" + nValue + "#";
		nValue = g_n_ach_Win_MP_WIFI;
		strChain = strChain + "93_" + nValue + "#";
		nValue = g_n_ach_Win_MP_ONLINE;
		strChain = strChain + "94_" + nValue + "#";


		// Floats are written with the current culture's decimal separator and read back with
		// float.Parse in the same culture.
		fValue = g_f_extraQtyRate;
		strChain = strChain + "95_" + fValue + "#";

		fValue = g_f_extraQtyTimeStamp;
		strChain = strChain + "96_" + fValue + "#";
		fValue = g_f_extraQtyTimeHour;
		strChain = strChain + "97_" + fValue + "#";

		nValue = g_n_Ss_SliencePostLevel;
		strChain = strChain + "98_" + nValue + "#";

		// Each string is Base64-encoded before '#' is appended. An empty string encodes to an
		// empty value, for example "507_#".
		strValue = Convert_String2base64( g_str_Dispname);
		strChain = strChain + "500_" + strValue+"#";
		strValue = Convert_String2base64( g_str_Lang);
		strChain = strChain + "501_" + strValue+"#";
		strValue = Convert_String2base64( g_obs_str_Hash);
		strChain = strChain + "502_" + strValue+"#";
		strValue = Convert_String2base64( g_sRec_GID);
		strChain = strChain + "503_" + strValue+"#";
		strValue = Convert_String2base64( g_str_region);
		strChain = strChain + "504_" + strValue+"#";
		strValue = Convert_String2base64( g_str_OnlineRoomName);
		strChain = strChain + "505_" + strValue+"#";
		strValue = Convert_String2base64( g_str_PlatformVer);
		strChain = strChain + "506_" + strValue+"#";
		strValue = Convert_String2base64( g_str_TodayTime);
		strChain = strChain + "507_" + strValue+"#";

		return strChain;
	}

	/// <summary>
	/// Applies a string built by Data_Int_set_Get. Keys can come in any order, except that key 507
	/// depends on daily counters already having been read. Unknown keys are skipped. Any parse
	/// failure throws and leaves the fields before it already applied.
	/// </summary>
	public static void Data_Int_set_To (string strIn) {
		// A string without '#', including an empty one, is ignored entirely and changes nothing.
		if (strIn.Contains ("#") == false) {
			return;
		}
		// Cleared before parsing, so even a string that fails partway counts as loaded for
		// language selection.
		g_b_req_lang_sel = false;
		print("load ");
		// Splitting on both '_' and '#' makes the pieces alternate key, value. For example,
		// "0_150#14_1#" gives ["0","150","14","1",""].
		string[] strTmp = strIn.Split ('_', '#');
		int nAdd = 0;
		int nK;
		// Stopping at Length - 1 skips the final empty piece after the trailing '#'. In the
		// example, pairs (0,150) and (14,1) are read and index 4 is skipped.
		for (nAdd = 0; nAdd < strTmp.Length - 1; nAdd = nAdd + 2) {
			string ss = strTmp [nAdd];
			// A non-numeric key throws FormatException here.
			nK = int.Parse (ss);

			string sV = strTmp [nAdd + 1];
			string[] strTT;
			switch (nK) {
				case 1000:
				strTT = sV.Split ('@');
				// Records that are too short, or whose index falls outside lis_SceneData, are
				// skipped without error.
				if (strTT.Length > 5) {
					sV = strTT [0];
					int nT = int.Parse (sV);
					if (nT >= 0 && nT < lis_SceneData.Count) {
						sV = strTT [1];
						lis_SceneData [nT].nRank = int.Parse (sV);
						sV = strTT [2];
						lis_SceneData [nT].nLock = int.Parse (sV);
						sV = strTT [3];
						lis_SceneData [nT].nTrial = int.Parse (sV);
						sV = strTT [4];
						lis_SceneData [nT].nScore2 = int.Parse (sV);
						sV = strTT [5];
						lis_SceneData [nT].nScore3 = int.Parse (sV);
					}
				}
				break;
			case 1001:
				strTT = sV.Split ('@');
				// More than 24 pieces are needed for the fields up to index 24. A car index
				// outside lis_CarData is skipped.
				if (strTT.Length > 24) {
					sV = strTT [0];
					int nT = int.Parse (sV);
					if (nT >= 0 && nT < lis_CarData.Count) {
						sV = strTT [1];
						lis_CarData [nT].nLock = int.Parse (sV);
						sV = strTT [2];
						lis_CarData [nT].nTrial = int.Parse (sV);
						sV = strTT [3];
						lis_CarData [nT].nColor = int.Parse (sV);
						sV = strTT [4];
						lis_CarData [nT].nL_Gears = int.Parse (sV);
						// Each selected part is set equal to the loaded level for that part.
						lis_CarData [nT].nSel_Gears = lis_CarData [nT].nL_Gears;
						sV = strTT [5];
						lis_CarData [nT].nL_Engine = int.Parse (sV);
						lis_CarData [nT].nSel_Engine = lis_CarData [nT].nL_Engine;
						sV = strTT [6];
						lis_CarData [nT].nL_Wheels = int.Parse (sV);
						lis_CarData [nT].nSel_Wheels = lis_CarData [nT].nL_Wheels;
						sV = strTT [7];
						lis_CarData [nT].nL_Brake = int.Parse (sV);
						lis_CarData [nT].nSel_Brake = lis_CarData [nT].nL_Brake;
						sV = strTT [8];
						lis_CarData [nT].nL_Turbo = int.Parse (sV);
						lis_CarData [nT].nSel_Turbo = lis_CarData [nT].nL_Turbo;
						sV = strTT [9];
						lis_CarData [nT].nL_Susp = int.Parse (sV);
						lis_CarData [nT].nSel_Susp = lis_CarData [nT].nL_Susp;

						sV = strTT [10];
						lis_CarData [nT].nB_Gears = int.Parse (sV);
						sV = strTT [11];
						lis_CarData [nT].nB_Engine = int.Parse (sV);
						sV = strTT [12];
						lis_CarData [nT].nB_Wheels = int.Parse (sV);
						sV = strTT [13];
						lis_CarData [nT].nB_Brake = int.Parse (sV);
						sV = strTT [14];
						lis_CarData [nT].nB_Turbo = int.Parse (sV);					
						sV = strTT [15];
						lis_CarData [nT].nB_Susp = int.Parse (sV);

						sV = strTT [16];
						lis_CarData [nT].nWD_L_Gun = int.Parse (sV);
						sV = strTT [17];
						lis_CarData [nT].nWD_L_Launcher = int.Parse (sV);
						sV = strTT [18];
						lis_CarData [nT].nWD_L_Mine = int.Parse (sV);
						sV = strTT [19];
						lis_CarData [nT].nWD_L_Rocket_AntiM_Ground = int.Parse (sV);
						sV = strTT [20];
						lis_CarData [nT].nWD_L_Rocket_AntiM_Sky = int.Parse (sV);
						sV = strTT [21];
						lis_CarData [nT].nWD_L_Rocket_LRKM_Ground = int.Parse (sV);
						sV = strTT [22];
						lis_CarData [nT].nWD_L_Rocket_LRKM_Sky = int.Parse (sV);
						sV = strTT [23];
						lis_CarData [nT].nWD_L_Rocket_SRKM_Ground = int.Parse (sV);
						sV = strTT [24];
						lis_CarData [nT].nWD_L_Rocket_SRKM_Sky = int.Parse (sV);

						// The shield fields are optional. Shorter car records load without them
						// and keep the current shield values.
						if (strTT.Length >= 27) {
							sV = strTT[25];
							lis_CarData[nT].nL_Shield = int.Parse(sV);
							lis_CarData[nT].nSel_Shield = lis_CarData[nT].nL_Shield;
							sV = strTT[26];
							lis_CarData[nT].nB_Shield = int.Parse(sV);
						}
					}
				}
				break;

			// Purchase records are appended through WeaponDetail_Buy_Add, which queues no save.
			// Applying the same string twice therefore doubles the entries unless the list was
			// cleared first.
			case 1002:
				strTT = sV.Split ('@');
				sV = strTT[0];
				int nC = int.Parse(sV);
				if (nC >= 0 && strTT.Length > 4) {
					sV = strTT[1];
					int n0 = int.Parse(sV);
					sV = strTT[2];
					int n1 = int.Parse(sV);
					sV = strTT[3];
					int n2 = int.Parse(sV);
					sV = strTT[4];
					int p = int.Parse(sV);
					// Piece 0 is the stored list index and is used only in the range check. Pieces
					// 1 to 4 become car ID, nT0, nT1 and nT2.
					WeaponDetail_Buy_Add(n0, n1, n2, p);
				}
				break;
			default:
				// Scalar keys below 1000 are handled here. Keys above 1002 match no branch and are
				// ignored.
				if (nK < 1000) {
					strTT = sV.Split ('@');
					if (strTT.Length > 0) {
						sV = strTT [0];
						switch (nK) {
						case 0:
							g_obs_nMoney = int.Parse (sV);
							break;
						case 1:
							g_nRec_Item_Gun_G = int.Parse (sV);
							break;
						case 2:
							g_nRec_Item_Speed = int.Parse (sV);
							break;
						case 3:
							g_nRec_Item_Missile_SRAM_G = int.Parse (sV);
							break;
						case 4:
							g_nRec_Item_Mine = int.Parse (sV);
							break;

						case 5:
							g_nRec_Item_Mine = int.Parse (sV);
							break;
						case 6:
							g_nRec_Item_Missile_SRAM_S = int.Parse (sV);
							break;
						case 7:
							g_nRec_Item_Missile_LRCM_G = int.Parse (sV);
							break;
						case 8:
							g_nRec_Item_Missile_LRCM_S = int.Parse (sV);
							break;
						case 9:
							g_nRec_Item_Missile_AMM_G = int.Parse (sV); 
							break;
						case 10:
							g_nRec_Item_Missile_AMM_S = int.Parse (sV); 
							break;
						case 11:
							g_nRec_Item_Gun_S = int.Parse (sV); 
							break;
	
						case 12:
							g_nSet_View = int.Parse (sV);
							break;
						case 13:
							g_nSet_Ctrl = int.Parse (sV);
							break;
						case 14:
							g_nSet_SW_Snd = int.Parse (sV);
							break;
						case 15:
							g_nSet_SW_Music = int.Parse (sV);
							break;
						case 16:
							g_nSet_SW_Vibra = int.Parse (sV);
							break;
						case 17:
							g_nSet_SW_fog = int.Parse (sV);
							break;
						case 18:
							g_nSet_viewrange = int.Parse (sV);
							break;

						case 19:
							g_nRec_Daily_Score = int.Parse (sV);
							break;
						case 20:
							g_nRec_Daily_TimeStart = int.Parse (sV);
							break;
						case 21:
							g_nRec_Acc_Score = int.Parse (sV);
							break;
						case 22:
							g_nRec_Acc_MoneyAdd = int.Parse (sV);
							break;
						case 23:
							g_nRec_AdvClick = int.Parse (sV);
							break;
						case 24:
							g_nRec_FBShare = int.Parse (sV);
							break;
						case 25:
							g_obs_Now_nAdvClick = int.Parse (sV);
							break;
						// Keys 26, 27, 28, 56, 74 and 500 are accepted but change nothing, so
						// their current values stay.
						case 26:
							break;
						case 27:
							break;
						case 28:
							
							break;
						case 29:
							g_nLastTime_GetServerInit = long.Parse (sV);
							break;
						case 30:
							g_nRec_Daily_AddCoin = int.Parse (sV);
							break;
						case 31:
							g_nRec_Daily_AdvClick = int.Parse (sV);
							break;
						case 32:
							g_nRec_Daily_FBShare = int.Parse (sV);
							break;
						case 33:
							g_nRec_Daily_Cars = int.Parse (sV);
							break;
						case 34:
							g_nRec_Daily_Scene = int.Parse (sV);
							break;
						case 35:
							g_nRec_LastUpdateSystemTime = int.Parse (sV);
							break;
						case 36:
							g_nCarSel = int.Parse (sV);
							break;
						case 37:
							g_nAntiSO = int.Parse (sV);
							break;
						case 38:
							g_nRec_Device_Warn_Level = int.Parse (sV);
							break;
						case 39:
							g_l_interstitalAdv = long.Parse (sV);
							break;

						case 40:
							g_l_interstitalAdvVungle = long.Parse (sV);
							break;
						case 41:
							g_l_interstitalAdvChartboost = long.Parse (sV);
							break;
						case 42:
							g_n_BattleCount = int.Parse (sV);
							break;
						case 43:
							g_n_Acc_AdvFBsCoins = int.Parse (sV);
							break;
						case 44:
							g_n_daily_reward_speed = int.Parse (sV);
							break;
						case 45:
							g_n_daily_reward_mine = int.Parse (sV);
							break;
						case 46:
							g_n_daily_reward_gun = int.Parse (sV);
							break;
						case 47:
							g_n_daily_reward_missile = int.Parse (sV);
							break;
						case 48:
							g_nLastTime_DailyReward = long.Parse (sV);
							break;
						case 49:
							g_nRec_Daily_Score_Multi = int.Parse (sV);
							break;
						case 50:
							g_nRec_Acc_Score_Multi = int.Parse (sV);
							break;
						case 51:
							g_n_tmp_Acc_Score_Battle_New = int.Parse (sV);
							break;

						case 52:
							g_n_WordGUIStatus = int.Parse (sV);
							break;
						case 53:
							g_nFBNew = int.Parse (sV);
							break;

						case 54:
							g_GV_GameMode = int.Parse (sV);
							break;
						case 55:
							g_nRec_GIFT_Daily = int.Parse (sV);
							break;
						case 56:
							break;
						case 57:
							g_nSet_3D_Quality = int.Parse (sV);
							break;
						case 58:
							g_nTrackSel = int.Parse (sV);
							break;
						case 59:
							g_obs_Now_nFBShare = int.Parse (sV);
							break;

						case 60:
							g_RT_n_Disable_Restart = int.Parse (sV);
							break;						

						case 61:
							g_nAntiSlipOut = int.Parse (sV);
							break;
						case 62:
							g_nRec_Sensitive = int.Parse (sV);
							break;
						case 63:
							g_n_FB_Logon = int.Parse (sV);
							break;
						case 64:
							g_nSet_Accelero_Axis_Swap = int.Parse (sV);
							break;
						case 65:
							g_nRec_GIFT_Total = int.Parse (sV);
							break;
	
						case 66:
							g_n_Offline_Total = int.Parse (sV);
							break;
						case 67:
							g_n_Offline_Win = int.Parse (sV);
							break;
						case 68:
							g_n_Offline_Lose = int.Parse (sV);
							break;
	
						case 69:
							g_n_Online_Total = int.Parse (sV);
							break;
						case 70:
							g_n_Online_Win = int.Parse (sV);
							break;
						case 71:
							g_n_Online_Lose = int.Parse (sV);
							break;
	
						case 72:
							g_nRec_Daily_Score_Online = int.Parse (sV);
							break;
						case 73:
							g_nRec_Acc_Score_Online = int.Parse (sV);
							break;
						case 74:
							break;
						case 75:
							g_l_Time2GetIPRegion = long.Parse (sV);
							break;

	
						case 76:
							g_n_LastRewardDate = int.Parse (sV);
							break;

						case 77:
							g_n_LastOnlineDate = int.Parse (sV);
							break;
	
						case 78:
							g_n_Acc_OnlineDay = int.Parse (sV);
							break;
	
						case 79:
							g_n_ach_coins50k = int.Parse (sV);
							break;
						case 80:
							g_n_ach_coins125k = int.Parse (sV);
							break;
						case 81:
							g_n_ach_coins300k = int.Parse (sV);
							break;
						case 82:
							g_n_ach_coins800k = int.Parse (sV);
							break;
						case 83:
							g_n_ach_coins1500k = int.Parse (sV);
							break;
						case 84:
							g_n_ach_coins6000k = int.Parse (sV);
							break;

						case 85:
							g_n_ach_packageA = int.Parse (sV);
							break;
						case 86:
							g_n_ach_packageB = int.Parse (sV);
							break;
						case 87:
							g_n_ach_packageC = int.Parse (sV);
							break;
						case 88:
							g_l_ach_OnlineSec = long.Parse (sV);
							break;

						case 89:
							g_n_ach_Win_SP_Standard = int.Parse (sV);
							break;
						case 90:
							g_n_ach_Win_SP_Survial     = int.Parse (sV);
							break;
						case 91:
							g_n_ach_Win_SP_Chase = int.Parse (sV);
							break;

						case 92:
							g_n_ach_Win_MP_BT = int.Parse (sV);
							break;
						case 93:
							g_n_ach_Win_MP_WIFI = int.Parse (sV);
							break;
						case 94:
							g_n_ach_Win_MP_ONLINE = int.Parse (sV);
							break;

						case 95:
							g_f_extraQtyRate = float.Parse(sV);
							break;
						case 96:
							g_f_extraQtyTimeStamp = float.Parse(sV);
							break;
						case 97:
							g_f_extraQtyTimeHour = float.Parse(sV);
							break;


						case 98:
							g_n_Ss_SliencePostLevel = int.Parse (sV);
							break;



						case 500:
							break;
						case 501:
							g_str_Lang = Convert_base642String (sV);
							break;
						case 502:
							g_obs_str_Hash = Convert_base642String (sV);
							break;
						case 503:
							g_sRec_GID = Convert_base642String (sV);
							break;
						case 504:
							g_str_region = Convert_base642String (sV);
							break;
						case 505:
							g_str_OnlineRoomName = Convert_base642String (sV);
							break;
						case 506:
							// The value written from g_str_PlatformVer is read back into
							// g_s_SaveVersion, not into g_str_PlatformVer.
							g_s_SaveVersion = (Convert_base642String (sV));
							break;
						// When the saved day string differs from the current g_str_TodayTime, the
						// daily counters already read from earlier keys in this string are zeroed.
						// Data_Int_set_Get writes key 507 last, so those keys have always been
						// applied by this point.
						case 507:
							if (Convert_base642String (sV) != g_str_TodayTime) {
								g_nRec_Daily_Score = 0;
								g_nRec_Daily_AddCoin = 0;
								g_nRec_Daily_AdvClick = 0;
								g_nRec_Daily_FBShare = 0;
								g_nRec_Daily_Cars = 0;
								g_nRec_Daily_Scene = 0;
								g_nRec_Daily_Score_Multi = 0;
								g_nRec_GIFT_Daily = 0;
							}
							// Afterwards g_str_TodayTime holds the saved string, even when it
							// differed from the current one.
							g_str_TodayTime = Convert_base642String (sV);
							break;
						}
					}
				}
				break;
			}	
		}

		// Tells other scripts to refresh car appearance after the load.
		g_b_req_Refresh_Car_look = true;

		// Runs only when there are more than four cars. It raises the first four cars to the same
		// minimum gear, suspension and wheel levels Start gives them, and never lowers a higher
		// loaded level.
		if (lis_CarData.Count > 4) {
			for (nAdd = 0; nAdd < 4; nAdd++) {
				if (lis_CarData[nAdd].nL_Gears < (3 - nAdd)) {
					lis_CarData[nAdd].nL_Gears = 3 - nAdd;
					lis_CarData[nAdd].nB_Gears = 3 - nAdd;
					lis_CarData[nAdd].nSel_Gears = 3 - nAdd;
				}
				if (lis_CarData[nAdd].nL_Susp < (4 - nAdd)) {
					lis_CarData[nAdd].nL_Susp = 4 - nAdd;
					lis_CarData[nAdd].nB_Susp = 4 - nAdd;
					lis_CarData[nAdd].nSel_Susp = 4 - nAdd;
				}
				if (lis_CarData[nAdd].nL_Wheels < (4 - nAdd)) {
					lis_CarData[nAdd].nL_Wheels = 4 - nAdd;
					lis_CarData[nAdd].nB_Wheels = 4 - nAdd;
					lis_CarData[nAdd].nSel_Wheels = 4 - nAdd;
				}	
			}
		}
	}

	/// <summary>
	/// Saves login name, password, language, device identifier, a time value and anonymous
	/// credentials. Each goes under a key taken from strings 0 to 6 of the base table, so those
	/// strings must not change between versions of the data file.
	/// </summary>
	public static void Local_DataSave () {
		string sV = g_str_Logonname;
		ES2.Save (sV, g_lis_BaseValue_S [0].sValue);
		sV = g_str_Password;
		ES2.Save (sV, g_lis_BaseValue_S [1].sValue);
		sV = g_str_Lang;
		ES2.Save (sV, g_lis_BaseValue_S [2].sValue);

		// The stored identifier lets Local_DataLoad drop the saved login when the data turns up on
		// a different device.
		string sDI = SystemInfo.deviceUniqueIdentifier;
		ES2.Save (sDI, g_lis_BaseValue_S [3].sValue);
		// Saved as a long. Local_DataLoad compares the current value against this plus 86400.
		long lTI = TimeInSecond_Now ();
		ES2.Save (lTI, g_lis_BaseValue_S [4].sValue);

		string sS = g_str_Anon_Login;
		ES2.Save (sS, g_lis_BaseValue_S [5].sValue);
		sS = g_str_Anon_Pass;
		ES2.Save (sS, g_lis_BaseValue_S [6].sValue);
	}
	/// <summary>
	/// Each value loads only if its key exists. Missing keys leave the current defaults in place.
	/// </summary>
	public static void Local_DataLoad () {
		string sV = string.Empty;
		if (ES2.Exists (g_lis_BaseValue_S [0].sValue)) {
			sV = ES2.Load<string> (g_lis_BaseValue_S [0].sValue);
			g_str_Logonname = sV;
		}

		if (ES2.Exists (g_lis_BaseValue_S [1].sValue)) {
			sV = ES2.Load<string> (g_lis_BaseValue_S [1].sValue);
			g_str_Password = sV;
		}
		if (ES2.Exists (g_lis_BaseValue_S [2].sValue)) {
			g_str_Lang = ES2.Load<string> (g_lis_BaseValue_S [2].sValue);
		}
		// When the stored device ID differs from the current one, the name and password just
		// loaded are cleared, while the anonymous credentials below are still loaded.
		if (ES2.Exists (g_lis_BaseValue_S [3].sValue)) {
			string sDI = ES2.Load<string> (g_lis_BaseValue_S [3].sValue);
			if (sDI != SystemInfo.deviceUniqueIdentifier) {
				g_str_Logonname = string.Empty;
				g_str_Password = string.Empty;
			}
		}
		// The password is cleared when the current TimeInSecond_Now is more than 86400 above the
		// saved value.
		if (ES2.Exists (g_lis_BaseValue_S [4].sValue)) {
			long lTI = ES2.Load<long> (g_lis_BaseValue_S [4].sValue);
			long lTINow = TimeInSecond_Now ();
			if (lTINow > (lTI + 24 * 60 * 60)) {
				g_str_Password = string.Empty;
			}
		}

		if (ES2.Exists (g_lis_BaseValue_S [5].sValue)) {
			sV = ES2.Load<string> (g_lis_BaseValue_S [5].sValue);
			g_str_Anon_Login = sV;
		}
		if (ES2.Exists (g_lis_BaseValue_S [6].sValue)) {
			sV = ES2.Load<string> (g_lis_BaseValue_S [6].sValue);
			g_str_Anon_Pass = sV;
		}
	}

	/// <summary>
	/// Only raises the flag. The save and upload happen in the next LateUpdate, so several calls
	/// within one frame produce a single save.
	/// </summary>
	public static void Q_DataSave () {
		g_b_ReqUploadData = true;
	}


	/// <summary>
	/// Restores the EnB flags of cars, scenes and car details from their loaded values. Weapon
	/// details are not included.
	/// </summary>
	private void Reset_EnB () {
		for (int i = 0; i < g_lis_Car.Count; i++) {
			g_lis_Car [i].EnB = g_lis_Car [i].EnB_origin;
		}
		for (int i = 0; i < g_lis_Scene.Count; i++) {
			g_lis_Scene[i].EnB = g_lis_Scene[i].EnB_origin;
		}

		for (int i = 0; i < g_lis_cardetail.Count; i++) {
			g_lis_cardetail[i].nEnB = g_lis_cardetail[i].nEnB_origin;
		}

	}

	/// <summary>
	/// Opens a store page chosen by an ad ID pair and a platform ID (0, 2 or 4, the DB_PlatformID
	/// values). IDs 0/3, 1/4 and 2/5 share a target; 6, 7 and 8 each have their own. Any other
	/// combination does nothing.
	/// </summary>
	public static void OpenGameURL (int nAdvID, int nPlatform) {

		// A platform value other than 0, 2 or 4 opens nothing, even for a known ad ID.
		if (nAdvID == 0 || nAdvID == 3) {
			if (nPlatform == 0) {
				Application.OpenURL ("https://play.google.com/store/apps/details?id=com.wellador.wwt2");
			}
			if (nPlatform == 2) {
				Application.OpenURL ("https://itunes.apple.com/us/app/war-world-tank-2/id982822729?l=zh&ls=1&mt=8");
			}
			if (nPlatform == 4) {
				Application.OpenURL ("http://www.amazon.com/gp/product/B00VOT1C7Q");
			}
		} else if (nAdvID == 1 || nAdvID == 4) {
			if (nPlatform == 0) {
				Application.OpenURL ("https://play.google.com/store/apps/details?id=com.wellador.armoredcar2");
			}
			if (nPlatform == 2) {
				Application.OpenURL ("https://itunes.apple.com/us/app/armored-car-2/id989685551?l=zh&ls=1&mt=8");
			}
			if (nPlatform == 4) {
				Application.OpenURL ("http://www.amazon.com/gp/product/B00WPW0IF8");
			}
		} else if (nAdvID == 2 || nAdvID == 5) {
			if (nPlatform == 0) {
				Application.OpenURL ("https://play.google.com/store/apps/details?id=com.wellador.aircombatracing");
			}
			if (nPlatform == 2) {
				Application.OpenURL ("https://itunes.apple.com/us/app/air-combat-racing/id956500947?l=zh&ls=1&mt=8");
			}
			if (nPlatform == 4) {
				Application.OpenURL ("http://www.amazon.com/gp/product/B00ROZXY2K");
			}
		} else if (nAdvID == 6) {
			if (nPlatform == 0) {
				Application.OpenURL ("https://play.google.com/store/apps/details?id=com.wellador.aorrdx");
			}
			if (nPlatform == 2) {
				Application.OpenURL ("https://itunes.apple.com/us/app/armored-off-road-racing-deluxe/id1039733599?l=zh&ls=1&mt=8");
			}
			if (nPlatform == 4) {
				Application.OpenURL ("http://www.amazon.com/gp/product/B015449HBE");
			}
		} else if (nAdvID == 7) {
			if (nPlatform == 0) {
				Application.OpenURL ("https://play.google.com/store/apps/details?id=com.wellador.wwt2deluxe");
			}
			if (nPlatform == 2) {
				Application.OpenURL ("https://itunes.apple.com/us/app/war-world-tank-2-deluxe/id1031871193?l=zh&ls=1&mt=8");
			}
			if (nPlatform == 4) {
				Application.OpenURL ("http://www.amazon.com/gp/product/B0140J3OGI");
			}
		} else if (nAdvID == 8) {
			if (nPlatform == 0) {
				Application.OpenURL ("https://play.google.com/store/apps/details?id=com.wellador.armoredcar2deluxe");
			}
			if (nPlatform == 2) {
				Application.OpenURL ("https://itunes.apple.com/us/app/armored-car-2-deluxe/id1016286231?l=zh&ls=1&mt=8");
			}
			if (nPlatform == 4) {
				Application.OpenURL ("http://www.amazon.com/gp/product/B0140I2AWI");
			}
		}
	}

	/// <summary>
	/// Returns the SHA-256 of the input as 64 uppercase hex characters. The input is encoded as
	/// ASCII, so characters outside ASCII become '?' before hashing.
	/// </summary>
	public static string Sha256Sum (string input) {
		System.Security.Cryptography.SHA256 sha256Hasher = System.Security.Cryptography.SHA256.Create();
		
		// Convert the input string to a byte array and compute the hash.
		byte[] data = System.Text.Encoding.ASCII.GetBytes (input);
		
		System.Text.StringBuilder sBuilder = new System.Text.StringBuilder ();
		
		// A new hasher is created on every call and never disposed here.
		byte[] hash = sha256Hasher.ComputeHash(data);
		for(int i = 0; i < hash.Length; i++) {
			// "X2" gives two uppercase hex digits per byte. The web callers lowercase the result;
			// Value_Change compares it as it is.
			sBuilder.Append(hash[i].ToString("X2"));
		}
		
		// Return the hexadecimal string.
		return sBuilder.ToString ();
	}

	/// <summary>
	/// Changes money, ad clicks and shares only if the stored hash matches the current values. The
	/// change is rolled back if any total would go negative. On success the hash is recomputed and
	/// a save is queued. Returns false and leaves everything as it was on a hash mismatch or a
	/// negative result.
	/// </summary>
	public static bool Value_Change (int nCoin, int nADc, int nFB) {
		int nCur = g_obs_nMoney;
		int nADC_T = g_obs_Now_nAdvClick;
		int nFB_T = g_obs_Now_nFBShare;
		// The hash covers the decimal sum of the three counters followed by base string 8. For
		// example, money 100, clicks 2 and shares 1 hash the text "103" plus that string.
		string strChecksum = Sha256Sum ((nCur + nADC_T + nFB_T) + (string)g_lis_BaseValue_S [8].sValue);
		if (strChecksum == g_obs_str_Hash) {
			g_obs_nMoney += nCoin;
			g_obs_Now_nAdvClick += nADc;
			g_obs_Now_nFBShare += nFB;
			// Deltas are added first and checked afterwards. If any total is below zero, all three
			// are reversed together, so no partial change is kept.
			if (g_obs_nMoney < 0 || g_obs_Now_nAdvClick < 0 || g_obs_Now_nFBShare < 0) {
				g_obs_nMoney -= nCoin;
				g_obs_Now_nAdvClick -= nADc;
				g_obs_Now_nFBShare -= nFB;
				return false;
			}
			nCur = g_obs_nMoney;
			nADC_T = g_obs_Now_nAdvClick;
			nFB_T = g_obs_Now_nFBShare;
			
			// The new hash follows the new totals, so the next Value_Change call's check passes.
			g_obs_str_Hash = Sha256Sum ((nCur + nADC_T + nFB_T) + (string)g_lis_BaseValue_S [8].sValue);
			Q_DataSave ();
			return true;
		}
		return false;
	}

	/// <summary>
	/// UTF-8 bytes encoded as standard Base64. The alphabet (letters, digits, '+', '/', '=') never
	/// contains the '_', '#' or '@' used as profile separators.
	/// </summary>
	public static string Convert_String2base64 (string szIn) {
		byte[] szInputBytes = System.Text.Encoding.UTF8.GetBytes (szIn);
		string szRet = System.Convert.ToBase64String (szInputBytes);
		return szRet;
	}

	/// <summary>
	/// Throws FormatException when the input is not valid Base64, which aborts any profile load
	/// that reaches such a value.
	/// </summary>
	public static string Convert_base642String (string szIn) {
		byte[] szInputBytes = System.Convert.FromBase64String (szIn);
		string strFromBase64 = System.Text.Encoding.UTF8.GetString (szInputBytes);
		return strFromBase64;
	}

	// -------------------------------- web ------------------------------

		public static string Get_UDID () {
		// Joins the device model with the graphics device name and vendor. Devices with the same
		// hardware therefore produce the same string.
		return SystemInfo.deviceModel + SystemInfo.graphicsDeviceName + SystemInfo.graphicsDeviceVendor;
	}

	/// <summary>
	/// Exact, case-sensitive match against five lowercase region codes. Uppercase input returns
	/// false.
	/// </summary>
	private bool Check_ban_FB_Country (string sRegion) {
		if (sRegion == "ir" || sRegion == "cn" ||
		    sRegion == "cu" || sRegion == "bd" ||
		    sRegion == "eg") {
			return true;
		}
		return false;
	}

	/// <summary>
	/// Uploads the whole profile string. Both the profile and the account ID are Base64-encoded,
	/// and the hash is taken over the two encoded strings plus base string 8, then lowercased. The
	/// reply is logged and parsed only when it contains the marker string 275.
	/// </summary>
	private IEnumerator Post_GData () {
		string strData = Data_Int_set_Get ();
		string sGID = g_sRec_GID;
		string strN0 = Convert_String2base64 (strData);
		string strN1 = Convert_String2base64 (sGID);

		// The hash input must be the Base64 forms, in the same order as the fields sent.
		string hash = Sha256Sum (strN0+strN1+g_lis_BaseValue_S [8].sValue).ToLower();

		WWWForm form = new WWWForm ();
		form.AddField (g_lis_BaseValue_S[172].sValue, strN0);
		form.AddField (g_lis_BaseValue_S[147].sValue, strN1);
		form.AddField (g_lis_BaseValue_S[153].sValue, hash);

		// The endpoint URL is base string 112. yield waits for the request to finish before the
		// reply is read.
		WWW www = new WWW (g_lis_BaseValue_S [112].sValue, form);
		yield return www;
		
		print (www.text);
		
		// A reply without the marker, including an error reply, is ignored after it is logged.
		if (www.text.Contains (g_lis_BaseValue_S [275].sValue)) {
			XMLInStream inStream = new XMLInStream (www.text);
			inStream.List (g_lis_BaseValue_S [259].sValue, entryStream => {
				string sPxy0;
				entryStream.Content ("Pxy0", out sPxy0);
			});
			
		}
	}

	/// <summary>
	/// Sends a Post_UpdateTime request about every 10 seconds of frame time, once login has
	/// finished and an account ID exists.
	/// </summary>
	private void Period_Update () {

		if (g_nLogin_and_getdata_done == 0) {
			return;
		}
		// An ID shorter than 3 characters blocks the updates. The default "na" is 2 characters
		// long.
		if (g_sRec_GID.Length < 3) {
			return;
		}
		// The timer adds frame time and resets to 0 when it fires. At 60 frames per second that is
		// about 601 frames.
		g_f_Time2PeriodUpdate += Time.deltaTime;	
		if (g_f_Time2PeriodUpdate > 10.0f) {
			// Only this frame's deltaTime is added, once per request sent. A valid reply resets
			// the value to 0.
			g_f_Time2ReceiveUpdate += Time.deltaTime;
			g_f_Time2PeriodUpdate = 0.0f;
			StartCoroutine (Post_UpdateTime ());
		}
	}

	/// <summary>
	/// Each valid reply sets the event counts, the server day, both time offsets and today's date
	/// string. It then updates the consecutive-day streak and the online-time achievement.
	/// </summary>
	private IEnumerator Post_UpdateTime () {
		
		string hash = Sha256Sum (g_sRec_GID+g_lis_BaseValue_S [8].sValue).ToLower();
		
		WWWForm form = new WWWForm ();
		form.AddField (g_lis_BaseValue_S[152].sValue, g_sRec_GID);
		form.AddField (g_lis_BaseValue_S[153].sValue, hash);
		
		WWW www = new WWW (g_lis_BaseValue_S [113].sValue, form);
		yield return www;
		
		print (www.text );
		
		// Replies without marker 276 change nothing. The timer still restarts, so the next request
		// goes out about 10 seconds later.
		if (www.text .Contains (g_lis_BaseValue_S [276].sValue)) {
			XMLInStream inStream = new XMLInStream (www.text );
			inStream.List (g_lis_BaseValue_S[259] .sValue, entryStream => {
				string sPxy0,sPxy2;
				int nPxy1, nPxy3,nPxy4,nPxy5,nPxy6,nPxy7,nPxy8;
				
				entryStream.Content ("Pxy0", out sPxy0)
					.Content ("Pxy1", out nPxy1)
					.Content ("Pxy2", out sPxy2)
					.Content ("Pxy3", out nPxy3)
					.Content ("Pxy4", out nPxy4)
					.Content ("Pxy5", out nPxy5)
					.Content ("Pxy6", out nPxy6)
					.Content ("Pxy7", out nPxy7)
					.Content ("Pxy8", out nPxy8)
						;
				
				g_n_Ev_MsgUnread = nPxy4;
				g_n_Ev_Friend= nPxy5;
				g_n_Ev_Offline= nPxy6;
				g_n_Ev_Sys= nPxy7;
				
				g_nYDay =nPxy8;
				// Ticks / 10,000,000 is whole local seconds since year 1, and the server's Pxy1 is
				// subtracted from it.
				g_nSysTimeDelta = (long)((System.DateTime.Now.Ticks / 10000000) - (long)(nPxy1));

				g_str_TodayTime = sPxy2;


				g_l_sec_TimeInServerFrom2016 = nPxy1;
				// serverTime2Local adds this offset to server second counts when it formats them.
				g_l_sec_DeltaDay = TimeInSecond_Now () - nPxy3;
				g_f_Time2ReceiveUpdate = 0.0f ;
				
				// Streak rules: the first reply starts at 0. A day number exactly one higher adds
				// 1 and reports the streak to achievement type 20. Any other change resets to 0,
				// and the same day changes nothing. For example, last 100 and today 101 gives +1,
				// while today 103 gives 0.
				if (g_n_LastOnlineDate == 0) {
					g_n_LastOnlineDate = g_nYDay;
					g_n_Acc_OnlineDay = 0;
					Q_DataSave();
				}
				else if ((g_nYDay - g_n_LastOnlineDate) == 1) {
					g_n_LastOnlineDate = g_nYDay;
					g_n_Acc_OnlineDay = g_n_Acc_OnlineDay +1 ;
					Q_DataSave();
					ACH_Trigger_ByValue(20,g_n_Acc_OnlineDay);
				}
				else if (g_nYDay != g_n_LastOnlineDate) {
					g_n_LastOnlineDate = g_nYDay;
					g_n_Acc_OnlineDay = 0;
					Q_DataSave();
				}
				
				// Adds 5 seconds per valid reply. For example, 720 replies reach 3600, which
				// reports 1 hour to achievement type 15.
				g_l_ach_OnlineSec += 5;
				int n = (int)(g_l_ach_OnlineSec / 3600);
				ACH_Trigger_ByValue(15,n); // online hour
			});
			
		}
	}

	/// <summary>
	/// Returns seconds since local midnight, 0 to 86399. The year and day-of-year values are
	/// computed but not used in the result.
	/// </summary>
	public static long TimeInSecond_Now () {
		long nTIS = 0;
		int nYear = System.DateTime.Now.Year - 2016;
		int nDOY = System.DateTime.Now.DayOfYear;
		int nH = System.DateTime.Now.Hour;
		int nM = System.DateTime.Now.Minute;
		int nS = System.DateTime.Now.Second;
		// For example, 13:05:09 gives 46800 + 300 + 9 = 47109.
		nTIS = ((nH * 60 * 60) + (nM * 60) + nS);
		return nTIS;
	}

	/// <summary>
	/// Returns -2 for the player's own ID, the stored status for a known friend, or 0 when the ID
	/// is not in the list.
	/// </summary>
	public static int Get_Friends_Status (string sGID) {
		if (sGID == g_sRec_GID) {
			return -2;
		}
		for(int nAdd=0;nAdd<g_lis_FriendData.Count;nAdd++){
			if(g_lis_FriendData[nAdd].sGID==sGID){
				return g_lis_FriendData[nAdd].nStatus;
			}
		}
		return 0;
	}
	/// <summary>
	/// Returns the session string of the first friend with this ID, or "none".
	/// </summary>
	public static string Get_Friends_Session (string sGID) {
		for(int nAdd=0;nAdd<g_lis_FriendData.Count;nAdd++){
			if(g_lis_FriendData[nAdd].sGID==sGID){
				return g_lis_FriendData[nAdd].sSession;
			}
		}
		return "none";
	}



	/// <summary>
	/// Fetches the friend list. On a reply containing marker 277, it clears g_lis_FriendData and
	/// rebuilds it, starts picture downloads, then fetches online times and unread counts for the
	/// new entries.
	/// </summary>
	private IEnumerator Get_Friends_Info () {
		string hash = Sha256Sum (g_sRec_GID+g_lis_BaseValue_S [8].sValue).ToLower();
		
		WWWForm form = new WWWForm ();
		form.AddField (g_lis_BaseValue_S[152].sValue, g_sRec_GID);
		form.AddField (g_lis_BaseValue_S[153].sValue, hash);
		
		WWW www = new WWW (g_lis_BaseValue_S [101].sValue, form);
		yield return www;
		
		print ( www.text );
		print ("================");
		

		// The clear happens only on a valid reply, so a failed request keeps the previous list.
		if (www.text .Contains (g_lis_BaseValue_S [277].sValue)) {
			g_lis_FriendData.Clear();
			XMLInStream inStream = new XMLInStream (www.text );
			inStream.List (g_lis_BaseValue_S [259].sValue, entryStream => {
				string sPxy0,sPxy1,sPxy2,sPxy3,sPxy6,sPxy7,sPxy8,sPxy9,sPxy11,
				sPxy12,sPxy13,sPxy14;
				
				entryStream.Content ("Pxy0", out sPxy0)
					.Content ("Pxy1", out sPxy1)
					.Content ("Pxy2", out sPxy2)
					.Content ("Pxy3", out sPxy3)
					.Content ("Pxy6", out sPxy6)
					.Content ("Pxy7", out sPxy7)
					.Content ("Pxy8", out sPxy8)
					.Content ("Pxy9", out sPxy9)
					.Content ("Pxy11", out sPxy11)
					.Content ("Pxy12", out sPxy12)
					.Content ("Pxy13", out sPxy13)
					.Content ("Pxy14", out sPxy14)
					;
				clsFriendData clsFD = new clsFriendData ();
				clsFD.sSession = sPxy0;
				clsFD.sType = sPxy1;
				clsFD.nStatus = int.Parse (sPxy3);
				clsFD.sGID = sPxy2;
				clsFD.nUnread = 0;
				// sType "To" takes the name, region and info from Pxy7, Pxy14 and Pxy9; any other
				// type takes them from Pxy6, Pxy13 and Pxy8.
				if (sPxy1 == "To") {
					clsFD.sDispName = sPxy7;
					clsFD.sRegion = sPxy14;
					// The info string is split on '_'. Piece 0 is parsed as the picture flag,
					// piece 2 is a social ID, and pieces 3 and 4 are optional. Fewer than three
					// pieces throws IndexOutOfRangeException.
					string[] strTmp = sPxy9.Split ('_');
					clsFD.nImagePicked = int.Parse (strTmp [0]);
					clsFD.sFBID = strTmp [2];
					clsFD.sTTID = string.Empty;
					if (strTmp.Length > 3) {
						clsFD.sTTID = strTmp[3];
					}
					if (strTmp.Length > 4) {
						clsFD.nMod = int.Parse(strTmp[4]);
					}


				} else {
					clsFD.sDispName = sPxy6;
					clsFD.sRegion = sPxy13;
					string[] strTmp = sPxy8.Split ('_');
					clsFD.nImagePicked = int.Parse (strTmp [0]);
					clsFD.sFBID = strTmp [2];
					clsFD.sTTID = string.Empty;
					if (strTmp.Length > 3) {
						clsFD.sTTID = strTmp[3];
					}
					if (strTmp.Length > 4) {
						clsFD.nMod = int.Parse(strTmp[4]);
					}

					// On entries not of type "To", status 1 is stored as 2. The same server value
					// therefore gives different local statuses depending on sType.
					if (clsFD.nStatus == 1) {
						clsFD.nStatus = 2;
					}
				}
				g_lis_FriendData.Add (clsFD);
				
			});
			// Chooses a picture source per friend. With no social ID longer than 4 characters, the
			// picture flag picks either the bundled default icon or the server image. Otherwise a
			// social ID longer than 5 characters selects a social or server URL. An ID of exactly
			// 5 characters matches neither branch, so no download starts.
			int nAdd = 0;
			while( nAdd < g_lis_FriendData.Count) {
				// When both IDs are shorter than 5 characters, flag 0 loads the built-in icon and
				// any other flag downloads "<server location><ID>s.png".
				if (g_lis_FriendData [nAdd].sFBID.Length < 5 && g_lis_FriendData [nAdd].sTTID.Length < 5) {
					if (g_lis_FriendData [nAdd].nImagePicked == 0) {
						g_lis_FriendData[nAdd].tex_pic = (Resources.Load ("default/user_icon") as Texture2D);
					} else {
						g_lis_FriendData [nAdd].sImgURL = g_lis_BaseValue_S [119].sValue 
							+ g_lis_FriendData [nAdd].sGID + "s.png";
						StartCoroutine (g_lis_FriendData [nAdd].IE_DownloadTexture ());
					}
				} else {
					if (g_lis_FriendData [nAdd].sFBID.Length > 5) {
						if (g_n_LoadPicFromServer == 0) {
							g_lis_FriendData [nAdd].sImgURL = "http://graph.facebook.com/" +
								g_lis_FriendData [nAdd].sFBID + "/picture?width=100&height=100" ;
						} else {
							g_lis_FriendData [nAdd].sImgURL = g_lis_BaseValue_S [119].sValue 
								+ g_lis_FriendData [nAdd].sGID + "s.png";
						}
						StartCoroutine (g_lis_FriendData [nAdd].IE_DownloadTexture ());
					}
					// This is checked after the first social ID, so when both IDs qualify, sImgURL
					// is overwritten while the first download may not have started yet.
					if (g_lis_FriendData [nAdd].sTTID.Length > 5) {
						if (g_n_LoadPicFromServer == 0) {
							g_lis_FriendData [nAdd].sImgURL = "httpS://twitter.com/" +
								g_lis_FriendData [nAdd].sDispName + "/profile_image?size=bigger";
						} else {
							g_lis_FriendData [nAdd].sImgURL = g_lis_BaseValue_S [119].sValue 
								+ g_lis_FriendData [nAdd].sGID + "s.png";
							
						}
						StartCoroutine (g_lis_FriendData [nAdd].IE_DownloadTexture ());
					}
				}
				nAdd++;
			}
			// Started after the list is rebuilt, because both coroutines write into these new
			// entries by matching sGID.
			StartCoroutine (Get_Friends_OnlineTime ());
			StartCoroutine (Get_Chat_UnRead ());
		}
	}

	/// <summary>
	/// Counts unlocked cars starting from index 1, so the first car is never counted.
	/// </summary>
	public static int Get_unlock_cars () {
		int nAdd;
		int nV = 0;
		for (nAdd = 1; nAdd < lis_CarData.Count; nAdd++) {
			if (lis_CarData [nAdd].nLock == 0) {
				nV++;
			}
		}
		return nV;
	}
	public static int Get_unlock_scenes () {
		int nAdd;
		int nV = 0;
		for (nAdd = 1; nAdd < lis_SceneData.Count; nAdd++) {
			if (lis_SceneData [nAdd].nLock == 0) {
				nV++;
			}
		}
		return nV;
	}
	/// <summary>
	/// Returns the empty string when no friend has this ID.
	/// </summary>
	public static string Get_Friends_Name (string sGID) {
		for(int nAdd=0;nAdd<g_lis_FriendData.Count;nAdd++){
			if(g_lis_FriendData[nAdd].sGID==sGID){
				return g_lis_FriendData[nAdd].sDispName;
			}
		}
		return string.Empty;
	}
	/// <summary>
	/// Returns null when no friend matches, and also when the matching friend's picture has not
	/// loaded yet.
	/// </summary>
	public static Texture Get_Friends_Tex (string sGID) {
		for(int nAdd=0;nAdd<g_lis_FriendData.Count;nAdd++){
			if(g_lis_FriendData[nAdd].sGID==sGID){
				return g_lis_FriendData[nAdd].tex_pic;
			}
		}
		return null;
	}

	/// <summary>
	/// Builds an OR list of nGID conditions for friends with status 3, doubling any single quote in
	/// an ID. Two friends A and B give "nGID='A' or nGID='B'". With none, it returns a fixed single
	/// condition, so the result is never empty.
	/// </summary>
	public static string Get_Friends_SQL_Core () {
		int nAdd;
		int nTotal=0;
		for(nAdd=0;nAdd<g_lis_FriendData.Count;nAdd++){
			if(g_lis_FriendData[nAdd].nStatus==3){
				nTotal++;
			}
		}
		// The first pass only counts. The early return keeps callers that wrap this in "( ... or
		// ... )" from getting an empty operand.
		if (nTotal == 0) {
			return "nGID='123'" ;
		}
		nTotal=0;
		string sTT = string.Empty;
		for(nAdd=0;nAdd<g_lis_FriendData.Count;nAdd++){
			if(g_lis_FriendData[nAdd].nStatus==3){
				// A null ID is treated as empty, and doubling each quote keeps the ID inside its
				// quoted literal.
				string sGIDEsc = (g_lis_FriendData[nAdd].sGID ?? string.Empty).Replace("'", "''");
				if(nTotal==0){
					sTT =sTT+ "nGID='"+sGIDEsc+"'";
				}else{
					sTT =sTT+ " or nGID='"+sGIDEsc+"'";
				}
				nTotal++;
			}
		}
		sTT += string.Empty;
		return sTT;
	}
	/// <summary>
	/// Same as Get_Friends_SQL_Core, except that it matches every friend with status 1 or higher.
	/// </summary>
	public static string Get_Friends_SQL_Core_wWaitAccept () {
		int nAdd;
		int nTotal=0;
		for(nAdd=0;nAdd<g_lis_FriendData.Count;nAdd++){
			if(g_lis_FriendData[nAdd].nStatus>=1){
				nTotal++;
			}
		}
		if (nTotal == 0) {
			return "nGID='123'" ;
		}
		nTotal=0;
		string sTT = string.Empty;
		for(nAdd=0;nAdd<g_lis_FriendData.Count;nAdd++){
			if(g_lis_FriendData[nAdd].nStatus>=1){
				string sGIDEsc = (g_lis_FriendData[nAdd].sGID ?? string.Empty).Replace("'", "''");
				if(nTotal==0){
					sTT =sTT+ "nGID='"+sGIDEsc+"'";
				}else{
					sTT =sTT+ " or nGID='"+sGIDEsc+"'";
				}
				nTotal++;
			}
		}
		sTT += string.Empty;
		return sTT;
	}

	/// <summary>
	/// Joins the friend conditions with the strings from cdo_fb_work and cdo_tt_work in one
	/// parenthesized OR. The trailing " and " lets the caller add more conditions.
	/// </summary>
	public static string Get_Friends_SQL()
	{
		string ttt= Get_Friends_SQL_Core();
		string fff = cdo_fb_work.Get_FBList_SQL();
		string sX = cdo_tt_work.Get_FBList_SQL();
		string kk="( "+ttt+" or "+fff+" or "+sX+" ) and ";
		return kk;
	}


	/// <summary>
	/// Same as Get_Friends_SQL but without the trailing " and ".
	/// </summary>
	public static string Get_Friends_SQL_FULL()
	{
		string ttt= Get_Friends_SQL_Core();
		string fff = cdo_fb_work.Get_FBList_SQL();
		string sX = cdo_tt_work.Get_FBList_SQL();
		string kk="( "+ttt+" or "+fff+" or "+sX+" ) ";
		return kk;
	}

	/// <summary>
	/// Same as Get_Friends_SQL_FULL, except that the ID conditions include friends with status 1 or
	/// higher.
	/// </summary>
	public static string Get_Friends_SQL_FULL_wWaitAccept () {
		string ttt= Get_Friends_SQL_Core_wWaitAccept();
		string fff = cdo_fb_work.Get_FBList_SQL();
		string sX = cdo_tt_work.Get_FBList_SQL();
		string kk="( "+ttt+" or "+fff+" or "+sX+" ) ";
		return kk;
	}

	/// <summary>
	/// Wraps only the status-3 ID conditions in parentheses.
	/// </summary>
	public static string Get_Friends_SQL_FULL_GID()
	{
		string ttt= Get_Friends_SQL_Core();
		string kk="( "+ttt+" ) ";
		return kk;
	}

	/// <summary>
	/// Asks the server for the last online time of friends with status 1 or higher, plus the social
	/// lists. Each reply row updates every friend whose ID matches P0.
	/// </summary>
	private IEnumerator Get_Friends_OnlineTime () {
		string sAfterW = Get_Friends_SQL_FULL_wWaitAccept ();
		string sSelW =  "P0~nGID~P1~LastOnlineTime";
		string sReqH = "No";
		
		string strN0 = Convert_String2base64 (sAfterW);
		string strN1 = Convert_String2base64 (sSelW);
		
		// Here the hash covers the plain where-clause and select strings, not their Base64 forms
		// that are actually sent.
		string hash = Sha256Sum (sAfterW + sSelW + g_lis_BaseValue_S [8].sValue).ToLower();
		
		WWWForm form = new WWWForm ();
		form.AddField (g_lis_BaseValue_S[148].sValue, strN0);
		form.AddField (g_lis_BaseValue_S[174].sValue, strN1);
		form.AddField (g_lis_BaseValue_S[171].sValue, sReqH);
		form.AddField (g_lis_BaseValue_S[153].sValue, hash);
		
		WWW www = new WWW (g_lis_BaseValue_S [104].sValue, form);
		yield return www;
		print (sAfterW);
		print (www.text);
		
		
		// A reply without marker 278 leaves every nLastOnlineTime unchanged.
		if (www.text.Contains (g_lis_BaseValue_S [278].sValue)) {
			XMLInStream inStream = new XMLInStream (www.text);
			inStream.List (g_lis_BaseValue_S [259].sValue, entryStream => {
				string sPxy0,sPxy1;
				entryStream.Content ("P0", out sPxy0)
					.Content ("P1", out sPxy1)
					;
				
				// P1 goes through int.Parse, so a non-numeric value throws inside the row
				// callback.
				int nAdd = 0;
				while (nAdd < g_lis_FriendData.Count) {
					if (g_lis_FriendData [nAdd].sGID == sPxy0) {
						g_lis_FriendData [nAdd].nLastOnlineTime = int.Parse (sPxy1);
					}
					nAdd++;
				}
			});	
			
		}
	}

	/// <summary>
	/// Counts unread chat rows per friend. Marker 279 resets all counts and adds one per row for
	/// the matching sender ID. Marker 280 only resets them. Any other reply leaves the counts as
	/// they were.
	/// </summary>
	private IEnumerator Get_Chat_UnRead () {
		string hash = Sha256Sum (g_sRec_GID+g_lis_BaseValue_S [8].sValue).ToLower();
		
		
		WWWForm form = new WWWForm ();
		form.AddField (g_lis_BaseValue_S[163].sValue, g_sRec_GID);
		form.AddField (g_lis_BaseValue_S[153].sValue, hash);
		
		WWW www = new WWW (g_lis_BaseValue_S [100].sValue, form);
		yield return www;
		
		print (www.text);
		
		
		// Counts are zeroed before parsing, so each count ends up equal to the number of rows for
		// that ID.
		if (www.text .Contains (g_lis_BaseValue_S [279].sValue)) {
			int nAdd = 0;
			while (nAdd < g_lis_FriendData.Count) {
				g_lis_FriendData [nAdd].nUnread = 0;
				nAdd++;
			}
			XMLInStream inStream = new XMLInStream (www.text );
			// The lambda reuses the nAdd declared above, resetting it for each row.
			inStream.List (g_lis_BaseValue_S[259].sValue, entryStream => {
				string sPxy0;
				
				entryStream.Content ("Pxy0", out sPxy0);
				
				nAdd = 0;
				while (nAdd < g_lis_FriendData.Count) {
					
					if (g_lis_FriendData [nAdd].sGID == sPxy0) {
						g_lis_FriendData [nAdd].nUnread ++;
					}
					nAdd++;
				} 
			});	
			
		} else if (www.text .Contains (g_lis_BaseValue_S [280].sValue)) {
			// This reply means no unread rows, so every count is set to 0.
			int nAdd = 0;
			while (nAdd < g_lis_FriendData.Count) {
				g_lis_FriendData [nAdd].nUnread = 0;
				nAdd++;
			}
		}
	}

	//--
	public static string serverTime2Local (int nDeltaSec, bool _showHour) {
		// Treats nDeltaSec as seconds since 2016-01-01, shifted by g_l_sec_DeltaDay. A date equal
		// to today's local date gives unpadded "H:M", such as "9:5". Otherwise _showHour gives
		// "09:05 3-Feb-2016", and without it "3 Feb 2016".
		System.DateTime dtBegin = new System.DateTime (2016, 1, 1,0,0,0);
		// The argument is an int, but adding the long offset makes the sum a long, and AddSeconds
		// takes that as a double.
		System.DateTime dtTarget = dtBegin.AddSeconds ((nDeltaSec + g_l_sec_DeltaDay));

		string strMOS = string.Empty;
		switch (dtTarget.Month) {	
		case 1:
			strMOS = "Jan";
			break;
		case 2:
			strMOS = "Feb";
			break;
		case 3:
			strMOS = "Mar";
			break;
		case 4:
			strMOS = "Apr";
			break;
		case 5:
			strMOS = "May";
			break;
		case 6:
			strMOS = "Jun";
			break;
		case 7:
			strMOS = "Jul";
			break;
		case 8:
			strMOS = "Aug";
			break;
		case 9:
			strMOS = "Sep";
			break;
		case 10:
			strMOS = "Oct";
			break;
		case 11:
			strMOS = "Nov";
			break;
		case 12:
			strMOS = "Dec";
			break;
		}
		
		// Day, month and year are all compared, so the same day of the month in another month or
		// year is not treated as today.
		if (System.DateTime.Now.Day == dtTarget.Day) {
			if (System.DateTime.Now.Month == dtTarget.Month) {
				if (System.DateTime.Now.Year == dtTarget.Year) {
					return (dtTarget.Hour + ":" + dtTarget.Minute);
				}
			}
		}
		// Only this branch pads the hour and minute to two digits.
		if (_showHour) {
			return(dtTarget.Hour.ToString("D2")+":"+ dtTarget.Minute.ToString("D2")+" "+
			dtTarget.Day+"-"+strMOS+"-"+dtTarget.Year);
		}
		return( dtTarget.Day + " " + strMOS + " " + dtTarget.Year);
	}

	/// <summary>
	/// Counts whole days from 2016-01-01. For example, 31 gives "1-Feb-2016" and 0 gives
	/// "1-Jan-2016".
	/// </summary>
	public static string serverTime2Local_Date (int nDay) {
		System.DateTime dtBegin = new System.DateTime (2016, 1, 1,0,0,0);
		// A negative nDay moves back before 2016.
		System.DateTime dtTarget = dtBegin.AddDays (nDay);
		
		string strMOS=string.Empty;
		switch (dtTarget.Month) {	
		case 1:
			strMOS = "Jan";
			break;
		case 2:
			strMOS = "Feb";
			break;
		case 3:
			strMOS = "Mar";
			break;
		case 4:
			strMOS = "Apr";
			break;
		case 5:
			strMOS = "May";
			break;
		case 6:
			strMOS = "Jun";
			break;
		case 7:
			strMOS = "Jul";
			break;
		case 8:
			strMOS = "Aug";
			break;
		case 9:
			strMOS = "Sep";
			break;
		case 10:
			strMOS = "Oct";
			break;
		case 11:
			strMOS = "Nov";
			break;
		case 12:
			strMOS = "Dec";
			break;
		}
		return( dtTarget.Day + "-" + strMOS + "-" + dtTarget.Year);
	}

	/// <summary>
	/// Returns the picture address for a player. With no social ID longer than 4 characters, it
	/// uses the server image or the "#default#" marker. Otherwise a qualifying second ID replaces
	/// the result of the first. An ID of exactly 5 characters qualifies for neither path, so the
	/// result is the empty string.
	/// </summary>
	public static string Get_Profile_URL (bool bBigSize, int nImagePicker, int nMod, string sGID,string sName, string sFB, string sTT) {
		string szTmp = string.Empty;
		// A picture flag of 1 with mod 0 gives "<location><ID>.png", and mod 2 gives
		// "<location><ID>P2.png". Any other flag returns "#default#".
		if (sFB.Length < 5 && sTT.Length < 5) {
			if (nImagePicker == 1) {
				if (nMod == 0) {
					szTmp = g_str_Profile_ServerLocation + sGID + ".png";
				} else {
					szTmp = g_str_Profile_ServerLocation + sGID + "P" + nMod + ".png";
				}
			} else {
				// A marker string for callers to recognise, not an address.
				szTmp = "#default#";
			}
		} else {
			if (sFB.Length > 5) {
				if (g_n_LoadPicFromServer == 0) {
					if (bBigSize == true) {
						szTmp = "http://graph.facebook.com/" +
							sFB + "/picture?width=256&height=256" ;
					} else {
						szTmp = "http://graph.facebook.com/" +
							sFB + "/picture?width=100&height=100" ;
					}
				} else {
					if (bBigSize == true) {
						szTmp = g_str_Profile_ServerLocation + sGID + ".png";
					} else {
						szTmp = g_str_Profile_ServerLocation + sGID + "s.png";
					}
				}
			}
			// Checked after the first social ID, so when both are longer than 5 characters, this
			// URL wins.
			if (sTT.Length > 5) {
				if (g_n_LoadPicFromServer == 0) {
					if (bBigSize == true) {
						szTmp = "https://twitter.com/" + sName + "/profile_image?size=bigger";
					} else {
						szTmp = "https://twitter.com/" + sName + "/profile_image?size=square";
					}
				} else {
					if (bBigSize == true) {
						szTmp = g_str_Profile_ServerLocation  + sGID + ".png";
					} else {
						szTmp = g_str_Profile_ServerLocation + sGID + "s.png";
					}						
				}
			}
		}
		return szTmp;
	}
	/// <summary>
	/// Instance method that always gives unpadded "H:M D-Mon-YYYY" for a server second count
	/// shifted by g_l_sec_DeltaDay, with no today check.
	/// </summary>
	public string serverTime2Local_Hours (int nDeltaSec) {
		System.DateTime dtBegin = new System.DateTime (2016, 1, 1,0,0,0);
		System.DateTime dtTarget = dtBegin.AddSeconds ((nDeltaSec + g_l_sec_DeltaDay));
		
		string strMOS = string.Empty;
		switch (dtTarget.Month) {	
		case 1:
			strMOS = "Jan";
			break;
		case 2:
			strMOS = "Feb";
			break;
		case 3:
			strMOS = "Mar";
			break;
		case 4:
			strMOS = "Apr";
			break;
		case 5:
			strMOS = "May";
			break;
		case 6:
			strMOS = "Jun";
			break;
		case 7:
			strMOS = "Jul";
			break;
		case 8:
			strMOS = "Aug";
			break;
		case 9:
			strMOS = "Sep";
			break;
		case 10:
			strMOS = "Oct";
			break;
		case 11:
			strMOS = "Nov";
			break;
		case 12:
			strMOS = "Dec";
			break;
		}

			return (dtTarget.Hour + ":" + dtTarget.Minute + " " + dtTarget.Day + "-" + strMOS + "-" + dtTarget.Year);
		
	}

	/// <summary>
	/// Shortens large amounts. From 1,000,000 the value is shown in thousands with "k"; from
	/// 1,000,000,000 in millions with "m". The "c0" currency format uses the current culture's
	/// symbol. For example, 2,500,000 becomes 2500 formatted as currency followed by "k".
	/// </summary>
	public static string Money_2_ShortForm (int nAmount) {
		int nTotal = 0;
		string strAttach = string.Empty;
		if (nAmount >= 1000000) {
			nTotal = nAmount / 1000;
			strAttach = "k";
		}

		// Checked after the thousands case, so amounts of one billion and more end up in millions.
		if (nAmount >= 1000000000) {
			nTotal = nAmount / 1000000;
			strAttach = "m";
		}

		// Amounts under a million, including negative ones, are formatted whole.
		if (strAttach.Length == 0) {
			return nAmount.ToString("c0");
		}
		return nTotal.ToString ("c0") + strAttach;
	}
	/// <summary>
	/// Searches rows matching type and level, splits their content on '_', and returns piece nSeq
	/// from the first row that has enough pieces. Returns "na" when none does. For example, content
	/// "a_b_c" with nSeq 1 gives "b".
	/// </summary>
	public static string CarDetail_Get_Info (int nType, int nLv, int nSeq) {
		string strInfo = string.Empty;
		string[] strPair;
		int nAdd;
		for (nAdd = 0; nAdd < g_lis_cardetail.Count; nAdd++) {
			if (g_lis_cardetail [nAdd].nT==nType && g_lis_cardetail [nAdd].nLv == nLv) {
				strInfo = g_lis_cardetail [nAdd].strContent;
				strPair = strInfo.Split ('_');
				// A row with too few pieces does not end the search; later rows with the same type
				// and level are still tried. A negative nSeq throws.
				if (strPair.Length > nSeq) {
					return strPair [nSeq];
				}
			}
		}
		return "na";
	}

	/// <summary>
	/// Reads the DATA attributes from Resources/xml/dat_achievement into a new list. Calling it
	/// again replaces the list.
	/// </summary>
	public void XML_Load_AchieveSource () {
		g_lis_AchieveSource = new List<cls_AchieveSource> ();
		
		TextAsset tA = (TextAsset)Resources.Load ("xml/dat_achievement", typeof(TextAsset));
		string strFileContent = tA.ToString ();
		XMLInStream inStream = new XMLInStream (strFileContent);
		inStream.List ("DATA", entryStream => {
			int nType0, nType1,nP0;
			string sMedalName="00";
			
			string sMedalNameEng="none";
			string sTitleEng="none";
			string sDescEng="none";		
			
			string sResult="-";
			
			
			// Mapping by attribute, whatever the local names say: Medal to sMedal, Title to
			// sTitle, Desc to sDesc, T_Lang to sT_Lang, D_Lang to sD_Lang.
			entryStream.Attribute ("Type0", out nType0)
				.Attribute ("Type1", out nType1)
				.Attribute ("P0", out nP0)				
				.Attribute ("Medal", out sMedalName)
				.Attribute ("Title", out sMedalNameEng)
				.Attribute ("Desc", out sTitleEng)
				.Attribute ("T_Lang", out sDescEng)
				.Attribute ("D_Lang", out sResult)
				;
			
			cls_AchieveSource clsAS = new cls_AchieveSource ();
			clsAS.nType0=nType0;
			clsAS.nType1=nType1;
			clsAS.nP0=nP0;
			clsAS.sMedal=sMedalName;
			clsAS.sTitle=sMedalNameEng;
			clsAS.sDesc=sTitleEng;
			// sResult always starts empty. ACH_Trigger appends it to the title text in the label.
			clsAS.sResult = string.Empty;
			clsAS.sT_Lang=sDescEng;
			clsAS.sD_Lang=sResult;
			g_lis_AchieveSource.Add(clsAS);
		});
	}

	
	/// <summary>
	/// Creates the three result lists and fills the user list with one entry per achievement
	/// source. Must run after XML_Load_AchieveSource; a null source list throws.
	/// </summary>
	public void InitSize() {
		g_lis_AchieveResult = new List<cls_AchieveResult>();
		g_lis_AchieveResult_User = new List<cls_AchieveResult>();
		g_lis_AchieveResult_Friend = new List<cls_AchieveResult> ();
		g_lis_AchieveResult_User.Clear();
		for(int i=0;i<g_lis_AchieveSource.Count;i++) {
			cls_AchieveResult clsAS = new cls_AchieveResult();
			clsAS.nType0=g_lis_AchieveSource[i].nType0;
			clsAS.nType1=g_lis_AchieveSource[i].nType1;
			// -1 means not achieved. Every check in this class counts an entry as done only when
			// nPass is 0 or higher.
			clsAS.nPass=-1;
			clsAS.sGID=g_sRec_GID;
			clsAS.sTime=string.Empty;
			g_lis_AchieveResult_User.Add(clsAS);
		}
	}

	/// <summary>
	/// Loads the player's achievements from the server into the matching user entries and copies
	/// the user list into g_lis_AchieveResult. Afterwards it enables triggering, records the
	/// first-run and social-login achievements, and sets stage 3, whether or not the reply was
	/// valid.
	/// </summary>
	public  IEnumerator Get_Achieve_User () {
		string hash = Sha256Sum (g_sRec_GID+g_lis_BaseValue_S [8].sValue).ToLower();
		
		WWWForm form = new WWWForm ();
		form.AddField (g_lis_BaseValue_S[152].sValue, g_sRec_GID);
		form.AddField (g_lis_BaseValue_S[153].sValue, hash);
		
		WWW www = new WWW (g_lis_BaseValue_S [102].sValue, form);
		yield return www;
		
		print (www.text);
		
		
		// Only rows whose two type numbers match an existing user entry change anything. Other
		// rows are ignored.
		if (www.text .Contains (g_lis_BaseValue_S [281].sValue)) {
			print ("get user");

			XMLInStream inStream = new XMLInStream (www.text );

			inStream.List (g_lis_BaseValue_S [259].sValue, entryStream => {
				string sPxy0;
				int nPxy1,nPxy2,nPxy3,nPxy4;
				
				entryStream.Content ("Pxy0", out sPxy0)
					.Content ("Pxy1", out nPxy1)
					.Content ("Pxy2", out nPxy2)
						.Content ("Pxy3", out nPxy3)
						.Content ("Pxy4", out nPxy4)
						;
				
				int nAdd = 0;
				while (nAdd < g_lis_AchieveResult_User.Count) {
					
					if (g_lis_AchieveResult_User [nAdd].nType0 == nPxy1
						&& g_lis_AchieveResult_User [nAdd].nType1 == nPxy2) {
						g_lis_AchieveResult_User [nAdd].nPass = nPxy3;
						g_lis_AchieveResult_User [nAdd].sTime = serverTime2Local (nPxy4,true);
					}
					nAdd++;
				} 
				
			});	
			
			// g_lis_AchieveResult is rebuilt as a copy, so later changes to the user list do not
			// show in it.
			g_lis_AchieveResult.Clear ();
			int i = 0;
			while (i < g_lis_AchieveResult_User.Count) {
				cls_AchieveResult clsA = new cls_AchieveResult ();
				clsA.nType0 = g_lis_AchieveResult_User [i].nType0;
				clsA.nType1 = g_lis_AchieveResult_User [i].nType1;
				clsA.nPass = g_lis_AchieveResult_User [i].nPass;
				clsA.sGID = g_lis_AchieveResult_User [i].sGID;
				clsA.sTime = g_lis_AchieveResult_User [i].sTime;
				g_lis_AchieveResult.Add (clsA);
				i++;
			}
		}
		print ("ha3");

		// The ACH_Trigger methods return early while this is 0. No achievement can be recorded
		// until the first user fetch has reached this point.
		if (g_n_Init_Get_Achieve == 0) {
			g_n_Init_Get_Achieve = 1;
			ACH_Trigger_T2(1,0,1);
			print ("ha5");
		}

		// A stored social user ID longer than 5 characters records achievement 95 with subtype 0
		// or 2. Repeat calls are filtered by ACH_Trigger_T2's existing-result check.
		if (cdo_fb_work.g_str_User_ID.Length > 5) {
			ACH_Trigger_T2(95,0,1);
		}
		if (cdo_tt_work.g_str_User_ID.Length > 5) {
			ACH_Trigger_T2(95,2,1);
		}


		// Stage 3 marks the fetch as finished. Setting 1 again requests another fetch.
		g_n_Stage_Get_Achieve_User = 3;

		print (" achieve user stage " + g_n_Stage_Get_Achieve_User);
	}

	
	/// <summary>
	/// Fetches achievements for friends with status 3. The friend list is replaced and
	/// g_lis_AchieveResult is rebuilt as a copy of it.
	/// </summary>
	public IEnumerator Get_Achieve_Friends () {
		// Only the status-3 ID conditions are sent, not the social-network lists.
		string sSel = Get_Friends_SQL_FULL_GID ();
		string sSel64= Convert_String2base64(sSel);
		string hash = Sha256Sum (sSel64 + g_lis_BaseValue_S [8].sValue).ToLower();
		
		WWWForm form = new WWWForm ();
		form.AddField (g_lis_BaseValue_S[175].sValue, sSel64);
		form.AddField (g_lis_BaseValue_S[153].sValue, hash);
		
		WWW www = new WWW (g_lis_BaseValue_S [103].sValue, form);
		yield return www;
		
		print (www.text );

		if (www.text .Contains (g_lis_BaseValue_S [282].sValue)) {
			g_lis_AchieveResult_Friend.Clear();
			XMLInStream inStream = new XMLInStream (www.text );
			inStream.List (g_lis_BaseValue_S [259].sValue, entryStream => {
				string sPxy0;
				int nPxy1,nPxy2,nPxy3,nPxy4;
				
				entryStream.Content ("Pxy0", out sPxy0)
					.Content ("Pxy1", out nPxy1)
					.Content ("Pxy2", out nPxy2)
						.Content ("Pxy3", out nPxy3)
						.Content ("Pxy4", out nPxy4)
						;
				
				cls_AchieveResult clsASR = new cls_AchieveResult();
				clsASR.nType0 = nPxy1;
				clsASR.nType1 = nPxy2;
				// Every row the server returns is treated as passed.
				clsASR.nPass = 1;
				clsASR.sGID = sPxy0;
				clsASR.sTime = serverTime2Local (nPxy4,true);
				g_lis_AchieveResult_Friend.Add (clsASR);
			});
			// This overwrites the copy that Get_Achieve_User may have made.
			g_lis_AchieveResult.Clear ();
			int i = 0;
			while (i < g_lis_AchieveResult_Friend.Count) {
				cls_AchieveResult clsA = new cls_AchieveResult ();
				clsA.nType0 = g_lis_AchieveResult_Friend [i].nType0;
				clsA.nType1 = g_lis_AchieveResult_Friend [i].nType1;
				clsA.nPass = g_lis_AchieveResult_Friend [i].nPass;
				clsA.sGID = g_lis_AchieveResult_Friend [i].sGID;
				clsA.sTime = g_lis_AchieveResult_Friend [i].sTime;
				g_lis_AchieveResult.Add (clsA);
				i++;
			}
		}

		// Set to 3 even when the reply lacked marker 282, in which case the friend list is left
		// unchanged.
		g_n_Stage_Get_Achieve_Friend = 3;
		
	}
	
	
	/// <summary>
	/// Queues at most one upload per call: for the first source of type nType0 whose threshold nP0
	/// is at or below nV and that the user has not passed. For example, with thresholds 1, 3 and 7
	/// and nV 4, one call queues the first unpassed of 1 and 3, and the other waits for a later
	/// call.
	/// </summary>
	public static void ACH_Trigger_ByValue(int nType0,int nV) {
		if (g_n_Init_Get_Achieve == 0) {
			return;
		}
		
		bool bIn = false;
		
		for (int i = 0; i < g_lis_AchieveSource.Count; i++) {
			// Thresholds are inclusive, so nV equal to nP0 counts.
			if (g_lis_AchieveSource [i].nType0 == nType0 && nV >= g_lis_AchieveSource [i].nP0) {
				bIn = false;
				for (int j = 0; j < g_lis_AchieveResult_User.Count; j++) {
					if (g_lis_AchieveResult_User [j].nType0 == g_lis_AchieveSource [i].nType0
						&& g_lis_AchieveResult_User [j].nType1 == g_lis_AchieveSource [i].nType1
						&& g_lis_AchieveResult_User [j].nPass >= 0) {
						bIn = true;
					}
				}
				
				if (bIn == false) {
				
					// With an upload already pending, nothing is marked. The achievement stays
					// unpassed, so a later call can queue it.
					if (!g_b_Ach_ReqUpload) {

						for (int j = 0; j < g_lis_AchieveResult_User.Count; j++) {
							if (g_lis_AchieveResult_User [j].nType0 == g_lis_AchieveSource [i].nType0
								&& g_lis_AchieveResult_User [j].nType1 == g_lis_AchieveSource [i].nType1
								) {
									g_lis_AchieveResult_User [j].nPass = 1;
							}
						}
						

						g_n_Ach_UL_P0 = g_lis_AchieveSource[i].nType0;
						g_n_Ach_UL_P1 = g_lis_AchieveSource[i].nType1;
						g_n_Ach_UL_P2 = 1;
						g_b_Ach_ReqUpload = true;
						print ("post achieve upload");
						
					}
				}
			}
		}
	}
	/// <summary>
	/// Records the achievement identified by nType0/nType1 with the given pass value, unless a user
	/// result for it already has nPass of 0 or higher. Unlike ACH_Trigger_ByValue, it overwrites
	/// the pending upload slot even if one is waiting.
	/// </summary>
	public static void ACH_Trigger_T2(int nType0,int nType1,int nPass) {
		if (g_n_Init_Get_Achieve == 0) {
			return;
		}
		
		bool bIn = false;
		int j;

		
			for (j = 0; j < g_lis_AchieveResult_User.Count; j++) {
					if (g_lis_AchieveResult_User [j].nType0 == nType0
					    && g_lis_AchieveResult_User [j].nType1 == nType1
					    && g_lis_AchieveResult_User [j].nPass >= 0) {
					bIn = true;
				}
			}
		
		// A new result is appended. The older entry with nPass -1 stays in the list, but the check
		// above now finds the new one.
		if (bIn == false) {
			cls_AchieveResult clsA = new cls_AchieveResult ();
			clsA.nType0 = nType0;
			clsA.nType1 = nType1;
			clsA.nPass = nPass;
			g_lis_AchieveResult_User.Add (clsA);
			
			g_n_Ach_UL_P0 = nType0;
			g_n_Ach_UL_P1 = nType1;
			g_n_Ach_UL_P2 = nPass;
			g_b_Ach_ReqUpload = true;
		}
	}
	
	
	/// <summary>
	/// UI form of triggering. It hides the medal, label and two social icons, and if the
	/// achievement is new it shows the medal and title from the source data. It then forces an
	/// early periodic update, records the result and posts it at once instead of through the
	/// pending slot.
	/// </summary>
	public void ACH_Trigger (iGUIImage imgMedal,iGUILabel iLabDesc
		,iGUIImage imgFB,iGUIImage imgTT,int nType0,int nType1,int nPass) {
		
		bool bIn = false;
		
		// The widgets are touched only when all four are non-null Unity objects. If one is
		// missing, the display steps are skipped and the result is still recorded.
		if (imgMedal && iLabDesc && imgFB && imgTT) {
			
			imgMedal.setEnabled(false);
			iLabDesc.setEnabled(false);
			imgFB.setEnabled(false);
			imgTT.setEnabled(false);
		}
		
		for (int i = 0; i < g_lis_AchieveResult_User.Count; i++) {
			if (g_lis_AchieveResult_User [i].nType0 == nType0
				&& g_lis_AchieveResult_User [i].nType1 == nType1
				&& g_lis_AchieveResult_User [i].nPass >= 0) {
				bIn = true;
			}
		}
		// Already-recorded achievements return after the widgets are hidden, with no upload.
		if (bIn == false) {
			print("eeeeeeeeeeeeeeee");
			for (int i = 0; i < g_lis_AchieveSource.Count; i++) {
				if (g_lis_AchieveSource [i].nType0 == nType0
					&& g_lis_AchieveSource [i].nType1 == nType1) {
					
					// The last matching source index is the one kept.
					g_n_Ach_Get = i;
				}
				
			}
			
			if (imgMedal && iLabDesc && imgFB && imgTT) {
				string szA = string.Empty;
				bool bNa = false;
				for (int i = 0; i < g_lis_AchieveSource.Count; i++) {
					if (g_lis_AchieveSource [i].nType0 == nType0 &&
					    g_lis_AchieveSource [i].nType1 == nType1) {
						szA = "medal/" + g_lis_AchieveSource [i].sMedal;
						imgMedal.image = Resources.Load (szA) as Texture;
						iLabDesc.label.text = g_lis_AchieveSource [i].sTitle + " " +
							g_lis_AchieveSource [i].sResult;
						bNa = true;
					}
				}
				// Shown only for nPass 1 with a matching source entry. Each social icon also needs
				// that service's login state to be 50.
				if (nPass == 1 && bNa) {
					imgMedal.setEnabled (true);
					iLabDesc.setEnabled (true);
					
					if (cdo_fb_work.g_n_login == 50) {
						imgFB.setEnabled (true);
					}
					if (cdo_tt_work.g_n_login == 50) {
						imgTT.setEnabled (true);
					}
					
				}
			}
			
			// Values above 10 make the next Period_Update send at once.
			g_f_Time2PeriodUpdate = 100.0f;
			
			// Recorded locally before the post, so a second call in the same frame sees it and
			// does nothing.
			cls_AchieveResult clsASR = new cls_AchieveResult();
			clsASR.nType0 = nType0;
			clsASR.nType1 = nType1;
			clsASR.nPass = nPass;
			g_lis_AchieveResult_User.Add(clsASR);
			
			// Started here directly rather than through g_b_Ach_ReqUpload, so it does not wait
			// for, or take, the single queued slot.
			StartCoroutine(
				Post_Achieve (nType0, nType1, nPass)
				);
		}
	}
	
	/// <summary>
	/// Posts one achievement result with the player's ID, display name and region. The hash covers
	/// only the ID plus base string 8, lowercased. The reply is only logged.
	/// </summary>
	public  IEnumerator Post_Achieve (int nType0, int nType1, int nPass) {
		print("===========");
		string hash = Sha256Sum (g_sRec_GID+g_lis_BaseValue_S [8].sValue).ToLower();
		
		WWWForm form = new WWWForm ();
		form.AddField (g_lis_BaseValue_S[152].sValue, g_sRec_GID);
		form.AddField (g_lis_BaseValue_S[160].sValue, g_str_Dispname);
		form.AddField (g_lis_BaseValue_S[168].sValue, g_str_region);
		form.AddField (g_lis_BaseValue_S[64].sValue, nType0);
		form.AddField (g_lis_BaseValue_S[65].sValue, nType1);
		form.AddField (g_lis_BaseValue_S[165].sValue, nPass);
		form.AddField (g_lis_BaseValue_S[153].sValue, hash);
		
		WWW www = new WWW (g_lis_BaseValue_S [110].sValue, form);
		yield return www;
		
		print (www.text);
	}

	//--

	public class cls_AchieveSource
	{
		/// <summary>
		/// The pair nType0/nType1 identifies an achievement across the source, user and friend
		/// lists.
		/// </summary>
		public int nType0;
		public int nType1;
		/// <summary>
		/// Threshold that ACH_Trigger_ByValue compares with its value argument; reaching it counts.
		/// </summary>
		public int nP0;
		public string sMedal;
		public string sTitle;
		public string sDesc;
		/// <summary>
		/// Empty after loading. ACH_Trigger appends it after the title in the label.
		/// </summary>
		public string sResult;
		public int nPass;
		public string sT_Lang;
		public string sD_Lang;
	}
	
	public class cls_AchieveResult
	{
		public int nType0;
		public int nType1;
		/// <summary>
		/// -1 means not achieved. 0 or higher counts as recorded, and the server and the triggers
		/// store 1 for passed.
		/// </summary>
		public int nPass;
		public string sGID;
		/// <summary>
		/// Already-formatted local time text from serverTime2Local, or empty.
		/// </summary>
		public string sTime;
	}

	public class clsSceneData {
		public int nID;
		/// <summary>
		/// Start sets 1 to 3 by cycling on the index.
		/// </summary>
		public int nRaceType;
		/// <summary>
		/// Start sets 0 to 3 by cycling on the index.
		/// </summary>
		public int nSceneID;
		/// <summary>
		/// Starts at 7 and is reset to 7 by both reset methods.
		/// </summary>
		public int nRank;
		/// <summary>
		/// 0 means unlocked and 1 locked. Get_unlock_scenes counts entries with 0.
		/// </summary>
		public int nLock;
		public int nTrial;
		public int nScore2;
		public int nScore3;
	}

	public class clsCarData {
		public int nID;
		public int nSpeed;
		public int nAcc;
		public int nControl;
		public int nPrice;

		public int nLock;
		public int nTrial;

		/// <summary>
		/// Starts at -1 and is reset to -1 by both reset methods.
		/// </summary>
		public int nColor;
		/// <summary>
		/// The nL_* values are saved in the profile string, and on load each is copied into the
		/// matching nSel_* field.
		/// </summary>
		public int nL_Engine;
		public int nL_Turbo;
		public int nL_Gears;
		public int nL_Wheels;
		public int nL_Brake;
		public int nL_Susp;
		public int nL_Shield;
		/// <summary>
		/// The nB_* values are saved in the profile string separately from nL_*, and loading does
		/// not derive them from anything else.
		/// </summary>
		public int nB_Engine;
		public int nB_Turbo;
		public int nB_Gears;
		public int nB_Wheels;
		public int nB_Brake;
		public int nB_Susp;
		public int nB_Shield;
		/// <summary>
		/// Not saved on their own. Data_Int_set_To sets them from the loaded nL_* values, and Start
		/// or the resets set them directly.
		/// </summary>
		public int nSel_Engine;
		public int nSel_Turbo;
		public int nSel_Gears;
		public int nSel_Wheels;
		public int nSel_Brake;
		public int nSel_Susp;
		public int nSel_Shield;
		public int nWD_L_Launcher;
		public int nWD_L_Rocket_SRKM_Ground;
		public int nWD_L_Rocket_SRKM_Sky;
		public int nWD_L_Rocket_LRKM_Ground;
		public int nWD_L_Rocket_LRKM_Sky;
		public int nWD_L_Rocket_AntiM_Ground;
		public int nWD_L_Rocket_AntiM_Sky;
		public int nWD_L_Gun;
		public int nWD_L_Mine;
		public int nWD_Sel_Launcher;
		public int nWD_Sel_Rocket_SRKM_Ground;
		public int nWD_Sel_Rocket_SRKM_Sky;
		public int nWD_Sel_Rocket_LRKM_Ground;
		public int nWD_Sel_Rocket_LRKM_Sky;
		public int nWD_Sel_Rocket_AntiM_Ground;
		public int nWD_Sel_Rocket_AntiM_Sky;
		public int nWD_Sel_Gun;
		public int nWD_Sel_Mine;
	}
	public class clsBaseIntValue {
		public ObscuredInt nValue;
	}
	public class clsBaseStringValue {
		public ObscuredString sValue;
	}
	public class clsFriendData {
		/// <summary>
		/// The key used by every Get_Friends_* lookup and by the online-time and unread updates.
		/// </summary>
		public string sGID;
		public string sDispName;
		public string sRegion;
		public string sInfo;
		/// <summary>
		/// Parsed from the first '_' piece of the info string. 0 selects the built-in icon when the
		/// friend has no social ID.
		/// </summary>
		public int nImagePicked;
		public string sFBID;
		public string sTTID;
		/// <summary>
		/// Taken from reply field Pxy0 and returned by Get_Friends_Session.
		/// </summary>
		public string sSession;
		public string sType;
		public int nMod;
		public Texture2D tex_pic;
		public int nLastOnlineTime;
		/// <summary>
		/// Status 3 is included by Get_Friends_SQL_Core, and 1 or higher by the wait-accept
		/// variant.
		/// </summary>
		public int nStatus;
		public string sImgURL;
		/// <summary>
		/// Set to 1 once a downloaded picture has loaded into tex_pic.
		/// </summary>
		public int nLoadImageStage;
		public int nUnread;
		/// <summary>
		/// Downloads sImgURL. When there is no error, the data is loaded into a new texture, which
		/// LoadImageIntoTexture resizes to the image. tex_pic is replaced only then, so a failed
		/// download keeps the previous picture.
		/// </summary>
		public IEnumerator IE_DownloadTexture () {
			WWW www = new WWW (sImgURL);
			yield return www;
			if (String.IsNullOrEmpty (www.error)) {
				Texture2D TexTmp = new Texture2D (2, 2, TextureFormat.ARGB32, false);
				www.LoadImageIntoTexture (TexTmp);
				// The texel size is checked before the texture is accepted.
				if (TexTmp.texelSize.x > 0) {
					tex_pic = TexTmp;
					nLoadImageStage = 1;
				}
			}
		}
		
	}
	
	public class clsCars {
		public int CarID;
		public ObscuredInt Price;
		public int nColor;
		public string strColor_P;
		public ObscuredInt Speed;
		public int Acc;
		/// <summary>
		/// In-game value that Reset_EnB restores from EnB_origin, which holds the value read from
		/// tlb_cars.
		/// </summary>
		public int EnB;
		public int EnB_origin;
		public int Control;
		public float fHeadPoint;
		public string nam_eng;
		public string nam_big5;
		public string nam_gb;
		public string PreFabName;
		/// <summary>
		/// Kept as a string. Neither loader parses it.
		/// </summary>
		public ObscuredString Price_PLAY;
		public int nArmor;
	}



	public class clsItem {
		public int ItemID;
		public string Name;
		public ObscuredInt Price;
		public int Quantity;
	}
	public class clsScene {
		public int SceneID;
		public ObscuredInt Price;
		public string NPC_Car;
		/// <summary>
		/// Copied from EnB_origin by Reset_EnB on each Start.
		/// </summary>
		public int EnB;
		public int EnB_origin;
		public string Car_LineID;
		public string PrizeType0;
		public string PrizeType1;
		public string PrizeType2;
		public string PosMapName;
		public float PosMapSize;
		public int AntiSODir;
		public ObscuredString Price_PLAY;
		public float PosMapSizeW;
		public float PosMapSizeH;
		public string strMapView;
		public string strLoadScene;
		public int Laps;
		public string sWorldMView;
	}

	public class clsCarDetail {
		/// <summary>
		/// Holds the TYPE attribute. nT and nLv select rows, and strContent holds '_'-separated
		/// text that CarDetail_Get_Info indexes.
		/// </summary>
		public ObscuredString strType;
		public ObscuredInt nLv;
		public ObscuredInt nP;
		public ObscuredInt nT;
		public ObscuredInt nEnB;
		public ObscuredInt nEnB_origin;
		public ObscuredString strContent;
	}

	public class clsWeaponDetail {
		/// <summary>
		/// EnB is the flag WeaponDetail_EnB_Done clears and Check_WeaponDetail_EnB reads, and
		/// EnB_origin keeps the value from the file.
		/// </summary>
		public ObscuredInt EnB;
		public ObscuredInt EnB_origin;
		public ObscuredInt nT0;
		public ObscuredInt nT1;
		public ObscuredInt nT2;
		public ObscuredInt nP;
		public ObscuredString strModel;
		public ObscuredString strContent;
	}

	public class clsWeaponDetail_Buy {
		/// <summary>
		/// Car index followed by the three weapon keys, matched exactly by WeaponDetail_Buy_Check.
		/// </summary>
		public ObscuredInt nCarID;
		public ObscuredInt nT0;
		public ObscuredInt nT1;
		public ObscuredInt nT2;
	}
}
