using System.Collections.Generic;
using UnityEngine;
using iGUI;

public partial class iGUICode_Scence0 : MonoBehaviour {
	
	[HideInInspector] public iGUI.iGUIButton button44;
	[HideInInspector] public iGUI.iGUIButton button43;
	[HideInInspector] public iGUI.iGUILabel label87;
	[HideInInspector] public iGUI.iGUILabel label86;
	[HideInInspector] public iGUI.iGUILabel label85;
	[HideInInspector] public iGUI.iGUIButton button42;
	[HideInInspector] public iGUI.iGUIButton button41;
	[HideInInspector] public iGUI.iGUILabel label84;
	[HideInInspector] public iGUI.iGUIImage image115;
	[HideInInspector] public iGUI.iGUIContainer container12;
	[HideInInspector] public iGUI.iGUIButton button40;
	[HideInInspector] public iGUI.iGUIImage image114;
	[HideInInspector] public iGUI.iGUIButton button39;
	[HideInInspector] public iGUI.iGUILabel label83;
	[HideInInspector] public iGUI.iGUIImage image113;
	[HideInInspector] public iGUI.iGUIContainer container11;
	[HideInInspector] public iGUI.iGUILabel label82;
	[HideInInspector] public iGUI.iGUIImage image112;
	[HideInInspector] public iGUI.iGUILabel label81;
	[HideInInspector] public iGUI.iGUIImage image111;
	[HideInInspector] public iGUI.iGUIProgressBar progressBar6;
	[HideInInspector] public iGUI.iGUIProgressBar progressBar5;
	[HideInInspector] public iGUI.iGUIProgressBar progressBar4;
	[HideInInspector] public iGUI.iGUIProgressBar progressBar3;
	[HideInInspector] public iGUI.iGUIProgressBar progressBar2;
	[HideInInspector] public iGUI.iGUILabel label80;
	[HideInInspector] public iGUI.iGUILabel label79;
	[HideInInspector] public iGUI.iGUILabel label78;
	[HideInInspector] public iGUI.iGUILabel label77;
	[HideInInspector] public iGUI.iGUILabel label76;
	[HideInInspector] public iGUI.iGUIImage image110;
	[HideInInspector] public iGUI.iGUIImage image109;
	[HideInInspector] public iGUI.iGUIButton button38;
	[HideInInspector] public iGUI.iGUIButton button37;
	[HideInInspector] public iGUI.iGUIButton button36;
	[HideInInspector] public iGUI.iGUIButton button35;
	[HideInInspector] public iGUI.iGUIButton button34;
	[HideInInspector] public iGUI.iGUIButton button33;
	[HideInInspector] public iGUI.iGUIButton button32;
	[HideInInspector] public iGUI.iGUILabel label75;
	[HideInInspector] public iGUI.iGUILabel label74;
	[HideInInspector] public iGUI.iGUILabel label73;
	[HideInInspector] public iGUI.iGUILabel label72;
	[HideInInspector] public iGUI.iGUILabel label71;
	[HideInInspector] public iGUI.iGUILabel label70;
	[HideInInspector] public iGUI.iGUIImage image108;
	[HideInInspector] public iGUI.iGUIImage image107;
	[HideInInspector] public iGUI.iGUIImage image106;
	[HideInInspector] public iGUI.iGUIImage image105;
	[HideInInspector] public iGUI.iGUIImage image104;
	[HideInInspector] public iGUI.iGUIImage image103;
	[HideInInspector] public iGUI.iGUILabel label69;
	[HideInInspector] public iGUI.iGUILabel label68;
	[HideInInspector] public iGUI.iGUIImage image102;
	[HideInInspector] public iGUI.iGUIContainer container10;
	[HideInInspector] public iGUI.iGUIImage image101;
	[HideInInspector] public iGUI.iGUILabel label67;
	[HideInInspector] public iGUI.iGUILabel label66;
	[HideInInspector] public iGUI.iGUILabel label65;
	[HideInInspector] public iGUI.iGUIImage image100;
	[HideInInspector] public iGUI.iGUIImage image99;
	[HideInInspector] public iGUI.iGUIImage image98;
	[HideInInspector] public iGUI.iGUILabel label64;
	[HideInInspector] public iGUI.iGUIImage image97;
	[HideInInspector] public iGUI.iGUIButton button31;
	[HideInInspector] public iGUI.iGUIImage image96;
	[HideInInspector] public iGUI.iGUILabel label63;
	[HideInInspector] public iGUI.iGUIImage image95;
	[HideInInspector] public iGUI.iGUIContainer container9;
	[HideInInspector] public iGUI.iGUIImage image94;
	[HideInInspector] public iGUI.iGUIImage image93;
	[HideInInspector] public iGUI.iGUIImage image92;
	[HideInInspector] public iGUI.iGUIImage image91;
	[HideInInspector] public iGUI.iGUILabel label62;
	[HideInInspector] public iGUI.iGUIButton button30;
	[HideInInspector] public iGUI.iGUILabel label61;
	[HideInInspector] public iGUI.iGUIContainer container8;
	[HideInInspector] public iGUI.iGUILabel label60;
	[HideInInspector] public iGUI.iGUILabel label59;
	[HideInInspector] public iGUI.iGUILabel label58;
	[HideInInspector] public iGUI.iGUILabel label57;
	[HideInInspector] public iGUI.iGUILabel label56;
	[HideInInspector] public iGUI.iGUILabel label55;
	[HideInInspector] public iGUI.iGUIImage image90;
	[HideInInspector] public iGUI.iGUIImage image89;
	[HideInInspector] public iGUI.iGUIImage image88;
	[HideInInspector] public iGUI.iGUIImage image87;
	[HideInInspector] public iGUI.iGUIImage image86;
	[HideInInspector] public iGUI.iGUIImage image85;
	[HideInInspector] public iGUI.iGUIImage image84;
	[HideInInspector] public iGUI.iGUIImage image83;
	[HideInInspector] public iGUI.iGUIImage image82;
	[HideInInspector] public iGUI.iGUIImage image81;
	[HideInInspector] public iGUI.iGUIImage image38;
	[HideInInspector] public iGUI.iGUIImage image35;
	[HideInInspector] public iGUI.iGUILabel label54;
	[HideInInspector] public iGUI.iGUILabel label27;
	[HideInInspector] public iGUI.iGUILabel label26;
	[HideInInspector] public iGUI.iGUILabel label25;
	[HideInInspector] public iGUI.iGUILabel label53;
	[HideInInspector] public iGUI.iGUIImage image80;
	[HideInInspector] public iGUI.iGUIContainer container7;
	[HideInInspector] public iGUI.iGUIImage image79;
	[HideInInspector] public iGUI.iGUIImage image78;
	[HideInInspector] public iGUI.iGUIImage image77;
	[HideInInspector] public iGUI.iGUIImage image76;
	[HideInInspector] public iGUI.iGUIImage image75;
	[HideInInspector] public iGUI.iGUIImage image74;
	[HideInInspector] public iGUI.iGUIButton button29;
	[HideInInspector] public iGUI.iGUIButton button28;
	[HideInInspector] public iGUI.iGUIButton button27;
	[HideInInspector] public iGUI.iGUIButton button26;
	[HideInInspector] public iGUI.iGUIButton button25;
	[HideInInspector] public iGUI.iGUIButton button24;
	[HideInInspector] public iGUI.iGUIButton button23;
	[HideInInspector] public iGUI.iGUIButton button22;
	[HideInInspector] public iGUI.iGUIButton button20;
	[HideInInspector] public iGUI.iGUILabel label28;
	[HideInInspector] public iGUI.iGUIImage image65;
	[HideInInspector] public iGUI.iGUIImage image64;
	[HideInInspector] public iGUI.iGUIImage image63;
	[HideInInspector] public iGUI.iGUIImage image62;
	[HideInInspector] public iGUI.iGUIImage image61;
	[HideInInspector] public iGUI.iGUIImage image60;
	[HideInInspector] public iGUI.iGUIButton button21;
	[HideInInspector] public iGUI.iGUILabel label52;
	[HideInInspector] public iGUI.iGUILabel label51;
	[HideInInspector] public iGUI.iGUIImage image73;
	[HideInInspector] public iGUI.iGUIContainer container6;
	[HideInInspector] public iGUI.iGUILabel label50;
	[HideInInspector] public iGUI.iGUILabel label49;
	[HideInInspector] public iGUI.iGUILabel label48;
	[HideInInspector] public iGUI.iGUILabel label47;
	[HideInInspector] public iGUI.iGUILabel label46;
	[HideInInspector] public iGUI.iGUILabel label45;
	[HideInInspector] public iGUI.iGUILabel label44;
	[HideInInspector] public iGUI.iGUILabel label43;
	[HideInInspector] public iGUI.iGUILabel label42;
	[HideInInspector] public iGUI.iGUILabel label41;
	[HideInInspector] public iGUI.iGUILabel label40;
	[HideInInspector] public iGUI.iGUILabel label39;
	[HideInInspector] public iGUI.iGUIImage image72;
	[HideInInspector] public iGUI.iGUIImage image71;
	[HideInInspector] public iGUI.iGUIImage image70;
	[HideInInspector] public iGUI.iGUIImage image69;
	[HideInInspector] public iGUI.iGUIImage image68;
	[HideInInspector] public iGUI.iGUIImage image67;
	[HideInInspector] public iGUI.iGUILabel label38;
	[HideInInspector] public iGUI.iGUILabel label37;
	[HideInInspector] public iGUI.iGUILabel label36;
	[HideInInspector] public iGUI.iGUILabel label35;
	[HideInInspector] public iGUI.iGUILabel label34;
	[HideInInspector] public iGUI.iGUILabel label33;
	[HideInInspector] public iGUI.iGUILabel label32;
	[HideInInspector] public iGUI.iGUILabel label31;
	[HideInInspector] public iGUI.iGUILabel label30;
	[HideInInspector] public iGUI.iGUIImage image66;
	[HideInInspector] public iGUI.iGUIContainer container5;
	[HideInInspector] public iGUI.iGUIImage image53;
	[HideInInspector] public iGUI.iGUIImage image40;
	[HideInInspector] public iGUI.iGUIImage image39;
	[HideInInspector] public iGUI.iGUIContainer container4;
	[HideInInspector] public iGUI.iGUILabel label29;
	[HideInInspector] public iGUI.iGUIButton button19;
	[HideInInspector] public iGUI.iGUIButton button18;
	[HideInInspector] public iGUI.iGUIImage image34;
	[HideInInspector] public iGUI.iGUIButton button17;
	[HideInInspector] public iGUI.iGUILabel label24;
	[HideInInspector] public iGUI.iGUILabel label23;
	[HideInInspector] public iGUI.iGUIImage image33;
	[HideInInspector] public iGUI.iGUIImage image32;
	[HideInInspector] public iGUI.iGUIImage image30;
	[HideInInspector] public iGUI.iGUIButton button16;
	[HideInInspector] public iGUI.iGUILabel label22;
	[HideInInspector] public iGUI.iGUIImage image29;
	[HideInInspector] public iGUI.iGUIButton button15;
	[HideInInspector] public iGUI.iGUIButton button14;
	[HideInInspector] public iGUI.iGUIButton button6;
	[HideInInspector] public iGUI.iGUIButton button5;
	[HideInInspector] public iGUI.iGUIButton button4;
	[HideInInspector] public iGUI.iGUIButton button3;
	[HideInInspector] public iGUI.iGUILabel label21;
	[HideInInspector] public iGUI.iGUILabel label20;
	[HideInInspector] public iGUI.iGUILabel label19;
	[HideInInspector] public iGUI.iGUILabel label18;
	[HideInInspector] public iGUI.iGUILabel label17;
	[HideInInspector] public iGUI.iGUILabel label16;
	[HideInInspector] public iGUI.iGUIImage image59;
	[HideInInspector] public iGUI.iGUIImage image58;
	[HideInInspector] public iGUI.iGUIImage image57;
	[HideInInspector] public iGUI.iGUIImage image56;
	[HideInInspector] public iGUI.iGUIImage image55;
	[HideInInspector] public iGUI.iGUIImage image54;
	[HideInInspector] public iGUI.iGUIImage image52;
	[HideInInspector] public iGUI.iGUIImage image51;
	[HideInInspector] public iGUI.iGUIImage image50;
	[HideInInspector] public iGUI.iGUIImage image49;
	[HideInInspector] public iGUI.iGUIImage image48;
	[HideInInspector] public iGUI.iGUIImage image47;
	[HideInInspector] public iGUI.iGUIImage image46;
	[HideInInspector] public iGUI.iGUIButton button13;
	[HideInInspector] public iGUI.iGUIButton button12;
	[HideInInspector] public iGUI.iGUIButton button11;
	[HideInInspector] public iGUI.iGUIImage image45;
	[HideInInspector] public iGUI.iGUIButton button10;
	[HideInInspector] public iGUI.iGUIImage image44;
	[HideInInspector] public iGUI.iGUIImage image43;
	[HideInInspector] public iGUI.iGUIImage image42;
	[HideInInspector] public iGUI.iGUIButton button9;
	[HideInInspector] public iGUI.iGUIButton button8;
	[HideInInspector] public iGUI.iGUIProgressBar progressBar1;
	[HideInInspector] public iGUI.iGUIImage image41;
	[HideInInspector] public iGUI.iGUISwitch switch1;
	[HideInInspector] public iGUI.iGUIContainer container3;
	[HideInInspector] public iGUI.iGUIButton button7;
	[HideInInspector] public iGUI.iGUILabel label15;
	[HideInInspector] public iGUI.iGUILabel label14;
	[HideInInspector] public iGUI.iGUILabel label13;
	[HideInInspector] public iGUI.iGUIButton button2;
	[HideInInspector] public iGUI.iGUIButton button1;
	[HideInInspector] public iGUI.iGUIImage image37;
	[HideInInspector] public iGUI.iGUIImage image36;
	[HideInInspector] public iGUI.iGUILabel label12;
	[HideInInspector] public iGUI.iGUILabel label11;
	[HideInInspector] public iGUI.iGUILabel label10;
	[HideInInspector] public iGUI.iGUILabel label9;
	[HideInInspector] public iGUI.iGUILabel label8;
	[HideInInspector] public iGUI.iGUILabel label7;
	[HideInInspector] public iGUI.iGUILabel label6;
	[HideInInspector] public iGUI.iGUILabel label5;
	[HideInInspector] public iGUI.iGUIImage image31;
	[HideInInspector] public iGUI.iGUIImage image28;
	[HideInInspector] public iGUI.iGUIImage image27;
	[HideInInspector] public iGUI.iGUIImage image26;
	[HideInInspector] public iGUI.iGUIContainer container2;
	[HideInInspector] public iGUI.iGUIImage image25;
	[HideInInspector] public iGUI.iGUIImage image24;
	[HideInInspector] public iGUI.iGUIImage image23;
	[HideInInspector] public iGUI.iGUIImage image22;
	[HideInInspector] public iGUI.iGUILabel label4;
	[HideInInspector] public iGUI.iGUILabel label3;
	[HideInInspector] public iGUI.iGUILabel label2;
	[HideInInspector] public iGUI.iGUILabel label1;
	[HideInInspector] public iGUI.iGUIImage image21;
	[HideInInspector] public iGUI.iGUIImage image20;
	[HideInInspector] public iGUI.iGUIImage image19;
	[HideInInspector] public iGUI.iGUIImage image18;
	[HideInInspector] public iGUI.iGUIImage image17;
	[HideInInspector] public iGUI.iGUIImage image16;
	[HideInInspector] public iGUI.iGUIImage image15;
	[HideInInspector] public iGUI.iGUIImage image14;
	[HideInInspector] public iGUI.iGUIImage image13;
	[HideInInspector] public iGUI.iGUIImage image12;
	[HideInInspector] public iGUI.iGUIImage image11;
	[HideInInspector] public iGUI.iGUIImage image10;
	[HideInInspector] public iGUI.iGUIImage image9;
	[HideInInspector] public iGUI.iGUIImage image8;
	[HideInInspector] public iGUI.iGUIImage image7;
	[HideInInspector] public iGUI.iGUIImage image6;
	[HideInInspector] public iGUI.iGUIImage image5;
	[HideInInspector] public iGUI.iGUIImage image4;
	[HideInInspector] public iGUI.iGUIImage image3;
	[HideInInspector] public iGUI.iGUIImage image2;
	[HideInInspector] public iGUI.iGUIImage image1;
	[HideInInspector] public iGUI.iGUIContainer container1;
	[HideInInspector] public iGUI.iGUIRoot root1;
	
	
	public AudioSource bgmMusic;
	
	/// <summary>
	/// Public, so the Inspector value overrides this default.
	/// </summary>
	public string gstr_WPHead = "T0SB";
	
	public string g_str_Menu_Cur = "0";
	public string g_str_Menu_Pre = "";
	
	string g_lang_table_name = "Language_game_";
	
	
	
#region Public Value
	public static string screenshotFilename = "Game_Screenshot.png";
#endregion

#region Private Value
	private Texture2D Texx2D;
	private ProgressBar.ProgressRadialBehaviour g_RadialProgressBarBehaviour;
	
	
	/// <summary>
	/// Starts at 0.
	/// </summary>
	private int g_nInitSetMultiPic = 0;
	
	//Common Value

	private int g_nSel_PlatformID = 0;
	
	/// <summary>
	/// Screen centre of the position map, set in Update_Image_PosMap.
	/// </summary>
	private float g_fMap_Mid_X = 0;
	private float g_fMap_Mid_Y = 0;
	
	/// <summary>
	/// Pixels per map unit on each axis, set alongside the centre.
	/// </summary>
	private float g_fMap_Mid_X_Ratio = 0;
	private float g_fMap_Mid_Y_Ratio = 0;
	
	/// <summary>
	/// Starts at 3.
	/// </summary>
	private int g_n_FB_Fail_Post_Count = 3;

	
    // Interstitial Stage
    private int g_n_InterstitLoadStage = 0;
	
	    // Facebook Stage
    private int g_n_Facebook_Stage = 0;
	
    // Facebook Login status
    private int g_n_Facebook_logon_status = 0;

	private List<iGUILabel> g_lis_igui_lbl = new List<iGUILabel>();
	private List<iGUIButton> g_lis_igui_btn = new List<iGUIButton>();
	
    private int g_n_Show_FB_Profile_Pic = 0;
	
	private float g_f_CapturingTime = 0f;
    private int g_n_Start_Screen_Capture = 0;
    private bool g_b_Monitor_Speed_Start = false;
	
    private bool g_b_OpenShow_Allow = false;
    private float g_f_WaitTimeShowPreview = 0f;
	
    private int g_nWaitDot = 0;
	
    private bool g_bReq_Quit = false;
	
	#endregion
	
	#region Language

    private List<clsLang> g_lis_Lang = new List<clsLang>();
	#endregion
	
#region Rank

    /// <summary>
    /// Static, so the list is shared by every instance of this class and survives after the
    /// instance is destroyed.
    /// </summary>
    public static List<clsGGSGUIItems> g_lis_GGSGUIItems = new List<clsGGSGUIItems>();

	
    /// <summary>
    /// Static like g_lis_GGSGUIItems, so its contents are shared across instances.
    /// </summary>
    public static List<clsResultGUIItems> g_lis_ResultGUIItems = new List<clsResultGUIItems>();
	#endregion


	
	GameObject []gobjs_Car;
	
	private int g_nPlayerMoveDir = 0;
	
    private int g_n_No_Restart = 0;
    private int g_RT_n_Disable_Restart = 0;
	
	private int g_nScreenCapture_TimeCount=0;
	
	private bool g_b_AutoRun=false;
	
	private int g_nPlayer_Rank=0;
	private int g_nGlobalRunCount = 0;
	private int g_nBattleStart = 0;
	
	private int g_nPopUpMenuStage = 0;
	
	private string g_strPlayer_Time;
	private float g_f_FB_ShareDone_Opacity = 0;
	

	private int g_nPrev_View_Type = 0;
	private int g_nSpeedUpStage = 0;
	
	private int g_nFB_Share_Status;
	
	
	private float g_f_Anim_Opacity = 1f;
	
	private int g_nRunCount=0;

	float g_fBattleStartCountDown;
	int g_nBattleStartCountDownStage;

	private int g_nTg_Dist=0;
	private int g_nTg_Award=0;
	/// <summary>
	/// Number of cars in a single-play race. The default of 7 matches the seven marker images
	/// image15 to image21.
	/// </summary>
	private int g_nTotalCar = 7;
	
	private bool g_bBrake;
	
	private int g_n_1dollarItemType;
	
	
	private int g_nTestValue = 123;
	
	private string g_strLabel4content;
	
	private int g_nLang;
	private bool g_bWin;
	
	private string g_str_Lang = "ENG";
	private string g_str_niceTime = "none";
	
    private float g_f_Open_FadeOutRate = 2f;
	
	private bool g_bReq_Init = true;
	private int g_n_InitTotal = 6;
	private bool g_nInitPlay = true;
	
	private float g_fEduOpt = 1.5f;
	
	/// <summary>
	/// Map size in map units, replaced by the scene's PosMapSize in Update_Image_PosMap. Its
	/// default of 100 is used only until that method runs.
	/// </summary>
	private float g_fMapWidth = 100f;
	
	private int g_n_CPU_CAR_Speed = -1;
	
	private CarAI_CKIT g_scpt_PlayerAI;
	private CarAI_CKIT[] g_list_scp_Player;

	/// <summary>
	/// Static reference to this controller, shared by all instances.
	/// </summary>
	private static iGUICode_Scence0 instance;
	private float g_f_Pic_tiring_angle;

#region Awake Start update



	
	/// <summary>
	/// Sets the position map texture and its scale for the current scene. It then shows or hides
	/// the car markers to suit the game mode. Call it after gDat_Battle.g_s_nSceneID and the game
	/// mode are set.
	/// </summary>
	void Update_Image_PosMap()
	{
		// The scene ID indexes XML_DB.g_lis_Scene directly. An ID outside the list throws before
		// any marker is changed.
		int nSceneID = gDat_Battle.g_s_nSceneID;
		// Loads the position map named by the scene entry from the Resources "map" folder. If the
		// asset is missing, or is not a Texture, the result is null.
		image4.image = Resources.Load( "map/" + XML_DB.g_lis_Scene[nSceneID].PosMapName ) as Texture;
		// The map size is kept in g_fMapWidth so the scale stays available after this method
		// returns.
		g_fMapWidth = XML_DB.g_lis_Scene[nSceneID].PosMapSize;
		
		// Position map change location
		Rect fRect = image4.getAbsoluteRect();
		// Screen centre of the map image, taken from its absolute rect. For example, x 50 and
		// width 200 give a centre X of 150.
		g_fMap_Mid_X = fRect.x + fRect.width / 2f;
		g_fMap_Mid_Y = fRect.y + fRect.height / 2f;

		
		// Pixels per map unit, used to place car markers around the map centre. For example, a 200
		// px wide rect with PosMapSize 100 gives 2 px per unit.
		g_fMap_Mid_X_Ratio = fRect.width / g_fMapWidth;
		// The height ratio is also divided by g_fMapWidth, because PosMapSize is a single value
		// used for both axes. If PosMapSize is 0, float division gives Infinity instead of
		// throwing an exception.
		g_fMap_Mid_Y_Ratio = fRect.height / g_fMapWidth;
		
		// Cancel unnecessary car icon
		if ( XML_DB.g_GV_GameMode < 10 )
		{
			// Hides the markers for car indexes from g_nTotalCar up to 6. Only indexes 2 to 6 have
			// a case, so the first two markers always stay visible here. With the default
			// g_nTotalCar of 7 the loop body never runs. With g_nTotalCar = 4, indexes 3 to 6 hide
			// image18 through image21.
			for ( int i = g_nTotalCar; i < 7; i++ )
			{
				switch ( i )
				{
				case 2: image17.setEnabled(false); break;
				case 3: image18.setEnabled(false); break;
				case 4: image19.setEnabled(false); break;
				case 5: image20.setEnabled(false); break;
				case 6: image21.setEnabled(false); break;
				} // end of switch
			} // end of for
		} // end of game mode = single
		
		
		
		// Set room member
		if ( ( XML_DB.g_GV_GameMode == 15 ) || ( XML_DB.g_GV_GameMode == 20 ) || ( XML_DB.g_GV_GameMode == 25 ) )
		{
			// image21 is hidden before the loop. It comes back only if member index 6 is present
			// and active, so a room with fewer than seven members leaves it hidden.
			image21.setEnabled(false);
			// The member index is the marker slot: index 0 maps to image15, and so on up to index
			// 6 mapping to image21. Members past index 6 match no case and get no marker. Slots
			// with no member in the list are not touched, except image21 above.
			for ( int i = 0; i < NetCoreWork.g_lis_RoomMemeber.Count; i++ )
			{
				// A marker is shown only when both checks pass: nStatus must be 2 and bUse must be
				// set. Otherwise the else branch hides that slot's marker.
				if ( NetCoreWork.g_lis_RoomMemeber[i].nStatus == 2 && NetCoreWork.g_lis_RoomMemeber[i].bUse )
				{
					switch ( i )
					{
					case 0: 
						image15.setEnabled(true);	
						// The local player is found by comparing the member index with
						// NetCoreWork.g_n_ChatRoomSeqID. That member gets the red marker and layer
						// 1, and every other active member gets the yellow one.
						if ( i == NetCoreWork.g_n_ChatRoomSeqID ) 
						{
							image15.image = Resources.Load( "game2/red" ) as Texture;
							image15.layer =1;
						}
						else
						{image15.image = Resources.Load( "game2/yellow" ) as Texture;}
						break;
					case 1: 
						image16.setEnabled(true); 
						if ( i == NetCoreWork.g_n_ChatRoomSeqID ) 
						{
							image16.image = Resources.Load( "game2/red" ) as Texture;
							image16.layer =1;
						}
						else
						{image16.image = Resources.Load( "game2/yellow" ) as Texture;}
						break;
					case 2: 
						image17.setEnabled(true);
						if ( i == NetCoreWork.g_n_ChatRoomSeqID ) 
						{
							image17.image = Resources.Load( "game2/red" ) as Texture;
							image17.layer =1;
						}
						else
						{image17.image = Resources.Load( "game2/yellow" ) as Texture;}
						break;
					case 3: 
						image18.setEnabled(true);
						if ( i == NetCoreWork.g_n_ChatRoomSeqID ) 
						{
							image18.image = Resources.Load( "game2/red" ) as Texture;
							image18.layer =1;
						}
						else
						{image18.image = Resources.Load( "game2/yellow" ) as Texture;}
						break;
					case 4: 
						image19.setEnabled(true);
						if ( i == NetCoreWork.g_n_ChatRoomSeqID ) 
						{
							image19.image = Resources.Load( "game2/red" ) as Texture;
							image19.layer =1;
						}
						else
						{image19.image = Resources.Load( "game2/yellow" ) as Texture;}
						break;
					case 5: 
						image20.setEnabled(true);
						if ( i == NetCoreWork.g_n_ChatRoomSeqID ) 
						{
							image20.image = Resources.Load( "game2/red" ) as Texture;
							image20.layer =1;
						}
						else
						{image20.image = Resources.Load( "game2/yellow" ) as Texture;}
						break;
					case 6: 
						image21.setEnabled(true);
						if ( i == NetCoreWork.g_n_ChatRoomSeqID ) 
						{
							image21.image = Resources.Load( "game2/red" ) as Texture;
							image21.layer =1;
						}
						else
						{image21.image = Resources.Load( "game2/yellow" ) as Texture;}
						break;
					} // end of switch
				}
				else
				{
					switch ( i )
					{
					case 0: image15.setEnabled(false); break;
					case 1: image16.setEnabled(false); break;
					case 2: image17.setEnabled(false); break;
					case 3: image18.setEnabled(false); break;
					case 4: image19.setEnabled(false); break;
					case 5: image20.setEnabled(false); break;
					case 6: image21.setEnabled(false); break;
					} // end of switch
				}
			}
		}
		
	} // end of Update_Image_PosMap
	
#endregion
#region Keyboard Anti Slip Out Button update
	
	
	
	/// <summary>
	/// Refreshes the anti-slip icon and copies XML_DB.g_nAntiSO to the player's car.
	/// g_scpt_PlayerAI must be assigned before this is called, or the last step throws a
	/// NullReferenceException.
	/// </summary>
	void AntiSlipOut_Update()
	{
		// Only the value 1 shows the green icon. Any other value, including 0, shows grey.
		if ( XML_DB.g_nAntiSO == 1 ) {
			image29.image = Resources.Load( "game/antislipout_green" ) as Texture;
		}
		else {
			image29.image = Resources.Load( "game/antislipout_grey" ) as Texture;
		}
		
		// The raw setting value is passed on unchanged, so the car receives the same number that
		// chose the icon.
		g_scpt_PlayerAI.g_n_AnitSlipOut = XML_DB.g_nAntiSO;
		
	} // end of AntiSlipOut_Update
#endregion
}
