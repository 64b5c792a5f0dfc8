/*
 * Fetches a leaderboard from a server and shows it in a scrolling list that reuses six sets of row
 * widgets. Update_Rank_Sel_Type_Image_data turns the chosen ranking type and range into a query,
 * then starts the Get_Data coroutine. Get_Data posts the query with a SHA-256 check value, parses
 * the XML reply into g_lis_RankData and starts avatar downloads. It then calls Arrange_RankItems
 * and SVItems_Set_Init, in that order, to rebuild the rows. Update_SVItems moves a row slot six
 * data rows up or down as the view scrolls and applies textures whose download has finished. The
 * row button adds or removes a friend from per-slot state, and is ignored while the drag check in
 * Update reports a scroll gesture.
 */
using UnityEngine;
using System;
using System.Security;
using System.Security.Cryptography;
using System.Collections;
using System.Collections.Generic;
using iGUI;

/// <summary>
/// Update only runs the drag check. Row refreshing happens in Update_SVItems, which this class
/// never calls itself, so it must be driven from outside each frame. IGUI_ITEM_Binding must run
/// before any method that touches g_lis_RANK_Items, and InitSize before Get_Data or
/// SVItems_Set_Init.
/// </summary>
public class wd_rank : MonoBehaviour
{
	/// <summary>
	/// Source of every widget, text-table lookup and helper object used here. No method checks it
	/// for null, so it must be assigned before any of them runs.
	/// </summary>
	public iGUICode_World g_igui_wd ;

	/// <summary>
	/// Seconds since the last rank list was parsed. Get_Data resets it to 0, and Update_SVItems
	/// adds to it only while container20 is enabled. Its whole part is added to the local player's
	/// own last-online value so that row keeps counting up between fetches.
	/// </summary>
	public float 				g_f_Time_After_GetRankList ;
	/// <summary>
	/// Scroll position the drag check measures against. It is rebased when a drag is detected and
	/// whenever no finger is on the screen.
	/// </summary>
	private float 				g_f_Prev_ScrollView2_Y ;
	/// <summary>
	/// True from the moment a touch moves the list by more than 10 units until every finger lifts.
	/// While true, RankRow_Button_ClickUp returns at once, so ending a drag on a button does not
	/// press it.
	/// </summary>
	private bool 				g_b_SV2_NotAllow_Press ;

	// Rank User Data
	public class clsRankData
	{
		/// <summary>
		/// Either the bundled default icon or the downloaded picture. It stays null until a
		/// download succeeds, so a row can show no picture for a while.
		/// </summary>
		public Texture2D tex_pic ;
		public String sGID ;
		/// <summary>
		/// Read from field P9. A nonzero value adds "P" plus this number to the server image file
		/// name in Get_Data.
		/// </summary>
		public Int32 nMod ;
		public String sDispName ;
		public String sRegion ;
		/// <summary>
		/// 0 means a user without a social ID gets the bundled default icon instead of a download.
		/// </summary>
		public Int32 nImagePicked ;
		/// <summary>
		/// A social ID counts as linked only when it is longer than 5 characters. Shorter values,
		/// such as the "na" placeholder, are treated as absent.
		/// </summary>
		public string sFBID ;
		public string sTTID ;
		/// <summary>
		/// Raw value passed to Cal_Other_LastOnlineTime for display. For the local player it is
		/// increased by g_f_Time_After_GetRankList when a slot is refilled.
		/// </summary>
		public int nLastOnlineTime ;
		public int nCarID ;
		/// <summary>
		/// Ranking value for the selected type. SVItems_Set_Init shows it through Shorten_number.
		/// </summary>
		public int nValue ;
		public String sImgURL ;
		/// <summary>
		/// Used as a one-shot flag: the download sets 1, and Update_SVItems changes it to 2 after
		/// copying the texture into a visible slot, so each finished download is applied once.
		/// </summary>
		public int nLoadImageStage ;	// 0 nothing, 1 finished, 2display

		/// <summary>
		/// This class is not a MonoBehaviour, so the coroutine has to be started through a host's
		/// StartCoroutine, as Get_Data does. On a request error nothing is changed: tex_pic and
		/// nLoadImageStage keep their old values and the row keeps the image it already had. The
		/// 2x2 texture is only a container; LoadImageIntoTexture replaces its size and pixels with
		/// the decoded image.
		/// </summary>
		public IEnumerator IE_DownloadTexture() {
			WWW www = new WWW(sImgURL) ;
			yield return www ;
			if (string.IsNullOrEmpty(www.error)) {
				Texture2D TexTmp = new Texture2D(2, 2, TextureFormat.ARGB32, false) ;
				www.LoadImageIntoTexture(TexTmp) ;
				// texelSize.x is 1 divided by the width, so this passes for any texture that has a
				// width.
				if (TexTmp.texelSize.x > 0) {
					tex_pic = TexTmp ;
					nLoadImageStage = 1 ;
				}
			}
		}
	}

	/// <summary>
	/// Widgets of one visible row slot. Exactly six instances exist, and each one is moved and
	/// refilled with a different data row as the list scrolls.
	/// </summary>
	public class clsRANK_Items
	{
		public iGUILabel lbl_num ;
		public iGUILabel lbl_name ;
		public iGUILabel lbl_LastOnlineTime ;
		public iGUILabel lbl_value ;
		
		public iGUIImage img_bg ;
		public iGUIImage img_Pic ;
		public iGUIImage img_Region ;
		public iGUIImage img_SocialType ;
		public iGUIImage img_Car ;
		public iGUIButton btn_add ;
		
		/// <summary>
		/// Top and bottom of the slot in scroll-content coordinates, always nID * Ys and nID * Ys +
		/// Ys. Update_SVItems compares them with the scroll position to decide when the slot has
		/// left the viewport.
		/// </summary>
		public float 			fPos_Up ;
		public float			fPos_Down ;

		/// <summary>
		/// Index into g_lis_RankData that this slot currently shows. It starts at the slot index
		/// and only ever changes by 6.
		/// </summary>
		public int 				nID ;
		/// <summary>
		/// Cached result of XML_DB.Get_Friends_Status for the shown user. The switch also handles
		/// -2, and the click handler acts only on 0 and 2.
		/// </summary>
		public int				nRef0 ;	// 0 don't add 	; 1 on add ; 2 can remove; 3 on remove
	}

	
	/// <summary>
	/// The six row slots created in IGUI_ITEM_Binding. A list index identifies the widget slot,
	/// while each slot's nID identifies the data row it shows.
	/// </summary>
	public List<clsRANK_Items> g_lis_RANK_Items ;
	/// <summary>
	/// These four 30-entry arrays are filled and used only to disable every listed widget in
	/// IGUI_ITEM_Binding. They group the widgets by number ranges that do not match the row roles.
	/// </summary>
	public iGUILabel[] g_rank_iGUI_Num ;
	public iGUILabel[] g_rank_iGUI_Name ;
	public iGUILabel[] g_rank_iGUI_Value ;
	public iGUIImage[] g_rank_iGUImage ;
	
	/// <summary>
	/// Created by InitSize and cleared and refilled by each completed Get_Data, in the server's
	/// order. The list position plus one is the rank number shown.
	/// </summary>
	public List<clsRankData> g_lis_RankData ;
	/// <summary>
	/// Set by RankInputShow and read by Update_Rank_Input_UI. Besides the values in the existing
	/// note, 2 to 6, 15 and 25 are also handled there.
	/// </summary>
	public int g_n_Rank_Input_Type 	= -1 ;		// -1 : didn't assign ; 0 region ; 1 scenes
		
	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
		// Runs every frame. The check returns immediately while container20 is disabled.
		Check_ScrollView2_Move() ;
	}

	/// <summary>
	/// Lays out slots 0 to 5 at rows 0 to 5 with sample text, resets each nID to its slot index and
	/// subscribes the button click handler. Row height Ys is one fifth of the viewport height, so
	/// five rows fill the view and the sixth waits just below it. Example: a 500-unit-high view
	/// gives Ys = 100, so slot 3 spans y 300 to 400 and its button starts at 350.
	/// </summary>
	public void Arrange_RankItems() {
		Rect _r = g_igui_wd.scrollView2.getAbsoluteRectNonScaled() ;
		
		float Ys = _r.height / 5 ;
	

		// Resetting nID and the positions here undoes any recycling done by Update_SVItems. That
		// is why Get_Data calls this before SVItems_Set_Init.
		for (int i = 0 ; i < 6 ; i ++) {

			g_lis_RANK_Items[i].nID = i ;
			g_lis_RANK_Items[i].fPos_Up = i * Ys ;
			g_lis_RANK_Items[i].fPos_Down = i * Ys + Ys ;

			// Column x positions are fractions of the view width: number 0, picture 8%, flag and
			// social icon 22%, name and last-online 30%, value 50%, car 62%, button 75%.
			g_lis_RANK_Items[i].lbl_num.setPosition(new Vector2(0 + 0,i * Ys)) ;
			g_lis_RANK_Items[i].lbl_num.setScale(1) ;
			g_lis_RANK_Items[i].lbl_num.setWidth(_r.width / 5) ;
			g_lis_RANK_Items[i].lbl_num.setHeight(Ys) ;
			g_lis_RANK_Items[i].lbl_num.refreshRect() ;
			g_lis_RANK_Items[i].lbl_num.setDynamicFontSize(0.5f);
			g_lis_RANK_Items[i].lbl_num.label.text = (i + 1).ToString() ;
			g_lis_RANK_Items[i].lbl_num.setEnabled(true) ;

			// Picture and car images are one row high and square (Ys by Ys), then shown at scale
			// 0.7.
			g_lis_RANK_Items[i].img_Pic.setPosition(new Vector2(_r.width * 0.08f,i * Ys)) ;
			g_lis_RANK_Items[i].img_Pic.setScale(0.7f) ;
			g_lis_RANK_Items[i].img_Pic.setWidth(Ys) ;
			g_lis_RANK_Items[i].img_Pic.setHeight(Ys) ;
			g_lis_RANK_Items[i].img_Pic.refreshRect() ;
			g_lis_RANK_Items[i].img_Pic.setEnabled(true) ;

			g_lis_RANK_Items[i].img_Region.setPosition(new Vector2(_r.width * 0.22f,i * Ys)) ;
			g_lis_RANK_Items[i].img_Region.setScale(0.8f) ;
			// The region flag takes the top half of the 22% column, and the social icon sits below
			// it at i * Ys + Ys / 2.
			g_lis_RANK_Items[i].img_Region.setWidth(Ys / 2) ;
			g_lis_RANK_Items[i].img_Region.setHeight(Ys / 2) ;
			g_lis_RANK_Items[i].img_Region.refreshRect() ;
			g_lis_RANK_Items[i].img_Region.setEnabled(true) ;
			
			g_lis_RANK_Items[i].img_SocialType.setPosition(new Vector2(_r.width * 0.22f,i * Ys + Ys / 2)) ;
			g_lis_RANK_Items[i].img_SocialType.setScale(0.8f) ;
			g_lis_RANK_Items[i].img_SocialType.setWidth(Ys / 2) ;
			g_lis_RANK_Items[i].img_SocialType.setHeight(Ys / 2) ;
			g_lis_RANK_Items[i].img_SocialType.refreshRect() ;	
			g_lis_RANK_Items[i].img_SocialType.setEnabled(true) ;

			g_lis_RANK_Items[i].lbl_name.setPosition(new Vector2(_r.width * 0.30f,i * Ys)) ;
			g_lis_RANK_Items[i].lbl_name.setScale(1) ;
			// Name and last-online labels share a width of 5/14 of the view, about 36%. The name
			// takes the top 70% of the row and the last-online text the bottom 30%.
			g_lis_RANK_Items[i].lbl_name.setWidth(_r.width * 5 / 14) ;
			g_lis_RANK_Items[i].lbl_name.setHeight(Ys * 0.7f) ;
			g_lis_RANK_Items[i].lbl_name.refreshRect();
			g_lis_RANK_Items[i].lbl_name.setDynamicFontSize(0.45f) ;
			// Placeholder text. SVItems_Set_Init overwrites it for every slot that has data and
			// disables the other slots.
			g_lis_RANK_Items[i].lbl_name.label.text = "Testing Testing Testing Testing";
			g_lis_RANK_Items[i].lbl_name.setEnabled(true) ;
			g_lis_RANK_Items[i].lbl_name.style.alignment = TextAnchor.UpperLeft;

			g_lis_RANK_Items[i].lbl_LastOnlineTime.setPosition(new Vector2(_r.width * 0.30f,i * Ys + Ys * 0.7f)) ;
			g_lis_RANK_Items[i].lbl_LastOnlineTime.setScale(1) ;
			g_lis_RANK_Items[i].lbl_LastOnlineTime.setWidth(_r.width * 5 / 14) ;
			g_lis_RANK_Items[i].lbl_LastOnlineTime.setHeight(Ys * 0.3f) ;
			g_lis_RANK_Items[i].lbl_LastOnlineTime.refreshRect();
			g_lis_RANK_Items[i].lbl_LastOnlineTime.setDynamicFontSize(0.6f) ;
			g_lis_RANK_Items[i].lbl_LastOnlineTime.label.text = "Last online time: 36days";
			g_lis_RANK_Items[i].lbl_LastOnlineTime.setEnabled(true) ;	
			g_lis_RANK_Items[i].lbl_LastOnlineTime.style.alignment = TextAnchor.UpperLeft;
			
			g_lis_RANK_Items[i].img_Car.setPosition(new Vector2(_r.width * 0.62f,i * Ys)) ;
			g_lis_RANK_Items[i].img_Car.setScale(0.7f) ;
			g_lis_RANK_Items[i].img_Car.setWidth(Ys) ;
			g_lis_RANK_Items[i].img_Car.setHeight(Ys) ;
			g_lis_RANK_Items[i].img_Car.refreshRect() ;
			g_lis_RANK_Items[i].img_Car.setEnabled(true) ;

			g_lis_RANK_Items[i].img_bg.setPosition(new Vector2(0,i * Ys)) ;
			g_lis_RANK_Items[i].img_bg.setScale(1f) ;
			g_lis_RANK_Items[i].img_bg.setWidth(_r.width) ;
			g_lis_RANK_Items[i].img_bg.setHeight(Ys) ;
			g_lis_RANK_Items[i].img_bg.refreshRect() ;
			g_lis_RANK_Items[i].img_bg.setEnabled(true) ;
			// Background colour alternates by slot index. Slots only ever move by 6, which is
			// even, so a slot's data row keeps the same parity and the stripes still alternate
			// after recycling.
			if (i % 2 == 0) {
				g_lis_RANK_Items[i].img_bg.color = Color.gray ;
			}
			else {
				g_lis_RANK_Items[i].img_bg.color = Color.black ;
			}


			g_lis_RANK_Items[i].lbl_value.setPosition(new Vector2(_r.width * 0.50f,i * Ys)) ;
			g_lis_RANK_Items[i].lbl_value.setScale(1) ;
			// The value label spans 50% to 98% of the width and is right-aligned, so it ends just
			// short of the right edge, over the car image.
			g_lis_RANK_Items[i].lbl_value.setWidth(_r.width * 0.48f) ;
			g_lis_RANK_Items[i].lbl_value.setHeight(Ys * 0.5f) ;
			g_lis_RANK_Items[i].lbl_value.refreshRect();
			g_lis_RANK_Items[i].lbl_value.setDynamicFontSize(0.7f) ;
			g_lis_RANK_Items[i].lbl_value.label.text = "100,000,000";
			g_lis_RANK_Items[i].lbl_value.setEnabled(true) ;	
			g_lis_RANK_Items[i].lbl_value.style.alignment = TextAnchor.UpperRight;

			g_lis_RANK_Items[i].btn_add.setPosition(new Vector2(_r.width * 0.75f,i * Ys + Ys * 0.5f)) ;
			g_lis_RANK_Items[i].btn_add.setScale(1) ;
			g_lis_RANK_Items[i].btn_add.setWidth(_r.width * 0.25f) ;
			g_lis_RANK_Items[i].btn_add.setHeight(Ys * 0.5f) ;
			g_lis_RANK_Items[i].btn_add.refreshRect();
			// The starting caption and font size come from text-table key "word2", the same key
			// used later for status 0.
			g_lis_RANK_Items[i].btn_add.dynamicFontSize = g_igui_wd.g_xml_Text.Get_VAR_DFS("word2",0);
			g_lis_RANK_Items[i].btn_add.label.text = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("word2",0) ;
			g_lis_RANK_Items[i].btn_add.setEnabled(true) ;	
			g_lis_RANK_Items[i].btn_add.clickUpCallback += RankRow_Button_ClickUp ;
			g_lis_RANK_Items[i].btn_add.style.alignment = TextAnchor.MiddleCenter;
		}

		// Content is six rows tall, enough for the six slots. SVItems_Set_Init replaces this
		// height based on how many entries were received.
		g_igui_wd.scrollView2.setAreaWidth(0) ;
		g_igui_wd.scrollView2.setAreaHeight(Ys * 6) ;
	}

	/// <summary>
	/// Fills the slots from the first six data rows, assuming Arrange_RankItems has just reset each
	/// nID to its slot index. It re-enables every slot widget first, then disables the slots that
	/// have no data row.
	/// </summary>
	public void SVItems_Set_Init() {
		// Both the field and the scroll call are reset so the view really is at the top, matching
		// slots that now sit at rows 0 to 5.
		g_igui_wd.scrollView2.scrollPosition.y = 0 ;
		g_igui_wd.scrollView2.scrollToTop() ;
				
		Rect _r = g_igui_wd.scrollView2.getAbsoluteRectNonScaled() ;
		
		float Ys = _r.height / 5 ;
		
		for (int i = 0 ; i < 6 ; i ++) {

			g_lis_RANK_Items[i].lbl_num.setEnabled(true) ;
			g_lis_RANK_Items[i].lbl_name.setEnabled(true) ;
			g_lis_RANK_Items[i].lbl_LastOnlineTime.setEnabled(true) ;	
			g_lis_RANK_Items[i].lbl_value.setEnabled(true) ;	
			g_lis_RANK_Items[i].img_Pic.setEnabled(true) ;
			g_lis_RANK_Items[i].img_Region.setEnabled(true) ;
			g_lis_RANK_Items[i].img_SocialType.setEnabled(true) ;
			g_lis_RANK_Items[i].img_Car.setEnabled(true) ;
			g_lis_RANK_Items[i].btn_add.setEnabled(true) ;	
		}

		// With more than six entries the content is count * Ys tall; for example, 30 entries with
		// Ys 100 give 3000. Otherwise it is five rows tall, the same as the viewport.
		if (g_lis_RankData.Count > 6) {
			g_igui_wd.scrollView2.setAreaHeight(Ys * g_lis_RankData.Count) ;
		}
		else {
			g_igui_wd.scrollView2.setAreaHeight(Ys * 5) ;
		}
		for (int i = 0 ; i < g_lis_RankData.Count ; i ++) {
			
			// Only the first six data rows are written here. Later rows appear only when
			// Update_SVItems moves a slot onto them.
			if (i < 6) {
				g_lis_RANK_Items[i].lbl_num.setPosition(new Vector2(0 + 0,i * Ys)) ;
				g_lis_RANK_Items[i].lbl_num.label.text = (i + 1).ToString() ;

				g_lis_RANK_Items[i].img_Pic.setPosition(new Vector2(_r.width * 0.08f,i * Ys)) ;
				// Can still be null if the download has not finished. Update_SVItems fills it in
				// once nLoadImageStage reaches 1.
				g_lis_RANK_Items[i].img_Pic.image = g_lis_RankData[i].tex_pic ;

				g_lis_RANK_Items[i].img_Region.setPosition(new Vector2(_r.width * 0.22f,i * Ys)) ;
				// The flag is loaded from Resources under "flags/" plus the region string. A
				// region with no matching asset yields null, and the image shows nothing.
				g_lis_RANK_Items[i].img_Region.image = Resources.Load("flags/" + g_lis_RankData[i].sRegion ) as Texture ;

				g_lis_RANK_Items[i].img_SocialType.setPosition(new Vector2(_r.width * 0.22f,i * Ys + Ys / 2)) ;
				// The social icon is hidden when both IDs are shorter than 5 characters. When both
				// IDs are long, the second assignment wins and the "tticon" texture is shown.
				if (g_lis_RankData[i].sFBID.Length < 5 && g_lis_RankData[i].sTTID.Length < 5) {
					g_lis_RANK_Items[i].img_SocialType.setEnabled(false) ;
				}
				else {
					if (g_lis_RankData[i].sFBID.Length > 5) {
						g_lis_RANK_Items[i].img_SocialType.setEnabled(true) ;
						g_lis_RANK_Items[i].img_SocialType.image = Resources.Load ("default/fbicon") as Texture ;
					}
					if (g_lis_RankData[i].sTTID.Length > 5) {
						g_lis_RANK_Items[i].img_SocialType.setEnabled(true) ;
						g_lis_RANK_Items[i].img_SocialType.image = Resources.Load ("default/tticon") as Texture ;
					}
				}

				g_lis_RANK_Items[i].lbl_name.setPosition(new Vector2(_r.width * 0.30f,i * Ys)) ;
				g_lis_RANK_Items[i].lbl_name.label.text = g_lis_RankData[i].sDispName;

				g_lis_RANK_Items[i].lbl_LastOnlineTime.setPosition(new Vector2(_r.width * 0.30f,i * Ys + Ys * 0.7f)) ;
				g_lis_RANK_Items[i].lbl_LastOnlineTime.label.text = g_igui_wd.Cal_Other_LastOnlineTime(g_lis_RankData[i].nLastOnlineTime) ;

				g_lis_RANK_Items[i].img_Car.setPosition(new Vector2(_r.width * 0.62f,i * Ys)) ;
				// The car picture resource name is "car/rank_car" plus the car ID, for example
				// "car/rank_car12" for ID 12.
				g_lis_RANK_Items[i].img_Car.image = Resources.Load("car/rank_car" + g_lis_RankData[i].nCarID.ToString()) as Texture ;

				g_lis_RANK_Items[i].lbl_value.setPosition(new Vector2(_r.width * 0.50f,i * Ys)) ;
				g_lis_RANK_Items[i].lbl_value.label.text = Shorten_number(g_lis_RankData[i].nValue) ;
				g_lis_RANK_Items[i].lbl_value.setEnabled(true) ;	

				g_lis_RANK_Items[i].btn_add.setEnabled(true) ;	
				// The switch sets the caption, font size and label colour, and copies one of the
				// style's on* backgrounds into the normal, hover and active states. Each status
				// value thus has a fixed look. A value outside -2 to 3 keeps the previous caption
				// and backgrounds, with a white label.
				int rr = XML_DB.Get_Friends_Status(g_lis_RankData[i].sGID) ;
				g_lis_RANK_Items[i].nRef0 = rr ;
				g_lis_RANK_Items[i].btn_add.labelColor = Color.white ;
				switch (rr) {
				// Status -2: yellow "word11" caption. The click handler ignores this status.
				case -2 :
					g_lis_RANK_Items[i].btn_add.label.text = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("word11",0) ;
					g_lis_RANK_Items[i].btn_add.dynamicFontSize = g_igui_wd.g_xml_Text.Get_VAR_DFS("word11",0);
					g_lis_RANK_Items[i].btn_add.style.normal.background = g_lis_RANK_Items[i].btn_add.style.onActive.background ;
					g_lis_RANK_Items[i].btn_add.style.hover.background = g_lis_RANK_Items[i].btn_add.style.onActive.background ;
					g_lis_RANK_Items[i].btn_add.style.active.background = g_lis_RANK_Items[i].btn_add.style.onActive.background ;
					g_lis_RANK_Items[i].btn_add.labelColor = Color.yellow ;
					break ;
				// Status 0: the only status for which a click sends a friend request, using the
				// onNormal background.
				case 0 :
					g_lis_RANK_Items[i].btn_add.label.text = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("word2",0) ;
					g_lis_RANK_Items[i].btn_add.dynamicFontSize = g_igui_wd.g_xml_Text.Get_VAR_DFS("word2",0);
					g_lis_RANK_Items[i].btn_add.style.normal.background = g_lis_RANK_Items[i].btn_add.style.onNormal.background ;
					g_lis_RANK_Items[i].btn_add.style.hover.background = g_lis_RANK_Items[i].btn_add.style.onNormal.background ;
					g_lis_RANK_Items[i].btn_add.style.active.background = g_lis_RANK_Items[i].btn_add.style.onNormal.background ;
					break ;
				// Status 1: the request is pending. The click handler sets this status after
				// sending an add, and further clicks do nothing.
				case 1 :
					g_lis_RANK_Items[i].btn_add.label.text = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("word10",0) ;
					g_lis_RANK_Items[i].btn_add.dynamicFontSize = g_igui_wd.g_xml_Text.Get_VAR_DFS("word10",0);
					g_lis_RANK_Items[i].btn_add.style.normal.background = g_lis_RANK_Items[i].btn_add.style.onActive.background ;
					g_lis_RANK_Items[i].btn_add.style.hover.background = g_lis_RANK_Items[i].btn_add.style.onActive.background ;
					g_lis_RANK_Items[i].btn_add.style.active.background = g_lis_RANK_Items[i].btn_add.style.onActive.background ;
					break ;
				// Status 2: clicking ends the friendship, using the onHover background.
				case 2 :
					g_lis_RANK_Items[i].btn_add.label.text = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("word1",0) ;
					g_lis_RANK_Items[i].btn_add.dynamicFontSize = g_igui_wd.g_xml_Text.Get_VAR_DFS("word1",0);
					g_lis_RANK_Items[i].btn_add.style.normal.background = g_lis_RANK_Items[i].btn_add.style.onHover.background ;
					g_lis_RANK_Items[i].btn_add.style.hover.background = g_lis_RANK_Items[i].btn_add.style.onHover.background ;
					g_lis_RANK_Items[i].btn_add.style.active.background = g_lis_RANK_Items[i].btn_add.style.onHover.background ;
					break ;
				// Status 3: green "word5" caption, the same look the click handler gives after a
				// removal.
				case 3 :
					g_lis_RANK_Items[i].btn_add.label.text = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("word5",0) ;
					g_lis_RANK_Items[i].btn_add.dynamicFontSize = g_igui_wd.g_xml_Text.Get_VAR_DFS("word5",0);
					g_lis_RANK_Items[i].btn_add.style.normal.background = g_lis_RANK_Items[i].btn_add.style.onActive.background ;
					g_lis_RANK_Items[i].btn_add.style.hover.background = g_lis_RANK_Items[i].btn_add.style.onActive.background ;
					g_lis_RANK_Items[i].btn_add.style.active.background = g_lis_RANK_Items[i].btn_add.style.onActive.background ;
					g_lis_RANK_Items[i].btn_add.labelColor = Color.green ;
					break ;
				}
				g_lis_RANK_Items[i].btn_add.setPosition(new Vector2(_r.width * 0.75f,i * Ys + Ys * 0.5f)) ;
			}
		}

		// Hides slots with no data. For example, 4 entries disable slots 4 and 5, and an empty
		// list hides all six.
		for (int i = g_lis_RankData.Count ; i < 6 ; i ++) {
			
			g_lis_RANK_Items[i].lbl_num.setEnabled(false) ;
			g_lis_RANK_Items[i].lbl_name.setEnabled(false) ;
			g_lis_RANK_Items[i].lbl_LastOnlineTime.setEnabled(false) ;	
			g_lis_RANK_Items[i].lbl_value.setEnabled(false) ;	
			g_lis_RANK_Items[i].img_Pic.setEnabled(false) ;
			g_lis_RANK_Items[i].img_Region.setEnabled(false) ;
			g_lis_RANK_Items[i].img_SocialType.setEnabled(false) ;
			g_lis_RANK_Items[i].img_Car.setEnabled(false) ;
			g_lis_RANK_Items[i].btn_add.setEnabled(false) ;	
		}
	}



	/// <summary>
	/// Must be driven every frame from outside. It advances the post-fetch timer, applies finished
	/// avatar downloads and, when the scroll position changed, moves slots that have left the view.
	/// Every change writes -100 into g_igui_wd.g_f_Prev_ScrollY, so the next call runs the
	/// recycling pass again even if the scroll did not move.
	/// </summary>
	public void Update_SVItems() {
		// While container20 is hidden nothing runs, including the timer.
		if (g_igui_wd.container20.enabled == false) {
			return ;
		}

		g_f_Time_After_GetRankList += Time.deltaTime ;

		for (int i = 0 ; i < g_lis_RankData.Count ; i ++) {
			// Each download is consumed once: stage 1 becomes 2, and the forced scroll change
			// makes the recycling pass run this frame.
			if (g_lis_RankData[i].nLoadImageStage == 1) {
				g_lis_RankData[i].nLoadImageStage = 2 ;
				g_igui_wd.g_f_Prev_ScrollY = -100 ;
				// The texture is copied only into a slot currently showing that row. Otherwise it
				// stays in tex_pic until a slot moves onto the row and reads it.
				for (int j = 0 ; j < g_lis_RANK_Items.Count ; j ++) {
					if (g_lis_RANK_Items[j].nID == i) {
						g_lis_RANK_Items[j].img_Pic.image = g_lis_RankData[i].tex_pic ;
					}
				}
			}
		}

		// Recycling is skipped when the scroll position equals the remembered one.
		if (g_igui_wd.scrollView2.scrollPosition.y != g_igui_wd.g_f_Prev_ScrollY) {
			g_igui_wd.g_f_Prev_ScrollY = g_igui_wd.scrollView2.scrollPosition.y ;
		}
		else {
			return ;
		}



		int nID = 0 ;

		Rect _r = g_igui_wd.scrollView2.getAbsoluteRectNonScaled() ;
		
		float Ys = _r.height / 5 ;
		Boolean b_Need_Set = false ;


		// A slot whose bottom is above the scroll position moves 6 rows down, and a slot whose top
		// is at or below the viewport bottom moves 6 rows up. Example with Ys 100 and a 500-unit
		// view scrolled to 250: slot 0 (bottom 100) becomes row 6 at y 600 to 700. Each slot moves
		// at most one step per call. A fast scroll catches up over the following frames because
		// every move forces another pass.
		for (int i = 0; i < g_lis_RANK_Items.Count; i ++) {

		
			b_Need_Set = false ;
			nID = 0 ;
			if (g_lis_RANK_Items[i].fPos_Down < g_igui_wd.scrollView2.scrollPosition.y) {				// move down
				// A slot moves down only if a data row exists 6 further on. Near the end of the
				// list, slots stay where they are rather than point past the data.
				if (g_lis_RANK_Items[i].nID + 6 < g_lis_RankData.Count) {
					g_lis_RANK_Items[i].nID += 6 ;
					nID = g_lis_RANK_Items[i].nID ;
					b_Need_Set = true ;
				}
			}
			// The upward check is skipped while the scroll position is negative, and it needs a
			// row at least 6 rows earlier.
			if (g_igui_wd.scrollView2.scrollPosition.y >= 0 ) {
				if ((g_lis_RANK_Items[i].fPos_Up >= (g_igui_wd.scrollView2.scrollPosition.y + _r.height)) && g_lis_RANK_Items[i].nID - 6 >= 0) {				// move up
					g_lis_RANK_Items[i].nID -= 6 ;
					nID = g_lis_RANK_Items[i].nID ;
					b_Need_Set = true ;
				}
			}

			if (b_Need_Set) {
				g_igui_wd.g_f_Prev_ScrollY = -100 ;
				// The slot bounds are recomputed from the new row so the next pass compares
				// against the slot's new place.
				g_lis_RANK_Items[i].fPos_Up 	= nID * Ys ;
				g_lis_RANK_Items[i].fPos_Down 	= nID * Ys + Ys ;

				g_lis_RANK_Items[i].lbl_num.setPosition(new Vector2(0,nID * Ys)) ;
				g_lis_RANK_Items[i].lbl_num.label.text = (nID + 1).ToString() ;
				

				g_lis_RANK_Items[i].img_Pic.setPosition(new Vector2(_r.width * 0.08f,nID * Ys)) ;
				g_lis_RANK_Items[i].img_Pic.image = g_lis_RankData[nID].tex_pic ;

				g_lis_RANK_Items[i].img_Region.setPosition(new Vector2(_r.width * 0.22f,nID * Ys)) ;
				g_lis_RANK_Items[i].img_Region.image = Resources.Load("flags/" + g_lis_RankData[nID].sRegion ) as Texture ;

				g_lis_RANK_Items[i].img_SocialType.setPosition(new Vector2(_r.width * 0.22f,nID * Ys + Ys / 2)) ;
				if (g_lis_RankData[nID].sFBID.Length < 5 && g_lis_RankData[nID].sTTID.Length < 5) {
					g_lis_RANK_Items[i].img_SocialType.setEnabled(false) ;
				}
				else {
					if (g_lis_RankData[nID].sFBID.Length > 5) {
						g_lis_RANK_Items[i].img_SocialType.setEnabled(true) ;
						g_lis_RANK_Items[i].img_SocialType.image = Resources.Load ("default/fbicon") as Texture ;
					}
					if (g_lis_RankData[nID].sTTID.Length > 5) {
						g_lis_RANK_Items[i].img_SocialType.setEnabled(true) ;
						g_lis_RANK_Items[i].img_SocialType.image = Resources.Load ("default/tticon") as Texture ;
					}
				}
				
				g_lis_RANK_Items[i].lbl_name.setPosition(new Vector2(_r.width * 0.30f,nID * Ys)) ;
				g_lis_RANK_Items[i].lbl_name.label.text = g_lis_RankData[nID].sDispName;
				
				g_lis_RANK_Items[i].lbl_LastOnlineTime.setPosition(new Vector2(_r.width * 0.30f,nID * Ys + Ys * 0.7f)) ;

				int nTime_ToAdd = 0 ;
				
				// Only the local player's row, whose sGID matches XML_DB.g_sRec_GID, gets the
				// elapsed seconds added, truncated to a whole number; for example, 12.7 s adds 12.
				if (g_lis_RankData[nID].sGID == XML_DB.g_sRec_GID) {
					nTime_ToAdd = (int) g_f_Time_After_GetRankList ;
				}
				g_lis_RANK_Items[i].lbl_LastOnlineTime.label.text = g_igui_wd.Cal_Other_LastOnlineTime(g_lis_RankData[nID].nLastOnlineTime + nTime_ToAdd) ;
				
				g_lis_RANK_Items[i].img_Car.setPosition(new Vector2(_r.width * 0.62f,nID * Ys)) ;
				g_lis_RANK_Items[i].img_Car.image = Resources.Load("car/rank_car" + g_lis_RankData[nID].nCarID.ToString()) as Texture ;
				
				g_lis_RANK_Items[i].img_bg.setPosition(new Vector2(0,nID * Ys)) ;
				if (i % 2 == 0) {
					g_lis_RANK_Items[i].img_bg.color = Color.gray ;
				}
				else {
					g_lis_RANK_Items[i].img_bg.color = Color.black ;
				}
				
				g_lis_RANK_Items[i].lbl_value.setPosition(new Vector2(_r.width * 0.50f,nID * Ys)) ;
				g_lis_RANK_Items[i].lbl_value.label.text = g_lis_RankData[nID].nValue.ToString() ;
				g_lis_RANK_Items[i].lbl_value.setEnabled(true) ;	
				
				g_lis_RANK_Items[i].btn_add.setEnabled(true) ;	
				// Same status-to-appearance mapping as in SVItems_Set_Init, so a slot moved onto a
				// row looks as it would have if it had been filled at the start.
				int rr = XML_DB.Get_Friends_Status(g_lis_RankData[nID].sGID) ;
				g_lis_RANK_Items[i].nRef0 = rr ;
				g_lis_RANK_Items[i].btn_add.labelColor = Color.white ;
				switch (rr) {
				case -2 :
					g_lis_RANK_Items[i].btn_add.label.text = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("word11",0) ;
					g_lis_RANK_Items[i].btn_add.dynamicFontSize = g_igui_wd.g_xml_Text.Get_VAR_DFS("word11",0);
					g_lis_RANK_Items[i].btn_add.style.normal.background = g_lis_RANK_Items[i].btn_add.style.onActive.background ;
					g_lis_RANK_Items[i].btn_add.style.hover.background = g_lis_RANK_Items[i].btn_add.style.onActive.background ;
					g_lis_RANK_Items[i].btn_add.style.active.background = g_lis_RANK_Items[i].btn_add.style.onActive.background ;
					g_lis_RANK_Items[i].btn_add.labelColor = Color.yellow ;
					break ;
				case 0 :
					g_lis_RANK_Items[i].btn_add.label.text = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("word2",0) ;
					g_lis_RANK_Items[i].btn_add.dynamicFontSize = g_igui_wd.g_xml_Text.Get_VAR_DFS("word2",0);
					g_lis_RANK_Items[i].btn_add.style.normal.background = g_lis_RANK_Items[i].btn_add.style.onNormal.background ;
					g_lis_RANK_Items[i].btn_add.style.hover.background = g_lis_RANK_Items[i].btn_add.style.onNormal.background ;
					g_lis_RANK_Items[i].btn_add.style.active.background = g_lis_RANK_Items[i].btn_add.style.onNormal.background ;
					break ;
				case 1 :
					g_lis_RANK_Items[i].btn_add.label.text = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("word10",0) ;
					g_lis_RANK_Items[i].btn_add.dynamicFontSize = g_igui_wd.g_xml_Text.Get_VAR_DFS("word10",0);
					g_lis_RANK_Items[i].btn_add.style.normal.background = g_lis_RANK_Items[i].btn_add.style.onActive.background ;
					g_lis_RANK_Items[i].btn_add.style.hover.background = g_lis_RANK_Items[i].btn_add.style.onActive.background ;
					g_lis_RANK_Items[i].btn_add.style.active.background = g_lis_RANK_Items[i].btn_add.style.onActive.background ;
					break ;
				case 2 :
					g_lis_RANK_Items[i].btn_add.label.text = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("word1",0) ;
					g_lis_RANK_Items[i].btn_add.dynamicFontSize = g_igui_wd.g_xml_Text.Get_VAR_DFS("word1",0);
					g_lis_RANK_Items[i].btn_add.style.normal.background = g_lis_RANK_Items[i].btn_add.style.onHover.background ;
					g_lis_RANK_Items[i].btn_add.style.hover.background = g_lis_RANK_Items[i].btn_add.style.onHover.background ;
					g_lis_RANK_Items[i].btn_add.style.active.background = g_lis_RANK_Items[i].btn_add.style.onHover.background ;
					break ;
				case 3 :
					g_lis_RANK_Items[i].btn_add.label.text = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("word5",0) ;
					g_lis_RANK_Items[i].btn_add.dynamicFontSize = g_igui_wd.g_xml_Text.Get_VAR_DFS("word5",0);
					g_lis_RANK_Items[i].btn_add.style.normal.background = g_lis_RANK_Items[i].btn_add.style.onActive.background ;
					g_lis_RANK_Items[i].btn_add.style.hover.background = g_lis_RANK_Items[i].btn_add.style.onActive.background ;
					g_lis_RANK_Items[i].btn_add.style.active.background = g_lis_RANK_Items[i].btn_add.style.onActive.background ;
					g_lis_RANK_Items[i].btn_add.labelColor = Color.green ;
					break ;
				}
				g_lis_RANK_Items[i].btn_add.setPosition(new Vector2(_r.width * 0.75f,nID * Ys + Ys * 0.5f)) ;
			}
		}
	}

	/// <summary>
	/// Replaces the data list with an empty one. Get_Data and SVItems_Set_Init dereference it, so
	/// this must run before either.
	/// </summary>
	public void InitSize() {
		g_lis_RankData = new List<clsRankData>() ;
	}

	/// <summary>
	/// Base64-encodes the two query parts and computes a lowercase SHA-256 hex value over their raw
	/// concatenation plus the configured value at index 8. It posts these with sReqH to the URL at
	/// index 104. Field names, URL and the reply marker all come from XML_DB.g_lis_BaseValue_S by
	/// index. The data list is cleared whatever the reply, and the rows are always rebuilt
	/// afterwards, so a reply without the marker leaves an empty list with all six slots hidden.
	/// </summary>
	public IEnumerator Get_Data(String sAfterW, String sSelW,String sReqH) {
		string sN0 = XML_DB.Convert_String2base64(sAfterW) ;
		string sN1 = XML_DB.Convert_String2base64(sSelW) ;
		
		String hash = (XML_DB.Sha256Sum(sAfterW + sSelW + (string) XML_DB.g_lis_BaseValue_S[8].sValue)).ToLower() ;
		
		WWWForm form = new WWWForm();
		form.AddField((string) XML_DB.g_lis_BaseValue_S[148].sValue, sN0);
		form.AddField((string) XML_DB.g_lis_BaseValue_S[174].sValue, sN1);
		form.AddField((string) XML_DB.g_lis_BaseValue_S[171].sValue, sReqH);
		form.AddField((string) XML_DB.g_lis_BaseValue_S[153].sValue, hash);
		
		WWW www = new WWW((string) XML_DB.g_lis_BaseValue_S[104].sValue, form);
		
		yield return www;	
		print(www.text) ;
		// The list is cleared before the marker check, so results from the previous request never
		// mix with the new ones.
		g_lis_RankData.Clear() ;
		if (www.text.Contains((string) XML_DB.g_lis_BaseValue_S[273].sValue)) {
			XMLInStream inStream = new XMLInStream(www.text);
			
			// Each matching entry element becomes one clsRankData appended in reply order. Fields
			// P0 to P8 are read as text and P9 directly as Int32. P2, P4, P5 and P7 go through
			// int.Parse, which throws FormatException on non-numeric text.
			inStream.List((string) XML_DB.g_lis_BaseValue_S[259].sValue, (XMLInStream entryStream) => {
				String nDisplayName, str_GID, sModPic, sFB, nLastOnlineTime, nCarID, sRegion, nValue, sTTID ;
				Int32 unnn ;
				entryStream.Content("P0", out nDisplayName)
				.Content("P1", out str_GID)
				.Content("P2", out sModPic)
				.Content("P3", out sFB)
				.Content("P4", out nLastOnlineTime)
				.Content("P5", out nCarID)
				.Content("P6", out sRegion)
				.Content("P7", out nValue)
				.Content("P8", out sTTID)
				.Content("P9", out unnn) ;

				clsRankData sss = new clsRankData();
				sss.sDispName = nDisplayName ;
				sss.sGID = str_GID ;
				sss.nImagePicked = int.Parse(sModPic);		// 0 default ; 1+ other
				sss.sFBID = sFB ;
				sss.nLastOnlineTime = int.Parse(nLastOnlineTime) ;
				sss.nCarID = int.Parse(nCarID) ;
				sss.sRegion = sRegion ;
				sss.nValue = int.Parse(nValue) ;
				sss.sTTID = sTTID ;
				sss.nMod = unnn ;

				g_lis_RankData.Add(sss) ;
			}) ;

			// The timer restarts only when a reply with the marker was parsed.
			g_f_Time_After_GetRankList = 0 ;
			// Picks the picture source for each entry. With no social ID, the bundled icon is used
			// when nImagePicked is 0; otherwise the server file is GID plus "s.png", or GID plus
			// "P" plus nMod plus "s.png" when nMod is nonzero, for example "abcP2s.png". A long
			// Facebook ID wins over a Twitter ID. Either ID uses that service's public picture URL
			// unless XML_DB.g_n_LoadPicFromServer is nonzero, in which case the server file is
			// used.
			for (int i = 0 ; i < g_lis_RankData.Count ; i ++) {
				if (g_lis_RankData[i].sFBID.Length < 5 && g_lis_RankData[i].sTTID.Length < 5)	{
					if (g_lis_RankData[i].nImagePicked == 0) {
						g_lis_RankData[i].tex_pic = Resources.Load("default/user_icon") as Texture2D ;
					}
					else {
						if (g_lis_RankData[i].nMod == 0) {
							g_lis_RankData[i].sImgURL = (string) XML_DB.g_lis_BaseValue_S[119].sValue + g_lis_RankData[i].sGID + "s.png" ;
						}
						else {
							g_lis_RankData[i].sImgURL = (string) XML_DB.g_lis_BaseValue_S[119].sValue + g_lis_RankData[i].sGID + "P" + g_lis_RankData[i].nMod.ToString() + "s.png" ;
						}
						// Downloads run concurrently on this component. Nothing waits for them
						// here: Update_SVItems picks up each result through nLoadImageStage.
						StartCoroutine(g_lis_RankData[i].IE_DownloadTexture());
					}
				}
				else if (g_lis_RankData[i].sFBID.Length > 5) {
					if (XML_DB.g_n_LoadPicFromServer == 0) {
						g_lis_RankData[i].sImgURL = "http://graph.facebook.com/" + g_lis_RankData[i].sFBID + "/picture?width=100&height=100" ;
					}
					else {
						g_lis_RankData[i].sImgURL = (string) XML_DB.g_lis_BaseValue_S[119].sValue + g_lis_RankData[i].sGID + "s.png" ;
					}
					StartCoroutine(g_lis_RankData[i].IE_DownloadTexture());
				}
				else if (g_lis_RankData[i].sTTID.Length > 5) {
					if (XML_DB.g_n_LoadPicFromServer == 0) {
						g_lis_RankData[i].sImgURL = "https://twitter.com/" + g_lis_RankData[i].sDispName + "/profile_image?size=bigger" ;
					}
					else {
						g_lis_RankData[i].sImgURL = (string) XML_DB.g_lis_BaseValue_S[119].sValue + g_lis_RankData[i].sGID + "s.png" ;
					}
					StartCoroutine(g_lis_RankData[i].IE_DownloadTexture());
				}
			}
		}

		// Re-enables the ranking filter controls that Update_Rank_Sel_Type_Image_data made passive
		// before starting the request.
		g_igui_wd.dropDownList1.passive = false ;
		g_igui_wd.button47.passive = false ;		// region
		g_igui_wd.button48.passive = false ;		// nation
		g_igui_wd.button49.passive = false ;		// world
		
		// Layout must come first, because it resets each slot's nID and position, which
		// SVItems_Set_Init relies on.
		Arrange_RankItems() ;
		SVItems_Set_Init () ;
		g_igui_wd.scrollView2.setEnabled(true) ;
	}

	/// <summary>
	/// Locks the filter controls, builds a query prefix from XML_DB.g_n_RankSelRange (1 region, 2
	/// friends, anything else none) and appends the fragment for the selected type. It then starts
	/// Get_Data and shows the player's own value for that type on label76. The method returns
	/// before any reply arrives, so the list is rebuilt later, when Get_Data finishes.
	/// </summary>
	public void Update_Rank_Sel_Type_Image_data() {
		g_igui_wd.dropDownList1.passive = true ;
		g_igui_wd.button47.passive = true ;		// region
		g_igui_wd.button48.passive = true ;		// nation
		g_igui_wd.button49.passive = true ;		// world
		
		g_igui_wd.image233.setEnabled(true) ;
		g_igui_wd.label17.label.text = g_igui_wd.g_str_LB_T_17_0 ;
		g_igui_wd.scrollView2.setVerticalScrollPosition(0) ;
		String rr0 = string.Empty ;
		// Despite the name, the limit is 30. It is appended as text to the end of every query, so
		// each query ends in "30".
		Int32 iTop10 = 30;
		rr0 = string.Empty ;
		if (XML_DB.g_n_RankSelRange == 1) {
			// The region filter wraps XML_DB.g_str_region between two configured fragments.
			rr0 += (string) XML_DB.g_lis_BaseValue_S[200].sValue +  XML_DB.g_str_region + (string) XML_DB.g_lis_BaseValue_S[201].sValue ;
		}
		else if (XML_DB.g_n_RankSelRange == 2) {
			rr0 += XML_DB.Get_Friends_SQL() ;
		}
		
		switch (XML_DB.g_nRec_rank_sel_type) {
		// Type 0 and any value without a case start no request. The controls made passive above
		// then stay passive, because only Get_Data re-enables them.
		case 0 :	// none
			break ;
		// Total score
		case 1 :		
			// Each case appends its own query fragment and passes its own second parameter. All
			// cases share the request value at index 202.
			rr0 += (string) XML_DB.g_lis_BaseValue_S[203].sValue + iTop10 ;
			print(rr0) ;
			StartCoroutine(Get_Data(rr0 ,(string) XML_DB.g_lis_BaseValue_S[204].sValue, (string) XML_DB.g_lis_BaseValue_S[202].sValue)) ;
			Debug.Log("show total score");
			g_igui_wd.label76.label.text = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("word11",0) + ": " + XML_DB.g_nRec_Acc_Score ;
			break ;
		
		case 2 :		// today score
			// Daily types place XML_DB.g_str_TodayTime between two fragments before the limit, so
			// they cover only the current day.
			rr0 += (string) XML_DB.g_lis_BaseValue_S[205].sValue + XML_DB.g_str_TodayTime + (string) XML_DB.g_lis_BaseValue_S[206].sValue + iTop10 ;
			StartCoroutine(Get_Data(rr0 ,(string) XML_DB.g_lis_BaseValue_S[207].sValue, (string) XML_DB.g_lis_BaseValue_S[202].sValue)) ;
			g_igui_wd.label76.label.text = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("word11",0) + ": " + XML_DB.g_nRec_Daily_Score ;
			break ;
		
		case 3 :		// unlock scenes
			rr0 += (string) XML_DB.g_lis_BaseValue_S[208].sValue + iTop10 ;
			StartCoroutine(Get_Data(rr0 ,(string) XML_DB.g_lis_BaseValue_S[209].sValue, (string) XML_DB.g_lis_BaseValue_S[202].sValue)) ;
			g_igui_wd.label76.label.text = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("word11",0) + ": " + XML_DB.Get_unlock_scenes();
			break ;
		
		case 4 :		// unlock cars
			rr0 += (string) XML_DB.g_lis_BaseValue_S[210].sValue + iTop10 ;
			StartCoroutine(Get_Data(rr0 ,(string) XML_DB.g_lis_BaseValue_S[211].sValue, (string) XML_DB.g_lis_BaseValue_S[202].sValue)) ;
			g_igui_wd.label76.label.text = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("word11",0) + ": " + XML_DB.Get_unlock_cars() ;
			break ;
			
		case 5 :		// earn coins
			rr0 += (string) XML_DB.g_lis_BaseValue_S[212].sValue + iTop10 ;
			StartCoroutine(Get_Data(rr0 ,(string) XML_DB.g_lis_BaseValue_S[213].sValue, (string) XML_DB.g_lis_BaseValue_S[202].sValue)) ;
			g_igui_wd.label76.label.text = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("word11",0) + ": " + XML_DB.g_nRec_Acc_MoneyAdd ;
			break ;
		
		case 6 :		// min adv stage
			rr0 += (string) XML_DB.g_lis_BaseValue_S[214].sValue + iTop10 ;
			StartCoroutine(Get_Data(rr0 ,(string) XML_DB.g_lis_BaseValue_S[215].sValue, (string) XML_DB.g_lis_BaseValue_S[202].sValue)) ;
			g_igui_wd.label76.label.text = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("word11",0) + ": " + XML_DB.g_nRec_AdvClick ;
			break ;
			
		case 7 :		// min social stage
			rr0 += (string) XML_DB.g_lis_BaseValue_S[216].sValue + iTop10 ;
			StartCoroutine(Get_Data(rr0 ,(string) XML_DB.g_lis_BaseValue_S[217].sValue, (string) XML_DB.g_lis_BaseValue_S[202].sValue)) ;
			g_igui_wd.label76.label.text = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("word11",0) + ": " + XML_DB.g_nRec_FBShare ;
			break ;
			
		case 8 :		// total score today
			rr0 += (string) XML_DB.g_lis_BaseValue_S[218].sValue + XML_DB.g_str_TodayTime + (string) XML_DB.g_lis_BaseValue_S[219].sValue + iTop10 ;
			StartCoroutine(Get_Data(rr0 ,(string) XML_DB.g_lis_BaseValue_S[220].sValue, (string) XML_DB.g_lis_BaseValue_S[202].sValue)) ;
			g_igui_wd.label76.label.text = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("word11",0) + ": " + XML_DB.g_nRec_Daily_AddCoin ;
			break ;
		
		case 9 :		// max adv stage today
			rr0 += (string) XML_DB.g_lis_BaseValue_S[221].sValue + XML_DB.g_str_TodayTime + (string) XML_DB.g_lis_BaseValue_S[222].sValue + iTop10 ;
			StartCoroutine(Get_Data(rr0 ,(string) XML_DB.g_lis_BaseValue_S[223].sValue, (string) XML_DB.g_lis_BaseValue_S[202].sValue)) ;
			g_igui_wd.label76.label.text = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("word11",0) + ": " + XML_DB.g_nRec_Daily_AdvClick ;
			break ;
			
		case 10 :		// max social stage today
			rr0 += (string) XML_DB.g_lis_BaseValue_S[224].sValue + XML_DB.g_str_TodayTime + (string) XML_DB.g_lis_BaseValue_S[225].sValue + iTop10 ;
			StartCoroutine(Get_Data(rr0 ,(string) XML_DB.g_lis_BaseValue_S[226].sValue, (string) XML_DB.g_lis_BaseValue_S[202].sValue)) ;
			g_igui_wd.label76.label.text = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("word11",0) + ": " + XML_DB.g_nRec_Daily_FBShare ;
			break ;
			
		case 11 :		// unlock cars today
			rr0 += (string) XML_DB.g_lis_BaseValue_S[227].sValue + XML_DB.g_str_TodayTime + (string) XML_DB.g_lis_BaseValue_S[228].sValue + iTop10 ;
			StartCoroutine(Get_Data(rr0 ,(string) XML_DB.g_lis_BaseValue_S[229].sValue, (string) XML_DB.g_lis_BaseValue_S[202].sValue)) ;
			g_igui_wd.label76.label.text = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("word11",0) + ": " + XML_DB.g_nRec_Daily_Cars ;
			break ;
			
		case 12 :		// unlock scenes today
			rr0 += (string) XML_DB.g_lis_BaseValue_S[230].sValue + XML_DB.g_str_TodayTime + (string) XML_DB.g_lis_BaseValue_S[231].sValue + iTop10 ;
			StartCoroutine(Get_Data(rr0 ,(string) XML_DB.g_lis_BaseValue_S[232].sValue, (string) XML_DB.g_lis_BaseValue_S[202].sValue)) ;
			g_igui_wd.label76.label.text = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("word11",0) + ": " + XML_DB.g_nRec_Daily_Scene ;
			break ;
			
		case 13 :		// daily free coins
			rr0 += (string) XML_DB.g_lis_BaseValue_S[233].sValue + XML_DB.g_str_TodayTime + (string) XML_DB.g_lis_BaseValue_S[234].sValue + iTop10 ;
			StartCoroutine(Get_Data(rr0 ,(string) XML_DB.g_lis_BaseValue_S[235].sValue, (string) XML_DB.g_lis_BaseValue_S[202].sValue)) ;
			g_igui_wd.label76.label.text = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("word11",0) + ": " + XML_DB.g_nRec_GIFT_Daily ;
			break ;
			
		case 14 :		// total sendGiftsCnt
			rr0 += (string) XML_DB.g_lis_BaseValue_S[236].sValue + iTop10 ;
			StartCoroutine(Get_Data(rr0 ,(string) XML_DB.g_lis_BaseValue_S[237].sValue, (string) XML_DB.g_lis_BaseValue_S[202].sValue)) ;
			g_igui_wd.label76.label.text = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("word11",0) + ": " + XML_DB.g_nRec_GIFT_Total ;
			break ;
			
		case 15 :		// last game score today
			rr0 += (string) XML_DB.g_lis_BaseValue_S[238].sValue + XML_DB.g_str_TodayTime + (string) XML_DB.g_lis_BaseValue_S[250].sValue + iTop10 ;
			StartCoroutine(Get_Data(rr0 ,(string) XML_DB.g_lis_BaseValue_S[251].sValue, (string) XML_DB.g_lis_BaseValue_S[202].sValue)) ;
			g_igui_wd.label76.label.text = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("word11",0) + ": " + XML_DB.g_nRec_Acc_Score_Multi ;
			break ;
		
		case 16 :		// last game score
			rr0 += (string) XML_DB.g_lis_BaseValue_S[252].sValue + iTop10 ;
			StartCoroutine(Get_Data(rr0 ,(string) XML_DB.g_lis_BaseValue_S[253].sValue, (string) XML_DB.g_lis_BaseValue_S[202].sValue)) ;
			g_igui_wd.label76.label.text = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("word11",0) + ": " + XML_DB.g_nRec_Daily_Score_Multi ;
			break ;

			
		case 17 :		// total score online today
			rr0 += (string) XML_DB.g_lis_BaseValue_S[254].sValue + XML_DB.g_str_TodayTime + (string) XML_DB.g_lis_BaseValue_S[255].sValue + iTop10 ;
			StartCoroutine(Get_Data(rr0 ,(string) XML_DB.g_lis_BaseValue_S[256].sValue, (string) XML_DB.g_lis_BaseValue_S[202].sValue)) ;
			g_igui_wd.label76.label.text = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("word11",0) + ": " + XML_DB.g_nRec_Acc_Score_Online ;
			break ;
		
		case 18 :		// last game score online
			rr0 += (string) XML_DB.g_lis_BaseValue_S[257].sValue + iTop10 ;
			StartCoroutine(Get_Data(rr0 ,(string) XML_DB.g_lis_BaseValue_S[258].sValue, (string) XML_DB.g_lis_BaseValue_S[202].sValue)) ;
			g_igui_wd.label76.label.text = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("word11",0) + ": " + XML_DB.g_nRec_Acc_Score_Online ;
			break ;
		
		}

		// Saves right after starting the request, not after the reply, so the chosen type is
		// stored even if the fetch fails.
		XML_DB.Q_DataSave() ;
	}

	// 檢查 滑動ScrollView 是否有超過單位量。
	private void Check_ScrollView2_Move() {
		// Separates a drag from a tap. With a finger down, moving more than 10 units from the
		// saved position sets the block flag and rebases the position. With no fingers, both are
		// reset every frame. Example: saved 0, scroll 15 with a finger down gives a blocked flag
		// and a saved 15; lifting the finger clears the block.
		if (!g_igui_wd.container20.enabled) {
			return ;
		}

		if (Mathf.Abs(g_igui_wd.scrollView2.scrollPosition.y - g_f_Prev_ScrollView2_Y) > 10) {			// 如果出現滑動則 preY 指定為新量，如果出現滑動，那預設不可按圖
			if (Input.touches.Length > 0) {
				g_f_Prev_ScrollView2_Y = g_igui_wd.scrollView2.scrollPosition.y ;
				g_b_SV2_NotAllow_Press = true ;
			}
		}

		if (Input.touches.Length == 0) {					// 如果沒出現滑動，就恢復成原來的值
			g_f_Prev_ScrollView2_Y = g_igui_wd.scrollView2.scrollPosition.y;
			g_b_SV2_NotAllow_Press = false ;
		}
	}

	/// <summary>
	/// Finds the slot whose button sent the click by comparing variableName, then acts on its
	/// cached status. Status 0 sends a friend request and marks the slot 1; status 2 ends the
	/// friendship and marks it 3. Other statuses, or a click during a drag, do nothing. The button
	/// changes at once without waiting for the server, and the cached status lasts until a refill
	/// calls Get_Friends_Status again.
	/// </summary>
	public void RankRow_Button_ClickUp(iGUIElement caller) {
		if (g_b_SV2_NotAllow_Press) {
			return ;
		}

		for (int i = 0 ; i < g_lis_RANK_Items.Count ; i ++) {
			if (g_lis_RANK_Items[i].btn_add.variableName == caller.variableName) {
				int nID ;
				if (g_lis_RANK_Items[i].nRef0 == 0) {					// add friend
					print("add friend") ;
					nID = g_lis_RANK_Items[i].nID ;
					// Guards against a slot index that lies outside the current data list.
					if (nID >= 0 && nID < g_lis_RankData.Count) {
						// Missing or short social IDs are sent as "na" in the packed string.
						string sTmpFB = "na" ;
						if (g_lis_RankData[nID].sFBID.Length > 5) {	
							sTmpFB = g_lis_RankData[nID].sFBID ;
						}
						string sTmpTT = "na" ;
						if (g_lis_RankData[nID].sTTID.Length > 5) {	
							sTmpTT = g_lis_RankData[nID].sTTID ;
						}

						// Packs image flag, GID, both social IDs and nMod joined by underscores.
						// For example, 1, "abc", no IDs and nMod 0 give "1_abc_na_na_0".
						String rrrrr = g_lis_RankData[nID].nImagePicked + "_" + (g_lis_RankData[nID].sGID) + "_" + sTmpFB + "_" + sTmpTT + "_"+ g_lis_RankData[nID].nMod;
						
						StartCoroutine(g_igui_wd.g_wd_Core.Post_Friends_Start(g_lis_RankData[nID].sGID, g_lis_RankData[nID].sDispName, rrrrr, g_lis_RankData[nID].sRegion )); 

						// Marking the slot 1 makes further clicks on it do nothing until the next
						// refill.
						g_lis_RANK_Items[i].nRef0 = 1 ;
						g_lis_RANK_Items[i].btn_add.label.text = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("word10",0) ;
						g_lis_RANK_Items[i].btn_add.labelColor = Color.white ;
						g_lis_RANK_Items[i].btn_add.style.normal.background = g_lis_RANK_Items[i].btn_add.style.onActive.background ;
						g_lis_RANK_Items[i].btn_add.style.hover.background = g_lis_RANK_Items[i].btn_add.style.onActive.background ;
					}
				}
				else if (g_lis_RANK_Items[i].nRef0 == 2) {			// remove friend
					nID = g_lis_RANK_Items[i].nID ;
					if (nID >= 0 && nID < g_lis_RankData.Count) {
						// Ending a friendship needs the session value stored for that GID, which
						// is passed with the code 3.
						string req01 = XML_DB.Get_Friends_Session(g_lis_RankData[nID].sGID) ;
						StartCoroutine(g_igui_wd.g_wd_Core.Post_Friends_End(req01, 3, g_lis_RankData[nID].sGID)) ;
						
						g_lis_RANK_Items[i].nRef0 = 3 ;
						g_lis_RANK_Items[i].btn_add.label.text = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("word5",0) ;
						g_lis_RANK_Items[i].btn_add.labelColor = Color.green ;
						g_lis_RANK_Items[i].btn_add.style.normal.background = g_lis_RANK_Items[i].btn_add.style.onActive.background ;
						g_lis_RANK_Items[i].btn_add.style.hover.background = g_lis_RANK_Items[i].btn_add.style.onActive.background ;
					}
				}
			}
		}
	}

	/// <summary>
	/// Collects the numbered widgets into four 30-entry arrays only to disable them all. It then
	/// builds the six slots from the same widgets grouped by role and lays them out. Labels 210 to
	/// 275 belong to no slot, so they remain disabled. Arrange_RankItems re-enables only the slot
	/// widgets.
	/// </summary>
	public void IGUI_ITEM_Binding() {
		g_rank_iGUImage = new iGUIImage[30];
		g_rank_iGUI_Num = new iGUILabel[30];
		g_rank_iGUI_Name = new iGUILabel[30];
		g_rank_iGUI_Value = new iGUILabel[30];
		
		g_rank_iGUImage[0] = g_igui_wd.image251;
		g_rank_iGUImage[1] = g_igui_wd.image252;
		g_rank_iGUImage[2] = g_igui_wd.image253;
		g_rank_iGUImage[3] = g_igui_wd.image254;
		g_rank_iGUImage[4] = g_igui_wd.image255;
		g_rank_iGUImage[5] = g_igui_wd.image256;
		g_rank_iGUImage[6] = g_igui_wd.image257;
		g_rank_iGUImage[7] = g_igui_wd.image258;
		g_rank_iGUImage[8] = g_igui_wd.image259;
		g_rank_iGUImage[9] = g_igui_wd.image260;
		g_rank_iGUImage[10] = g_igui_wd.image261;
		g_rank_iGUImage[11] = g_igui_wd.image262;
		g_rank_iGUImage[12] = g_igui_wd.image263;
		g_rank_iGUImage[13] = g_igui_wd.image264;
		g_rank_iGUImage[14] = g_igui_wd.image265;
		g_rank_iGUImage[15] = g_igui_wd.image266;
		g_rank_iGUImage[16] = g_igui_wd.image267;
		g_rank_iGUImage[17] = g_igui_wd.image268;
		g_rank_iGUImage[18] = g_igui_wd.image269;
		g_rank_iGUImage[19] = g_igui_wd.image270;
		g_rank_iGUImage[20] = g_igui_wd.image271;
		g_rank_iGUImage[21] = g_igui_wd.image272;
		g_rank_iGUImage[22] = g_igui_wd.image273;
		g_rank_iGUImage[23] = g_igui_wd.image274;
		g_rank_iGUImage[24] = g_igui_wd.image275;
		g_rank_iGUImage[25] = g_igui_wd.image276;
		g_rank_iGUImage[26] = g_igui_wd.image277;
		g_rank_iGUImage[27] = g_igui_wd.image278;
		g_rank_iGUImage[28] = g_igui_wd.image279;
		g_rank_iGUImage[29] = g_igui_wd.image280;
		
		g_rank_iGUI_Num[0] = g_igui_wd.label186;
		g_rank_iGUI_Num[1] = g_igui_wd.label187;
		g_rank_iGUI_Num[2] = g_igui_wd.label188;
		g_rank_iGUI_Num[3] = g_igui_wd.label189;
		g_rank_iGUI_Num[4] = g_igui_wd.label190;
		g_rank_iGUI_Num[5] = g_igui_wd.label191;
		g_rank_iGUI_Num[6] = g_igui_wd.label192;
		g_rank_iGUI_Num[7] = g_igui_wd.label193;
		g_rank_iGUI_Num[8] = g_igui_wd.label194;
		g_rank_iGUI_Num[9] = g_igui_wd.label195;
		g_rank_iGUI_Num[10] = g_igui_wd.label196;
		g_rank_iGUI_Num[11] = g_igui_wd.label197;
		g_rank_iGUI_Num[12] = g_igui_wd.label198;
		g_rank_iGUI_Num[13] = g_igui_wd.label199;
		g_rank_iGUI_Num[14] = g_igui_wd.label200;
		g_rank_iGUI_Num[15] = g_igui_wd.label201;
		g_rank_iGUI_Num[16] = g_igui_wd.label202;
		g_rank_iGUI_Num[17] = g_igui_wd.label203;
		g_rank_iGUI_Num[18] = g_igui_wd.label204;
		g_rank_iGUI_Num[19] = g_igui_wd.label205;
		g_rank_iGUI_Num[20] = g_igui_wd.label206;
		g_rank_iGUI_Num[21] = g_igui_wd.label207;
		g_rank_iGUI_Num[22] = g_igui_wd.label208;
		g_rank_iGUI_Num[23] = g_igui_wd.label209;
		g_rank_iGUI_Num[24] = g_igui_wd.label210;
		g_rank_iGUI_Num[25] = g_igui_wd.label211;
		g_rank_iGUI_Num[26] = g_igui_wd.label212;
		g_rank_iGUI_Num[27] = g_igui_wd.label213;
		g_rank_iGUI_Num[28] = g_igui_wd.label214;
		g_rank_iGUI_Num[29] = g_igui_wd.label215;
		
		g_rank_iGUI_Name[0] = g_igui_wd.label216;
		g_rank_iGUI_Name[1] = g_igui_wd.label217;
		g_rank_iGUI_Name[2] = g_igui_wd.label218;
		g_rank_iGUI_Name[3] = g_igui_wd.label219;
		g_rank_iGUI_Name[4] = g_igui_wd.label220;
		g_rank_iGUI_Name[5] = g_igui_wd.label221;
		g_rank_iGUI_Name[6] = g_igui_wd.label222;
		g_rank_iGUI_Name[7] = g_igui_wd.label223;
		g_rank_iGUI_Name[8] = g_igui_wd.label224;
		g_rank_iGUI_Name[9] = g_igui_wd.label225;
		g_rank_iGUI_Name[10] = g_igui_wd.label226;
		g_rank_iGUI_Name[11] = g_igui_wd.label227;
		g_rank_iGUI_Name[12] = g_igui_wd.label228;
		g_rank_iGUI_Name[13] = g_igui_wd.label229;
		g_rank_iGUI_Name[14] = g_igui_wd.label230;
		g_rank_iGUI_Name[15] = g_igui_wd.label231;
		g_rank_iGUI_Name[16] = g_igui_wd.label232;
		g_rank_iGUI_Name[17] = g_igui_wd.label233;
		g_rank_iGUI_Name[18] = g_igui_wd.label234;
		g_rank_iGUI_Name[19] = g_igui_wd.label235;
		g_rank_iGUI_Name[20] = g_igui_wd.label236;
		g_rank_iGUI_Name[21] = g_igui_wd.label237;
		g_rank_iGUI_Name[22] = g_igui_wd.label238;
		g_rank_iGUI_Name[23] = g_igui_wd.label239;
		g_rank_iGUI_Name[24] = g_igui_wd.label240;
		g_rank_iGUI_Name[25] = g_igui_wd.label241;
		g_rank_iGUI_Name[26] = g_igui_wd.label242;
		g_rank_iGUI_Name[27] = g_igui_wd.label243;
		g_rank_iGUI_Name[28] = g_igui_wd.label244;
		g_rank_iGUI_Name[29] = g_igui_wd.label245;
		
		g_rank_iGUI_Value[0] = g_igui_wd.label246;
		g_rank_iGUI_Value[1] = g_igui_wd.label247;
		g_rank_iGUI_Value[2] = g_igui_wd.label248;
		g_rank_iGUI_Value[3] = g_igui_wd.label249;
		g_rank_iGUI_Value[4] = g_igui_wd.label250;
		g_rank_iGUI_Value[5] = g_igui_wd.label251;
		g_rank_iGUI_Value[6] = g_igui_wd.label252;
		g_rank_iGUI_Value[7] = g_igui_wd.label253;
		g_rank_iGUI_Value[8] = g_igui_wd.label254;
		g_rank_iGUI_Value[9] = g_igui_wd.label255;
		g_rank_iGUI_Value[10] = g_igui_wd.label256;
		g_rank_iGUI_Value[11] = g_igui_wd.label257;
		g_rank_iGUI_Value[12] = g_igui_wd.label258;
		g_rank_iGUI_Value[13] = g_igui_wd.label259;
		g_rank_iGUI_Value[14] = g_igui_wd.label260;
		g_rank_iGUI_Value[15] = g_igui_wd.label261;
		g_rank_iGUI_Value[16] = g_igui_wd.label262;
		g_rank_iGUI_Value[17] = g_igui_wd.label263;
		g_rank_iGUI_Value[18] = g_igui_wd.label264;
		g_rank_iGUI_Value[19] = g_igui_wd.label265;
		g_rank_iGUI_Value[20] = g_igui_wd.label266;
		g_rank_iGUI_Value[21] = g_igui_wd.label267;
		g_rank_iGUI_Value[22] = g_igui_wd.label268;
		g_rank_iGUI_Value[23] = g_igui_wd.label269;
		g_rank_iGUI_Value[24] = g_igui_wd.label270;
		g_rank_iGUI_Value[25] = g_igui_wd.label271;
		g_rank_iGUI_Value[26] = g_igui_wd.label272;
		g_rank_iGUI_Value[27] = g_igui_wd.label273;
		g_rank_iGUI_Value[28] = g_igui_wd.label274;
		g_rank_iGUI_Value[29] = g_igui_wd.label275;
		// All four arrays have the same length, so one loop disables every entry.
		for (int i = 0 ; i < g_rank_iGUI_Num.Length ; i ++){
			g_rank_iGUI_Num[i].setEnabled(false) ;
			g_rank_iGUI_Name[i].setEnabled(false) ;
			g_rank_iGUI_Value[i].setEnabled(false) ;
			g_rank_iGUImage[i].setEnabled(false) ;
		}

		// Slots are created with nID 0 to 5, matching their list index.
		g_lis_RANK_Items = new List<clsRANK_Items>() ;
		for (int i = 0 ; i < 6 ; i ++) {
			clsRANK_Items sss = new clsRANK_Items() ;
			sss.nID = i ;
			g_lis_RANK_Items.Add(sss) ;
		}

		// Each role takes six consecutive widgets. For example, slot 0 gets label186, label192,
		// label198, label204, image251, image257, image263, image269, image275 and button158.
		g_lis_RANK_Items[0].lbl_num 				= g_igui_wd.label186 ;
		g_lis_RANK_Items[1].lbl_num 				= g_igui_wd.label187 ;
		g_lis_RANK_Items[2].lbl_num 				= g_igui_wd.label188 ;
		g_lis_RANK_Items[3].lbl_num 				= g_igui_wd.label189 ;
		g_lis_RANK_Items[4].lbl_num 				= g_igui_wd.label190 ;
		g_lis_RANK_Items[5].lbl_num 				= g_igui_wd.label191 ;

		g_lis_RANK_Items[0].lbl_name				= g_igui_wd.label192 ;
		g_lis_RANK_Items[1].lbl_name 				= g_igui_wd.label193 ;
		g_lis_RANK_Items[2].lbl_name 				= g_igui_wd.label194 ;
		g_lis_RANK_Items[3].lbl_name 				= g_igui_wd.label195 ;
		g_lis_RANK_Items[4].lbl_name 				= g_igui_wd.label196 ;
		g_lis_RANK_Items[5].lbl_name 				= g_igui_wd.label197 ;

		g_lis_RANK_Items[0].lbl_LastOnlineTime		= g_igui_wd.label198 ;
		g_lis_RANK_Items[1].lbl_LastOnlineTime 		= g_igui_wd.label199 ;
		g_lis_RANK_Items[2].lbl_LastOnlineTime 		= g_igui_wd.label200 ;
		g_lis_RANK_Items[3].lbl_LastOnlineTime 		= g_igui_wd.label201 ;
		g_lis_RANK_Items[4].lbl_LastOnlineTime 		= g_igui_wd.label202 ;
		g_lis_RANK_Items[5].lbl_LastOnlineTime 		= g_igui_wd.label203 ;

		g_lis_RANK_Items[0].lbl_value 				= g_igui_wd.label204 ;
		g_lis_RANK_Items[1].lbl_value 				= g_igui_wd.label205 ;
		g_lis_RANK_Items[2].lbl_value 				= g_igui_wd.label206 ;
		g_lis_RANK_Items[3].lbl_value 				= g_igui_wd.label207 ;
		g_lis_RANK_Items[4].lbl_value 				= g_igui_wd.label208 ;
		g_lis_RANK_Items[5].lbl_value 				= g_igui_wd.label209 ;

		g_lis_RANK_Items[0].img_Pic					= g_igui_wd.image251 ;
		g_lis_RANK_Items[1].img_Pic					= g_igui_wd.image252 ;
		g_lis_RANK_Items[2].img_Pic					= g_igui_wd.image253 ;
		g_lis_RANK_Items[3].img_Pic					= g_igui_wd.image254 ;
		g_lis_RANK_Items[4].img_Pic					= g_igui_wd.image255 ;
		g_lis_RANK_Items[5].img_Pic					= g_igui_wd.image256 ;

		g_lis_RANK_Items[0].img_Region				= g_igui_wd.image257 ;
		g_lis_RANK_Items[1].img_Region				= g_igui_wd.image258 ;
		g_lis_RANK_Items[2].img_Region				= g_igui_wd.image259 ;
		g_lis_RANK_Items[3].img_Region				= g_igui_wd.image260 ;
		g_lis_RANK_Items[4].img_Region				= g_igui_wd.image261 ;
		g_lis_RANK_Items[5].img_Region				= g_igui_wd.image262 ;

		g_lis_RANK_Items[0].img_SocialType			= g_igui_wd.image263 ;
		g_lis_RANK_Items[1].img_SocialType			= g_igui_wd.image264 ;
		g_lis_RANK_Items[2].img_SocialType			= g_igui_wd.image265 ;
		g_lis_RANK_Items[3].img_SocialType			= g_igui_wd.image266 ;
		g_lis_RANK_Items[4].img_SocialType			= g_igui_wd.image267 ;
		g_lis_RANK_Items[5].img_SocialType			= g_igui_wd.image268 ;

		g_lis_RANK_Items[0].img_Car					= g_igui_wd.image269 ;
		g_lis_RANK_Items[1].img_Car					= g_igui_wd.image270 ;
		g_lis_RANK_Items[2].img_Car					= g_igui_wd.image271 ;
		g_lis_RANK_Items[3].img_Car					= g_igui_wd.image272 ;
		g_lis_RANK_Items[4].img_Car					= g_igui_wd.image273 ;
		g_lis_RANK_Items[5].img_Car					= g_igui_wd.image274 ;

		g_lis_RANK_Items[0].img_bg					= g_igui_wd.image275 ;
		g_lis_RANK_Items[1].img_bg					= g_igui_wd.image276 ;
		g_lis_RANK_Items[2].img_bg					= g_igui_wd.image277 ;
		g_lis_RANK_Items[3].img_bg					= g_igui_wd.image278 ;
		g_lis_RANK_Items[4].img_bg					= g_igui_wd.image279 ;
		g_lis_RANK_Items[5].img_bg					= g_igui_wd.image280 ;

		g_lis_RANK_Items[0].btn_add					= g_igui_wd.button158 ;
		g_lis_RANK_Items[1].btn_add					= g_igui_wd.button159 ;
		g_lis_RANK_Items[2].btn_add					= g_igui_wd.button160 ;
		g_lis_RANK_Items[3].btn_add					= g_igui_wd.button161 ;
		g_lis_RANK_Items[4].btn_add					= g_igui_wd.button162 ;
		g_lis_RANK_Items[5].btn_add					= g_igui_wd.button163 ;

		// Widgets are assigned before layout, since Arrange_RankItems positions and enables them.
		Arrange_RankItems() ;
	}

	/// <summary>
	/// Hides both label groups, then shows the score group for types 0, 15 and 25, or the
	/// before-and-after pair for every other type. It sets the title from the "label67" text entry
	/// for the type and fills the values. Before-and-after pairs put the previous amount on label53
	/// and the current one on label54. For example, type 4 with 7 advances shows 6 and 7.
	/// </summary>
	public void Update_Rank_Input_UI() {
		g_igui_wd.label68.setEnabled(false) ;
		g_igui_wd.label70.setEnabled(false) ;
		g_igui_wd.label72.setEnabled(false) ;
		g_igui_wd.label2.setEnabled(false) ;
		g_igui_wd.label3.setEnabled(false) ;
		g_igui_wd.label52.setEnabled(false) ;
		
		g_igui_wd.label69.setEnabled(false) ;
		g_igui_wd.label71.setEnabled(false) ;
		g_igui_wd.label53.setEnabled(false) ;
		g_igui_wd.label54.setEnabled(false) ;
		
		if (g_n_Rank_Input_Type == 0 || g_n_Rank_Input_Type == 15 || g_n_Rank_Input_Type == 25) {
			g_igui_wd.label68.setEnabled(true) ;
			g_igui_wd.label70.setEnabled(true) ;
			g_igui_wd.label72.setEnabled(true) ;
			
			g_igui_wd.label2.setEnabled(true) ;
			g_igui_wd.label3.setEnabled(true) ;
			g_igui_wd.label52.setEnabled(true) ;
		}
		else {
			g_igui_wd.label69.setEnabled(true) ;
			g_igui_wd.label71.setEnabled(true) ;
			
			g_igui_wd.label53.setEnabled(true) ;
			g_igui_wd.label54.setEnabled(true) ;
		}

		int nCarCnt 	= 0 ;
		int nSceCnt 	= 0 ;
		
		g_igui_wd.image188.setEnabled(true) ;
		g_igui_wd.button41.setEnabled(true) ;
		
		// The name field starts with the stored display name.
		g_igui_wd.textfield1.value = XML_DB.g_str_Dispname ;
		
		switch (g_n_Rank_Input_Type) {
		// Type 0 sets only the title, so its score labels keep whatever text they had.
		case 0 :
			g_igui_wd.label67.label.text = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label67",0) ;		// change region title		
			break;
		case 1 :		// more scenes
			g_igui_wd.label67.label.text = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label67",3) ;		// change region title	
			// The unlocked-scene count N is shown as N - 1 before and N after, kept in the car
			// counter variable.
			nSceCnt = g_igui_wd.g_wd_Scetrack.Get_Scenes_unlock() ;
			nCarCnt = nSceCnt - 1 ;
			g_igui_wd.label53.label.text = nCarCnt.ToString() ;
			g_igui_wd.label54.label.text = nSceCnt.ToString() ;
			break ;
		case 2 :		// more cars
			g_igui_wd.label67.label.text = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label67",2) ;		// change region title	
			// Same pattern for cars: the count is decremented for the before value and the +1
			// restores the current value.
			nCarCnt = g_igui_wd.g_wd_Cardetail.Get_Cars_unlock() ;
			nCarCnt --;
			g_igui_wd.label53.label.text = nCarCnt.ToString() ;
			g_igui_wd.label54.label.text = (nCarCnt + 1).ToString() ;
			break ;
		case 3 :		// more coins
			g_igui_wd.label67.label.text = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label67",1) ;		// change region title	
			// The before value is the total minus the newly added money, which g_igui_wd tracks.
			g_igui_wd.label53.label.text = ((int) XML_DB.g_nRec_Acc_MoneyAdd - g_igui_wd.g_n_MoneyAdd_New).ToString() ;
			g_igui_wd.label54.label.text = XML_DB.g_nRec_Acc_MoneyAdd.ToString() ;
			break ;
		case 4 :		// more adv stage
			g_igui_wd.label67.label.text = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label67",4) ;		// change region title		
			g_igui_wd.label53.label.text = ((int) XML_DB.g_nRec_AdvClick - 1).ToString() ;
			g_igui_wd.label54.label.text = XML_DB.g_nRec_AdvClick.ToString() ;
			break ;
		case 5 :		// more social stage
			g_igui_wd.label67.label.text = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label67",5) ;		// change region title		
			g_igui_wd.label53.label.text = ((int) XML_DB.g_nRec_FBShare - XML_DB.g_nFBNew).ToString() ;
			g_igui_wd.label54.label.text = XML_DB.g_nRec_FBShare.ToString() ;
			// Cleared after use, so the next display of this type shows no increase unless new
			// shares were counted.
			XML_DB.g_nFBNew = 0 ;
			break ;
		case 6 :		// more gift giver
			g_igui_wd.label67.label.text = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label67",6) ;		// change region title		
			g_igui_wd.label53.label.text = (XML_DB.g_nRec_GIFT_Total - 1).ToString() ;
			g_igui_wd.label54.label.text = XML_DB.g_nRec_GIFT_Total.ToString() ;
			break ;
		case 15 :		// myscore
			g_igui_wd.label67.label.text = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label67",8) ;		// change region title		
			// Types 15 and 25 share labels and differ only in the title variant (8 or 9) and in
			// which record they show: multi or online.
			g_igui_wd.label2.label.text = NetCoreWork.g_Result_Score_Got.ToString() ;
			g_igui_wd.label3.label.text = XML_DB.g_nRec_Acc_Score_Multi.ToString() ;
			g_igui_wd.label52.label.text = XML_DB.g_nRec_Daily_Score_Multi.ToString() ;
			break ;
		case 25 :
			g_igui_wd.label67.label.text = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label67",9) ;		// change region title		
			g_igui_wd.label2.label.text = NetCoreWork.g_Result_Score_Got.ToString() ;
			g_igui_wd.label3.label.text = XML_DB.g_nRec_Acc_Score_Online.ToString() ;
			g_igui_wd.label52.label.text = XML_DB.g_nRec_Daily_Score_Online.ToString() ;
			break ;
		}
	}
	
	/// <summary>
	/// Does nothing while ranking is hidden. The type must be stored before Update_Rank_Input_UI
	/// runs, because that method reads it.
	/// </summary>
	public void RankInputShow(int _type){
		if (g_igui_wd.g_b_Hide_Ranking) {
			return ;
		}

		g_n_Rank_Input_Type = _type ;
		
		Update_Rank_Input_UI() ;
		
		// Order matters: every container is made passive first, and then container19 alone is made
		// active again. Reversing these lines would leave the panel unresponsive.
		g_igui_wd.Set_All_Container_Passive(true) ;
		g_igui_wd.container19.passive = false ;
		g_igui_wd.container19.setEnabled(true) ;
		g_igui_wd.container26.setEnabled(false) ;
		
		cdo_adv_work.Act_Hide_Banner() ;
	}

	/// <summary>
	/// Builds three strings of titled fields separated by three spaces: all-time totals on label18,
	/// today's values on label43 and current amounts on label46. Unlocked counts are worked out
	/// here from the lock flags rather than read from records.
	/// </summary>
	public void Update_RankShow_Total_Daily_Remain_Text() {
		int nScenes 		= 0 ;
		// A scene counts as unlocked when nLock is 0. The car loop below counts the same way.
		for (int i = 0 ; i < XML_DB.lis_SceneData.Count ; i ++) {		
			if (XML_DB.lis_SceneData[i].nLock == 0) {
				nScenes ++ ;	
			}
		}
		
		int nCars 			= 0 ;
		for (int i = 0 ; i < XML_DB.lis_CarData.Count ; i ++) {
			if (XML_DB.lis_CarData[i].nLock == 0) {
				nCars ++ ;	
			}
		}
		
		string ss02 = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("LB_T_18",0) + XML_DB.g_nRec_Acc_Score ;
		string ss03 = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("LB_T_18",1) + nCars;
		string ss04 = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("LB_T_18",2) + nScenes ;
		// "c0" formats as currency with no decimals in the current culture; for example, 1234
		// becomes "$1,234" under en-US.
		string ss05 = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("LB_T_18",3) + XML_DB.g_nRec_Acc_MoneyAdd.ToString("c0") ;
		string ss06 = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("LB_T_18",5) + XML_DB.g_nRec_AdvClick ;
		string ss07 = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("LB_T_18",4) + XML_DB.g_nRec_FBShare ;
		string tt = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("LB_T_18",7) ;
		// The title string appears at both ends of the line.
		g_igui_wd.label18.label.text = tt + "   " + ss02 + "   " + ss03 + "   " + ss04 + "   " + ss05 + "   " + ss06 + "   " + ss07 + "   " + tt ;
		
		ss02 = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("LB_T_18",0) + XML_DB.g_nRec_Daily_Score ;
		ss03 = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("LB_T_18",1) + XML_DB.g_nRec_Daily_Cars;
		ss04 = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("LB_T_18",2) + XML_DB.g_nRec_Daily_Scene ;
		ss05 = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("LB_T_18",3) + XML_DB.g_nRec_Daily_AddCoin.ToString("c0");
		ss06 = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("LB_T_18",5) + XML_DB.g_nRec_Daily_AdvClick;
		ss07 = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("LB_T_18",4) + XML_DB.g_nRec_Daily_FBShare;
		tt = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("LB_T_43",3) ;
		g_igui_wd.label43.label.text = tt + "   " + ss02 + "   " + ss03 + "   " + ss04 + "   " + ss05 + "   " + ss06 + "   " + ss07 + "   " + tt ;

		// Current amounts are cast to int, dropping any fractional part.
		int nCoi = (int) XML_DB.g_obs_nMoney ;
		int nAdv = (int) XML_DB.g_obs_Now_nAdvClick ;
		int nSoc = XML_DB.g_obs_Now_nFBShare ;
		string str_adv = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("LB_T_18",5) + nAdv ;
		string str_soc = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("LB_T_18",4) + nSoc ;
		string str_coi = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("LB_T_18",6) + nCoi.ToString("c0") ;
		tt = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("LB_T_46",1) ;

		g_igui_wd.label46.label.text = "strTmp6" + "   " + str_adv + "   " + str_soc + "   " + str_coi + "   " + "strTmp6" ;
	}

	/// <summary>
	/// Copies localized texts "DDL_T_1" 0 to 17 into the options by position, so the list needs at
	/// least 18 options.
	/// </summary>
	public void Change_Drop_Down_List_Text(){
		for (int i = 0 ; i < 18 ; i ++) {
			g_igui_wd.dropDownList1.options[i].text = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("DDL_T_1",i);
		}
	}

	/// <summary>
	/// Maps the dropdown position to a ranking type, then refetches. Example: position 14 selects
	/// type 1, total score. RankSelType_2_DropDownList is the exact inverse. A position outside 0
	/// to 17 changes nothing and starts no fetch.
	/// </summary>
	public void DropDownList_TriggerAction() {
		switch (g_igui_wd.dropDownList1.selectedIndex) {
		case 0 : 				// Total score today
			XML_DB.g_nRec_rank_sel_type 	= 8 ;
			Update_Rank_Sel_Type_Image_data() ;
			break ;
		case 1 : 				// 9 max adv stage today
			XML_DB.g_nRec_rank_sel_type 	= 9 ;
			Update_Rank_Sel_Type_Image_data() ;
			break ;
		case 2 : 				// 10 max social stage today
			XML_DB.g_nRec_rank_sel_type 	= 10 ;
			Update_Rank_Sel_Type_Image_data() ;
			break ;
		case 3 : 				// 11 unlock cars today
			XML_DB.g_nRec_rank_sel_type 	= 11 ;
			Update_Rank_Sel_Type_Image_data() ;
			break ;
		case 4 : 				// 12 unlock scenes today
			XML_DB.g_nRec_rank_sel_type 	= 12 ;
			Update_Rank_Sel_Type_Image_data() ;
			break ;
		case 5 : 				// 2 today best score
			XML_DB.g_nRec_rank_sel_type 	= 2 ;
			Update_Rank_Sel_Type_Image_data() ;
			break ;
		case 6 : 				// 13 daily get coins
			XML_DB.g_nRec_rank_sel_type 	= 13 ;
			Update_Rank_Sel_Type_Image_data() ;
			break ;
		case 7 : 				// 15 last game score today
			XML_DB.g_nRec_rank_sel_type 	= 15 ;
			Update_Rank_Sel_Type_Image_data() ;
			break ;
		case 8 :				// 17 last game score today online
			XML_DB.g_nRec_rank_sel_type 	= 17 ;
			Update_Rank_Sel_Type_Image_data() ;
			break ;
		case 9 : 				// 5 earn coins
			XML_DB.g_nRec_rank_sel_type 	= 5 ;
			Update_Rank_Sel_Type_Image_data() ;
			break ;
		case 10 : 				// 6 min adv stage
			XML_DB.g_nRec_rank_sel_type 	= 6 ;
			Update_Rank_Sel_Type_Image_data() ;
			break ;
		case 11 : 				// 7 min social stage
			XML_DB.g_nRec_rank_sel_type 	= 7 ;
			Update_Rank_Sel_Type_Image_data() ;
			break ;
		case 12 : 				// 4 unlock cars
			XML_DB.g_nRec_rank_sel_type 	= 4 ;
			Update_Rank_Sel_Type_Image_data() ;
			break ;
		case 13 : 				// 3 unlock scenes
			XML_DB.g_nRec_rank_sel_type 	= 3 ;
			Update_Rank_Sel_Type_Image_data() ;
			break ;
		case 14 : 				// 1 Total score
			XML_DB.g_nRec_rank_sel_type 	= 1 ;
			Update_Rank_Sel_Type_Image_data() ;
			break ;
		case 15 : 				// 14 Total send gifts
			XML_DB.g_nRec_rank_sel_type 	= 14 ;
			Update_Rank_Sel_Type_Image_data() ;
			break ;
		case 16 : 				// 16 last game score
			XML_DB.g_nRec_rank_sel_type 	= 16 ;
			Update_Rank_Sel_Type_Image_data() ;
			break ;
		case 17 :				// 18 last game score online
			XML_DB.g_nRec_rank_sel_type 	= 18 ;
			Update_Rank_Sel_Type_Image_data() ;
			break ;
		}
	}

	public void RankSelType_2_DropDownList() {
		// Inverse of DropDownList_TriggerAction, used to show the saved type in the list. It only
		// sets the index and starts no fetch here. Type 0, or an unknown type, leaves the
		// selection as it was.
		switch (XML_DB.g_nRec_rank_sel_type) {
		case 0 :	// none
			break ;
		case 1 :		// total score
			g_igui_wd.dropDownList1.selectedIndex = 14 ;
			break ;
		case 2 :			// today score
			g_igui_wd.dropDownList1.selectedIndex = 5 ;
			break ;
		case 3 :		// unlock scenes
			g_igui_wd.dropDownList1.selectedIndex = 13 ;
			break ;
		case 4 :		// unlock cars
			g_igui_wd.dropDownList1.selectedIndex = 12 ;
			break ;
		case 5 :		// earn coins
			g_igui_wd.dropDownList1.selectedIndex = 9 ;
			break ;
		case 6 :		// min adv stage
			g_igui_wd.dropDownList1.selectedIndex = 10 ;
			break ;
		case 7 :		// min social stage
			g_igui_wd.dropDownList1.selectedIndex = 11 ;
			break ;
		case 8 :		// total score today
			g_igui_wd.dropDownList1.selectedIndex = 0 ;
			break ;
		case 9 :		// max adv stage today
			g_igui_wd.dropDownList1.selectedIndex = 1 ;
			break ;
		case 10 :		// max social stage today
			g_igui_wd.dropDownList1.selectedIndex = 2 ;
			break ;
		case 11 :		// unlock cars today
			g_igui_wd.dropDownList1.selectedIndex = 3 ;
			break ;
		case 12 :		// unlock scenes today
			g_igui_wd.dropDownList1.selectedIndex = 4 ;
			break ;
		case 13 :		// daily free coins
			g_igui_wd.dropDownList1.selectedIndex = 6 ;
			break ;
		case 14 :		// total sendgiftscnt
			g_igui_wd.dropDownList1.selectedIndex = 15 ;
			break ;
		case 15 :		// last score today
			g_igui_wd.dropDownList1.selectedIndex = 7 ;
			break ;
		case 16 :		// last score
			g_igui_wd.dropDownList1.selectedIndex = 16 ;
			break ;
		case 17 :		// total score online today
			g_igui_wd.dropDownList1.selectedIndex = 8 ;
			break ;
		case 18 :		// last score online
			g_igui_wd.dropDownList1.selectedIndex = 17 ;
			break ;
		}
	}
	#region I. Ranking Shorter Value
	/// <summary>
	/// Thresholds are strict and the quotient is rounded to a whole number. For example, 2,345,678
	/// becomes "2m", exactly 1000 stays "1000", and 999,999 becomes "1000k" because 999.999 rounds
	/// up. Values of 1000 or less, including negatives, are shown unchanged.
	/// </summary>
	private String Shorten_number(int nValue) {
		if (nValue > 1000000000) {
			return (((float) nValue) / 1000000000f).ToString("F0") + "b" ;
		}
		if (nValue > 1000000) {
			return (((float) nValue) / 1000000f).ToString("F0") + "m" ;
		}
		if (nValue > 1000) {
			return (((float) nValue) / 1000f).ToString("F0") + "k" ;
		}
		return nValue.ToString() ;
	}
	#endregion
}
