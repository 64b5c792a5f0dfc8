/*
 * Shows a filtered, sorted friend list in scrollView5 using a pool of six reusable row widgets
 * instead of one row per friend. Friends_UIITEM_Init builds the pool and lays it out once.
 * FriendsUIItems_Data_SetInit rebuilds the shared g_myInt index list from XML_DB and fills the
 * first rows. FriendsUIItems_Dynamics, run from Update, shifts rows by six list positions as the
 * view scrolls and refills them from g_myInt. FriendsUI_Period_Update refreshes text on the rows
 * being shown and raises a timed request flag, and FriendsUI_Button_Set highlights the region and
 * type filter buttons.
 */
using UnityEngine;

public class wd_frd : MonoBehaviour {

	/// <summary>
	/// Source of every widget this component positions and fills, plus shared helpers used below:
	/// the text lookup g_xml_Text, the last-online formatter and the saved previous scroll
	/// position.
	/// </summary>
	public iGUICode_World g_igui_wd;

	/// <summary>
	/// Seconds accumulated by FriendsUI_Period_Update while the friends container is enabled; reset
	/// to zero each time it passes 10.
	/// </summary>
	float g_FriendOnline_Time2Get = 0f;

	/// <summary>
	/// Widgets and bookkeeping for one pooled row; a row keeps its widgets for its whole life and
	/// only changes which list position it shows.
	/// </summary>
	public class clsFriends_UIItems{
		public iGUI.iGUILabel lbl_num;	
		public iGUI.iGUILabel lbl_name;
		public iGUI.iGUILabel lbl_LastOnlineTime;

		public iGUI.iGUIImage img_bg;
		public iGUI.iGUIImage img_Pic;
		public iGUI.iGUIImage img_Region;
		public iGUI.iGUIImage img_SocialType;

		public iGUI.iGUIButton btn_add;

		/// <summary>
		/// Top and bottom of the row in scroll-content coordinates, always nID times the row height
		/// and one row height below that; FriendsUIItems_Dynamics compares these with the scroll
		/// position.
		/// </summary>
		public float fPos_Up;
		public float fPos_Down;
		/// <summary>
		/// Position in g_myInt this row shows, not an index into XML_DB.g_lis_FriendData directly.
		/// </summary>
		public int nID;

		/// <summary>
		/// Copy of the shown friend's nStatus, read by FriendsUI_Period_Update to decide whether
		/// the button carries an unread count.
		/// </summary>
		public int nRef0;
	}
	
	/// <summary>
	/// The six pooled rows, indexed by pool slot; null until Friends_UIITEM_Init runs, so that must
	/// happen before container42 is enabled and scrolled, or the per-frame update dereferences
	/// null.
	/// </summary>
	public System.Collections.Generic.List<clsFriends_UIItems> g_lis_Friends_UIItems = null;
	/// <summary>
	/// Indices into XML_DB.g_lis_FriendData in display order; a row with nID k shows friend
	/// g_myInt[k], and Count is the number of list positions.
	/// </summary>
	public System.Collections.Generic.List< int> g_myInt = new System.Collections.Generic.List< int>();
	/// <summary>
	/// Sort keys made of display name, an underscore and GID, used only to order g_myInt.
	/// </summary>
	System.Collections.Generic.List< string> g_myList = new System.Collections.Generic.List< string>();

	void Start(){
	}

	/// <summary>
	/// Runs every frame; FriendsUIItems_Dynamics returns at once unless the friends container is
	/// enabled and the scroll position has changed.
	/// </summary>
	void Update(){
		FriendsUIItems_Dynamics();
	}

	/// <summary>
	/// Creates the six rows with nID 0 to 5, binds each to its fixed widgets from g_igui_wd, then
	/// positions them. Row k gets the k-th widget of each numbered run, so row 2 gets image306,
	/// label295, label301, label307, image312, image318, image324 and button173.
	/// </summary>
	public void Friends_UIITEM_Init(){
		g_lis_Friends_UIItems = new System.Collections.Generic.List<clsFriends_UIItems>();
		for (int i=0;i<6;i++){
			clsFriends_UIItems temp =new clsFriends_UIItems();
			temp.nID = i;
			temp.nRef0 = 0;
			g_lis_Friends_UIItems.Add(temp);
		}
		g_lis_Friends_UIItems[0].img_bg = g_igui_wd.image304;
		g_lis_Friends_UIItems[1].img_bg = g_igui_wd.image305;
		g_lis_Friends_UIItems[2].img_bg = g_igui_wd.image306;
		g_lis_Friends_UIItems[3].img_bg = g_igui_wd.image307;
		g_lis_Friends_UIItems[4].img_bg = g_igui_wd.image308;
		g_lis_Friends_UIItems[5].img_bg = g_igui_wd.image309;
		
		g_lis_Friends_UIItems[0].lbl_num = g_igui_wd.label293;
		g_lis_Friends_UIItems[1].lbl_num = g_igui_wd.label294;
		g_lis_Friends_UIItems[2].lbl_num = g_igui_wd.label295;
		g_lis_Friends_UIItems[3].lbl_num = g_igui_wd.label296;
		g_lis_Friends_UIItems[4].lbl_num = g_igui_wd.label297;
		g_lis_Friends_UIItems[5].lbl_num = g_igui_wd.label298;
		
		g_lis_Friends_UIItems[0].lbl_name = g_igui_wd.label299;
		g_lis_Friends_UIItems[1].lbl_name = g_igui_wd.label300;
		g_lis_Friends_UIItems[2].lbl_name = g_igui_wd.label301;
		g_lis_Friends_UIItems[3].lbl_name = g_igui_wd.label302;
		g_lis_Friends_UIItems[4].lbl_name = g_igui_wd.label303;
		g_lis_Friends_UIItems[5].lbl_name = g_igui_wd.label304;
		
		g_lis_Friends_UIItems[0].lbl_LastOnlineTime = g_igui_wd.label305;
		g_lis_Friends_UIItems[1].lbl_LastOnlineTime = g_igui_wd.label306;
		g_lis_Friends_UIItems[2].lbl_LastOnlineTime = g_igui_wd.label307;
		g_lis_Friends_UIItems[3].lbl_LastOnlineTime = g_igui_wd.label308;
		g_lis_Friends_UIItems[4].lbl_LastOnlineTime = g_igui_wd.label309;
		g_lis_Friends_UIItems[5].lbl_LastOnlineTime = g_igui_wd.label310;
		
		g_lis_Friends_UIItems[0].img_Pic = g_igui_wd.image310;
		g_lis_Friends_UIItems[1].img_Pic = g_igui_wd.image311;
		g_lis_Friends_UIItems[2].img_Pic = g_igui_wd.image312;
		g_lis_Friends_UIItems[3].img_Pic = g_igui_wd.image313;
		g_lis_Friends_UIItems[4].img_Pic = g_igui_wd.image314;
		g_lis_Friends_UIItems[5].img_Pic = g_igui_wd.image315;
		g_lis_Friends_UIItems[0].img_Region = g_igui_wd.image316;
		g_lis_Friends_UIItems[1].img_Region = g_igui_wd.image317;
		g_lis_Friends_UIItems[2].img_Region = g_igui_wd.image318;
		g_lis_Friends_UIItems[3].img_Region = g_igui_wd.image319;
		g_lis_Friends_UIItems[4].img_Region = g_igui_wd.image320;
		g_lis_Friends_UIItems[5].img_Region = g_igui_wd.image321;
		g_lis_Friends_UIItems[0].img_SocialType = g_igui_wd.image322;
		g_lis_Friends_UIItems[1].img_SocialType = g_igui_wd.image323;
		g_lis_Friends_UIItems[2].img_SocialType = g_igui_wd.image324;
		g_lis_Friends_UIItems[3].img_SocialType = g_igui_wd.image325;
		g_lis_Friends_UIItems[4].img_SocialType = g_igui_wd.image326;
		g_lis_Friends_UIItems[5].img_SocialType = g_igui_wd.image327;
		
		g_lis_Friends_UIItems[0].btn_add = g_igui_wd.button171;
		g_lis_Friends_UIItems[1].btn_add = g_igui_wd.button172;
		g_lis_Friends_UIItems[2].btn_add = g_igui_wd.button173;
		g_lis_Friends_UIItems[3].btn_add = g_igui_wd.button174;
		g_lis_Friends_UIItems[4].btn_add = g_igui_wd.button175;
		g_lis_Friends_UIItems[5].btn_add = g_igui_wd.button176;
	

		// Arrange adds a click callback with +=, so calling it again would attach
		// FriendRow_Button_ClickUp to each button a second time.
		FriendsUIItems_Arrange();
	}

	/// <summary>
	/// Lays out all six rows as if showing list positions 0 to 5. height_sum is one fifth of the
	/// view height, so five rows fit on screen and the sixth covers a partly scrolled row; with a
	/// 500-unit view each row is 100 tall and row 3 spans 300 to 400. Horizontal positions are
	/// fractions of the view width.
	/// </summary>
	void FriendsUIItems_Arrange(){
		Rect tRect =  g_igui_wd.scrollView5.getAbsoluteRectNonScaled();
		float height_sum = tRect.height/5.0f;
		for(int i=0;i<6;i++){
			g_lis_Friends_UIItems[i].nID = i;
			// These bounds must match the drawn position, because FriendsUIItems_Dynamics decides
			// recycling from them rather than from the widgets.
			g_lis_Friends_UIItems[i].fPos_Up = (float)(i)*height_sum;
			g_lis_Friends_UIItems[i].fPos_Down = (float)(i)*height_sum +height_sum;
			
			//number
			g_lis_Friends_UIItems[i].lbl_num.setPosition(new Vector2(0,(float)(i)*height_sum));
			g_lis_Friends_UIItems[i].lbl_num.setScale(1.0f);
			// Number column occupies the left fifth of the width; the name column starts at 30%
			// and the button at 65%.
			g_lis_Friends_UIItems[i].lbl_num.setWidth(tRect.width/5f);
			g_lis_Friends_UIItems[i].lbl_num.setHeight(height_sum);
			g_lis_Friends_UIItems[i].lbl_num.refreshRect();
			g_lis_Friends_UIItems[i].lbl_num.setDynamicFontSize(0.5f);
			g_lis_Friends_UIItems[i].lbl_num.label.text = ""+(i+1);
			g_lis_Friends_UIItems[i].lbl_num.setEnabled(true);
			
			//pic
			g_lis_Friends_UIItems[i].img_Pic.setPosition(new Vector2(   tRect.width* (0.08f)  ,(float)(i)*height_sum));		
			g_lis_Friends_UIItems[i].img_Pic.setScale(0.7f);
			// The picture is square, one row height on each side before the 0.7 scale, placed at
			// 8% of the width.
			g_lis_Friends_UIItems[i].img_Pic.setWidth(height_sum);
			g_lis_Friends_UIItems[i].img_Pic.setHeight(height_sum);
			g_lis_Friends_UIItems[i].img_Pic.refreshRect();
			g_lis_Friends_UIItems[i].img_Pic.setEnabled(true);
			
			//region
			g_lis_Friends_UIItems[i].img_Region.setPosition(new Vector2(   tRect.width* (0.22f),(float)(i)*height_sum));		
			g_lis_Friends_UIItems[i].img_Region.setScale(0.8f);
			// Region and social-type icons share the column at 22%: region in the top half of the
			// row, social type in the bottom half, each half a row tall.
			g_lis_Friends_UIItems[i].img_Region.setWidth(height_sum/2.0f);
			g_lis_Friends_UIItems[i].img_Region.setHeight(height_sum/2.0f);
			g_lis_Friends_UIItems[i].img_Region.refreshRect();
			g_lis_Friends_UIItems[i].img_Region.setEnabled(true);
			
			//socialtype
			g_lis_Friends_UIItems[i].img_SocialType.setPosition(new Vector2(   tRect.width* (0.22f),(float)(i)*height_sum+height_sum/2.0f));		
			g_lis_Friends_UIItems[i].img_SocialType.setScale(0.8f);
			g_lis_Friends_UIItems[i].img_SocialType.setWidth(height_sum/2.0f);
			g_lis_Friends_UIItems[i].img_SocialType.setHeight(height_sum/2.0f);
			g_lis_Friends_UIItems[i].img_SocialType.refreshRect();
			g_lis_Friends_UIItems[i].img_SocialType.setEnabled(true);
			
			//name
			g_lis_Friends_UIItems[i].lbl_name.setPosition(new Vector2(   tRect.width* (0.3f)  ,(float)(i)*height_sum));
			g_lis_Friends_UIItems[i].lbl_name.setScale(1.0f);
			g_lis_Friends_UIItems[i].lbl_name.setWidth(tRect.width*5.0f/14f );
			// Name takes the top 70% of the row and the last-online label the remaining 30%
			// directly below it.
			g_lis_Friends_UIItems[i].lbl_name.setHeight(height_sum*0.7f);
			g_lis_Friends_UIItems[i].lbl_name.refreshRect();
			g_lis_Friends_UIItems[i].lbl_name.setDynamicFontSize(0.45f);
			// This text is replaced whenever a friend is shown in the row.
			g_lis_Friends_UIItems[i].lbl_name.label.text = "Testing Testing Testing Testing";
			g_lis_Friends_UIItems[i].lbl_name.setEnabled(true);
			g_lis_Friends_UIItems[i].lbl_name.style.alignment = TextAnchor.MiddleLeft;
			
			//other
			g_lis_Friends_UIItems[i].lbl_LastOnlineTime.setPosition(new Vector2(   tRect.width* (0.3f)  ,(float)(i)*height_sum+ height_sum*0.7f ));
			g_lis_Friends_UIItems[i].lbl_LastOnlineTime.setScale(1.0f);
			g_lis_Friends_UIItems[i].lbl_LastOnlineTime.setWidth(tRect.width*5.0f/14f );
			g_lis_Friends_UIItems[i].lbl_LastOnlineTime.setHeight(height_sum*0.3f);
			g_lis_Friends_UIItems[i].lbl_LastOnlineTime.refreshRect();
			g_lis_Friends_UIItems[i].lbl_LastOnlineTime.setDynamicFontSize(0.6f);
			g_lis_Friends_UIItems[i].lbl_LastOnlineTime.label.text = "Last online time: 36days";
			g_lis_Friends_UIItems[i].lbl_LastOnlineTime.setEnabled(true);
			g_lis_Friends_UIItems[i].lbl_LastOnlineTime.style.alignment = TextAnchor.MiddleLeft;
		
			//dynamic bg
			g_lis_Friends_UIItems[i].img_bg.setPosition(new Vector2(   0  ,(float)(i)*height_sum));
			g_lis_Friends_UIItems[i].img_bg.setScale(1.0f);

			g_lis_Friends_UIItems[i].img_bg.setWidth(tRect.width);
			g_lis_Friends_UIItems[i].img_bg.setHeight(height_sum);
			g_lis_Friends_UIItems[i].img_bg.refreshRect();
			g_lis_Friends_UIItems[i].img_bg.setEnabled(true);

			// Stripes alternate by pool slot: even slots gray, odd slots black.
			if(i%2==0){
				g_lis_Friends_UIItems[i].img_bg.color = Color.gray;
			}else{
				g_lis_Friends_UIItems[i].img_bg.color = Color.black;
			}

			//btn
			g_lis_Friends_UIItems[i].btn_add.setPosition(new Vector2( tRect.width*0.65f  ,(float)(i)*height_sum+height_sum*0.2f));
			g_lis_Friends_UIItems[i].btn_add.setScale(1.0f);
			g_lis_Friends_UIItems[i].btn_add.setWidth(tRect.width*0.3f);
			g_lis_Friends_UIItems[i].btn_add.setHeight(height_sum*0.6f);
			g_lis_Friends_UIItems[i].btn_add.refreshRect();
			g_lis_Friends_UIItems[i].btn_add.setDynamicFontSize(0.5f);
			g_lis_Friends_UIItems[i].btn_add.label.text = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("word2");
			g_lis_Friends_UIItems[i].btn_add.setEnabled(true);
			// Every row's button reports to the same FriendRow_Button_ClickUp handler on
			// g_igui_wd.
			g_lis_Friends_UIItems[i].btn_add.clickUpCallback += new iGUI.iGUIEventCallback(g_igui_wd.FriendRow_Button_ClickUp);
			g_lis_Friends_UIItems[i].btn_add.style.alignment = TextAnchor.MiddleCenter;
		}
		
		g_igui_wd.scrollView5.setAreaWidth(0);
		// Content starts six rows tall, 600 with 100-unit rows; FriendsUIItems_Data_SetInit
		// resizes it to the number of listed friends.
		g_igui_wd.scrollView5.setAreaHeight(height_sum*6);
	}

	/// <summary>
	/// Rebuilds the displayed list from XML_DB and resets the pool to the top. A friend is kept
	/// when nStatus equals XML_DB.g_n_FriendsUI_SelType and, unless g_n_FriendsUI_SelRegion is 0,
	/// when sRegion equals XML_DB.g_str_region; the kept friends are ordered by their key and slots
	/// past the list end are hidden.
	/// </summary>
	public void FriendsUIItems_Data_SetInit(){

		// Rows are reset to list positions 0 to 5 at the content top just below, so the view must
		// be at the top as well for them to line up with what is visible.
		g_igui_wd.scrollView5.scrollPosition.y = 0;
		g_igui_wd.scrollView5.scrollToTop();;

		Rect tRect =  g_igui_wd.scrollView5.getAbsoluteRectNonScaled();
		float height_sum = tRect.height/5.0f;

		// Every row is re-enabled first; the loop after the fill disables again those beyond the
		// list length.
		for(int i=0;i<6;i++){
			g_lis_Friends_UIItems[i].nID = i;
			g_lis_Friends_UIItems[i].fPos_Up = (float)(i)*height_sum;
			g_lis_Friends_UIItems[i].fPos_Down = (float)(i)*height_sum +height_sum;
			g_lis_Friends_UIItems[i].lbl_num.setEnabled(true);
			g_lis_Friends_UIItems[i].lbl_name.setEnabled(true);
			g_lis_Friends_UIItems[i].lbl_LastOnlineTime.setEnabled(true);

			g_lis_Friends_UIItems[i].img_Pic.setEnabled(true);
			g_lis_Friends_UIItems[i].img_Region.setEnabled(true);
			g_lis_Friends_UIItems[i].img_SocialType.setEnabled(true);

			g_lis_Friends_UIItems[i].btn_add.setEnabled(true);
		}

		g_myList.Clear();
		g_myInt.Clear();


		int nStatus;


		int nSelType =  XML_DB.g_n_FriendsUI_SelType;

		// Region filter 0 keeps every region; any other value keeps only friends whose sRegion
		// matches the current region string.
		if(XML_DB.g_n_FriendsUI_SelRegion == 0){
			for(int i=0;i<XML_DB.g_lis_FriendData.Count ;i++){
				if(XML_DB.g_lis_FriendData[i].nStatus == nSelType ){
					string temp;
					temp = XML_DB.g_lis_FriendData[i].sDispName + "_" + XML_DB.g_lis_FriendData[i].sGID ;
					g_myList.Add(temp);
				}
			}
		}else{
			for(int i=0;i<XML_DB.g_lis_FriendData.Count ;i++){
				if(XML_DB.g_lis_FriendData[i].nStatus == nSelType && XML_DB.g_lis_FriendData[i].sRegion == XML_DB.g_str_region ){
					string temp;
					temp = XML_DB.g_lis_FriendData[i].sDispName+ "_" + XML_DB.g_lis_FriendData[i].sGID ;
					g_myList.Add(temp);
				}
			}
		}
		// Sorting the combined keys orders friends by the key text, which begins with the display
		// name, so key Amy_42 comes before Bob_7.
		g_myList.Sort();
		for(int i=0;i<g_myList.Count;i++){
			for(int j=0;j<XML_DB.g_lis_FriendData.Count;j++){
				// Maps each sorted key back to a friend index by rebuilding each friend's key.
				// Every friend whose key equals it is added.
				if(g_myList[i] == XML_DB.g_lis_FriendData[j].sDispName + "_" + XML_DB.g_lis_FriendData[j].sGID){
					g_myInt.Add(j);
				}
			}
		}

		// Content height is one row per listed friend, so 12 friends at 100 each give 1200 and the
		// scroll range ends at the last friend.
		g_igui_wd.scrollView5.setAreaHeight(height_sum*g_myInt.Count);
		for(int i=0;i<g_myInt.Count;i++){
			// Only list positions 0 to 5 get a row here; later positions are filled by
			// FriendsUIItems_Dynamics as the view scrolls.
			if(i<6){
				g_lis_Friends_UIItems[i].nID = i;
				g_lis_Friends_UIItems[i].lbl_num.setPosition(new Vector2(0,(float)(i)*height_sum));
				g_lis_Friends_UIItems[i].lbl_num.label.text = "" +(i+1);

				g_lis_Friends_UIItems[i].img_Pic.setPosition(new Vector2(   tRect.width* (0.08f)  ,(float)(i)*height_sum));		
				g_lis_Friends_UIItems[i].img_Pic.image = XML_DB.g_lis_FriendData[g_myInt[i]].tex_pic;
				
				g_lis_Friends_UIItems[i].img_Region.setPosition(new Vector2(   tRect.width* (0.22f),(float)(i)*height_sum));		
				// Loads the flag texture named after the friend's region from the flags resource
				// folder; Resources.Load returns null when no such asset exists, which leaves the
				// image empty.
				g_lis_Friends_UIItems[i].img_Region.image = Resources.Load("flags/"+XML_DB.g_lis_FriendData[g_myInt[i]].sRegion) as Texture;

				g_lis_Friends_UIItems[i].img_SocialType.setPosition(new Vector2(   tRect.width* (0.22f),(float)(i)*height_sum+height_sum/2.0f));		

				// The social icon is hidden when both IDs are shorter than 5 characters; otherwise
				// an sFBID longer than 5 selects default/fbicon and an sTTID longer than 5 selects
				// default/tticon, which wins when both qualify.
				if(XML_DB.g_lis_FriendData[g_myInt[i]].sFBID.Length < 5 && XML_DB.g_lis_FriendData[g_myInt[i]].sTTID.Length < 5){

					g_lis_Friends_UIItems[i].img_SocialType.setEnabled(false);

				}else{
					g_lis_Friends_UIItems[i].img_SocialType.setEnabled(true);
					if(XML_DB.g_lis_FriendData[g_myInt[i]].sFBID.Length > 5){
						g_lis_Friends_UIItems[i].img_SocialType.image = Resources.Load("default/fbicon") as Texture;
					}
					if(XML_DB.g_lis_FriendData[g_myInt[i]].sTTID.Length > 5){
						g_lis_Friends_UIItems[i].img_SocialType.image = Resources.Load("default/tticon") as Texture;
					}

				}


				//name
				g_lis_Friends_UIItems[i].lbl_name.setPosition(new Vector2(   tRect.width* (0.3f)  ,(float)(i)*height_sum));
				g_lis_Friends_UIItems[i].lbl_name.label.text = XML_DB.g_lis_FriendData[g_myInt[i]].sDispName;
				
				//other
				g_lis_Friends_UIItems[i].lbl_LastOnlineTime.setPosition(new Vector2(   tRect.width* (0.3f)  ,(float)(i)*height_sum+ height_sum*0.7f ));
				// The formatted last-online text is refreshed again for shown rows by
				// FriendsUI_Period_Update.
				g_lis_Friends_UIItems[i].lbl_LastOnlineTime.label.text = g_igui_wd.Cal_Other_LastOnlineTime(XML_DB.g_lis_FriendData[g_myInt[i]].nLastOnlineTime);
				
				g_lis_Friends_UIItems[i].btn_add.setEnabled(true);
				
				nStatus = XML_DB.g_lis_FriendData[g_myInt[i]].nStatus ;
				
				// Storing the status here lets FriendsUI_Period_Update refresh the unread count on
				// status 3 rows without repeating this switch.
				g_lis_Friends_UIItems[i].nRef0 = nStatus;
				g_lis_Friends_UIItems[i].btn_add.labelColor = Color.white;
				// Each status picks a text key and copies one of the button's on-state backgrounds
				// into normal, hover and active so the button looks the same in every state: 0 and
				// 3 use onNormal, 1 onActive, 2 onHover. Other values only reset the label colour
				// to white.
				switch(nStatus){
				case 0:
					g_lis_Friends_UIItems[i].btn_add.label.text = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("word2");
					g_lis_Friends_UIItems[i].btn_add.style.normal.background =g_lis_Friends_UIItems[i].btn_add.style.onNormal.background;
					g_lis_Friends_UIItems[i].btn_add.style.hover.background =g_lis_Friends_UIItems[i].btn_add.style.onNormal.background;
					g_lis_Friends_UIItems[i].btn_add.style.active.background =g_lis_Friends_UIItems[i].btn_add.style.onNormal.background;
					
					break;
				case 1:
					g_lis_Friends_UIItems[i].btn_add.label.text = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("word10");
					g_lis_Friends_UIItems[i].btn_add.style.normal.background =g_lis_Friends_UIItems[i].btn_add.style.onActive.background;
					g_lis_Friends_UIItems[i].btn_add.style.hover.background =g_lis_Friends_UIItems[i].btn_add.style.onActive.background;
					g_lis_Friends_UIItems[i].btn_add.style.active.background =g_lis_Friends_UIItems[i].btn_add.style.onActive.background;
					
					break;
				case 2:
					g_lis_Friends_UIItems[i].btn_add.label.text = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("word1");
					g_lis_Friends_UIItems[i].btn_add.style.normal.background =g_lis_Friends_UIItems[i].btn_add.style.onHover.background;
					g_lis_Friends_UIItems[i].btn_add.style.hover.background =g_lis_Friends_UIItems[i].btn_add.style.onHover.background;
					g_lis_Friends_UIItems[i].btn_add.style.active.background =g_lis_Friends_UIItems[i].btn_add.style.onHover.background;
					
					break;
				case 3:
					g_lis_Friends_UIItems[i].btn_add.label.text = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("word3");
					if( XML_DB.g_lis_FriendData[g_myInt[i]].nUnread >0){
						// A friend with nUnread 4 shows the word3 text followed by ( 4 ).
						g_lis_Friends_UIItems[i].btn_add.label.text +=" ( "+XML_DB.g_lis_FriendData[g_myInt[i]].nUnread +" )";
					}
					g_lis_Friends_UIItems[i].btn_add.style.normal.background =g_lis_Friends_UIItems[i].btn_add.style.onNormal.background;
					g_lis_Friends_UIItems[i].btn_add.style.hover.background =g_lis_Friends_UIItems[i].btn_add.style.onNormal.background;
					g_lis_Friends_UIItems[i].btn_add.style.active.background =g_lis_Friends_UIItems[i].btn_add.style.onNormal.background;
					g_lis_Friends_UIItems[i].btn_add.labelColor = Color.white;
					
					break;
				}
				
				//btn
				g_lis_Friends_UIItems[i].btn_add.setPosition(new Vector2( tRect.width*0.65f  ,(float)(i)*height_sum+height_sum*0.2f));
			}
		}
		// Hides slots for list positions that do not exist, e.g. with 4 friends slots 4 and 5.
		// Their nID stays 4 and 5, and the range check in FriendsUI_Period_Update and the count
		// limits in FriendsUIItems_Dynamics keep it from indexing g_myInt.
		for(int i=g_myInt.Count;i<6;i++){
			g_lis_Friends_UIItems[i].lbl_num.setEnabled(false);
			g_lis_Friends_UIItems[i].lbl_name.setEnabled(false);
			g_lis_Friends_UIItems[i].lbl_LastOnlineTime.setEnabled(false);
			
			g_lis_Friends_UIItems[i].img_Pic.setEnabled(false);
			g_lis_Friends_UIItems[i].img_Region.setEnabled(false);
			g_lis_Friends_UIItems[i].img_SocialType.setEnabled(false);
			
			g_lis_Friends_UIItems[i].btn_add.setEnabled(false);
		}
		g_igui_wd.scrollView5.setAreaHeight(height_sum*g_myInt.Count);
	}

	/// <summary>
	/// Marks the active filters: every region and type button is first reset to its normal look,
	/// then the one matching the current selection gets an onHover background. Region 0 maps to
	/// button165 and region 1 to button166; type 3, 2 and 1 map to button167, button168 and
	/// button169.
	/// </summary>
	public void FriendsUI_Button_Set(){
		g_igui_wd.button165.style.normal.background =g_igui_wd.button165.style.onNormal.background;
		g_igui_wd.button165.style.hover.background =g_igui_wd.button165.style.onNormal.background;
		g_igui_wd.button165.style.active.background =g_igui_wd.button165.style.onNormal.background;
		
		// button166 takes both its reset and its highlight textures from button165's style, not
		// its own.
		g_igui_wd.button166.style.normal.background =g_igui_wd.button165.style.onNormal.background;
		g_igui_wd.button166.style.hover.background =g_igui_wd.button165.style.onNormal.background;
		g_igui_wd.button166.style.active.background =g_igui_wd.button165.style.onNormal.background;
		
		if(XML_DB.g_n_FriendsUI_SelRegion==0){
			g_igui_wd.button165.style.normal.background =g_igui_wd.button165.style.onHover.background;
			g_igui_wd.button165.style.hover.background =g_igui_wd.button165.style.onHover.background;
			g_igui_wd.button165.style.active.background =g_igui_wd.button165.style.onHover.background;
		}
		if(XML_DB.g_n_FriendsUI_SelRegion==1){
			g_igui_wd.button166.style.normal.background =g_igui_wd.button165.style.onHover.background;
			g_igui_wd.button166.style.hover.background =g_igui_wd.button165.style.onHover.background;
			g_igui_wd.button166.style.active.background =g_igui_wd.button165.style.onHover.background;
		}
		
		
		g_igui_wd.button167.style.normal.background =g_igui_wd.button167.style.onNormal.background;
		g_igui_wd.button167.style.hover.background =g_igui_wd.button167.style.onNormal.background;
		g_igui_wd.button167.style.active.background =g_igui_wd.button167.style.onNormal.background;
		
		g_igui_wd.button168.style.normal.background =g_igui_wd.button168.style.onNormal.background;
		g_igui_wd.button168.style.hover.background =g_igui_wd.button168.style.onNormal.background;
		g_igui_wd.button168.style.active.background =g_igui_wd.button168.style.onNormal.background;
		
		g_igui_wd.button169.style.normal.background =g_igui_wd.button169.style.onNormal.background;
		g_igui_wd.button169.style.hover.background =g_igui_wd.button169.style.onNormal.background;
		g_igui_wd.button169.style.active.background =g_igui_wd.button169.style.onNormal.background;
		
		// Type 0 has no branch, so selecting it leaves all three type buttons in their reset look.
		if(XML_DB.g_n_FriendsUI_SelType==3){
			g_igui_wd.button167.style.normal.background =g_igui_wd.button167.style.onHover.background;
			g_igui_wd.button167.style.hover.background =g_igui_wd.button167.style.onHover.background;
			g_igui_wd.button167.style.active.background =g_igui_wd.button167.style.onHover.background;
		}
		if(XML_DB.g_n_FriendsUI_SelType==2){
			g_igui_wd.button168.style.normal.background =g_igui_wd.button168.style.onHover.background;
			g_igui_wd.button168.style.hover.background =g_igui_wd.button168.style.onHover.background;
			g_igui_wd.button168.style.active.background =g_igui_wd.button168.style.onHover.background;
		}
		if(XML_DB.g_n_FriendsUI_SelType==1){
			g_igui_wd.button169.style.normal.background =g_igui_wd.button169.style.onHover.background;
			g_igui_wd.button169.style.hover.background =g_igui_wd.button169.style.onHover.background;
			g_igui_wd.button169.style.active.background =g_igui_wd.button169.style.onHover.background;
		}
		
	}




	/// <summary>
	/// Refreshes the last-online text and unread counts on every slot that shows a friend, on each
	/// call. It returns at once while container42 is disabled, so the ten-second timer pauses then.
	/// </summary>
	public void FriendsUI_Period_Update(){
		
		if (!g_igui_wd.container42.enabled) return;


		g_FriendOnline_Time2Get +=Time.deltaTime;
		// Strictly greater than 10: the flag is set on the first call after more than 10
		// accumulated seconds, and any overshoot is dropped because the counter restarts at 0.
		if(g_FriendOnline_Time2Get >10f){
			g_FriendOnline_Time2Get = 0;

			XML_DB.g_b_ReqGetFriendOnlineTime = true;
		}

		
		int pp;

		for(int i=0;i<g_lis_Friends_UIItems.Count;i++){
			// Skips slots whose nID has no list entry, such as those hidden by
			// FriendsUIItems_Data_SetInit when fewer than six friends are listed.
			if(g_lis_Friends_UIItems[i].nID < 0 || g_lis_Friends_UIItems[i].nID >= g_myInt.Count) continue;

			pp = g_myInt[g_lis_Friends_UIItems[i].nID];

			g_lis_Friends_UIItems[i].lbl_LastOnlineTime.label.text = g_igui_wd.Cal_Other_LastOnlineTime(XML_DB.g_lis_FriendData[pp].nLastOnlineTime);
			
			// Only status 3 rows show an unread count; the label is rebuilt from the base text
			// each call so the count is replaced, not appended twice.
			if(g_lis_Friends_UIItems[i].nRef0 == 3){
				g_lis_Friends_UIItems[i].btn_add.label.text = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("word3");
				if( XML_DB.g_lis_FriendData[pp].nUnread >0){
					g_lis_Friends_UIItems[i].btn_add.label.text +=" ( "+XML_DB.g_lis_FriendData[pp].nUnread +" )";
				}
			}
		}	
	}


	/// <summary>
	/// Recycles rows while scrolling. A row that has passed the top of the view jumps down six
	/// positions at a time, and one below the bottom jumps up six at a time, until back in range.
	/// </summary>
	public void FriendsUIItems_Dynamics(){
		
		// Returns unless the friends container is shown, then compares with the scroll position
		// saved on g_igui_wd so rows are rechecked only on frames where the view moved.
		if (!g_igui_wd.container42.enabled) return;
		
		if(g_igui_wd.scrollView5.scrollPosition.y != g_igui_wd.g_f_Prev_ScrollY){
			g_igui_wd.g_f_Prev_ScrollY  = g_igui_wd.scrollView5.scrollPosition.y;
		}else{
			return;
		}
		
		
		print ("container 42");
		int i;
		int pos_i =0;

		Rect tRect =  g_igui_wd.scrollView5.getAbsoluteRectNonScaled();
		// Must equal the row height used in FriendsUIItems_Arrange and FriendsUIItems_Data_SetInit
		// so recomputed bounds agree with the drawn rows.
		float height_sum = tRect.height/5.0f;

		bool bUpdate = false;
		for(i=0;i<g_lis_Friends_UIItems.Count;i++){
			bUpdate = false;
			pos_i = 0;

			// Scrolling down: a row whose bottom is above the view top steps forward six
			// positions. With 100-unit rows, a 500-unit view and 20 friends, scrolling to y 250
			// moves slot 0 from nID 0 to 6, spanning 600 to 700, and slot 1 to nID 7, while slot 2
			// with bottom 300 stays. The nID + 6 limit stops at the last friend.
			while(g_lis_Friends_UIItems[i].fPos_Down <g_igui_wd.scrollView5.scrollPosition.y && g_lis_Friends_UIItems[i].nID +6 < g_myInt.Count){
				if(g_lis_Friends_UIItems[i].nID +6 < g_myInt.Count){
					g_lis_Friends_UIItems[i].nID +=6;
					pos_i = g_lis_Friends_UIItems[i].nID;
					print("down "+ i +"  "+pos_i + "  " + g_myInt.Count);
					bUpdate = true;
					g_lis_Friends_UIItems[i].fPos_Up = (float)(pos_i)*height_sum;
					g_lis_Friends_UIItems[i].fPos_Down = (float)(pos_i)*height_sum +height_sum;
				}
			}
			
			// Negative scroll positions skip the upward pass.
			if( g_igui_wd.scrollView5.scrollPosition.y>=0){
				// Scrolling up: a row whose top is at or below the view's bottom edge, scroll y
				// plus view height, steps back six positions until it is in view or nID would fall
				// below 0. Continuing the example, scrolling back to y 0 puts the bottom edge at
				// 500, so slot 0 at 600 returns to nID 0.
				while(g_lis_Friends_UIItems[i].fPos_Up >= g_igui_wd.scrollView5.scrollPosition.y + tRect.height && g_lis_Friends_UIItems[i].nID - 6 >= 0){
					if(g_lis_Friends_UIItems[i].nID - 6 >= 0){
						g_lis_Friends_UIItems[i].nID -=6;
						pos_i = g_lis_Friends_UIItems[i].nID;
						bUpdate = true;
						print("up "+ i +"  "+pos_i);
						g_lis_Friends_UIItems[i].fPos_Up = (float)(pos_i)*height_sum;
						g_lis_Friends_UIItems[i].fPos_Down = (float)(pos_i)*height_sum +height_sum;
					}
				}
			}
			
			// Only rows that moved get their widgets repositioned and data reloaded; pos_i holds
			// the final nID reached by the loop that ran, and the count limits above keep it a
			// valid index into g_myInt.
			if(bUpdate){
				g_lis_Friends_UIItems[i].fPos_Up = (float)(pos_i)*height_sum;
				g_lis_Friends_UIItems[i].fPos_Down = (float)(pos_i)*height_sum +height_sum;
				
				g_lis_Friends_UIItems[i].lbl_num.setPosition(new Vector2(0,(float)(pos_i)*height_sum));
				g_lis_Friends_UIItems[i].lbl_num.label.text = ""+(pos_i+1);
				
				g_lis_Friends_UIItems[i].img_Pic.setPosition(new Vector2(   tRect.width* (0.08f)  ,(float)(pos_i)*height_sum));		
				g_lis_Friends_UIItems[i].img_Pic.image = XML_DB.g_lis_FriendData[g_myInt[pos_i]].tex_pic;
				
				g_lis_Friends_UIItems[i].img_Region.setPosition(new Vector2(   tRect.width* (0.22f),(float)(pos_i)*height_sum));		
				g_lis_Friends_UIItems[i].img_Region.image = Resources.Load("flags/"+XML_DB.g_lis_FriendData[g_myInt[pos_i]].sRegion) as Texture;
				
				g_lis_Friends_UIItems[i].img_SocialType.setPosition(new Vector2(   tRect.width* (0.22f),(float)(pos_i)*height_sum+height_sum/2.0f));		

				// Same social-icon rule as in FriendsUIItems_Data_SetInit, applied to the newly
				// shown friend.
				if(XML_DB.g_lis_FriendData[g_myInt[pos_i]].sFBID.Length < 5 && XML_DB.g_lis_FriendData[g_myInt[pos_i]].sTTID.Length < 5){

					g_lis_Friends_UIItems[i].img_SocialType.setEnabled(false);

				}else{
					g_lis_Friends_UIItems[i].img_SocialType.setEnabled(true);
					if(XML_DB.g_lis_FriendData[g_myInt[pos_i]].sFBID.Length > 5){
						g_lis_Friends_UIItems[i].img_SocialType.image = Resources.Load("default/fbicon") as Texture;
					}
					if(XML_DB.g_lis_FriendData[g_myInt[pos_i]].sTTID.Length > 5){
						g_lis_Friends_UIItems[i].img_SocialType.image = Resources.Load("default/tticon") as Texture;
					}
				}

				//name
				g_lis_Friends_UIItems[i].lbl_name.setPosition(new Vector2(   tRect.width* (0.3f)  ,(float)(pos_i)*height_sum));
				g_lis_Friends_UIItems[i].lbl_name.label.text = XML_DB.g_lis_FriendData[g_myInt[pos_i]].sDispName;
				
				//other
				g_lis_Friends_UIItems[i].lbl_LastOnlineTime.setPosition(new Vector2(   tRect.width* (0.3f)  ,(float)(pos_i)*height_sum+ height_sum*0.7f ));
				g_lis_Friends_UIItems[i].lbl_LastOnlineTime.label.text = g_igui_wd.Cal_Other_LastOnlineTime(XML_DB.g_lis_FriendData[g_myInt[pos_i]].nLastOnlineTime);
				
				g_lis_Friends_UIItems[i].btn_add.setEnabled(true);
				
				int nStatus = XML_DB.g_lis_FriendData[g_myInt[pos_i]].nStatus ;
				
				// Same status styling as in FriendsUIItems_Data_SetInit, keeping nRef0 in step
				// with the shown friend so FriendsUI_Period_Update refreshes the right rows.
				g_lis_Friends_UIItems[i].nRef0 = nStatus;
				g_lis_Friends_UIItems[i].btn_add.labelColor = Color.white;
				switch(nStatus){
				case 0:
					g_lis_Friends_UIItems[i].btn_add.label.text = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("word2");
					g_lis_Friends_UIItems[i].btn_add.style.normal.background =g_lis_Friends_UIItems[i].btn_add.style.onNormal.background;
					g_lis_Friends_UIItems[i].btn_add.style.hover.background =g_lis_Friends_UIItems[i].btn_add.style.onNormal.background;
					g_lis_Friends_UIItems[i].btn_add.style.active.background =g_lis_Friends_UIItems[i].btn_add.style.onNormal.background;
					
					break;
				case 1:
					g_lis_Friends_UIItems[i].btn_add.label.text = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("word10");
					g_lis_Friends_UIItems[i].btn_add.style.normal.background =g_lis_Friends_UIItems[i].btn_add.style.onActive.background;
					g_lis_Friends_UIItems[i].btn_add.style.hover.background =g_lis_Friends_UIItems[i].btn_add.style.onActive.background;
					g_lis_Friends_UIItems[i].btn_add.style.active.background =g_lis_Friends_UIItems[i].btn_add.style.onActive.background;
					
					break;
				case 2:
					g_lis_Friends_UIItems[i].btn_add.label.text = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("word1");
					g_lis_Friends_UIItems[i].btn_add.style.normal.background =g_lis_Friends_UIItems[i].btn_add.style.onHover.background;
					g_lis_Friends_UIItems[i].btn_add.style.hover.background =g_lis_Friends_UIItems[i].btn_add.style.onHover.background;
					g_lis_Friends_UIItems[i].btn_add.style.active.background =g_lis_Friends_UIItems[i].btn_add.style.onHover.background;
					
					break;
				case 3:
					g_lis_Friends_UIItems[i].btn_add.label.text = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("word3");
					if( XML_DB.g_lis_FriendData[g_myInt[pos_i]].nUnread >0){
						g_lis_Friends_UIItems[i].btn_add.label.text +=" ( "+XML_DB.g_lis_FriendData[g_myInt[pos_i]].nUnread +" )";
					}
					g_lis_Friends_UIItems[i].btn_add.style.normal.background =g_lis_Friends_UIItems[i].btn_add.style.onNormal.background;
					g_lis_Friends_UIItems[i].btn_add.style.hover.background =g_lis_Friends_UIItems[i].btn_add.style.onNormal.background;
					g_lis_Friends_UIItems[i].btn_add.style.active.background =g_lis_Friends_UIItems[i].btn_add.style.onNormal.background;
					g_lis_Friends_UIItems[i].btn_add.labelColor = Color.white;
					
					break;
				}
				
				//btn
				g_lis_Friends_UIItems[i].btn_add.setPosition(new Vector2( tRect.width*0.65f  ,(float)(pos_i)*height_sum+height_sum*0.2f));
				
			}
		}
	}
}
