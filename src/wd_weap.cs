/*
 * Drives the weapon-detail screen for the currently selected car. It reads item data, prices,
 * ownership and per-car indices from the static XML_DB, and writes text, images, styles and
 * enabled or passive flags onto the iGUICode_World panel in g_igui_wd. The panel's two selection
 * fields pick the category (_Top 0..3) and, for rockets, the sub-type (_Child 0..5). The arrow,
 * buy and select handlers each change either the car's nWD_Sel_* browse index or its nWD_L_*
 * equipped index, then call WeaponDetail_Display to redraw from scratch. Payment goes through
 * WeaponDetail_Buy_inner, and launcher or gun browsing also swaps the 3D model on the car via
 * Change_Car_MLauncher or Change_Car_Gun.
 */
using UnityEngine;

public class wd_weap : MonoBehaviour 
{
	/// <summary>
	/// Panel whose controls this class rewrites; every public method dereferences it, so it must be
	/// assigned before any of them runs.
	/// </summary>
	public iGUICode_World g_igui_wd;
	
	void Start ()
	{
		
	}
	
	
	void Update ()
	{
		
	}
	
	/// <summary>
	/// Redraws the whole detail view for item _Seq of category _Top (sub-type _Child, used by
	/// rockets). It hides everything, chooses between equip and buy controls, sets arrow
	/// visibility, highlights the category tab, then fills the category-specific text and images.
	/// </summary>
	public void WeaponDetail_Display(int _Top,int _Child,int _Seq)
	{
		// All five category tabs fall back to their onNormal texture; the active tab is switched
		// to onHover further down, so this reset must come first.
		g_igui_wd.button113.style.normal.background = g_igui_wd.button113.style.onNormal.background;
		g_igui_wd.button114.style.normal.background = g_igui_wd.button114.style.onNormal.background;
		g_igui_wd.button115.style.normal.background = g_igui_wd.button115.style.onNormal.background;
		g_igui_wd.button116.style.normal.background = g_igui_wd.button116.style.onNormal.background;
		g_igui_wd.button117.style.normal.background = g_igui_wd.button117.style.onNormal.background;

		// Every optional control is disabled first and only the ones the current case needs are
		// re-enabled below; moving an enable above this block would have it undone.
		g_igui_wd.button118.setEnabled(false);
		g_igui_wd.button119.setEnabled(false);
		g_igui_wd.button120.setEnabled(false);
		g_igui_wd.button121.setEnabled(false);
		g_igui_wd.button122.setEnabled(false);
		g_igui_wd.button123.setEnabled(false);
		g_igui_wd.button124.setEnabled(false);
		g_igui_wd.button125.setEnabled(false);
		g_igui_wd.button126.setEnabled(false);
		g_igui_wd.button127.setEnabled(false);
		g_igui_wd.button128.setEnabled(false);
		g_igui_wd.label155.setEnabled(false);
		g_igui_wd.label156.setEnabled(false);
		g_igui_wd.label157.setEnabled(false);
		
		g_igui_wd.image236.setEnabled(false);
		g_igui_wd.image237.setEnabled(false);
		g_igui_wd.image238.setEnabled(false);
		g_igui_wd.image239.setEnabled(false);
		
		// Default layout is the primary panel only (image236, image237, label155); the rocket and
		// gun branches turn the secondary panel back on.
		g_igui_wd.image236.setEnabled(true);
		g_igui_wd.image237.setEnabled(true);
		g_igui_wd.label155.setEnabled(true);
		
		g_igui_wd.image238.setEnabled(false); // missile
		g_igui_wd.image239.setEnabled(false); // missile
		g_igui_wd.label156.setEnabled(false); // missile
		
		// Both arrows start visible and are hidden below only at the ends of the item list.
		g_igui_wd.image234.setEnabled(true); // left arrow
		g_igui_wd.image235.setEnabled(true); // right arrow
		
		g_igui_wd.button126.setEnabled(false); // button_menu set
		
		g_igui_wd.button127.setEnabled(false); // button_menu 127
		g_igui_wd.button128.setEnabled(false); // button_menu 128
		g_igui_wd.label157.setEnabled(false); // price
		
		g_igui_wd.button143.setEnabled(false);
		
		// Owned items, and item 0 regardless of ownership, take the equip path; anything else
		// takes the purchase path with prices.
		if(XML_DB.WeaponDetail_Buy_Check(XML_DB.g_nCarSel,_Top,_Child,_Seq)==true
			|| _Seq==0)
		{
			// The equip button appears only when the shown item is not already the equipped one.
			// Example: nWD_L_Launcher is 2 and _Seq is 2, so button126 stays disabled.
			if(_Top==0)
			{
				if(_Seq != XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Launcher)
					g_igui_wd.button126.setEnabled(true);
			}
			else if(_Top==1)
			{
				// Each rocket sub-type keeps its own equipped index, and only the test whose
				// _Child matches can enable the button.
				if(_Seq != XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_SRKM_Ground
						&& _Child==0)
					g_igui_wd.button126.setEnabled(true);
				
				if(_Seq != XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_SRKM_Sky
						&& _Child==1)
					g_igui_wd.button126.setEnabled(true);
				
				if(_Seq != XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_LRKM_Ground
						&& _Child==2)
					g_igui_wd.button126.setEnabled(true);
				
				if(_Seq != XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_LRKM_Sky
						&& _Child==3)
					g_igui_wd.button126.setEnabled(true);
				
				if(_Seq != XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_AntiM_Ground
						&& _Child==4)
					g_igui_wd.button126.setEnabled(true);
				
				if(_Seq != XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_AntiM_Sky
						&& _Child==5)
					g_igui_wd.button126.setEnabled(true);
			}
			else if(_Top==2)
			{
				if(_Seq != XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Gun)
					g_igui_wd.button126.setEnabled(true);
			}
			else if(_Top==3)
			{
				if(_Seq != XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Mine)
					g_igui_wd.button126.setEnabled(true);
			}
			print("test a");
		}
		else
		{
			{ // budget, adv
				// Full price of the shown item; both buy labels and the affordability checks below
				// derive from it.
				int _n=XML_DB.Get_WeaponDetail_Price(_Top,_Child,_Seq);
				
				// When Check_WeaponDetail_EnB returns 1 and the panel flag g_b_WeaponEnBDone is
				// still false, only button143 is shown and the two price buttons stay hidden.
				if(XML_DB.Check_WeaponDetail_EnB(_Top,_Child,_Seq)==1
						&& g_igui_wd.g_b_WeaponEnBDone==false)
				{
					g_igui_wd.button143.setEnabled(true);
				}
				else
				{
					// Price buttons start cyan and turn white below only when the player can
					// afford that option.
					g_igui_wd.button127.labelColor=Color.cyan;
					g_igui_wd.button128.labelColor=Color.cyan;
					g_igui_wd.button127.setEnabled(true);
					g_igui_wd.button128.setEnabled(true);
					g_igui_wd.label157.setEnabled(true);
					
					string _s0=g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("LB_T_79",4);
					string _s1=XML_DB.Money_2_ShortForm(_n);
					// button127 shows the full price; button128 shows half the price plus 5×_Seq
					// of the second currency. Example: price 1000 and _Seq 3 give "500 & …: 15".
					g_igui_wd.button127.label.text = (g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("button127",0)+"( "
							+_s1+" )");
					// Integer division, so an odd price rounds down: 1001 becomes 500.
					_s1=XML_DB.Money_2_ShortForm(_n/2);
					g_igui_wd.button128.label.text = (g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("button128",0)+"( "
						+_s1+"  &  "+_s0+": "+(5*_Seq)+" )");	
					
					// These two tests mirror the balance checks in WeaponDetail_Buy_inner, so a
					// white label means that option will pass its balance check.
					if(XML_DB.g_obs_nMoney >= _n)
					{
						g_igui_wd.button127.labelColor=Color.white;
					}
					if(XML_DB.g_obs_nMoney >= (_n/2) 
						&& XML_DB.g_obs_Now_nAdvClick >= (5*_Seq))
					{
						g_igui_wd.button128.labelColor=Color.white;
					}
					
					g_igui_wd.button128.passive = false;
					
					// Current time is reduced to whole seconds (ticks divided by TicksPerSecond)
					// and compared with g_l_interstitalAdv, which must be kept in the same unit.
					// Within g_n_GetGoldTime seconds of it, button128 is made passive and
					// g_nBTN_128_Status is set to 1.
					System.DateTime _dt = System.DateTime.Now;
					long _l = _dt.Ticks / System.TimeSpan.TicksPerSecond;
					if((_l - XML_DB.g_l_interstitalAdv) < XML_DB.g_n_GetGoldTime)
					{
						g_igui_wd.button128.passive = true;
						g_igui_wd.g_nBTN_128_Status = 1;
					}
					print("test b");
				}
			}
		}
		
		
		
		// Left arrow is hidden on the first item; right arrow is hidden when no next item exists.
		// Example: 4 items and _Seq 3 gives 3+1 >= 4, so the right arrow hides.
		if(_Seq==0)
			g_igui_wd.image234.setEnabled(false);
		int _n1=XML_DB.Get_WeaponDetail_Item_Size(_Top,_Child);
		if((_Seq+1)>=_n1)
			g_igui_wd.image235.setEnabled(false);
		
		
		if(_Top==0)
		{
			g_igui_wd.button113.style.normal.background = g_igui_wd.button113.style.onHover.background;
			
			// Launchers are drawn by the shared helper, which writes label155 and image237.
			Show_WD_Missile_Detail_Info(_Top,_Child,_Seq);
		}
		else if(_Top==1)
		{
			g_igui_wd.button114.style.normal.background = g_igui_wd.button114.style.onHover.background;
			
			// left 
			g_igui_wd.button118.setEnabled(true);
			g_igui_wd.button119.setEnabled(true);
			g_igui_wd.button120.setEnabled(true);
			g_igui_wd.button121.setEnabled(true);
			g_igui_wd.button122.setEnabled(true);
			g_igui_wd.button123.setEnabled(true);
			
			// The six rocket sub-type buttons are reset to onNormal here, and the switch then
			// marks the one matching _Child with onHover; a _Child outside 0..5 leaves none
			// highlighted.
			g_igui_wd.button118.style.normal.background = g_igui_wd.button118.style.onNormal.background;
			g_igui_wd.button119.style.normal.background = g_igui_wd.button119.style.onNormal.background;
			g_igui_wd.button120.style.normal.background = g_igui_wd.button120.style.onNormal.background;
			g_igui_wd.button121.style.normal.background = g_igui_wd.button121.style.onNormal.background;
			g_igui_wd.button122.style.normal.background = g_igui_wd.button122.style.onNormal.background;
			g_igui_wd.button123.style.normal.background = g_igui_wd.button123.style.onNormal.background;
			
			switch(_Child)
			{
			case 0:	g_igui_wd.button118.style.normal.background=g_igui_wd.button118.style.onHover.background;	break;
			case 1:	g_igui_wd.button119.style.normal.background=g_igui_wd.button119.style.onHover.background;	break;
			case 2:	g_igui_wd.button120.style.normal.background=g_igui_wd.button120.style.onHover.background;	break;
			case 3:	g_igui_wd.button121.style.normal.background=g_igui_wd.button121.style.onHover.background;	break;
			case 4:	g_igui_wd.button122.style.normal.background=g_igui_wd.button122.style.onHover.background;	break;
			case 5:	g_igui_wd.button123.style.normal.background=g_igui_wd.button123.style.onHover.background;	break;
			}
			g_igui_wd.image238.setEnabled(true);
			g_igui_wd.image239.setEnabled(true);
			g_igui_wd.label156.setEnabled(true);
			
			// For rockets the primary panel describes the car's equipped launcher, not the rocket,
			// and the helper also sets which sub-type buttons are passive from that launcher's
			// flags. The rocket itself goes to the secondary panel below.
			Show_WD_Missile_Detail_Info(0,0,XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Launcher);
			// missile detail info
			string _sY="";
			_sY=g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label155",0)+"  "+XML_DB.Get_WeaponDetail_Model(_Top,_Child,_Seq)+"\n";
				_sY+=g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label155",1)+"\n";
			string _sC=XML_DB.Get_WeaponDetail_Content(_Top,_Child,_Seq);
			// Content is an underscore-separated record; rockets need at least three fields, shown
			// as three stat rows under text keys 10, 11 and 12. Example: "a_b_c" gives rows a, b
			// and c; with fewer fields the rows are skipped.
			string[] t=_sC.Split(new char[]{'_'});
			if(t.Length>=3)
			{
				string _s2;
				_s2=t[0];
					_sY+=g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label155",10)+"  "+_s2+"\n";
				_s2=t[1];
					_sY+=g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label155",11)+"  "+_s2+"\n";
				_s2=t[2];
					_sY+=g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label155",12)+"  "+_s2+"\n";
			}
			
			_sY+="=======================\n";
			_sY+=g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label155",13)+"\n";
			// Description key is 110+_Child, so each sub-type reads its own entry from 110 to 115.
			_sY+=g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label155",110+_Child)+"\n";				
			
			g_igui_wd.label156.label.text = _sY;
			// Texture path follows weap/weap_{Top}_{Child}_{Seq}, for example weap/weap_1_2_0;
			// Resources.Load returns null when no such asset exists.
			string _s="weap_"+_Top+"_"+_Child+"_"+_Seq;
			g_igui_wd.image239.image = Resources.Load("weap/"+_s) as Texture; 
		}
		else if(_Top==2)
		{
			g_igui_wd.button115.style.normal.background = g_igui_wd.button115.style.onHover.background;
			
			// Guns need at least six content fields. The first three are flags where "1" adds
			// capability lines from keys 2..4, and fields 3..5 feed the stat rows of the secondary
			// panel.
			string _sY="";
			_sY=g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label155",0)+"  "+XML_DB.Get_WeaponDetail_Model(_Top,_Child,_Seq)+"\n";
			_sY+=g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label155",1)+"\n";
			string _sC=XML_DB.Get_WeaponDetail_Content(_Top,_Child,_Seq);
			string[] t=_sC.Split(new char[]{'_'});
			if(t.Length>=6) {
				string _s2;
				_s2=t[0];
				if(_s2=="1")
				{
					_sY+=g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label155",2)+"\n";
				}
				_s2=t[1];
				if(_s2=="1")
				{
					_sY+=g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label155",3)+"\n";
				}
				_s2=t[2];
				if(_s2=="1")
				{
					_sY+=g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label155",4)+"\n";
				}
			}
			_sY+="=======================\n";
			_sY+=g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label155",13)+"\n";
			_sY+=g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label155",120)+"\n";
			g_igui_wd.label155.label.text = _sY;
			
			string _s="weap_"+_Top+"_"+_Child+"_"+_Seq;
			g_igui_wd.image237.image = Resources.Load("weap/"+_s) as Texture; 
			
			
			
			// _sY is reused for the secondary panel, and the split array t from above supplies the
			// stat fields.
			_sY=g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label155",1)+"\n";
			if(t.Length>=6)
			{
				string _s2;
				_s2=t[3];
					_sY+=g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label155",10)+"  "+_s2+"\n";
				_s2=t[4];
					_sY+=g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label155",11)+"  "+_s2+"\n";
				_s2=t[5];
					_sY+=g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label155",12)+"  "+_s2+"\n";
			}
			
			
			g_igui_wd.label156.label.text = _sY;
			// The secondary gun image uses the same path with a "_B" suffix.
			_s="weap_"+_Top+"_"+_Child+"_"+_Seq+"_B";
			g_igui_wd.image239.image = Resources.Load("weap/"+_s) as Texture; 
			
			
			g_igui_wd.image238.setEnabled(true);
			g_igui_wd.image239.setEnabled(true);
			g_igui_wd.label156.setEnabled(true);
		}
		else if(_Top==3)
		{
			// Mines use the primary panel only, and the whole content string goes unsplit into one
			// stat line under key 12.
			g_igui_wd.button117.style.normal.background = g_igui_wd.button117.style.onHover.background;
			
			g_igui_wd.image236.setEnabled(true);
			g_igui_wd.image237.setEnabled(true);
			g_igui_wd.label155.setEnabled(true);
			
			g_igui_wd.image238.setEnabled(false);
			g_igui_wd.image239.setEnabled(false);
			g_igui_wd.label156.setEnabled(false);
			
			string _sY=g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label155",0)+"  "+XML_DB.Get_WeaponDetail_Model(_Top,_Child,_Seq)+"\n";
			_sY+=g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label155",1)+"\n";
			string _sC=XML_DB.Get_WeaponDetail_Content(_Top,_Child,_Seq);
			
			_sY+=g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label155",12)+"  "+_sC+"\n";
			
			_sY+="=======================\n";
			_sY+=g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label155",13)+"\n";
			// Description key 130 serves every mine.
			_sY+=g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label155",130)+"\n";
			
			g_igui_wd.label155.label.text = _sY;
			string _s="weap_"+_Top+"_"+_Child+"_"+_Seq;
			g_igui_wd.image237.image = Resources.Load("weap/"+_s) as Texture; 
		}
	}
	
	/// <summary>
	/// Writes launcher text to label155 and its picture to image237, and sets the six rocket
	/// sub-type buttons passive or active from the launcher's content flags. Field 0 or 1 equal to
	/// "1" activates 118 and 120, field 2 activates 119 and 121, and field 3 activates 122 and 123.
	/// Example: "1_0_0_1" leaves only 119 and 121 passive.
	/// </summary>
	private void Show_WD_Missile_Detail_Info(int _Top,int _Child,int _Seq)
	{
		
		// missile detail info
		string _sY="";
		_sY=g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label155",0)+"  "+XML_DB.Get_WeaponDetail_Model(_Top,_Child,_Seq)+"\n";
		_sY+=g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label155",1)+"\n";
		string _sC=XML_DB.Get_WeaponDetail_Content(_Top,_Child,_Seq);
		
		// All six start passive, so content with fewer than four fields leaves every sub-type
		// button passive.
		g_igui_wd.button118.passive = true;
		g_igui_wd.button119.passive = true;
		g_igui_wd.button120.passive = true;
		g_igui_wd.button121.passive = true;
		g_igui_wd.button122.passive = true;
		g_igui_wd.button123.passive = true;

		string[] t=_sC.Split(new char[]{'_'});
		if(t.Length>=4)
		{
			string _s2;
			_s2=t[0];
			if(_s2=="1")
			{
				_sY+=g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label155",2)+"\n";
				g_igui_wd.button118.passive = false;
				g_igui_wd.button120.passive = false;
			}
			_s2=t[1];
			if(_s2=="1")
			{
				_sY+=g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label155",3)+"\n";
				g_igui_wd.button118.passive = false;
				g_igui_wd.button120.passive = false;
			}
			_s2=t[2];
			if(_s2=="1")
			{
				_sY+=g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label155",4)+"\n";
				g_igui_wd.button119.passive = false;
				g_igui_wd.button121.passive = false;
			}
			_s2=t[3];
			if(_s2=="1")
			{
				_sY+=g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label155",5)+"\n";
				g_igui_wd.button122.passive = false;
				g_igui_wd.button123.passive = false;
			}
			
		}
		
		
		
		_sY+="=======================\n";
		_sY+=g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label155",13)+"\n";
		// Description key 100 serves every launcher.
		_sY+=g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label155",100)+"\n";
		
		g_igui_wd.label155.label.text = _sY;
		string _s="weap_"+_Top+"_"+_Child+"_"+_Seq;
		g_igui_wd.image237.image = Resources.Load("weap/"+_s) as Texture; 
	}
	
	
	/// <summary>
	/// Steps the browse index of the current category by the sign of _Dir and clamps it to
	/// 0..size-1; _Dir 0 only redraws. Example: size 5, index 4, _Dir +1 gives 5, clamped back to
	/// 4. With a size of 0 the upper clamp would give -1.
	/// </summary>
	public void WeaponDetail_Select_Arrow(int _Dir)
	{
		int _n=g_igui_wd.g_n_WeaponDeal_Sel_One;
		int _n1=g_igui_wd.g_n_WeaponDeal_Sel_Two;
		int _n2=0;
		int _n3=0;
		// Item count for the current category and sub-type, used as the upper bound for every
		// branch below.
		_n2=XML_DB.Get_WeaponDetail_Item_Size(_n,_n1);
		if(_n==0)
		{
			if(_Dir<0)
			{
				XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Launcher--;
				if(XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Launcher<0)
				{
					XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Launcher=0;
				}
			}	
			else if(_Dir>0)
			{
				XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Launcher++;
				if(XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Launcher>=_n2)
				{
					XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Launcher=_n2-1;
				}
			}
			
			_n3=XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Launcher;
			// Launcher and gun steps also swap the visible model on the car; rocket and mine steps
			// change only the index.
			Change_Car_MLauncher(_n3);
			
			
		}
		else if(_n==1)
		{
			// Each rocket sub-type owns a separate browse counter; a _n1 outside 0..5 changes
			// nothing and leaves _n3 at 0.
			switch(_n1)
			{
			case 0:
				if(_Dir<0)
				{
					XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_SRKM_Ground--;
					if(XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_SRKM_Ground<0)
					{
						XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_SRKM_Ground=0;
					}
				}	
				else if(_Dir>0)
				{
					XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_SRKM_Ground++;
					if(XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_SRKM_Ground>=_n2)
					{
						XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_SRKM_Ground=_n2-1;
					}
				}
				_n3=XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_SRKM_Ground;
				break;
				
			case 1:
				if(_Dir<0)
				{
					XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_SRKM_Sky--;
					if(XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_SRKM_Sky<0)
					{
						XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_SRKM_Sky=0;
					}
				}	
				else if(_Dir>0)
				{
					XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_SRKM_Sky++;
					if(XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_SRKM_Sky>=_n2)
					{
						XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_SRKM_Sky=_n2-1;
					}
				}
				_n3=XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_SRKM_Sky;
				break;
			case 2:
				if(_Dir<0)
				{
					XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_LRKM_Ground--;
					if(XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_LRKM_Ground<0)
					{
						XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_LRKM_Ground=0;
					}
				}	
				else if(_Dir>0)
				{
					XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_LRKM_Ground++;
					if(XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_LRKM_Ground>=_n2)
					{
						XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_LRKM_Ground=_n2-1;
					}
				}
				_n3=XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_LRKM_Ground;
				break;
				
			case 3:
				if(_Dir<0)
				{
					XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_LRKM_Sky--;
					if(XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_LRKM_Sky<0)
					{
						XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_LRKM_Sky=0;
					}
				}	
				else if(_Dir>0)
				{
					XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_LRKM_Sky++;
					if(XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_LRKM_Sky>=_n2)
					{
						XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_LRKM_Sky=_n2-1;
					}
				}
				_n3=XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_LRKM_Sky;
				break;
				
			case 4:
				if(_Dir<0)
				{
					XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_AntiM_Ground--;
					if(XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_AntiM_Ground<0)
					{
						XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_AntiM_Ground=0;
					}
				}	
				else if(_Dir>0)
				{
					XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_AntiM_Ground++;
					if(XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_AntiM_Ground>=_n2)
					{
						XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_AntiM_Ground=_n2-1;
					}
				}
				_n3=XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_AntiM_Ground;
				break;
				
			case 5:
				if(_Dir<0)
				{
					XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_AntiM_Sky--;
					if(XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_AntiM_Sky<0)
					{
						XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_AntiM_Sky=0;
					}
				}	
				else if(_Dir>0)
				{
					XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_AntiM_Sky++;
					if(XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_AntiM_Sky>=_n2)
					{
						XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_AntiM_Sky=_n2-1;
					}
				}
				_n3=XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_AntiM_Sky;
				break;
			}
			
			
			
		}
		else if(_n==2)
		{
			if(_Dir<0)
			{
				XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Gun--;
				if(XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Gun<0)
				{
					XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Gun=0;
				}
			}	
			else if(_Dir>0)
			{
				XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Gun++;
				if(XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Gun>=_n2)
				{
					XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Gun=_n2-1;
				}
			}
			_n3=XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Gun;
			Change_Car_Gun(_n3);
		}
		else if(_n==3)
		{
			if(_Dir<0)
			{
				XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Mine--;
				if(XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Mine<0)
				{
					XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Mine=0;
				}
			}	
			else if(_Dir>0)
			{
				XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Mine++;
				if(XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Mine>=_n2)
				{
					XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Mine=_n2-1;
				}
			}
			_n3=XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Mine;
		}
		
		
		// Redraws with the new index; a category outside 0..3 falls through with _n3 still 0 and
		// shows item 0.
		WeaponDetail_Display(g_igui_wd.g_n_WeaponDeal_Sel_One,g_igui_wd.g_n_WeaponDeal_Sel_Two,_n3);
	}
	
	/// <summary>
	/// Charges for one item and reports success. Type 0 costs the full price _P in money; type 1
	/// costs half the money plus 5×_Seq of the second currency. Success saves and refreshes the
	/// money label. A short balance switches g_str_Menu_Cur and returns false. A false from
	/// Value_Change, or any other _type, returns false without switching menus.
	/// </summary>
	public bool WeaponDetail_Buy_inner(int _type,int _P,int _Seq)
	{
		
		if(_type==0) // money
		{
			if((int)XML_DB.g_obs_nMoney >= _P)
			{
				if(XML_DB.Value_Change(-_P,0,0)==true) // money adv
				{
					XML_DB.Q_DataSave();
					g_igui_wd.Update_Label_moeny_now();
                    return true;
				}
			}
			else
			{
				g_igui_wd.g_str_Menu_Cur="5.6.7.0"; // go to buy gold
				return false;
			}
		}
		else if(_type==1) // adv
		{
			if((int)XML_DB.g_obs_nMoney >= (_P/2)
				&& (int)XML_DB.g_obs_Now_nAdvClick >= (5*_Seq))
			{
				// Unary minus binds before division and C# truncates toward zero, so -_P/2 equals
				// -(_P/2). Example: _P 1001 gives -500, matching the 500 checked above.
				if(XML_DB.Value_Change(-_P/2,-5*_Seq,0)==true) // money adv
				{
					XML_DB.Q_DataSave();
					g_igui_wd.Update_Label_moeny_now();
                    return true;
				}
			}
			else
			{
				g_igui_wd.g_str_Menu_Cur="5.6.7.1"; // go to buy adv
				return false;
			}
		}
		return false;
	}
	
	/// <summary>
	/// Buys the browsed item of the current category with payment type _type. The price comes from
	/// the browse index; on success the item becomes equipped (Sel copied to L) and is recorded as
	/// owned through WeaponDetail_Buy_In. Any failed payment returns early with no save and no
	/// redraw, so a menu switch set by the inner method is left in effect.
	/// </summary>
	public void WeaponDetail_Buy(int _type)
	{
		int _n=g_igui_wd.g_n_WeaponDeal_Sel_One;
		int _n1=g_igui_wd.g_n_WeaponDeal_Sel_Two;
		int _n2=0;
		int _n3=0;
		if(_n==0)
		{
			_n3=XML_DB.Get_WeaponDetail_Price(_n,_n1,XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Launcher);
			
			// The browse index is passed as _Seq, so the second-currency cost here is the same
			// 5×index shown on button128.
			if(WeaponDetail_Buy_inner(_type,_n3,XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Launcher)==true)
			{
				XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Launcher = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Launcher;
				_n2 = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Launcher;
				XML_DB.WeaponDetail_Buy_In(XML_DB.g_nCarSel,_n,_n1,_n2);
			}
			else
				return;
		}
		else if(_n==1)
		{
			switch(_n1)
			{
			case 0:
				_n3=XML_DB.Get_WeaponDetail_Price(_n,_n1,XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_SRKM_Ground);
				
				if(WeaponDetail_Buy_inner(_type,_n3,XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_SRKM_Ground)==true)
				{
					XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_SRKM_Ground = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_SRKM_Ground;
					_n2 = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_SRKM_Ground;
					XML_DB.WeaponDetail_Buy_In(XML_DB.g_nCarSel,_n,_n1,_n2);
				}
				else
					return;
				break;
				
			case 1:
				_n3=XML_DB.Get_WeaponDetail_Price(_n,_n1,XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_SRKM_Sky);
				
				if(WeaponDetail_Buy_inner(_type,_n3,XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_SRKM_Sky)==true)
				{
					XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_SRKM_Sky = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_SRKM_Sky;
					_n2 = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_SRKM_Sky;
					XML_DB.WeaponDetail_Buy_In(XML_DB.g_nCarSel,_n,_n1,_n2);
				}
				else
					return;
				break;
			case 2:
				_n3=XML_DB.Get_WeaponDetail_Price(_n,_n1,XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_LRKM_Ground);
				
				if(WeaponDetail_Buy_inner(_type,_n3,XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_LRKM_Ground)==true)
				{
					XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_LRKM_Ground = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_LRKM_Ground;
					_n2 = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_LRKM_Ground;
					XML_DB.WeaponDetail_Buy_In(XML_DB.g_nCarSel,_n,_n1,_n2);
				}
				else
					return;
				break;
				
			case 3:
				_n3=XML_DB.Get_WeaponDetail_Price(_n,_n1,XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_LRKM_Sky);
				
				if(WeaponDetail_Buy_inner(_type,_n3,XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_LRKM_Sky)==true)
				{
					XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_LRKM_Sky = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_LRKM_Sky;
					_n2 = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_LRKM_Sky;
					XML_DB.WeaponDetail_Buy_In(XML_DB.g_nCarSel,_n,_n1,_n2);
				}
				else
					return;
				break;
				
			case 4:
				_n3=XML_DB.Get_WeaponDetail_Price(_n,_n1,XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_AntiM_Ground);
				
				if(WeaponDetail_Buy_inner(_type,_n3,XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_AntiM_Ground)==true)
				{
					XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_AntiM_Ground = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_AntiM_Ground;
					_n2 = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_AntiM_Ground;
					XML_DB.WeaponDetail_Buy_In(XML_DB.g_nCarSel,_n,_n1,_n2);
				}
				else
					return;
				break;
				
			case 5:
				_n3=XML_DB.Get_WeaponDetail_Price(_n,_n1,XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_AntiM_Sky);
				
				if(WeaponDetail_Buy_inner(_type,_n3,XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_AntiM_Sky)==true)
				{
					XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_AntiM_Sky = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_AntiM_Sky;
					_n2 = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_AntiM_Sky;
					XML_DB.WeaponDetail_Buy_In(XML_DB.g_nCarSel,_n,_n1,_n2);
				}
				else
					return;
				break;
			}
			
			
			
		}
		else if(_n==2)
		{
			_n3=XML_DB.Get_WeaponDetail_Price(_n,_n1,XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Gun);
			if(WeaponDetail_Buy_inner(_type,_n3,XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Gun)==true)
			{
				XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Gun = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Gun;
				_n2 = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Gun;
				XML_DB.WeaponDetail_Buy_In(XML_DB.g_nCarSel,_n,_n1,_n2);
			}
			else
				return;
		}
		else if(_n==3)
		{
			_n3=XML_DB.Get_WeaponDetail_Price(_n,_n1,XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Mine);
			if(WeaponDetail_Buy_inner(_type,_n3,XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Mine)==true)
			{
				XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Mine = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Mine;
				_n2 = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Mine;
				XML_DB.WeaponDetail_Buy_In(XML_DB.g_nCarSel,_n,_n1,_n2);
			}
			else
				return;
		}

		// Saved again because the inner save ran before WeaponDetail_Buy_In recorded ownership and
		// before the equipped index changed.
		XML_DB.Q_DataSave();
		
		// Redraws the bought item; its index now equals the equipped one, so button126 stays
		// hidden.
		WeaponDetail_Display(g_igui_wd.g_n_WeaponDeal_Sel_One,g_igui_wd.g_n_WeaponDeal_Sel_Two,_n2);
	}
	
	/// <summary>
	/// Equips the browsed item of the current category and saves. No price or ownership check is
	/// made here; in WeaponDetail_Display, button126 is enabled only for owned items or item 0.
	/// </summary>
	public void WeaponDetail_Select()
	{
		int _n=g_igui_wd.g_n_WeaponDeal_Sel_One;
		int _n1=g_igui_wd.g_n_WeaponDeal_Sel_Two;
		int _n2=0;
		if(_n==0)
		{
			XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Launcher = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Launcher;
			_n2 = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Launcher;
		}
		else if(_n==1)
		{
			switch(_n1)
			{
			case 0:
				XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_SRKM_Ground = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_SRKM_Ground;
				_n2 = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_SRKM_Ground;
				break;
				
			case 1:
				XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_SRKM_Sky = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_SRKM_Sky;
				_n2 = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_SRKM_Sky;
				break;
			case 2:
				XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_LRKM_Ground = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_LRKM_Ground;
				_n2 = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_LRKM_Ground;
				break;
				
			case 3:
				XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_LRKM_Sky = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_LRKM_Sky;
				_n2 = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_LRKM_Sky;
				break;
				
			case 4:
				XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_AntiM_Ground = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_AntiM_Ground;
				_n2 = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_AntiM_Ground;
				break;
				
			case 5:
				XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_AntiM_Sky = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_AntiM_Sky;
				_n2 = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_AntiM_Sky;
				break;
			}
		}
		else if(_n==2)
		{
			XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Gun = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Gun;
			_n2 = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Gun;
		}
		else if(_n==3)
		{
			XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Mine = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Mine;
			_n2 = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Mine;
		}
		
		// Persisting before the redraw makes the new equipped index part of the saved car data.
		XML_DB.Q_DataSave();
		
		WeaponDetail_Display(g_igui_wd.g_n_WeaponDeal_Sel_One,g_igui_wd.g_n_WeaponDeal_Sel_Two,_n2);
	}
	
	/// <summary>
	/// Builds the car's tag as the SHIP_TAG base string plus the car index, for example suffix 2
	/// for car 2, and finds that object. It then calls BodyShow with the model index on every
	/// Shoot_Missile below it; GetComponentsInChildren without a flag returns only active
	/// components. FindWithTag returns null when no object carries the tag.
	/// </summary>
	public void Change_Car_MLauncher(int _ModelID)
	{	
		string _str=XML_DB.g_lis_BaseValue_S[(int)MY_BASEVALUE_S.SHIP_TAG].sValue+XML_DB.g_nCarSel;
		GameObject _go = GameObject.FindWithTag(_str);
		Component[] _sm = _go.GetComponentsInChildren(typeof(Shoot_Missile));
		
		foreach (Shoot_Missile _s in _sm)
		{
			_s.BodyShow(_ModelID);
		}
	}
	/// <summary>
	/// Same tag lookup as Change_Car_MLauncher, but it forwards the model index to every active
	/// Shoot_Gun under the car.
	/// </summary>
	public void Change_Car_Gun(int _ModelID)
	{
		print("changing gun");
		string _str=XML_DB.g_lis_BaseValue_S[(int)MY_BASEVALUE_S.SHIP_TAG].sValue+XML_DB.g_nCarSel;
		GameObject _go = GameObject.FindWithTag(_str);
		Component[] _sm = _go.GetComponentsInChildren(typeof(Shoot_Gun));
		
		foreach (Shoot_Gun _s in _sm)
		{
			_s.BodyShow(_ModelID);
		}
	}
}
