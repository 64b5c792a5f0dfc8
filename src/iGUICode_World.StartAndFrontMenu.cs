/*
 * Start-up and front-menu handling for the world UI. Unity calls Awake first, which publishes the
 * static instance. Start then copies inspector flags into static XML_DB settings, enables only the
 * opening containers, picks platform strings by platform ID and scales the sliders to the screen
 * width. Click handlers mostly play a sound, switch images or containers, hand work to the
 * g_wd_Cardetail, g_wd_Scetrack and g_wd_Rank helpers, and persist through XML_DB.Q_DataSave. The
 * label refreshers read XML_DB values and look up text through g_xml_Text, so they need Start to
 * have run first.
 */
using UnityEngine;
using System.Collections.Generic;
using iEServer;
using System.Xml.Serialization;
using System.Xml.XPath;
using UnityEngine.SocialPlatforms;
using iGUI;
using System;

partial class iGUICode_World {

	// Use this for initialization
	void Start () {
		// Only ever set to true here; when the network is unreachable the field keeps whatever
		// value it already had.
		if (Application.internetReachability != NetworkReachability.NotReachable) {
			g_b_Internet =true;
		}
		g_Tex2D_GameLogo = Resources.Load("LOGO_HD_02_JPG_128") as Texture2D;
		g_f_Prev_ScrollView3_Y = this.scrollView3.scrollPosition.y;

		Application.targetFrameRate = 60;
		// Time.timeScale is reset to 1 so the menu runs at normal speed even if something earlier
		// changed it.
		Time.timeScale = 1.0f;
		if (g_b_Hide_Ranking == true) {
			button6.setEnabled (false);
			button70.setEnabled (false);
			button73.setEnabled (false);
		}
		// Update_Label_moeny_now, Setting_Info_Now and setup_message_sound_update all dereference
		// g_xml_Text, so they must not run before this line.
		g_xml_Text = new xmltext ();
		// Copied into static XML_DB fields so code that only sees XML_DB can read these inspector
		// flags.
		XML_DB.g_b_Hide_FB_Button = g_b_Hide_FB_Button;
		XML_DB.g_b_Hide_Ranking = g_b_Hide_Ranking;
		XML_DB.g_b_Hide_Game_FB = g_b_Hide_Game_FB;


		//If Hide Addcoin Button after disable ( Only For Apple Store special case )
		if (g_b_Disable_IAP == true) {
			// The boolean is stored as an int: 1 when IAP is disabled, 0 otherwise.
			XML_DB.g_n_disable_addcoins = 1;
		} else {
			XML_DB.g_n_disable_addcoins = 0;
		}

		// Must be set before the platform switch below, which reads XML_DB.g_nSel_PlatformID
		// rather than g_n_PlatformID.
		XML_DB.g_nSel_PlatformID = g_n_PlatformID;

		XML_DB.g_b_Hide_Game_IAP = g_b_Hide_Add_Button;
		
		if (g_b_Hide_FB_Button == true) {	
			button57.enabled = false;		
		}
		
		root1.setEnabled (true);
		
		g_lis_igui_lbl = new List<iGUILabel> ();
		g_lis_igui_btn = new List<iGUIButton> ();
		g_lis_igui_container = new List<iGUIContainer> ();
		
		// Only container1, container2 and container31 start enabled; every other listed container
		// is disabled, and container34 is not touched, so it keeps its current state.
		this.container1.setEnabled (true);
		this.container2.setEnabled (true);
		this.container3.setEnabled (false);
		this.container4.setEnabled (false);
		this.container5.setEnabled (false);
		this.container6.setEnabled (false);
		this.container7.setEnabled (false);
		this.container8.setEnabled (false);
		this.container9.setEnabled (false);
		this.container10.setEnabled (false);
		this.container11.setEnabled (false);
		this.container12.setEnabled (false);
		this.container13.setEnabled (false);
		this.container14.setEnabled (false);
		this.container15.setEnabled (false);
		this.container16.setEnabled (false);
		this.container17.setEnabled (false);
		this.container18.setEnabled (false);
		this.container19.setEnabled (false);
		this.container20.setEnabled (false);
		this.container21.setEnabled (false);
		this.container22.setEnabled (false);
		this.container23.setEnabled (false);
		this.container24.setEnabled (false);
		this.container25.setEnabled (false);
		this.container26.setEnabled (false);
		this.container27.setEnabled (false);
		this.container28.setEnabled (false);
		this.container29.setEnabled (false);
		this.container30.setEnabled (false);
		this.container31.setEnabled (true);
		this.container32.setEnabled (false);
		this.container33.setEnabled (false);
		
		this.container35.setEnabled (false);
		this.container36.setEnabled (false);
		this.container37.setEnabled (false);
		this.container38.setEnabled (false);
		this.container39.setEnabled (false);
		this.container40.setEnabled (false);
		this.container41.setEnabled (false);
		this.container42.setEnabled (false);
		this.container43.setEnabled (false);
		this.container44.setEnabled (false);
		image297.setEnabled (true);
		
		root1.dynamicFontResizing = true;
		
		// Only IDs 0, 2 and 4 set g_str_PlatformVer. For 1, 3, 5 or any other ID the version keeps
		// its previous value, and that value is what label99 shows and g_s_SaveVersion stores. For
		// example, ID 2 gives type "ios" and g_str_2_ver_platform_ios.
		switch (XML_DB.g_nSel_PlatformID) {
		case 0:
			XML_DB.g_str_PlatformType = "google";
			XML_DB.g_str_PlatformVer = g_str_0_ver_platform_google;
			break;
		case 1:
			XML_DB.g_str_PlatformType = "china";
			break;
		case 2:
			XML_DB.g_str_PlatformType = "ios";
			XML_DB.g_str_PlatformVer = g_str_2_ver_platform_ios;
			break;
		case 3:
			XML_DB.g_str_PlatformType = "wp";
			break;
		case 4:
			XML_DB.g_str_PlatformType = "amazon";
			XML_DB.g_str_PlatformVer = g_str_4_ver_platform_amazon;
			break;
		case 5:
			XML_DB.g_str_PlatformType = "samsung";
			break;
		default:
			break;
		}
		this.label99.label.text = XML_DB.g_str_PlatformVer;
		XML_DB.g_s_SaveVersion = XML_DB.g_str_PlatformVer;
		
		// The width is measured against a 480-pixel base: a 960-pixel-wide screen gives scale 2.0,
		// and a 480-pixel one gives 1.0.
		float ImgScale_X = (Screen.width / 480.0f);
		this.intHorizontalSlider1.setScale (ImgScale_X);
		this.intHorizontalSlider2.setScale (ImgScale_X);
		//Apple Store !!
		if (XML_DB.g_nSel_PlatformID == 2) {
			// Platform ID 2 is the "ios" case of the switch above.
			this.button183.setEnabled (false);
		}
		//Game Version
		NetCoreWork.g_n_GameVersion = g_n_NetVersion;

		XML_DB.g_str_OnlineRoom_Header = g_str_OnlineRoom_Header;

		// If gpic has already initialised, it is asked to refresh its UI so it picks up the
		// settings just written.
		if (gpic.g_b_InitDone == true) {
			gpic.g_b_req_UI_Update = true;
		}
	}
	
	void Check_Multibytes ()
	{
	}

	/// <summary>
	/// Shows the full money amount in label55 with the "c0" currency format, which uses the current
	/// culture's currency symbol and no decimals. Five other labels get the short money form, the
	/// localized text "LB_T_79" at index 4, and the ad-click count.
	/// </summary>
	public void Update_Label_moeny_now()
	{
		int nMoney = (int)XML_DB.g_obs_nMoney;
		int nAdvClick = (int)XML_DB.g_obs_Now_nAdvClick;
		int nFBShare = XML_DB.g_obs_Now_nFBShare;
		string strMoney_Short = XML_DB.Money_2_ShortForm(nMoney);
		this.label55.label.text = nMoney.ToString("c0");
		string strAdvClick = g_xml_Text.XML_Get_ITEM_Text("LB_T_79", 4);
		this.label12.label.text = strMoney_Short + " " + strAdvClick + ": " + nAdvClick;
		this.label38.label.text = strMoney_Short + " " + strAdvClick + ": " + nAdvClick;
		this.label19.label.text = strMoney_Short + " " + strAdvClick + ": " + nAdvClick;
		this.label129.label.text = strMoney_Short + " " + strAdvClick + ": " + nAdvClick;
		this.label135.label.text = strMoney_Short + " " + strAdvClick + ": " + nAdvClick;
	}

	/// <summary>
	/// Does nothing unless XML_DB.Value_Change accepts the amount. The accumulated and daily totals
	/// are raised before the labels are refreshed and the data is saved, so both show the new
	/// totals. For example, an accumulated 100 plus 50 gives 150. It ends by opening rank input
	/// type 3.
	/// </summary>
	void CoinsAdd_Update(int _nValue)
	{
		if (XML_DB.Value_Change(_nValue, 0, 0))
		{
			g_n_MoneyAdd_New = _nValue;
			
			XML_DB.g_nRec_Acc_MoneyAdd = (int)XML_DB.g_nRec_Acc_MoneyAdd + _nValue;
			XML_DB.g_nRec_Daily_AddCoin = XML_DB.g_nRec_Daily_AddCoin + _nValue;
			
			Update_Label_moeny_now();
			g_wd_Rank.Update_RankShow_Total_Daily_Remain_Text();
			// Combines the base text at index 178 with the new accumulated total.
			this.label45.label.text = ((string)XML_DB.g_lis_BaseValue_S[178].sValue) +  XML_DB.g_nRec_Acc_MoneyAdd;
			XML_DB.Q_DataSave();
			g_wd_Rank.RankInputShow(3);
		}
	}

	/// <summary>
	/// getInstance returns this value, so it is null until Awake has run.
	/// </summary>
	void Awake() {
		 instance = this;
		// Stops the device screen from dimming or sleeping while the game runs.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}

	public static iGUICode_World getInstance() { return instance; }	

	void setup_message_update()
	{		
		switch(XML_DB.g_nSet_View)
		{
		case 0://AUTO
			break;
		case 1://MANUAL
			break;
		}
		
		switch(XML_DB.g_nSet_Ctrl)
		{
		case 0:
			
			break;
		case 1:
			
			break;
		case 2:
			
			break;
		}
		
		switch(g_nSet_Disp)
		{
		case 0:
			
			break;
		case 1:
			
			break;
		}

	}

	void Setting_Info_Now()
	{


		// Each settings button's text is looked up with the button's own name as the key and the
		// current setting value as the index.
		this.button22.label.text = g_xml_Text.XML_Get_ITEM_Text("button22",XML_DB.g_nSet_SW_Snd);
		this.button25.label.text = g_xml_Text.XML_Get_ITEM_Text("button25",XML_DB.g_nSet_SW_Music);
		this.button23.label.text = g_xml_Text.XML_Get_ITEM_Text("button23",XML_DB.g_nSet_SW_Vibra);
		this.button26.label.text = g_xml_Text.XML_Get_ITEM_Text("button26",XML_DB.g_nSet_Ctrl);
		this.button24.label.text = g_xml_Text.XML_Get_ITEM_Text("button24",XML_DB.g_nSet_View);
		
		this.button25.label.text = g_xml_Text.XML_Get_ITEM_Text("button25",XML_DB.g_nSet_SW_Music);
		this.button27.label.text = g_xml_Text.XML_Get_ITEM_Text("button27",XML_DB.g_nSet_3D_Quality);

		this.button56.label.text = g_xml_Text.XML_Get_ITEM_Text("button56",XML_DB.g_nAntiSO);

		this.button80.label.text = g_xml_Text.XML_Get_ITEM_Text("button80",XML_DB.g_nSet_viewrange);
		this.button81.label.text = g_xml_Text.XML_Get_ITEM_Text("button81",XML_DB.g_nSet_SW_fog);
	}
	
	void setup_message_sound_update()
	{		
		// Sound and music labels and background music are only updated while container18 is not
		// enabled. A music value other than 0 or 1 leaves the music as it is.
		if(this.container18.enabled != true)
		{
			this.button22.label.text = g_xml_Text.XML_Get_ITEM_Text("button22",XML_DB.g_nSet_SW_Snd);
			this.button25.label.text = g_xml_Text.XML_Get_ITEM_Text("button25",XML_DB.g_nSet_SW_Music);

			switch(XML_DB.g_nSet_SW_Music)
			{
			case 0:
				bgmMusic.Stop();
				break;
			case 1:
				bgmMusic.Play();
				break;
			}
		}
		
		this.button23.label.text = g_xml_Text.XML_Get_ITEM_Text("button23",XML_DB.g_nSet_SW_Vibra);
		this.button26.label.text = g_xml_Text.XML_Get_ITEM_Text("button26",XML_DB.g_nSet_Ctrl);
		this.button24.label.text = g_xml_Text.XML_Get_ITEM_Text("button24",XML_DB.g_nSet_View);
		
		this.button25.label.text = g_xml_Text.XML_Get_ITEM_Text("button25",XML_DB.g_nSet_SW_Music);
		this.button27.label.text = g_xml_Text.XML_Get_ITEM_Text("button27",XML_DB.g_nSet_3D_Quality);

		this.button56.label.text = g_xml_Text.XML_Get_ITEM_Text("button56",XML_DB.g_nAntiSO);

		this.button80.label.text = g_xml_Text.XML_Get_ITEM_Text("button80",XML_DB.g_nSet_viewrange);
		this.button81.label.text = g_xml_Text.XML_Get_ITEM_Text("button81",XML_DB.g_nSet_SW_fog);
		
		// Saves after refreshing, so setting changes made by the callers are persisted.
		XML_DB.Q_DataSave();
	}
	
	/////////////////////////////////////////
	//  Front Menu
	/////////////////////////////////////////

	#region Fixed Menu
	public void image5_Click (iGUIImage caller) {
		XML_DB.SndEffect_Play (0);
		
	}
	#endregion
	#region Track Menu
	public void image8_Click(iGUIImage caller) {
		g_wd_Cardetail.Buy_Car ();
	}
	#endregion
	#region Exit Menu
	public void image74_Click(iGUIImage caller) {
		Application.Quit();
	}
	#endregion
	/// <summary>
	/// Increments g_nSel, hides both rows of six images, then shows the matching pair. For example,
	/// going from 2 to 3 shows image21 and image34. Value 6 switches container3 on and container4
	/// off instead. Values above 6 leave every image hidden, and image18 and image31 are never
	/// shown again here.
	/// </summary>
	public void image30_Click(iGUIImage caller) {
		XML_DB.SndEffect_Play (0);
		g_nSel++;
		
		this.image18.setEnabled(false);
		this.image19.setEnabled(false);
		this.image20.setEnabled(false);
		this.image21.setEnabled(false);
		this.image22.setEnabled(false);
		this.image23.setEnabled(false);
		
		this.image31.setEnabled(false);
		this.image32.setEnabled(false);
		this.image33.setEnabled(false);
		this.image34.setEnabled(false);
		this.image35.setEnabled(false);
		this.image36.setEnabled(false);
		
		switch(g_nSel)
		{
		case  1:	this.image19.setEnabled(true);		this.image32.setEnabled(true);			break;
		case  2:	this.image20.setEnabled(true);		this.image33.setEnabled(true);			break;
		case  3:	this.image21.setEnabled(true);		this.image34.setEnabled(true);			break;
		case  4:	this.image22.setEnabled(true);		this.image35.setEnabled(true);			break;
		case  5:	this.image23.setEnabled(true);		this.image36.setEnabled(true);			break;
		case  6:	this.container3.setEnabled(true);	this.container4.setEnabled(false);		break;
		}
		
	}

	public void image52_Click(iGUIImage caller) {
		XML_DB.SndEffect_Play (0);
		XML_DB.g_nSet_Ctrl++;
		// Cycles the control mode through 0, 1, 2 and back to 0.
		if(XML_DB.g_nSet_Ctrl > 2) { XML_DB.g_nSet_Ctrl = 0; }
		setup_message_update ();
	}
	
	public void image53_Click(iGUIImage caller) {
		XML_DB.SndEffect_Play (0);
		g_nSet_Disp++;
		// Cycles g_nSet_Disp between 0 and 1.
		if(g_nSet_Disp > 1) { g_nSet_Disp = 0; }
		setup_message_update ();
	}
	
	public void image179_Click(iGUIImage caller) {
		XML_DB.SndEffect_Play (0);
		// Apart from the opening sound, nothing happens unless the selected track's nTrial is 1.
		// The flag is cleared and saved before the car-selection view (container15) is shown.
		if(XML_DB.lis_SceneData[XML_DB.g_nTrackSel].nTrial == 1)
		{
			XML_DB.lis_SceneData[XML_DB.g_nTrackSel].nTrial = 0;
			
			XML_DB.Q_DataSave();
			image179.setEnabled(false);
			XML_DB.SndEffect_Play(0);
			this.container15.setEnabled (true);
			this.container11.setEnabled (false);
			this.container12.setEnabled (false);
			this.container13.setEnabled (false);
			this.container14.setEnabled (false);
			
			g_wd_Cardetail.sel_car();
			
		}
	}
	

	public void image93_Click(iGUIImage caller) {
		XML_DB.SndEffect_Play (0);

		
	}
	
	public void image94_Click(iGUIImage caller) {
		XML_DB.SndEffect_Play (0);

	}
	public void image108_Click(iGUIImage caller) {

		// After the selection moves, both Scene_Action calls share the first argument from base
		// value 79 and differ in the second, which comes from base value 80 or 81.
		g_wd_Scetrack.Sel_Track_Prev();
		g_wd_Scetrack.Scene_Action((string)XML_DB.g_lis_BaseValue_S[79].sValue,(string)XML_DB.g_lis_BaseValue_S[80].sValue);
		g_wd_Scetrack.Scene_Action((string)XML_DB.g_lis_BaseValue_S[79].sValue,(string)XML_DB.g_lis_BaseValue_S[81].sValue);

	}
	public void image109_Click(iGUIImage caller) {

		g_wd_Scetrack.Sel_Track_Next();
		g_wd_Scetrack.Scene_Action((string)XML_DB.g_lis_BaseValue_S[79].sValue,(string)XML_DB.g_lis_BaseValue_S[80].sValue);
		g_wd_Scetrack.Scene_Action((string)XML_DB.g_lis_BaseValue_S[79].sValue,(string)XML_DB.g_lis_BaseValue_S[81].sValue);
	}


	public void image142_Click(iGUIImage caller) {
		g_wd_Cardetail.Car_Sel_Prev ();
	}
	
	public void image143_Click(iGUIImage caller) {
		g_wd_Cardetail.Car_Sel_Next ();
	}

	public void image177_Click(iGUIImage caller) {

		// The URL comes from base value 82, not from the code.
		Application.OpenURL((string)XML_DB.g_lis_BaseValue_S[82].sValue);

	}

	public void image178_Click(iGUIImage caller) {
		// g_b_Adv_Click_Down is cleared before the browser opens.
		g_b_Adv_Click_Down = false;	
		Application.OpenURL("https://www.facebook.com/example.game.page/");
	}



	public void image188_Click(iGUIImage caller)
	{
		XML_DB.SndEffect_Play (0);

		// The rank input type decides which container becomes active again. Type 0 only sets the
		// word GUI status and saves. Types 1, 2 and 3 reactivate container11, container15 or
		// container21, and any other type clears passive on all containers; every type except 0
		// closes container19.
		if(g_wd_Rank.g_n_Rank_Input_Type==0)
		{
			XML_DB.g_n_WordGUIStatus = 1;
			XML_DB.Q_DataSave();
		}
		else if(g_wd_Rank.g_n_Rank_Input_Type==1)
		{
			container11.passive = false;
			container19.setEnabled(false);
		}
		else if(g_wd_Rank.g_n_Rank_Input_Type==2)
		{
			container15.passive = false;
			container19.setEnabled(false);
		}
		else if(g_wd_Rank.g_n_Rank_Input_Type==3)
		{
			container21.passive = false;
			container19.setEnabled(false);
		}
		else
		{
			Set_All_Container_Passive(false);
			container19.setEnabled(false);
		}
			

		Update_Label_moeny_now();

		g_wd_Cardetail.Car_Action((string)XML_DB.g_lis_BaseValue_S[79].sValue,(string)XML_DB.g_lis_BaseValue_S[80].sValue);
		g_wd_Cardetail.Car_Action((string)XML_DB.g_lis_BaseValue_S[79].sValue,(string)XML_DB.g_lis_BaseValue_S[81].sValue);
		g_wd_Scetrack.Scene_Action((string)XML_DB.g_lis_BaseValue_S[79].sValue,(string)XML_DB.g_lis_BaseValue_S[80].sValue);
		g_wd_Scetrack.Scene_Action((string)XML_DB.g_lis_BaseValue_S[79].sValue,(string)XML_DB.g_lis_BaseValue_S[81].sValue);

		// Runs for every input type, after the branch above.
		Set_All_Container_Passive(false);

		XML_DB.Q_DataSave();

		// The banner is shown again after the data has been saved.
		cdo_adv_work.Act_Show_Banner();


		if(g_str_Menu_Cur=="5.5"){g_str_Menu_Cur="5";}
		if(g_str_Menu_Cur == "5.6.0.0") {
			g_str_Menu_Cur = "5.6.0";
		}
		// The previous-menu path is cleared on every close.
		g_str_Menu_Pre = string.Empty;

		if(g_str_Menu_Cur == "5.5") {
			g_str_Menu_Cur="5";
		}

		if(g_str_Menu_Cur == "5.6.0.0") {
			g_str_Menu_Cur="5.6.0";
		}
		else if(g_str_Menu_Cur == "5.6.1.1") {
			g_str_Menu_Cur="5.6.1";
		}
		else if(g_str_Menu_Cur == "5.6.2.1") {
			g_str_Menu_Cur="5.6.2";
		}
		else if(g_str_Menu_Cur == "5.6.3.1") {
			g_str_Menu_Cur="5.6.3";
		}
		else if(g_str_Menu_Cur == "5.6.4.1") {
			g_str_Menu_Cur="5.6.4";
		}
		else if(g_str_Menu_Cur == "5.6.5.1") {
			g_str_Menu_Cur="5.6.5";
		}
		else if(g_str_Menu_Cur == "5.6.6.1") {
			g_str_Menu_Cur="5.6.6";
		}
		else if(g_str_Menu_Cur == "5.6.7.1") {
			g_str_Menu_Cur="5.6.7";
		}
		else if(g_str_Menu_Cur == "3.3.1") {
			g_str_Menu_Cur="3.3";
		}
		else if(g_str_Menu_Cur == "3.4.1") {
			g_str_Menu_Cur="3.4";
		}
		else if(g_str_Menu_Cur == "3.5.1") {
			g_str_Menu_Cur="3.5";
		}


	}

	public void image195_Click(iGUIImage caller)
	{
		// Hides image201 and this image together.
		image201.setEnabled(false);
		image195.setEnabled(false);

	}
}
