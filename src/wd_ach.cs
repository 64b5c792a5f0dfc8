using UnityEngine;
using System.Collections.Generic;
using iGUI;

/// <summary>
/// Drives the achievements screen (container44): six reusable rows in scrollView7 show the medals
/// of the selected tab. Tab 0 (button180, "my medals") lists only the medals the player has won,
/// tab 1 (button181, "all medals") every medal with the player's own state, tab 2 the medals of
/// friends. The results come from XML_DB's Get_Achieve_User and Get_Achieve_Friends.
/// </summary>
public class wd_ach : MonoBehaviour {

	public iGUICode_World g_igui_wd;

	public int g_Achieve_nType = 0;
	public bool g_bReq_Get_User_Achieve = false;

	bool g_b_Wait_User = false;
	bool g_b_Wait_Friend = false;
	float g_f_Prev_ScrollY = 0f;

	public class clsAchieve_UIItems{
		public iGUILabel lbl_Title;
		public iGUILabel lbl_Desc;
		public iGUILabel lbl_Time;

		public iGUIImage img_bg;
		public iGUIImage img_Medal;
		public iGUIImage img_Pic;
		public iGUIImage img_Region;

		public float fPos_Up;
		public float fPos_Down;
		public int nID;
	}

	/// <summary>
	/// One list entry: nSource indexes XML_DB.g_lis_AchieveSource, clsResult is the won result
	/// (null while the medal is not won).
	/// </summary>
	public class clsAchieve_Data{
		public int nSource;
		public XML_DB.cls_AchieveResult clsResult;
	}

	public List<clsAchieve_UIItems> g_lis_Achieve_UIItems = null;
	public List<clsAchieve_Data> g_lis_Achieve_Data = new List<clsAchieve_Data>();

	void Update(){
		// XML_DB runs Get_Achieve_User on stage 1; a request already running is left alone.
		if (g_bReq_Get_User_Achieve){
			g_bReq_Get_User_Achieve = false;
			if (XML_DB.g_n_Stage_Get_Achieve_User != 1 && XML_DB.g_n_Stage_Get_Achieve_User != 2){
				XML_DB.g_n_Stage_Get_Achieve_User = 1;
			}
			g_b_Wait_User = true;
		}
		if (g_b_Wait_User && XML_DB.g_n_Stage_Get_Achieve_User == 3){
			g_b_Wait_User = false;
			if (g_Achieve_nType != 2) AchieveUIItems_Data_Set();
		}
		if (g_b_Wait_Friend && XML_DB.g_n_Stage_Get_Achieve_Friend == 3){
			g_b_Wait_Friend = false;
			if (g_Achieve_nType == 2) AchieveUIItems_Data_Set();
		}
		AchieveUIItems_Dynamics();
	}

	public void Achieve_UIITEM_Init(){
		g_lis_Achieve_UIItems = new List<clsAchieve_UIItems>();
		for (int i=0;i<6;i++){
			clsAchieve_UIItems temp = new clsAchieve_UIItems();
			temp.nID = i;
			g_lis_Achieve_UIItems.Add(temp);
		}
		// Row widgets: labels 329-346 and images 349-372, six of each kind in row order.
		iGUILabel[] lbls = { g_igui_wd.label329, g_igui_wd.label330, g_igui_wd.label331, g_igui_wd.label332, g_igui_wd.label333, g_igui_wd.label334,
			g_igui_wd.label335, g_igui_wd.label336, g_igui_wd.label337, g_igui_wd.label338, g_igui_wd.label339, g_igui_wd.label340,
			g_igui_wd.label341, g_igui_wd.label342, g_igui_wd.label343, g_igui_wd.label344, g_igui_wd.label345, g_igui_wd.label346 };
		iGUIImage[] imgs = { g_igui_wd.image349, g_igui_wd.image350, g_igui_wd.image351, g_igui_wd.image352, g_igui_wd.image353, g_igui_wd.image354,
			g_igui_wd.image355, g_igui_wd.image356, g_igui_wd.image357, g_igui_wd.image358, g_igui_wd.image359, g_igui_wd.image360,
			g_igui_wd.image361, g_igui_wd.image362, g_igui_wd.image363, g_igui_wd.image364, g_igui_wd.image365, g_igui_wd.image366,
			g_igui_wd.image367, g_igui_wd.image368, g_igui_wd.image369, g_igui_wd.image370, g_igui_wd.image371, g_igui_wd.image372 };
		for (int i=0;i<6;i++){
			g_lis_Achieve_UIItems[i].lbl_Title	= lbls[i];
			g_lis_Achieve_UIItems[i].lbl_Desc	= lbls[6+i];
			g_lis_Achieve_UIItems[i].lbl_Time	= lbls[12+i];
			g_lis_Achieve_UIItems[i].img_bg		= imgs[i];
			g_lis_Achieve_UIItems[i].img_Medal	= imgs[6+i];
			g_lis_Achieve_UIItems[i].img_Pic	= imgs[12+i];
			g_lis_Achieve_UIItems[i].img_Region	= imgs[18+i];
		}
		AchieveUIItems_Arrange();
	}

	/// <summary>
	/// Sizes the six rows (a fifth of the viewport high each) and stripes their backgrounds.
	/// </summary>
	void AchieveUIItems_Arrange(){
		Rect tRect = g_igui_wd.scrollView7.getAbsoluteRectNonScaled();
		float height_sum = tRect.height/5.0f;
		for (int i=0;i<6;i++){
			clsAchieve_UIItems item = g_lis_Achieve_UIItems[i];
			Item_Size(item.img_bg, tRect.width, height_sum);
			Item_Size(item.img_Medal, height_sum, height_sum);
			Item_Size(item.img_Pic, height_sum*0.5f, height_sum*0.5f);
			Item_Size(item.img_Region, height_sum*0.5f, height_sum*0.5f);
			Item_Size(item.lbl_Title, tRect.width*0.55f, height_sum*0.4f);
			Item_Size(item.lbl_Desc, tRect.width*0.55f, height_sum*0.35f);
			Item_Size(item.lbl_Time, tRect.width*0.55f, height_sum*0.25f);
			item.lbl_Title.setDynamicFontSize(0.5f);
			item.lbl_Desc.setDynamicFontSize(0.5f);
			item.lbl_Time.setDynamicFontSize(0.6f);
			item.lbl_Title.style.alignment = TextAnchor.MiddleLeft;
			item.lbl_Desc.style.alignment = TextAnchor.MiddleLeft;
			item.lbl_Time.style.alignment = TextAnchor.MiddleLeft;
			item.img_bg.color = (i%2==0) ? Color.gray : Color.black;
			AchieveUIItems_Show(item, false);
		}
		g_igui_wd.scrollView7.setAreaWidth(0);
		g_igui_wd.scrollView7.setAreaHeight(height_sum*6);
	}

	void Item_Size(iGUIElement e, float w, float h){
		e.setScale(1.0f);
		e.setWidth(w);
		e.setHeight(h);
		e.refreshRect();
	}

	void AchieveUIItems_Show(clsAchieve_UIItems item, bool bShow){
		item.img_bg.setEnabled(true);
		item.img_Medal.setEnabled(bShow);
		item.lbl_Title.setEnabled(bShow);
		item.lbl_Desc.setEnabled(bShow);
		item.lbl_Time.setEnabled(bShow);
		item.img_Pic.setEnabled(bShow && g_Achieve_nType == 2);
		item.img_Region.setEnabled(bShow && g_Achieve_nType == 2);
	}

	/// <summary>
	/// Selects the tab's data: tab 2 asks XML_DB for the friends' medals and refreshes when they
	/// arrive; tabs 0 and 1 use the player's results already loaded.
	/// </summary>
	public void Achieve_SelData(){
		if (g_Achieve_nType == 2){
			if (XML_DB.g_n_Stage_Get_Achieve_Friend != 1 && XML_DB.g_n_Stage_Get_Achieve_Friend != 2){
				XML_DB.g_n_Stage_Get_Achieve_Friend = 1;
			}
			g_b_Wait_Friend = true;
		}
		AchieveUIItems_Data_Set();
	}

	void Achieve_Data_Build(){
		g_lis_Achieve_Data.Clear();
		if (XML_DB.g_lis_AchieveSource == null || XML_DB.g_lis_AchieveResult_User == null) return;
		if (g_Achieve_nType == 2){
			for (int j=0;j<XML_DB.g_lis_AchieveResult_Friend.Count;j++){
				XML_DB.cls_AchieveResult clsR = XML_DB.g_lis_AchieveResult_Friend[j];
				for (int i=0;i<XML_DB.g_lis_AchieveSource.Count;i++){
					if (XML_DB.g_lis_AchieveSource[i].nType0 == clsR.nType0 && XML_DB.g_lis_AchieveSource[i].nType1 == clsR.nType1){
						Achieve_Data_Add(i, clsR);
						break;
					}
				}
			}
			return;
		}
		for (int i=0;i<XML_DB.g_lis_AchieveSource.Count;i++){
			XML_DB.cls_AchieveResult clsWon = null;
			foreach (XML_DB.cls_AchieveResult clsR in XML_DB.g_lis_AchieveResult_User){
				if (clsR.nType0 == XML_DB.g_lis_AchieveSource[i].nType0 && clsR.nType1 == XML_DB.g_lis_AchieveSource[i].nType1 && clsR.nPass > 0){
					clsWon = clsR;
				}
			}
			if (g_Achieve_nType == 0 && clsWon == null) continue;
			Achieve_Data_Add(i, clsWon);
		}
	}

	void Achieve_Data_Add(int nSource, XML_DB.cls_AchieveResult clsR){
		clsAchieve_Data temp = new clsAchieve_Data();
		temp.nSource = nSource;
		temp.clsResult = clsR;
		g_lis_Achieve_Data.Add(temp);
	}

	/// <summary>
	/// Rebuilds the list for the selected tab and refills the rows from the top.
	/// </summary>
	void AchieveUIItems_Data_Set(){
		if (g_lis_Achieve_UIItems == null) return;
		Achieve_Data_Build();

		g_igui_wd.scrollView7.scrollPosition.y = 0;
		g_igui_wd.scrollView7.scrollToTop();
		g_f_Prev_ScrollY = 0;

		Rect tRect = g_igui_wd.scrollView7.getAbsoluteRectNonScaled();
		float height_sum = tRect.height/5.0f;
		for (int i=0;i<6;i++){
			if (i < g_lis_Achieve_Data.Count){
				AchieveUIItems_Fill(g_lis_Achieve_UIItems[i], i, tRect, height_sum);
			}else{
				g_lis_Achieve_UIItems[i].nID = i;
				g_lis_Achieve_UIItems[i].img_bg.setPosition(new Vector2(0,(float)(i)*height_sum));
				AchieveUIItems_Show(g_lis_Achieve_UIItems[i], false);
			}
		}
		g_igui_wd.scrollView7.setAreaHeight(height_sum*g_lis_Achieve_Data.Count);
	}

	/// <summary>
	/// Puts list entry pos into a row: medal, title and description, and the time won (faded
	/// medal and no time while not won). Friends' entries also show the friend's picture, flag
	/// and name.
	/// </summary>
	void AchieveUIItems_Fill(clsAchieve_UIItems item, int pos, Rect tRect, float height_sum){
		clsAchieve_Data dat = g_lis_Achieve_Data[pos];
		XML_DB.cls_AchieveSource src = XML_DB.g_lis_AchieveSource[dat.nSource];
		float y = (float)(pos)*height_sum;
		item.nID = pos;
		item.fPos_Up = y;
		item.fPos_Down = y + height_sum;
		AchieveUIItems_Show(item, true);

		item.img_bg.setPosition(new Vector2(0, y));
		item.img_Medal.setPosition(new Vector2(tRect.width*0.02f, y));
		item.img_Medal.image = Resources.Load("medal/" + src.sMedal) as Texture;
		item.img_Medal.setOpacity(dat.clsResult != null ? 1.0f : 0.3f);

		item.lbl_Title.setPosition(new Vector2(tRect.width*0.2f, y));
		item.lbl_Title.label.text = src.sTitle;
		item.lbl_Desc.setPosition(new Vector2(tRect.width*0.2f, y + height_sum*0.4f));
		item.lbl_Desc.label.text = src.sDesc;
		item.lbl_Time.setPosition(new Vector2(tRect.width*0.2f, y + height_sum*0.75f));
		item.lbl_Time.label.text = (dat.clsResult != null) ? dat.clsResult.sTime : string.Empty;

		if (g_Achieve_nType == 2){
			item.img_Pic.setPosition(new Vector2(tRect.width*0.8f, y));
			item.img_Region.setPosition(new Vector2(tRect.width*0.8f, y + height_sum*0.5f));
			item.img_Pic.image = Resources.Load("default/user_icon") as Texture;
			item.img_Region.image = null;
			for (int j=0;j<XML_DB.g_lis_FriendData.Count;j++){
				if (XML_DB.g_lis_FriendData[j].sGID == dat.clsResult.sGID){
					if (XML_DB.g_lis_FriendData[j].tex_pic) item.img_Pic.image = XML_DB.g_lis_FriendData[j].tex_pic;
					item.img_Region.image = Resources.Load("flags/" + XML_DB.g_lis_FriendData[j].sRegion) as Texture;
					item.lbl_Time.label.text = XML_DB.g_lis_FriendData[j].sDispName + "  " + dat.clsResult.sTime;
				}
			}
		}
	}

	/// <summary>
	/// Recycles rows while scrolling, as wd_frd does: a row above the view jumps six entries down,
	/// one below the view six entries up, until it is back in range.
	/// </summary>
	void AchieveUIItems_Dynamics(){
		if (g_lis_Achieve_UIItems == null || !g_igui_wd.container44.enabled) return;
		if (g_igui_wd.scrollView7.scrollPosition.y == g_f_Prev_ScrollY) return;
		g_f_Prev_ScrollY = g_igui_wd.scrollView7.scrollPosition.y;

		Rect tRect = g_igui_wd.scrollView7.getAbsoluteRectNonScaled();
		float height_sum = tRect.height/5.0f;
		for (int i=0;i<g_lis_Achieve_UIItems.Count;i++){
			clsAchieve_UIItems item = g_lis_Achieve_UIItems[i];
			while (item.fPos_Down < g_f_Prev_ScrollY && item.nID + 6 < g_lis_Achieve_Data.Count){
				AchieveUIItems_Fill(item, item.nID + 6, tRect, height_sum);
			}
			while (g_f_Prev_ScrollY >= 0 && item.fPos_Up >= g_f_Prev_ScrollY + tRect.height && item.nID - 6 >= 0){
				AchieveUIItems_Fill(item, item.nID - 6, tRect, height_sum);
			}
		}
	}
}
