/*
 * Drives the car-selection and car-upgrade screens: it shows one car model at a time, fills name,
 * price and stat labels, unlocks cars, and buys or selects upgrade levels. State lives in static
 * XML_DB lists indexed by XML_DB.g_nCarSel. lis_CarData holds per-car progress, g_lis_Car holds
 * per-car base data, and g_lis_cardetail holds one row per part type and level. Each part keeps
 * three levels: nSel is previewed, nL is in use and nB is the highest bought. Arrows move nSel,
 * and CarDetail_Display_Update offers buying when nSel exceeds nB. CarDetail_buy or
 * CarDetail_Select then copy nSel into nB and nL, save through Q_DataSave and redraw with
 * CarDetail_Display_FULL.
 */
using UnityEngine;

public class wd_cardetail : MonoBehaviour 
{
	
	//===Start====================================================================
	public iGUICode_World		g_igui_wd;	// Store World_iGUI Class
	/// <summary>
	/// Receives RankInputShow(2) after each successful car purchase, both in Car_Action and
	/// Buy_Car.
	/// </summary>
	public wd_rank				g_wd_Rank;
	//============================================================================
	
	
	
	//===CarSelect / CarDetail============================================================
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Polls a request flag set elsewhere; clearing it before the refresh means one raised flag
		// causes exactly one redraw, in the first Update after it was set.
		if(XML_DB.g_b_req_Refresh_Car_look)
		{		
			XML_DB.g_b_req_Refresh_Car_look = false;
			Hide_all_cars();
			// Car objects are found by tag: the SHIP_TAG prefix string followed by the car index,
			// so car 3 uses the prefix plus "3". Hiding every car first and then showing this one
			// leaves only the selected model visible.
			string strCarTag = (string)XML_DB.g_lis_BaseValue_S[(int)MY_BASEVALUE_S.SHIP_TAG].sValue + XML_DB.g_nCarSel;
			Show_Car(strCarTag,true);
			// Reapplies the stored colour and the equipped weapon bodies to the model that just
			// became visible.
			Car_Skin_Init();
		}
	}
	
	/// <summary>
	/// Walks every index from 0 to g_lis_Car.Count - 1 and hides that car; each index needs a
	/// matching tagged object in the scene, because Show_Car dereferences the FindWithTag result
	/// directly.
	/// </summary>
	private void Hide_all_cars()
	{
		for(int i =0; i < XML_DB.g_lis_Car.Count; i++)
		{
			string strCarTag = (string)XML_DB.g_lis_BaseValue_S[(int)MY_BASEVALUE_S.SHIP_TAG].sValue + i;
			
			Show_Car(strCarTag, false);
		}
	}
	
	/// <summary>
	/// Switches only the Renderer components under the tagged object, so a hidden car stays active
	/// and its scripts keep running; this GetComponentsInChildren overload includes the root
	/// object's own renderer but skips renderers on inactive children.
	/// </summary>
	public void Show_Car(string strTag, bool _bEnable)
	{
		GameObject m_TagCar = GameObject.FindWithTag(strTag);
		
		Component[] CarChild = m_TagCar.GetComponentsInChildren(typeof(Renderer));
		
		foreach(Renderer _Child in CarChild)
		{
			_Child.enabled = _bEnable;
		}
	}
	
	//iGUI car image
	public void Car_Sel_Prev()
	{
		
		// Steps the selection one car back: hides the current model, decrements XML_DB.g_nCarSel
		// with a floor of 0, shows the new model, then refreshes arrows, both price buttons, the
		// stats summary and the skin, in that order.
		XML_DB.SndEffect_Play(0);		
		
		Hide_all_cars();
		string strCarTag = (string)XML_DB.g_lis_BaseValue_S[(int)MY_BASEVALUE_S.SHIP_TAG].sValue + XML_DB.g_nCarSel;
		Show_Car(strCarTag,false);
		
		// At index 0 the decrement gives -1, which the check below clamps back to 0 while
		// disabling the previous-car arrow images.
		XML_DB.g_nCarSel--;

		if(XML_DB.g_nCarSel<=0)
		{
			XML_DB.g_nCarSel=0;
			g_igui_wd.image142.setEnabled(false);
			g_igui_wd.image286.setEnabled(false);
		}
		// The slider shows the 1-based position of the car, so index 2 sets the value 3.
		g_igui_wd.intHorizontalSlider2.setValueSilent(XML_DB.g_nCarSel+1);
		strCarTag = (string)XML_DB.g_lis_BaseValue_S[(int)MY_BASEVALUE_S.SHIP_TAG].sValue + XML_DB.g_nCarSel;
		Show_Car(strCarTag,true);
		// Moving back always leaves a car after this one, so the next-car arrow images are turned
		// back on.
		g_igui_wd.image143.setEnabled(true);
		g_igui_wd.image287.setEnabled(true);
		
		// sel_car writes the speed into label39 and CarDetail_Display_FULL overwrites label39
		// afterwards, so this order decides what label39 finally shows.
		sel_car();
		
		// Redraws both purchase buttons: the first call fills the coin-price caption of button66,
		// the second the mixed-price caption of button67, and each call also recomputes which
		// unlock controls are visible.
		Car_Action((string)XML_DB.g_lis_BaseValue_S[79].sValue,(string)XML_DB.g_lis_BaseValue_S[80].sValue);//coins
		Car_Action((string)XML_DB.g_lis_BaseValue_S[79].sValue,(string)XML_DB.g_lis_BaseValue_S[81].sValue);//jewel


		CarDetail_Display_FULL();
		
		Car_Skin_Init();
		
	}
	
	public void Car_Sel_Next()
	{
		
		XML_DB.SndEffect_Play(0);
		
		Hide_all_cars();
		string strCarTag = (string)XML_DB.g_lis_BaseValue_S[(int)MY_BASEVALUE_S.SHIP_TAG].sValue + XML_DB.g_nCarSel;
		Show_Car(strCarTag,false);
		
		
		XML_DB.g_nCarSel++;
		print("car sel " + XML_DB.g_nCarSel + "  " + g_igui_wd.MaxCar_BaseScene());
		
		// Upper clamp: MaxCar_BaseScene() is used as a car count, so the last index is one less.
		// With 5 cars, stepping from 3 to 4 gives 4 >= 4, keeps 4 and disables the next-car
		// arrows.
		if(XML_DB.g_nCarSel >= g_igui_wd.MaxCar_BaseScene() - 1)
		{
			
			XML_DB.g_nCarSel=g_igui_wd.MaxCar_BaseScene() - 1;
			g_igui_wd.image143.setEnabled(false);
			g_igui_wd.image287.setEnabled(false);
		}
		g_igui_wd.intHorizontalSlider2.setValueSilent(XML_DB.g_nCarSel+1);
		strCarTag = (string)XML_DB.g_lis_BaseValue_S[(int)MY_BASEVALUE_S.SHIP_TAG].sValue + XML_DB.g_nCarSel;
		Show_Car(strCarTag,true);
		
		
		// Moving forward always leaves a car before this one, so the previous-car arrow images are
		// turned back on.
		g_igui_wd.image142.setEnabled(true);
		g_igui_wd.image286.setEnabled(true);
		
		sel_car();
		
		Car_Action((string)XML_DB.g_lis_BaseValue_S[79].sValue,(string)XML_DB.g_lis_BaseValue_S[80].sValue);//coins
		Car_Action((string)XML_DB.g_lis_BaseValue_S[79].sValue,(string)XML_DB.g_lis_BaseValue_S[81].sValue);//jewel

		
		CarDetail_Display_FULL();
		
		Car_Skin_Init();
	}
	
	/// <summary>
	/// Handles the car-unlock buttons in two modes chosen by comparing _actType with string entries
	/// of g_lis_BaseValue_S. Entry 79 only redraws captions and visibility. Entry 114 tries to pay
	/// for the selected car with the price kind named by _PriceType (entry 80 coins, entry 81 coins
	/// plus a second amount) and then re-runs the entry-79 mode. Any other _actType leaves
	/// everything unchanged.
	/// </summary>
	public void Car_Action(string _actType,string _PriceType)
	{
		if(_actType == (string)XML_DB.g_lis_BaseValue_S[79].sValue)
		{
			string strButName;
			string[] tValue;
			int nValue;
			int nValue2;
			string strV = string.Empty;
			
			
			// Shared caption text; the formatted price is appended after a space.
			strButName = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("button66",0);
			
			if(_PriceType == (string)XML_DB.g_lis_BaseValue_S[80].sValue)
			{
				// Coin price: the whole Price field passed through Money_2_ShortForm and written
				// into button66.
				strV = XML_DB.Money_2_ShortForm((int)XML_DB.g_lis_Car[XML_DB.g_nCarSel].Price);
				g_igui_wd.button66.label.text = strButName + " " + strV;
			}
			else if(_PriceType == (string)XML_DB.g_lis_BaseValue_S[81].sValue)
			{
				// Price_PLAY holds two integers joined by '_': the coin part and the amount
				// compared with g_obs_Now_nAdvClick. For "5000_3", tValue is {"5000","3"}, the
				// coins are short-formed and the caption ends with the LB_T_79 text and ": 3". A
				// value without '_' makes tValue[1] throw, and a non-numeric part makes int.Parse
				// throw.
				strV = (string)XML_DB.g_lis_Car[XML_DB.g_nCarSel].Price_PLAY;
				tValue = strV.Split('_');
				nValue = int.Parse(tValue[0]);
				strV = XML_DB.Money_2_ShortForm(nValue);
				
				string strT = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("LB_T_79",4);
				
				g_igui_wd.button67.label.text = strButName + " " + strV + " & " + strT + ": " + tValue[1];
			}
			
			// The following blocks run in sequence and later ones override earlier ones. Together
			// they pick one layout from this car's lock state, its EnB flag and the previous car's
			// lock state. Unlocked car (nLock 0): every unlock control is hidden.
			if(XML_DB.lis_CarData[XML_DB.g_nCarSel].nLock == 0)
			{
				
				g_igui_wd.button31.setEnabled(false);
				g_igui_wd.button66.setEnabled(false);
				g_igui_wd.button67.setEnabled(false);
				g_igui_wd.label122.setEnabled(false);
				g_igui_wd.button32.setEnabled(false);
				g_igui_wd.label7.setEnabled(false);
				
			}
			// Locked with EnB 1: button31 is the only control shown.
			if(XML_DB.lis_CarData[XML_DB.g_nCarSel].nLock == 1 
				&& XML_DB.g_lis_Car[XML_DB.g_nCarSel].EnB == 1)
			{
				g_igui_wd.button31.setEnabled(true);
				g_igui_wd.button66.setEnabled(false);
				g_igui_wd.button67.setEnabled(false);
				g_igui_wd.label122.setEnabled(false);
				g_igui_wd.button32.setEnabled(false);
				g_igui_wd.label7.setEnabled(false);
				
			}
			
			// g_nCarSel > 0 comes first so the short-circuit stops before lis_CarData[g_nCarSel -
			// 1] could index -1. Locked, EnB 0 and the previous car still locked: only label7 is
			// shown, so cars must be unlocked in order.
			if(XML_DB.g_nCarSel > 0 
				&& XML_DB.lis_CarData[XML_DB.g_nCarSel].nLock == 1 
				&& XML_DB.g_lis_Car[XML_DB.g_nCarSel].EnB == 0 
				&& XML_DB.lis_CarData[XML_DB.g_nCarSel-1].nLock == 1)
			{
				g_igui_wd.button31.setEnabled(false);
				g_igui_wd.button66.setEnabled(false);
				g_igui_wd.button67.setEnabled(false);
				g_igui_wd.label122.setEnabled(false);
				g_igui_wd.button32.setEnabled(false);
				g_igui_wd.label7.setEnabled(true);
			}
			
			// Car 0 never offers unlock controls, whatever its flags say.
			if(XML_DB.g_nCarSel == 0)
			{
				g_igui_wd.button31.setEnabled(false);
				g_igui_wd.button66.setEnabled(false);
				g_igui_wd.button67.setEnabled(false);
				g_igui_wd.label122.setEnabled(false);
				g_igui_wd.button32.setEnabled(false);
				g_igui_wd.label7.setEnabled(false);
				
			}
			
			// Locked, EnB 0 and the previous car unlocked: the only layout in which the purchase
			// buttons can appear.
			if(XML_DB.g_nCarSel > 0 
				&& XML_DB.lis_CarData[XML_DB.g_nCarSel].nLock == 1 
				&& XML_DB.g_lis_Car[XML_DB.g_nCarSel].EnB == 0 
				&& XML_DB.lis_CarData[XML_DB.g_nCarSel-1].nLock == 0)
			{
				g_igui_wd.label7.setEnabled(false);
				g_igui_wd.button31.setEnabled(false);
				// button32 appears only while g_b_Hide_Add_Button is false and
				// XML_DB.g_n_disable_addcoins is 0, the same gate used in purchase mode.
				if(!g_igui_wd.g_b_Hide_Add_Button && XML_DB.g_n_disable_addcoins == 0)
				{
					g_igui_wd.button32.setEnabled(true);
				}
				
				
				// The coin button starts cyan and turns white only when g_obs_nMoney covers a
				// Price greater than 0; a Price of 0 keeps it cyan.
				if(_PriceType == (string)XML_DB.g_lis_BaseValue_S[80].sValue)
				{
					g_igui_wd.button66.setEnabled(true);
					g_igui_wd.button66.passive = false;
					g_igui_wd.button66.setLabelColor(Color.cyan);
					
					if((int)XML_DB.g_obs_nMoney >= (int)XML_DB.g_lis_Car[XML_DB.g_nCarSel].Price
						&& (int)XML_DB.g_lis_Car[XML_DB.g_nCarSel].Price > 0)
					{
						g_igui_wd.button66.passive = false;
						g_igui_wd.button66.setLabelColor(Color.white);
					}
				}
				
				// Mixed price: button67 and label122 are shown cyan first and turn white only when
				// both balances suffice.
				if(_PriceType == (string)XML_DB.g_lis_BaseValue_S[81].sValue)
				{
					
					g_igui_wd.button67.passive = false;
					
					g_igui_wd.button67.setEnabled(true);
					g_igui_wd.label122.setEnabled(true);
					g_igui_wd.button67.setLabelColor(Color.cyan);
					
					strV = (string)XML_DB.g_lis_Car[XML_DB.g_nCarSel].Price_PLAY;
					tValue = strV.Split('_');
					
					nValue = int.Parse(tValue[0]);
					nValue2 = int.Parse(tValue[1]);
					
					
					// Reset to 0 on every refresh and set to 1 only in the waiting case below, so
					// a stale 1 never survives a redraw.
					g_igui_wd.g_nBTN_67_Status = 0;
					// Affordable needs all three: money at least the coin part,
					// g_obs_Now_nAdvClick at least the second part, and a positive coin part. With
					// price "5000_3", money 6000 and count 4 pass; a count of 2 fails.
					if((int)XML_DB.g_obs_nMoney >= nValue 
						&& (int)XML_DB.g_obs_Now_nAdvClick >= nValue2  
						&& nValue > 0)
					{
						g_igui_wd.button67.setLabelColor(Color.white);
						
						g_igui_wd.button67.passive = false;
							
						// label122 follows button66's current visibility.
						if(g_igui_wd.button66.enabled)
						{
							g_igui_wd.label122.setEnabled(true);
						}
						else
						{
							g_igui_wd.label122.setEnabled(false);
						}
						
					}
					else
					{
						// DateTime ticks are 100-nanosecond units, so dividing by 10,000,000 gives
						// whole seconds. While fewer than g_n_GetGoldTime seconds have passed
						// since g_l_interstitalAdv, button67 becomes passive and its status 1.
						if((System.DateTime.Now.Ticks / 10000000) - XML_DB.g_l_interstitalAdv < XML_DB.g_n_GetGoldTime)
						{
							g_igui_wd.button67.passive = true;
							g_igui_wd.g_nBTN_67_Status = 1;
						}
						
					}
				}
				
			}
		}
		
		// Purchase mode: the add-coins button is re-evaluated first, whether or not the car can be
		// bought.
		if(_actType == (string)XML_DB.g_lis_BaseValue_S[114].sValue)
		{
			if(!g_igui_wd.g_b_Hide_Add_Button && XML_DB.g_n_disable_addcoins == 0)
			{
				g_igui_wd.button32.setEnabled(true);
			}
			
			// Only a locked car can be bought; for an unlocked car nothing below runs, including
			// the closing refresh.
			if(XML_DB.lis_CarData[XML_DB.g_nCarSel].nLock == 1)
			{
				if(_PriceType == (string)XML_DB.g_lis_BaseValue_S[80].sValue)
				{
					if((int)XML_DB.g_obs_nMoney >= (int)XML_DB.g_lis_Car[XML_DB.g_nCarSel].Price
						&& (int)XML_DB.g_lis_Car[XML_DB.g_nCarSel].Price > 0)
					{
						// Value_Change performs the deduction and reports success. Only when it
						// returns true is the car unlocked, the daily counter raised, the data
						// saved, ACH_Trigger_ByValue(5, ...) given the current unlocked-car count,
						// and the rank input shown.
						if(XML_DB.Value_Change(-(int)XML_DB.g_lis_Car[XML_DB.g_nCarSel].Price,0,0))
						{
							XML_DB.lis_CarData[XML_DB.g_nCarSel].nLock = 0;
							XML_DB.g_nRec_Daily_Cars++ ;
							XML_DB.Q_DataSave();
							XML_DB.ACH_Trigger_ByValue(5,XML_DB.Get_unlock_cars());
							g_wd_Rank.RankInputShow(2);
						}
						
					}
					else
					{
						// Not enough coins: from menu "5" the menu string moves to "5.1", but only
						// while add-coins is not disabled.
						if(g_igui_wd.g_str_Menu_Cur == "5" && XML_DB.g_n_disable_addcoins == 0)
						{
							g_igui_wd.g_str_Menu_Cur = "5.1";
						}
					}
				}
				
				if(_PriceType == (string)XML_DB.g_lis_BaseValue_S[81].sValue)
				{
					// Same '_' split as in the caption code; both parts must parse as integers or
					// int.Parse throws.
					string strV = (string)XML_DB.g_lis_Car[XML_DB.g_nCarSel].Price_PLAY;
					string[] tValue = strV.Split('_');
					
					int nValue = int.Parse(tValue[0]);
					int nValue2 = int.Parse(tValue[1]);
					
					// When the second balance or the money falls short and more than
					// g_n_GetGoldTime seconds have passed since g_l_interstitalAdv, the menu
					// string becomes "5.5"; inside that window the menu is left alone. The else-if
					// checks the second balance first.
					if((int)XML_DB.g_obs_Now_nAdvClick < nValue2 && nValue > 0)
					{
						if((System.DateTime.Now.Ticks / 10000000) - XML_DB.g_l_interstitalAdv > XML_DB.g_n_GetGoldTime)
						{
							g_igui_wd.g_str_Menu_Cur = "5.5";
						}
					}
					else if((int)XML_DB.g_obs_nMoney < nValue && nValue > 0)
					{
						if((System.DateTime.Now.Ticks / 10000000) - XML_DB.g_l_interstitalAdv > XML_DB.g_n_GetGoldTime)
						{
							g_igui_wd.g_str_Menu_Cur = "5.5";
						}
					}
					
					// Value_Change sits last in the && chain, so it is called only after both
					// balances are known to cover the price.
					if((int)XML_DB.g_obs_nMoney >= nValue 
						&& (int)XML_DB.g_obs_Now_nAdvClick >= nValue2 
						&& nValue > 0
						&& XML_DB.Value_Change(-nValue,-nValue2,0))
					{
						XML_DB.lis_CarData[XML_DB.g_nCarSel].nLock = 0;
						XML_DB.g_nRec_Daily_Cars++ ;
						XML_DB.Q_DataSave();
						XML_DB.ACH_Trigger_ByValue(5,XML_DB.Get_unlock_cars());
						g_wd_Rank.RankInputShow(2);
					}
				}
				// Redraws the buttons for the new state; after a successful purchase nLock is 0,
				// so the first layout hides every unlock control.
				Car_Action((string)XML_DB.g_lis_BaseValue_S[79].sValue,_PriceType);
				// The money label is refreshed after any deduction, and sel_car swaps the lock
				// widgets.
				g_igui_wd.Update_Label_moeny_now();
				sel_car();
			}
		}
	}	
	
	//For i-GUI text
	public void CarDetail_Display_FULL()
	{
		
		// Builds the stats summary from the levels in use (the nL fields), not the previewed ones.
		// For each part it scans g_lis_cardetail for the row whose nT is the part's number and
		// whose nLv equals that level, then splits strContent on '_' and writes labelled fields.
		// Engine, turbo and gear text goes to label39; wheels, suspension and shield go to label5.
		// Levels are displayed 1-based.
		string strContent = string.Empty;
		string strV = string.Empty;
		string[] tValue;
		int nLv_AllUpgrade_value = 0;
		int allCarUpgrade_value = 0;
		for(int i=0;i<XML_DB.g_lis_cardetail.Count;i++)
		{
			if((int)XML_DB.g_lis_cardetail[i].nT == 1 
				&& (int)XML_DB.g_lis_cardetail[i].nLv == XML_DB.lis_CarData[XML_DB.g_nCarSel].nL_Engine)
			{
				strContent = (string)XML_DB.g_lis_cardetail[i].strContent;
				tValue = strContent.Split('_');
				
				int tValue_1;
				tValue_1 = XML_DB.lis_CarData[XML_DB.g_nCarSel].nL_Engine + 1;
				strV = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label6",1) + " " + tValue_1 + "\n";
				strV += " " + g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label6",2) + " " + tValue[0] + " km/h\n";
				strV += " " + g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label6",3) + " " + tValue[1] + "\n";
				// The third engine field is shown at two thirds with integer division: "120"
				// becomes 80 and "100" becomes 66.
				tValue_1 = (int.Parse(tValue[2]) * 2) / 3;
				strV += " " + g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label6",4) + " " + tValue_1.ToString() + "\n\n";
				g_igui_wd.label41.label.text = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label41",0) 
					+ "  " + tValue[0] + " km/h " 
					+ g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label41",1)
					+ "  " + XML_DB.g_lis_Car[XML_DB.g_nCarSel].nArmor.ToString();
				
				// Engine bar: the value is the 1-based level and the max is g_nCarSel + 4, the
				// same cap CarDetail_Grade_Arrow puts on engine previews. For car index 2 at
				// engine level 3, the bar reads 4 of 6 and label363 shows "( 4/6 )".
				nLv_AllUpgrade_value = XML_DB.lis_CarData[XML_DB.g_nCarSel].nL_Engine + 1;				
				allCarUpgrade_value = XML_DB.g_nCarSel + 1 + 3;
				g_igui_wd.progressBar4.value = nLv_AllUpgrade_value;
				g_igui_wd.progressBar4.max = allCarUpgrade_value;
				g_igui_wd.label363.label.text = "( " + nLv_AllUpgrade_value.ToString() + "/" + allCarUpgrade_value.ToString() + " )";
			}
		}
		
		// Turbo rows print the first field with a '%' sign and the third field. The bar maximum
		// comes from Get_Max_CarDetail_Parts for ITEM_CAR_TURBO instead of the car index.
		for(int i=0;i<XML_DB.g_lis_cardetail.Count;i++)
		{
			if((int)XML_DB.g_lis_cardetail[i].nT == 2 
				&& (int)XML_DB.g_lis_cardetail[i].nLv == XML_DB.lis_CarData[XML_DB.g_nCarSel].nL_Turbo)
			{
				strContent = (string)XML_DB.g_lis_cardetail[i].strContent;
				tValue = strContent.Split('_');
				
				int tValue_1;
				tValue_1 = XML_DB.lis_CarData[XML_DB.g_nCarSel].nL_Turbo + 1;
				strV += g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label6",5) + " " + tValue_1 + "\n";
				strV += " " + g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label6",6) + " " + tValue[0] + "%\n";
				strV += " " + g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label6",7) + " " + tValue[2] + "\n\n";
				
				nLv_AllUpgrade_value = XML_DB.lis_CarData[XML_DB.g_nCarSel].nL_Turbo + 1;				
				// Get_Max_CarDetail_Parts gives the number of levels for the part type; the bar
				// and label364 show level + 1 out of it.
				allCarUpgrade_value = XML_DB.Get_Max_CarDetail_Parts((int)XML_DB.SAMPLE_WEAP.ITEM_CAR_TURBO);
				g_igui_wd.progressBar5.value = nLv_AllUpgrade_value;
				g_igui_wd.progressBar5.max = allCarUpgrade_value;
				g_igui_wd.label364.label.text = "( " + nLv_AllUpgrade_value.ToString() + "/" + allCarUpgrade_value.ToString() + " )";
			}
			
			
		}
		
		// Gear rows print their first five fields on one line separated by spaces; a row with
		// fewer fields throws when it is indexed.
		for(int i=0;i<XML_DB.g_lis_cardetail.Count;i++)
		{
			if((int)XML_DB.g_lis_cardetail[i].nT == 3 
				&& (int)XML_DB.g_lis_cardetail[i].nLv == XML_DB.lis_CarData[XML_DB.g_nCarSel].nL_Gears)
			{
				strContent = (string)XML_DB.g_lis_cardetail[i].strContent;
				tValue = strContent.Split('_');
				
				int tValue_1;
				tValue_1 = XML_DB.lis_CarData[XML_DB.g_nCarSel].nL_Gears + 1;
				strV += g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label6",9) + " " + tValue_1 + "\n";
				strV += " " + g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label6",10) + " " + tValue[0];
				strV += " " + tValue[1];
				strV += " " + tValue[2];
				strV += " " + tValue[3];
				strV += " " + tValue[4] + "\n\n";
				
				nLv_AllUpgrade_value = XML_DB.lis_CarData[XML_DB.g_nCarSel].nL_Gears + 1;				
				allCarUpgrade_value = XML_DB.Get_Max_CarDetail_Parts((int)XML_DB.SAMPLE_WEAP.ITEM_CAR_GEAR);
				g_igui_wd.progressBar6.value = nLv_AllUpgrade_value;
				g_igui_wd.progressBar6.max = allCarUpgrade_value;
				g_igui_wd.label365.label.text = "( " + nLv_AllUpgrade_value.ToString() + "/" + allCarUpgrade_value.ToString() + " )";
			}
			
		}
		// The first panel is complete here; the wheel block below restarts strV with '=', so
		// label5 receives only the second group.
		g_igui_wd.label39.label.text = strV;
		
		for(int i=0;i<XML_DB.g_lis_cardetail.Count;i++)
		{
			if((int)XML_DB.g_lis_cardetail[i].nT == 4 
				&& (int)XML_DB.g_lis_cardetail[i].nLv == XML_DB.lis_CarData[XML_DB.g_nCarSel].nL_Wheels)
			{
				strContent = (string)XML_DB.g_lis_cardetail[i].strContent;
				tValue = strContent.Split('_');
				
				int tValue_1;
				tValue_1 = XML_DB.lis_CarData[XML_DB.g_nCarSel].nL_Wheels + 1;
				strV = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label6",12) + " " + tValue_1 + "\n";
				strV += " " + g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label6",13) + " " + tValue[0] + "\n\n";
				
				nLv_AllUpgrade_value = XML_DB.lis_CarData[XML_DB.g_nCarSel].nL_Wheels + 1;				
				allCarUpgrade_value = XML_DB.Get_Max_CarDetail_Parts((int)XML_DB.SAMPLE_WEAP.ITEM_CAR_WHEEL);
				
			}
		}
		
		// Suspension rows print three fields, one per line, each with its own caption from label6.
		for(int i=0;i<XML_DB.g_lis_cardetail.Count;i++)
		{
			if((int)XML_DB.g_lis_cardetail[i].nT == 6 
				&& (int)XML_DB.g_lis_cardetail[i].nLv == XML_DB.lis_CarData[XML_DB.g_nCarSel].nL_Susp)
			{
				strContent = (string)XML_DB.g_lis_cardetail[i].strContent;
				tValue = strContent.Split('_');
				
				int tValue_1;
				tValue_1 = XML_DB.lis_CarData[XML_DB.g_nCarSel].nL_Susp + 1;
				
				strV += g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label6",16) + " " + tValue_1 + "\n";
				strV += " " + g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label6",17) + " " + tValue[0] + "\n";
				strV += " " + g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label6",18) + " " + tValue[1] + "\n";
				strV += " " + g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label6",19) + " " + tValue[2] + "\n\n";
				
				nLv_AllUpgrade_value += XML_DB.lis_CarData[XML_DB.g_nCarSel].nL_Susp + 1;	
				allCarUpgrade_value += XML_DB.Get_Max_CarDetail_Parts((int)XML_DB.SAMPLE_WEAP.ITEM_CAR_SUSP);
				g_igui_wd.progressBar7.value = nLv_AllUpgrade_value;
				g_igui_wd.progressBar7.max = allCarUpgrade_value;
				g_igui_wd.label366.label.text = "( " + nLv_AllUpgrade_value.ToString() + "/" + allCarUpgrade_value.ToString() + " )";
				
			}
			
			
		}
		
		// Shield rows print two fields, each followed by "sec", and drive progressBar8 and
		// label367.
		for(int i=0;i<XML_DB.g_lis_cardetail.Count;i++)
		{
			if((int)XML_DB.g_lis_cardetail[i].nT == 8 
				&& (int)XML_DB.g_lis_cardetail[i].nLv == XML_DB.lis_CarData[XML_DB.g_nCarSel].nL_Shield)
			{
				strContent = (string)XML_DB.g_lis_cardetail[i].strContent;
				tValue = strContent.Split('_');
				
				int tValue_1;
				tValue_1 = XML_DB.lis_CarData[XML_DB.g_nCarSel].nL_Shield + 1;
				
				strV += "Grade " + tValue_1 + "\n";
				strV += " Protection time: " + tValue[0] + "sec\n";
				strV += " Recovering time: " + tValue[1] + "sec\n";
				
				nLv_AllUpgrade_value = XML_DB.lis_CarData[XML_DB.g_nCarSel].nL_Shield + 1;	
				allCarUpgrade_value = XML_DB.Get_Max_CarDetail_Parts((int)XML_DB.SAMPLE_WEAP.ITEM_CAR_SHIELD);
				g_igui_wd.progressBar8.value = nLv_AllUpgrade_value;
				g_igui_wd.progressBar8.max = allCarUpgrade_value;
				g_igui_wd.label367.label.text = "( " + nLv_AllUpgrade_value.ToString() + "/" + allCarUpgrade_value.ToString() + " )";
				
			}
			
		}
		
		// Second panel: wheels, suspension and shield text collected since the restart above.
		g_igui_wd.label5.label.text = strV;
	}
	
	public void sel_car()
	{
		// Refreshes the header for the selected car: arrow images, localized name, speed, lock
		// widgets and money label. All four arrows are enabled first and then disabled at either
		// end, so the result depends only on the index, whatever Car_Sel_Prev or Car_Sel_Next set
		// before.
		int nCarSel=XML_DB.g_nCarSel;
		
		g_igui_wd.image142.setEnabled(true);
		g_igui_wd.image143.setEnabled(true);
		g_igui_wd.image286.setEnabled(true);
		g_igui_wd.image287.setEnabled(true);
		
		if (XML_DB.g_nCarSel <= 0) 
		{
			g_igui_wd.image142.setEnabled(false);
			g_igui_wd.image286.setEnabled(false);
		}
		
		// Index + 1 is the 1-based position; with 5 cars, index 4 gives 5 >= 5 and the next-car
		// arrows are turned off.
		if (XML_DB.g_nCarSel + 1 >= g_igui_wd.MaxCar_BaseScene()) 
		{
			g_igui_wd.image143.setEnabled(false);
			g_igui_wd.image287.setEnabled(false);
		}
		
		string str="car/car_c_0" + XML_DB.lis_CarData[nCarSel].nID.ToString() ;
		
		// "BIG5" and "GB" select the nam_big5 and nam_gb name fields; any other language string
		// falls back to nam_eng.
		if(XML_DB.g_str_Lang == "BIG5")
		{
			g_igui_wd.label47.label.text = XML_DB.g_lis_Car[nCarSel].nam_big5 ;
		}
		else if(XML_DB.g_str_Lang == "GB")
		{
			g_igui_wd.label47.label.text = XML_DB.g_lis_Car[nCarSel].nam_gb ;
		}
		else
		{
			g_igui_wd.label47.label.text = XML_DB.g_lis_Car[nCarSel].nam_eng ;
		}
		
		// label39 receives the speed here, but CarDetail_Display_FULL writes the same label, so
		// whichever runs last decides its text.
		int nR=XML_DB.lis_CarData[nCarSel].nSpeed;
		g_igui_wd.label39.label.text = nR.ToString() + " km/h";
		
		str="car/star_" + XML_DB.lis_CarData[nCarSel].nAcc.ToString() ;
		
		// Locked car: image146 is shown while button30 and button74 are hidden; an unlocked car
		// reverses all three.
		if (XML_DB.lis_CarData[nCarSel].nLock==1) 
		{
			g_igui_wd.button30.setEnabled(false);
			g_igui_wd.image146.setEnabled(true);
			g_igui_wd.button74.setEnabled(false);
		}
		else
		{
			g_igui_wd.button30.setEnabled(true);
			g_igui_wd.image146.setEnabled(false);
			g_igui_wd.button74.setEnabled(true);			
		}
		g_igui_wd.Update_Label_moeny_now();
		
	}
	
	public void Car_Skin_Init()
	{
		// Fills in missing colours for every car, then dresses the visible one. nColor -1 in
		// lis_CarData means no colour is stored yet; it is replaced in place by the g_lis_Car
		// default at the same index, so both lists must line up car by car.
		int nColor = 0;
		for (int i=0;i<XML_DB.lis_CarData.Count;i++) 
		{
			nColor = 0;
			if(XML_DB.lis_CarData[i].nColor != -1)
			{
				nColor = XML_DB.lis_CarData[i].nColor;
			}
			else
			{
				nColor = XML_DB.g_lis_Car[i].nColor;
				XML_DB.lis_CarData[i].nColor = nColor;
			}
			
		}
		
		// Only the selected car's tagged object is changed; it must exist, because m_TagCar is
		// used without a check.
		string strCarTag = (string)XML_DB.g_lis_BaseValue_S[(int)MY_BASEVALUE_S.SHIP_TAG].sValue + XML_DB.g_nCarSel;
		GameObject m_TagCar = GameObject.FindWithTag(strCarTag);
		nColor = XML_DB.lis_CarData[XML_DB.g_nCarSel].nColor;
		// Colours outside 0 to 3 leave the current skin as it is; the weapon bodies below are
		// still applied.
		if(nColor >= 0 && nColor < 4)
		{
			Component[] CarChild = m_TagCar.GetComponentsInChildren(typeof(carSkin));	
			foreach(carSkin _Child in CarChild)
			{
				_Child.Skin_Change(XML_DB.g_nCarSel,nColor);
			}	
		}
		
		// Each Shoot_Missile and Shoot_Gun under the car receives the level in use for its weapon
		// (nWD_L_Launcher and nWD_L_Gun), so the model matches the equipped weapons.
		Component[] GlowServer = m_TagCar.GetComponentsInChildren(typeof(Shoot_Missile));	
		foreach(Shoot_Missile _Child in GlowServer)
		{
			_Child.BodyShow(XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Launcher);
		}
		
		Component[] GUNServer = m_TagCar.GetComponentsInChildren(typeof(Shoot_Gun));	
		foreach(Shoot_Gun _Child in GUNServer)
		{
			_Child.BodyShow(XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Gun);
		}	
	}
	
	public void CarDetail_Sel_Reset()
	{
		// Discards any preview: every part's nSel level is set back to its level in use, so
		// browsing without buying leaves no trace. For example, previewing engine level 5 while
		// level 2 is in use resets nSel_Engine to 2.
		XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Engine = XML_DB.lis_CarData[XML_DB.g_nCarSel].nL_Engine;
		XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Turbo = XML_DB.lis_CarData[XML_DB.g_nCarSel].nL_Turbo;
		XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Gears = XML_DB.lis_CarData[XML_DB.g_nCarSel].nL_Gears;
		XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Wheels = XML_DB.lis_CarData[XML_DB.g_nCarSel].nL_Wheels;
		XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Brake = XML_DB.lis_CarData[XML_DB.g_nCarSel].nL_Brake;
		XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Susp = XML_DB.lis_CarData[XML_DB.g_nCarSel].nL_Susp;
		XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Shield = XML_DB.lis_CarData[XML_DB.g_nCarSel].nL_Shield;

		// Gun and launcher are compared first so that Change_Car_Gun and Change_Car_MLauncher on
		// g_wd_Weap run only when the preview differs from the equipped value. The remaining
		// weapon slots are copied without any call.
		if(XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Gun 
			!= XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Gun)
		{
			XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Gun = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Gun;
			g_igui_wd.g_wd_Weap.Change_Car_Gun(XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Gun);
		}
		
		
		
		if(XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Launcher 
			!= XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Launcher)
		{
			XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Launcher = XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Launcher;
			g_igui_wd.g_wd_Weap.Change_Car_MLauncher(XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Launcher);
		}
		
		
		XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Mine 
			= XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Mine;
		
		
		XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_AntiM_Ground 
			= XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_AntiM_Ground;
		
		XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_AntiM_Sky 
			= XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_AntiM_Sky;
		
		XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_LRKM_Ground 
			= XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_LRKM_Ground;
		
		XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_LRKM_Sky 
			= XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_LRKM_Sky;
		
		XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_SRKM_Ground 
			= XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_SRKM_Ground;
		
		XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_Sel_Rocket_SRKM_Sky 
			= XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_SRKM_Sky;
		
	}
	
	public void CarDetail_Display_Update(int _type)
	{
		// Redraws the detail tab for part _type. Every tab button first gets its onNormal
		// background; the chosen case then copies onHover into its own button, leaving one tab
		// highlighted.
		g_igui_wd.button90.style.normal.background = g_igui_wd.button90.style.onNormal.background;
		g_igui_wd.button91.style.normal.background = g_igui_wd.button91.style.onNormal.background;
		g_igui_wd.button92.style.normal.background = g_igui_wd.button92.style.onNormal.background;
		g_igui_wd.button93.style.normal.background = g_igui_wd.button93.style.onNormal.background;		
		g_igui_wd.button96.style.normal.background = g_igui_wd.button96.style.onNormal.background;
		g_igui_wd.button97.style.normal.background = g_igui_wd.button97.style.onNormal.background;
		g_igui_wd.button3.style.normal.background = g_igui_wd.button3.style.onNormal.background;
		g_igui_wd.button99.style.normal.background = g_igui_wd.button99.style.onNormal.background;
		
		// Reapplies the stored colour, so a colour previewed on the model is undone whenever a tab
		// is opened; a stored -1 leaves the model untouched.
		if(XML_DB.lis_CarData[XML_DB.g_nCarSel].nColor != -1)
		{
			Change_Car_Skin(XML_DB.lis_CarData[XML_DB.g_nCarSel].nColor);
		}
		
		// Stored for CarDetail_Grade_Arrow and for the affordability check called from the cases
		// below.
		g_igui_wd.g_n_Car_Detail_Sel = _type;
		
		// Types numerically from ITEM_CAR_ENGINE up to but not including ITEM_CAR_COLOR, plus
		// ITEM_CAR_SHIELD, switch to the part panel container35. && binds tighter than ||, so the
		// range test is evaluated as one group.
		if(_type >= (int)XML_DB.SAMPLE_WEAP.ITEM_CAR_ENGINE 
			&& _type < (int)XML_DB.SAMPLE_WEAP.ITEM_CAR_COLOR
			|| _type == (int)XML_DB.SAMPLE_WEAP.ITEM_CAR_SHIELD)
		{
			g_igui_wd.container33.setEnabled(false);
			g_igui_wd.container35.setEnabled(true);
			g_igui_wd.button95.setEnabled(false);
		}
		
		g_igui_wd.container36.setEnabled(false);
		g_igui_wd.label48.setEnabled(true);
		g_igui_wd.label47.setEnabled(true);
		g_igui_wd.label41.setEnabled(true);
		g_igui_wd.image126.setEnabled(true);
		
		g_igui_wd.label357.setEnabled(true);
		g_igui_wd.label358.setEnabled(true);
		g_igui_wd.label359.setEnabled(true);
		g_igui_wd.label360.setEnabled(true);
		g_igui_wd.label361.setEnabled(true);
		
		g_igui_wd.progressBar4.setEnabled(true);
		g_igui_wd.progressBar5.setEnabled(true);
		g_igui_wd.progressBar6.setEnabled(true);
		g_igui_wd.progressBar7.setEnabled(true);
		g_igui_wd.progressBar8.setEnabled(true);
		
		g_igui_wd.label363.setEnabled(true);
		g_igui_wd.label364.setEnabled(true);
		g_igui_wd.label365.setEnabled(true);
		g_igui_wd.label366.setEnabled(true);
		g_igui_wd.label367.setEnabled(true);
		
		g_igui_wd.label357.labelColor = Color.white;
		g_igui_wd.label358.labelColor = Color.white;
		g_igui_wd.label359.labelColor = Color.white;	
		g_igui_wd.label360.labelColor = Color.white;
		g_igui_wd.label361.labelColor = Color.white;
		g_igui_wd.label363.labelColor = Color.white;
		g_igui_wd.label364.labelColor = Color.white;
		g_igui_wd.label365.labelColor = Color.white;
		g_igui_wd.label366.labelColor = Color.white;	
		g_igui_wd.label367.labelColor = Color.white;
		
		string strContent = string.Empty;
		string strV = string.Empty;
		string[] tValue;
		
		// -1 means no level is tracked; it stays so for type 0 and the colour type, and then
		// neither arrow button is disabled at the end.
		int nUpgrade_value = -1;
		
		string strT;//'Coins'
		strT = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("LB_T_79",4);
		
		// button102 starts hidden and is shown again only when a bought but unused level is
		// previewed.
		g_igui_wd.button102.setEnabled(false);
		switch(_type)
		{
			// Type 0 shows container33 in place of the part panel and highlights button90.
			case 0:
				g_igui_wd.container33.setEnabled(true);
				g_igui_wd.container35.setEnabled(false);
				g_igui_wd.button95.setEnabled(false);
				g_igui_wd.button90.style.normal.background = g_igui_wd.button90.style.onHover.background;
			break;		
		
			case (int)XML_DB.SAMPLE_WEAP.ITEM_CAR_ENGINE:
				// Every part case follows this pattern: find the row for the previewed level,
				// print its fields into label153, colour the part's labels magenta, then choose
				// between buy buttons and the select button.
				nUpgrade_value = XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Engine;
				for(int i=0;i<XML_DB.g_lis_cardetail.Count;i++)
				{
					if((int)XML_DB.g_lis_cardetail[i].nT == _type 
						&& (int)XML_DB.g_lis_cardetail[i].nLv == XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Engine)
					{
						strContent = (string)XML_DB.g_lis_cardetail[i].strContent;
						tValue = strContent.Split('_');
						
						int tValue_1;
						tValue_1 = XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Engine + 1;
						strV = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label6",0) + " " + tValue_1 + "\n";
						strV += g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label6",2) + " " + tValue[0] + " km/h\n";
						strV += g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label6",3) + " " + tValue[1] + "\n";
						// Same two-thirds display of the third field as in CarDetail_Display_FULL,
						// e.g. "90" shows 60.
						tValue_1 = (int.Parse(tValue[2]) * 2) / 3;
						strV += " " + g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label6",4) + " " + tValue_1.ToString() + "\n\n";
						g_igui_wd.label153.label.text = strV;
						
						g_igui_wd.label357.labelColor = Color.magenta;
						g_igui_wd.label363.labelColor = Color.magenta;
						
						// A previewed level above nB, the highest bought, is for sale: button103
						// offers the full price and button104 half the price plus the second
						// amount.
						if(XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Engine 
							> XML_DB.lis_CarData[XML_DB.g_nCarSel].nB_Engine)
						{
							
							g_igui_wd.label150.setEnabled(true);
							g_igui_wd.button103.setEnabled(true);
							g_igui_wd.button104.setEnabled(true);
							g_igui_wd.button102.setEnabled(false);
							
							// Full price is the row's nP passed through Money_2_ShortForm.
							string strT2 = XML_DB.Money_2_ShortForm((int)XML_DB.g_lis_cardetail[i].nP);
							g_igui_wd.button103.label.text = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("button103",0) 
								+ "\n( " +strT2 + " )";
							
							
							// Half price uses integer division, so an nP of 3001 is listed as
							// 1500; CarDetail_Buying charges the same _Amount / 2.
							tValue_1 = (int)XML_DB.g_lis_cardetail[i].nP / 2;
							strT2 = XML_DB.Money_2_ShortForm(tValue_1);
							g_igui_wd.button104.label.text = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("button104",0) 
								+ "\n( " + strT2 + " & " + strT + ": " + 5 + " )";
							
							
							// nEnB 1 hides both buy buttons and label150 and shows button142
							// instead; CarDetail_Enable clears nEnB to 0 for this row, after which
							// the buy buttons appear.
							if((int)XML_DB.g_lis_cardetail[i].nEnB == 1)
							{
								g_igui_wd.button142.setEnabled(true);
								g_igui_wd.label150.setEnabled(false);
								g_igui_wd.button103.setEnabled(false);
								g_igui_wd.button104.setEnabled(false);
							}
							else
							{
								g_igui_wd.button142.setEnabled(false);
								// Colours the two buy buttons by whether the player can pay the
								// row's price.
								CarDetail_Check_enough_money(g_igui_wd.g_n_Car_Detail_Sel);
							}
							
						}
						else
						{
							// Level already bought: no purchase is offered, and button102 appears
							// only when the previewed level differs from the one in use, letting
							// CarDetail_Select switch to it.
							g_igui_wd.label150.setEnabled(false);
							g_igui_wd.button103.setEnabled(false);
							g_igui_wd.button104.setEnabled(false);
							g_igui_wd.button142.setEnabled(false);
							
							if(XML_DB.lis_CarData[XML_DB.g_nCarSel].nL_Engine 
								!= XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Engine)
							{
								g_igui_wd.button102.setEnabled(true);
							}
						}
					}
				}
				// Marks the engine tab as the selected one.
				g_igui_wd.button91.style.normal.background = g_igui_wd.button91.style.onHover.background;
			break;
			
			case (int)XML_DB.SAMPLE_WEAP.ITEM_CAR_TURBO:
				// Turbo follows the engine pattern with nSel_Turbo against nB_Turbo; its text
				// prints the first field as a percentage and the third field.
				nUpgrade_value = XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Turbo;
				for(int i=0;i<XML_DB.g_lis_cardetail.Count;i++)
				{
					if((int)XML_DB.g_lis_cardetail[i].nT == _type 
						&& (int)XML_DB.g_lis_cardetail[i].nLv == XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Turbo)
					{
						strContent = (string)XML_DB.g_lis_cardetail[i].strContent;
						tValue = strContent.Split('_');
						
						int tValue_1;
						tValue_1 = XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Turbo + 1;
						strV = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label6",0) + " " + tValue_1 + "\n";
						strV += g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label6",6) + " " + tValue[0] + "%\n";
						strV += g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label6",7) + " " + tValue[2] + "\n";
						g_igui_wd.label153.label.text = strV;
						
						g_igui_wd.label358.labelColor = Color.magenta;
						g_igui_wd.label364.labelColor = Color.magenta;
						
						if(XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Turbo 
							> XML_DB.lis_CarData[XML_DB.g_nCarSel].nB_Turbo)
						{
							
							g_igui_wd.label150.setEnabled(true);
							g_igui_wd.button103.setEnabled(true);
							g_igui_wd.button104.setEnabled(true);
							g_igui_wd.button102.setEnabled(false);
							
							string strT2 = XML_DB.Money_2_ShortForm((int)XML_DB.g_lis_cardetail[i].nP);							
							g_igui_wd.button103.label.text = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("button103",0) 
								+ "\n( " +strT2 + " )";
							
							
							tValue_1 = (int)XML_DB.g_lis_cardetail[i].nP / 2;
							
							strT2 = XML_DB.Money_2_ShortForm(tValue_1);
							g_igui_wd.button104.label.text = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("button104",0) 
								+ "\n( " + strT2 + " & " + strT + ": " + 5 + " )";
							
							
							if((int)XML_DB.g_lis_cardetail[i].nEnB == 1)
							{
								g_igui_wd.button142.setEnabled(true);
								g_igui_wd.label150.setEnabled(false);
								g_igui_wd.button103.setEnabled(false);
								g_igui_wd.button104.setEnabled(false);
							}
							else
							{
								g_igui_wd.button142.setEnabled(false);
								CarDetail_Check_enough_money(g_igui_wd.g_n_Car_Detail_Sel);
							}
							
						}
						else
						{
							g_igui_wd.label150.setEnabled(false);
							g_igui_wd.button103.setEnabled(false);
							g_igui_wd.button104.setEnabled(false);
							g_igui_wd.button142.setEnabled(false);
							
							// Bought turbo level: button102 shows only when the preview differs
							// from the turbo level in use.
							if(XML_DB.lis_CarData[XML_DB.g_nCarSel].nL_Turbo 
								!= XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Turbo)
							{
								g_igui_wd.button102.setEnabled(true);
							}
						}
						
					}
				}
				g_igui_wd.button92.style.normal.background = g_igui_wd.button92.style.onHover.background;
			break;
			
			case (int)XML_DB.SAMPLE_WEAP.ITEM_CAR_GEAR:
				// Gear follows the same pattern with nSel_Gears against nB_Gears; its tab
				// highlight is set before the row search instead of after it.
				nUpgrade_value = XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Gears;
				g_igui_wd.button93.style.normal.background = g_igui_wd.button93.style.onHover.background;
				for(int i=0;i<XML_DB.g_lis_cardetail.Count;i++)
				{
					if((int)XML_DB.g_lis_cardetail[i].nT == _type 
						&& (int)XML_DB.g_lis_cardetail[i].nLv == XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Gears)
					{
						strContent = (string)XML_DB.g_lis_cardetail[i].strContent;
						tValue = strContent.Split('_');
						
						int tValue_1;
						tValue_1 = XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Gears + 1;
						strV = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label6",0) + " " + tValue_1 + "\n";
						
						// Gear rows must carry at least five fields, each printed on its own line
						// with an index suffix; a shorter row throws IndexOutOfRangeException.
						strV += g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label6",11) + "[0]: " + tValue[0] + "\n";
						strV += g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label6",11) + "[1]: " + tValue[1] + "\n";
						strV += g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label6",11) + "[2]: " + tValue[2] + "\n";
						strV += g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label6",11) + "[3]: " + tValue[3] + "\n";
						strV += g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label6",11) + "[4]: " + tValue[4] + "\n";
						
						g_igui_wd.label153.label.text = strV;
						
						g_igui_wd.label359.labelColor = Color.magenta;
						g_igui_wd.label365.labelColor = Color.magenta;
						
						if(XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Gears 
							> XML_DB.lis_CarData[XML_DB.g_nCarSel].nB_Gears)
						{
							
							g_igui_wd.label150.setEnabled(true);
							g_igui_wd.button103.setEnabled(true);
							g_igui_wd.button104.setEnabled(true);
							g_igui_wd.button102.setEnabled(false);
							string strT2 = XML_DB.Money_2_ShortForm((int)XML_DB.g_lis_cardetail[i].nP);
							
							g_igui_wd.button103.label.text = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("button103",0) 
								+ "\n( " + strT2 + " )";
							
							
							tValue_1 = (int)XML_DB.g_lis_cardetail[i].nP / 2;
							strT2 = XML_DB.Money_2_ShortForm(tValue_1);
							g_igui_wd.button104.label.text = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("button104",0) 
								+ "\n( " + strT2 + " & " + strT + ": " + 5 + " )";
							
							if((int)XML_DB.g_lis_cardetail[i].nEnB == 1)
							{
								g_igui_wd.button142.setEnabled(true);
								g_igui_wd.label150.setEnabled(false);
								g_igui_wd.button103.setEnabled(false);
								g_igui_wd.button104.setEnabled(false);
							}
							else
							{
								g_igui_wd.button142.setEnabled(false);
								CarDetail_Check_enough_money(g_igui_wd.g_n_Car_Detail_Sel);
							}
							
						}
						else
						{
							g_igui_wd.label150.setEnabled(false);
							g_igui_wd.button103.setEnabled(false);
							g_igui_wd.button104.setEnabled(false);
							g_igui_wd.button142.setEnabled(false);
							
							if(XML_DB.lis_CarData[XML_DB.g_nCarSel].nL_Gears 
								!= XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Gears)
							{
								g_igui_wd.button102.setEnabled(true);
							}
						}
						
					}
				}
				break;
			
			case (int)XML_DB.SAMPLE_WEAP.ITEM_CAR_WHEEL:
				// Wheels: one stat field, compared with nB_Wheels to choose between buying and
				// selecting.
				nUpgrade_value = XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Wheels;
				g_igui_wd.button96.style.normal.background = g_igui_wd.button96.style.onHover.background;
				for(int i=0;i<XML_DB.g_lis_cardetail.Count;i++)
				{
					if((int)XML_DB.g_lis_cardetail[i].nT == _type 
						&& (int)XML_DB.g_lis_cardetail[i].nLv == XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Wheels)
					{
						strContent = (string)XML_DB.g_lis_cardetail[i].strContent;
						tValue = strContent.Split('_');
						
						int tValue_1;
						tValue_1 = XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Wheels + 1;
						strV = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label6",0) + " " + tValue_1 + "\n";
						strV += g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label6",13) + " " + tValue[0] + "\n";
						g_igui_wd.label153.label.text = strV;
						
						g_igui_wd.label360.labelColor = Color.magenta;
						g_igui_wd.label366.labelColor = Color.magenta;
						
						if(XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Wheels 
							> XML_DB.lis_CarData[XML_DB.g_nCarSel].nB_Wheels)
						{
							
							g_igui_wd.label150.setEnabled(true);
							g_igui_wd.button103.setEnabled(true);
							g_igui_wd.button104.setEnabled(true);
							g_igui_wd.button102.setEnabled(false);
							string strT2 = XML_DB.Money_2_ShortForm((int)XML_DB.g_lis_cardetail[i].nP);
							
							g_igui_wd.button103.label.text = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("button103",0) 
								+ "\n( " + strT2 + " )";
							
							
							tValue_1 = (int)XML_DB.g_lis_cardetail[i].nP / 2;
							strT2 = XML_DB.Money_2_ShortForm(tValue_1);
							g_igui_wd.button104.label.text = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("button104",0) 
								+ "\n( " + strT2 + " & " + strT + ": " + 5 + " )";
							
							if((int)XML_DB.g_lis_cardetail[i].nEnB == 1)
							{
								g_igui_wd.button142.setEnabled(true);
								g_igui_wd.label150.setEnabled(false);
								g_igui_wd.button103.setEnabled(false);
								g_igui_wd.button104.setEnabled(false);
							}
							else
							{
								g_igui_wd.button142.setEnabled(false);
								CarDetail_Check_enough_money(g_igui_wd.g_n_Car_Detail_Sel);
							}
							
						}
						else
						{
							g_igui_wd.label150.setEnabled(false);
							g_igui_wd.button103.setEnabled(false);
							g_igui_wd.button104.setEnabled(false);
							g_igui_wd.button142.setEnabled(false);
							
							if(XML_DB.lis_CarData[XML_DB.g_nCarSel].nL_Wheels 
								!= XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Wheels)
							{
								g_igui_wd.button102.setEnabled(true);
							}
						}
						
					}
				}
				break;
			
			case (int)XML_DB.SAMPLE_WEAP.ITEM_CAR_BRAKE:
				// Brake: one stat field, compared with nB_Brake to choose between buying and
				// selecting.
				nUpgrade_value = XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Brake;
				g_igui_wd.button97.style.normal.background = g_igui_wd.button97.style.onHover.background;
				for(int i=0;i<XML_DB.g_lis_cardetail.Count;i++)
				{
					if((int)XML_DB.g_lis_cardetail[i].nT == _type 
						&& (int)XML_DB.g_lis_cardetail[i].nLv == XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Brake)
					{
						strContent = (string)XML_DB.g_lis_cardetail[i].strContent;
						tValue = strContent.Split('_');
						
						int tValue_1;
						tValue_1 = XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Brake + 1;
						strV = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label6",0) + " " + tValue_1 + "\n";
						strV += g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label6",15) + " " + tValue[0] + "\n";
						g_igui_wd.label153.label.text = strV;
						
						if(XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Brake 
							> XML_DB.lis_CarData[XML_DB.g_nCarSel].nB_Brake)
						{
							
							g_igui_wd.label150.setEnabled(true);
							g_igui_wd.button103.setEnabled(true);
							g_igui_wd.button104.setEnabled(true);
							g_igui_wd.button102.setEnabled(false);
							string strT2 = XML_DB.Money_2_ShortForm((int)XML_DB.g_lis_cardetail[i].nP);
							
							g_igui_wd.button103.label.text = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("button103",0) 
								+ "\n( " + strT2 + " )";
							
							
							tValue_1 = (int)XML_DB.g_lis_cardetail[i].nP / 2;
							strT2 = XML_DB.Money_2_ShortForm(tValue_1);
							g_igui_wd.button104.label.text = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("button104",0) 
								+ "\n( " + strT2 + " & " + strT + ": " + 5 + " )";
							
							if((int)XML_DB.g_lis_cardetail[i].nEnB == 1)
							{
								g_igui_wd.button142.setEnabled(true);
								g_igui_wd.label150.setEnabled(false);
								g_igui_wd.button103.setEnabled(false);
								g_igui_wd.button104.setEnabled(false);
							}
							else
							{
								g_igui_wd.button142.setEnabled(false);
								CarDetail_Check_enough_money(g_igui_wd.g_n_Car_Detail_Sel);
							}
							
						}
						else
						{
							g_igui_wd.label150.setEnabled(false);
							g_igui_wd.button103.setEnabled(false);
							g_igui_wd.button104.setEnabled(false);
							g_igui_wd.button142.setEnabled(false);
							
							if(XML_DB.lis_CarData[XML_DB.g_nCarSel].nL_Brake 
								!= XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Brake)
							{
								g_igui_wd.button102.setEnabled(true);
							}
						}
						
					}
				}
				break;
				
			case (int)XML_DB.SAMPLE_WEAP.ITEM_CAR_SUSP:
				// Suspension: three stat fields, compared with nB_Susp to choose between buying
				// and selecting.
				nUpgrade_value = XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Susp;
				g_igui_wd.button3.style.normal.background = g_igui_wd.button3.style.onHover.background;
				for(int i=0;i<XML_DB.g_lis_cardetail.Count;i++)
				{
					if((int)XML_DB.g_lis_cardetail[i].nT == _type 
						&& (int)XML_DB.g_lis_cardetail[i].nLv == XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Susp)
					{
						strContent = (string)XML_DB.g_lis_cardetail[i].strContent;
						tValue = strContent.Split('_');
						
						int tValue_1;
						tValue_1 = XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Susp + 1;
						strV = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label6",0) + " " + tValue_1 + "\n";
						strV += g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label6",17) + " " + tValue[0] + "\n";
						strV += g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label6",18) + " " + tValue[1] + "\n";
						strV += g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label6",19) + " " + tValue[2] + "\n";
						
						g_igui_wd.label153.label.text = strV;
						
						g_igui_wd.label360.labelColor = Color.magenta;
						g_igui_wd.label366.labelColor = Color.magenta;
						
						if(XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Susp 
							> XML_DB.lis_CarData[XML_DB.g_nCarSel].nB_Susp)
						{
							
							g_igui_wd.label150.setEnabled(true);
							g_igui_wd.button103.setEnabled(true);
							g_igui_wd.button104.setEnabled(true);
							g_igui_wd.button102.setEnabled(false);
							string strT2 = XML_DB.Money_2_ShortForm((int)XML_DB.g_lis_cardetail[i].nP);
							
							g_igui_wd.button103.label.text = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("button103",0) 
								+ "\n( " + strT2 + " )";
							
							
							tValue_1 = (int)XML_DB.g_lis_cardetail[i].nP / 2;
							strT2 = XML_DB.Money_2_ShortForm(tValue_1);
							g_igui_wd.button104.label.text = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("button104",0) 
								+ "\n( " + strT2 + " & " + strT + ": " + 5 + " )";
							
							if((int)XML_DB.g_lis_cardetail[i].nEnB == 1)
							{
								g_igui_wd.button142.setEnabled(true);
								g_igui_wd.label150.setEnabled(false);
								g_igui_wd.button103.setEnabled(false);
								g_igui_wd.button104.setEnabled(false);
							}
							else
							{
								g_igui_wd.button142.setEnabled(false);
								CarDetail_Check_enough_money(g_igui_wd.g_n_Car_Detail_Sel);
							}
							
						}
						else
						{
							g_igui_wd.label150.setEnabled(false);
							g_igui_wd.button103.setEnabled(false);
							g_igui_wd.button104.setEnabled(false);
							g_igui_wd.button142.setEnabled(false);
							
							if(XML_DB.lis_CarData[XML_DB.g_nCarSel].nL_Susp 
								!= XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Susp)
							{
								g_igui_wd.button102.setEnabled(true);
							}
						}
						
					}
					
					
				}
				
				break;
			
			// Colour tab: hides the header labels, part labels, progress bars and counters around
			// the model; no level is tracked, so both arrows stay enabled below.
			case (int)XML_DB.SAMPLE_WEAP.ITEM_CAR_COLOR:
				g_igui_wd.button99.style.normal.background = g_igui_wd.button99.style.onHover.background;
				
				g_igui_wd.label48.setEnabled(false);
				g_igui_wd.label47.setEnabled(false);
				g_igui_wd.label41.setEnabled(false);
				g_igui_wd.image126.setEnabled(false);
				
				g_igui_wd.label357.setEnabled(false);
				g_igui_wd.label358.setEnabled(false);
				g_igui_wd.label359.setEnabled(false);
				g_igui_wd.label360.setEnabled(false);
				g_igui_wd.label361.setEnabled(false);
				
				g_igui_wd.progressBar4.setEnabled(false);
				g_igui_wd.progressBar5.setEnabled(false);
				g_igui_wd.progressBar6.setEnabled(false);
				g_igui_wd.progressBar7.setEnabled(false);
				g_igui_wd.progressBar8.setEnabled(false);
				
				g_igui_wd.label363.setEnabled(false);
				g_igui_wd.label364.setEnabled(false);
				g_igui_wd.label365.setEnabled(false);
				g_igui_wd.label366.setEnabled(false);
				g_igui_wd.label367.setEnabled(false);
				
				
			break;
			
			case (int)XML_DB.SAMPLE_WEAP.ITEM_CAR_SHIELD:
				// Shield: two fields shown in seconds, compared with nB_Shield to choose between
				// buying and selecting.
				nUpgrade_value = XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Shield;
				g_igui_wd.button186.style.normal.background = g_igui_wd.button186.style.onHover.background;
				for(int i=0;i<XML_DB.g_lis_cardetail.Count;i++)
				{
					if((int)XML_DB.g_lis_cardetail[i].nT == _type 
						&& (int)XML_DB.g_lis_cardetail[i].nLv == XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Shield)
					{
						strContent = (string)XML_DB.g_lis_cardetail[i].strContent;
						tValue = strContent.Split('_');
						
						int tValue_1;
						tValue_1 = XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Shield + 1;
						strV = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label6",0) + " " + tValue_1 + "\n";
						strV += g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label6",20) + " " + tValue[0] + " sec\n";
						strV += g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label6",21) + " " + tValue[1] + " sec\n";
						
						g_igui_wd.label153.label.text = strV;
						
						g_igui_wd.label361.labelColor = Color.magenta;
						g_igui_wd.label367.labelColor = Color.magenta;
						
						if(XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Shield 
							> XML_DB.lis_CarData[XML_DB.g_nCarSel].nB_Shield)
						{
							
							g_igui_wd.label150.setEnabled(true);
							g_igui_wd.button103.setEnabled(true);
							g_igui_wd.button104.setEnabled(true);
							g_igui_wd.button102.setEnabled(false);
							string strT2 = XML_DB.Money_2_ShortForm((int)XML_DB.g_lis_cardetail[i].nP);
							
							g_igui_wd.button103.label.text = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("button103",0) 
								+ "\n( " + strT2 + " )";
							
							
							tValue_1 = (int)XML_DB.g_lis_cardetail[i].nP / 2;
							strT2 = XML_DB.Money_2_ShortForm(tValue_1);
							g_igui_wd.button104.label.text = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("button104",0) 
								+ "\n( " + strT2 + " & " + strT + ": " + 5 + " )";
							
							if((int)XML_DB.g_lis_cardetail[i].nEnB == 1)
							{
								g_igui_wd.button142.setEnabled(true);
								g_igui_wd.label150.setEnabled(false);
								g_igui_wd.button103.setEnabled(false);
								g_igui_wd.button104.setEnabled(false);
							}
							else
							{
								g_igui_wd.button142.setEnabled(false);
								CarDetail_Check_enough_money(g_igui_wd.g_n_Car_Detail_Sel);
							}
							
						}
						else
						{
							g_igui_wd.label150.setEnabled(false);
							g_igui_wd.button103.setEnabled(false);
							g_igui_wd.button104.setEnabled(false);
							g_igui_wd.button142.setEnabled(false);
							
							if(XML_DB.lis_CarData[XML_DB.g_nCarSel].nL_Shield 
								!= XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Shield)
							{
								g_igui_wd.button102.setEnabled(true);
							}
						}
						
					}
				}
				break;
				
		}
		
		g_igui_wd.button100.setEnabled(true);
		g_igui_wd.button101.setEnabled(true);
		// Arrow buttons: button100 is turned off at level 0 and button101 at the last level,
		// Get_Max_CarDetail_Parts - 1. Because of the else-if, a part with a single level disables
		// only button100.
		int nValue_arrow = XML_DB.Get_Max_CarDetail_Parts(_type);
		if(nUpgrade_value == 0)
		{
			g_igui_wd.button100.setEnabled(false);
		}
		else if(nUpgrade_value == nValue_arrow - 1)
		{
			g_igui_wd.button101.setEnabled(false);
		}
		
	}
	
	void CarDetail_check_money_amount(int _Amount)
	{
		// button103 is white when g_obs_nMoney covers the full price _Amount and cyan otherwise.
		if((int)XML_DB.g_obs_nMoney >= _Amount)
		{
			g_igui_wd.button103.labelColor = Color.white;
		}
		else
		{
			g_igui_wd.button103.labelColor = Color.cyan;
		}
		
		// button104 needs half of _Amount in money and at least g_lis_BaseValue_I[10] in
		// g_obs_Now_nAdvClick, the same test CarDetail_Buying applies for buy type 1.
		g_igui_wd.g_nBTN_104_Status = 0;
		if((int)XML_DB.g_obs_nMoney >= _Amount / 2 && (int)XML_DB.g_obs_Now_nAdvClick >= (int)XML_DB.g_lis_BaseValue_I[10].nValue)
		{
			g_igui_wd.button104.labelColor = Color.white;
			g_igui_wd.button104.passive = false;
		}
		else
		{
			g_igui_wd.button104.passive = false;
			g_igui_wd.button104.labelColor = Color.cyan;
			
			// Inside the g_n_GetGoldTime-second window after g_l_interstitalAdv, an unaffordable
			// button104 becomes passive and its status 1.
			if((System.DateTime.Now.Ticks / 10000000) - XML_DB.g_l_interstitalAdv < XML_DB.g_n_GetGoldTime)
			{
				g_igui_wd.button104.passive = true;
				g_igui_wd.g_nBTN_104_Status = 1;
			}
			
		}
		
	}
	
	bool CarDetail_Buying(int _buyT, int _Amount)
	{
		// Charges one price and returns true only when the balance check passes and Value_Change
		// succeeds; it then saves and refreshes the money label. Type 0 charges _Amount coins.
		// Type 1 charges _Amount / 2 coins plus g_lis_BaseValue_I[10] of the second balance, so
		// 3001 costs 1500 coins. Any other type, or a failed Value_Change, returns false without
		// saving.
		if(_buyT == 0)// buy \ coins
		{
			if((int)XML_DB.g_obs_nMoney >= _Amount)
			{
				if(XML_DB.Value_Change(-_Amount,0,0))
				{
					XML_DB.Q_DataSave();
					g_igui_wd.Update_Label_moeny_now();
					return true;
				}
			}
			else
			{
				return false;
			}
		}
		else if(_buyT == 1)// buy \ coins + jewels
		{
			if((int)XML_DB.g_obs_nMoney >= _Amount/2 
				&& (int)XML_DB.g_obs_Now_nAdvClick >= (int)XML_DB.g_lis_BaseValue_I[10].nValue)
			{
				if(XML_DB.Value_Change(-_Amount/2,-(int)XML_DB.g_lis_BaseValue_I[10].nValue,0))
				{
					XML_DB.Q_DataSave();
					g_igui_wd.Update_Label_moeny_now();
					return true;
				}
			}
			else
			{
				return false;
			}
		}
		return false;
	}
	
	public void CarDetail_buy(int _type,int _buyType)
	{
		// Buys the previewed level of part _type with buy type _buyType, then redraws the summary.
		// On success the level becomes both the level in use and the highest bought, and is saved.
		// On failure the current menu string is set to a code built from the part and the buy
		// type; the coin code is set only while add-coins is enabled.
		switch(_type)
		{
			case (int)XML_DB.SAMPLE_WEAP.ITEM_CAR_ENGINE:
				// The purchase runs once for each row matching the part type and the previewed
				// level.
				for(int i=0;i<XML_DB.g_lis_cardetail.Count;i++)
				{
					if((int)XML_DB.g_lis_cardetail[i].nT == _type 
						&& (int)XML_DB.g_lis_cardetail[i].nLv == XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Engine)
					{
						if(CarDetail_Buying(_buyType, (int)XML_DB.g_lis_cardetail[i].nP))
						{
							XML_DB.lis_CarData[XML_DB.g_nCarSel].nL_Engine = XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Engine;
							XML_DB.lis_CarData[XML_DB.g_nCarSel].nB_Engine = XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Engine;
							XML_DB.Q_DataSave();
						}
						else
						{
							// Buy type 0 leads to the menu code ending ".0" and type 1 to the code
							// ending ".1"; other buy types change no menu.
							switch(_buyType)
							{
								case 0:
									if(XML_DB.g_n_disable_addcoins == 0)
									{
										g_igui_wd.g_str_Menu_Cur = "5.6.1.0";
									}
								break;
								
								case 1:
									g_igui_wd.g_str_Menu_Cur = "5.6.1.1";
								break;
							}
							
						}
					}
				}
				g_igui_wd.button91.style.normal.background = g_igui_wd.button91.style.onHover.background;
			break;
			
			case (int)XML_DB.SAMPLE_WEAP.ITEM_CAR_TURBO:
				for(int i=0;i<XML_DB.g_lis_cardetail.Count;i++)
				{
					if((int)XML_DB.g_lis_cardetail[i].nT == _type 
						&& (int)XML_DB.g_lis_cardetail[i].nLv == XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Turbo)
					{
						if(CarDetail_Buying(_buyType, (int)XML_DB.g_lis_cardetail[i].nP))
						{
							XML_DB.lis_CarData[XML_DB.g_nCarSel].nL_Turbo = XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Turbo;
							XML_DB.lis_CarData[XML_DB.g_nCarSel].nB_Turbo = XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Turbo;
							XML_DB.Q_DataSave();
						}
						else
						{
							switch(_buyType)
							{
								case 0:
									if(XML_DB.g_n_disable_addcoins == 0)
									{
										g_igui_wd.g_str_Menu_Cur = "5.6.2.0";
									}
								break;
								
								case 1:
									g_igui_wd.g_str_Menu_Cur = "5.6.2.1";
								break;
							}
							
						}
					}
				}
				g_igui_wd.button92.style.normal.background = g_igui_wd.button92.style.onHover.background;
			break;
			
			case (int)XML_DB.SAMPLE_WEAP.ITEM_CAR_GEAR:
				g_igui_wd.button93.style.normal.background = g_igui_wd.button93.style.onHover.background;
				for(int i=0;i<XML_DB.g_lis_cardetail.Count;i++)
				{
					if((int)XML_DB.g_lis_cardetail[i].nT == _type 
						&& (int)XML_DB.g_lis_cardetail[i].nLv == XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Gears)
					{
						if(CarDetail_Buying(_buyType, (int)XML_DB.g_lis_cardetail[i].nP))
						{
							XML_DB.lis_CarData[XML_DB.g_nCarSel].nL_Gears = XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Gears;
							XML_DB.lis_CarData[XML_DB.g_nCarSel].nB_Gears = XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Gears;
							XML_DB.Q_DataSave();
						}
						else
						{
							switch(_buyType)
							{
								case 0:
									if(XML_DB.g_n_disable_addcoins == 0)
									{
										g_igui_wd.g_str_Menu_Cur = "5.6.3.0";
									}
								break;
								
								case 1:
									g_igui_wd.g_str_Menu_Cur = "5.6.3.1";
								break;
							}
							
						}
					}
				}
			break;
			
			case (int)XML_DB.SAMPLE_WEAP.ITEM_CAR_WHEEL:
				g_igui_wd.button96.style.normal.background = g_igui_wd.button96.style.onHover.background;
				for(int i=0;i<XML_DB.g_lis_cardetail.Count;i++)
				{
					if((int)XML_DB.g_lis_cardetail[i].nT == _type 
						&& (int)XML_DB.g_lis_cardetail[i].nLv == XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Wheels)
					{
						if(CarDetail_Buying(_buyType, (int)XML_DB.g_lis_cardetail[i].nP))
						{
							XML_DB.lis_CarData[XML_DB.g_nCarSel].nL_Wheels = XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Wheels;
							XML_DB.lis_CarData[XML_DB.g_nCarSel].nB_Wheels = XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Wheels;
							XML_DB.Q_DataSave();
						}
						else
						{
							switch(_buyType)
							{
								case 0:
									if(XML_DB.g_n_disable_addcoins == 0)
									{
										g_igui_wd.g_str_Menu_Cur = "5.6.4.0";
									}
								break;
								
								case 1:
									g_igui_wd.g_str_Menu_Cur = "5.6.4.1";
								break;
							}
							
						}
					}
				}
			break;
			
			case (int)XML_DB.SAMPLE_WEAP.ITEM_CAR_BRAKE:
				g_igui_wd.button97.style.normal.background = g_igui_wd.button97.style.onHover.background;
				for(int i=0;i<XML_DB.g_lis_cardetail.Count;i++)
				{
					if((int)XML_DB.g_lis_cardetail[i].nT == _type 
						&& (int)XML_DB.g_lis_cardetail[i].nLv == XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Brake)
					{
						if(CarDetail_Buying(_buyType, (int)XML_DB.g_lis_cardetail[i].nP))
						{
							XML_DB.lis_CarData[XML_DB.g_nCarSel].nL_Brake = XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Brake;
							XML_DB.lis_CarData[XML_DB.g_nCarSel].nB_Brake = XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Brake;
							XML_DB.Q_DataSave();
						}
						else
						{
							switch(_buyType)
							{
								case 0:
									if(XML_DB.g_n_disable_addcoins == 0)
									{
										g_igui_wd.g_str_Menu_Cur = "5.6.5.0";
									}
								break;
								
								case 1:
									g_igui_wd.g_str_Menu_Cur = "5.6.5.1";
								break;
							}
							
						}
					}
				}
			break;
			
			case (int)XML_DB.SAMPLE_WEAP.ITEM_CAR_SUSP:
				g_igui_wd.button3.style.normal.background = g_igui_wd.button3.style.onHover.background;
				for(int i=0;i<XML_DB.g_lis_cardetail.Count;i++)
				{
					if((int)XML_DB.g_lis_cardetail[i].nT == _type 
						&& (int)XML_DB.g_lis_cardetail[i].nLv == XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Susp)
					{
						if(CarDetail_Buying(_buyType, (int)XML_DB.g_lis_cardetail[i].nP))
						{
							XML_DB.lis_CarData[XML_DB.g_nCarSel].nL_Susp = XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Susp;
							XML_DB.lis_CarData[XML_DB.g_nCarSel].nB_Susp = XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Susp;
							XML_DB.Q_DataSave();
						}
						else
						{
							switch(_buyType)
							{
								case 0:
									if(XML_DB.g_n_disable_addcoins == 0)
									{
										g_igui_wd.g_str_Menu_Cur = "5.6.6.0";
									}
								break;
								
								case 1:
									g_igui_wd.g_str_Menu_Cur = "5.6.6.1";
								break;
							}
							
						}
					}
				}
			break;
			
			case (int)XML_DB.SAMPLE_WEAP.ITEM_CAR_SHIELD:
				g_igui_wd.button186.style.normal.background = g_igui_wd.button186.style.onHover.background;
				for(int i=0;i<XML_DB.g_lis_cardetail.Count;i++)
				{
					if((int)XML_DB.g_lis_cardetail[i].nT == _type 
						&& (int)XML_DB.g_lis_cardetail[i].nLv == XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Shield)
					{
						if(CarDetail_Buying(_buyType, (int)XML_DB.g_lis_cardetail[i].nP))
						{
							XML_DB.lis_CarData[XML_DB.g_nCarSel].nL_Shield = XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Shield;
							XML_DB.lis_CarData[XML_DB.g_nCarSel].nB_Shield = XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Shield;
							XML_DB.Q_DataSave();
						}
						else
						{
							switch(_buyType)
							{
								case 0:
									if(XML_DB.g_n_disable_addcoins == 0)
									{
										g_igui_wd.g_str_Menu_Cur = "5.6.8.0";
									}
								break;
								
								case 1:
									g_igui_wd.g_str_Menu_Cur = "5.6.8.1";
								break;
							}
						}
					}
					
					
				}
				
				break;
			
		}
		// Redraws the summary through the instance referenced by g_igui_wd.g_wd_Cardetail, so
		// bought levels appear in label39, label5 and the progress bars.
		g_igui_wd.g_wd_Cardetail.CarDetail_Display_FULL();
	}
	
	/// <summary>
	/// Applies the affordability colours for the previewed level's price.
	/// </summary>
	void CarDetail_Check_enough_money(int _type)
	{
		// Finds the nP of the row for the previewed level of part _type, passes it to
		// CarDetail_check_money_amount, and highlights the part's tab button again.
		switch(_type)
		{
			case (int)XML_DB.SAMPLE_WEAP.ITEM_CAR_ENGINE:
				for(int i=0;i<XML_DB.g_lis_cardetail.Count;i++)
				{
					if((int)XML_DB.g_lis_cardetail[i].nT == _type 
						&& (int)XML_DB.g_lis_cardetail[i].nLv == XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Engine)
					{
						CarDetail_check_money_amount((int)XML_DB.g_lis_cardetail[i].nP);
					}
				}
				g_igui_wd.button91.style.normal.background = g_igui_wd.button91.style.onHover.background;
				break;
			
			case (int)XML_DB.SAMPLE_WEAP.ITEM_CAR_TURBO:
				for(int i=0;i<XML_DB.g_lis_cardetail.Count;i++)
				{
					if((int)XML_DB.g_lis_cardetail[i].nT == _type 
						&& (int)XML_DB.g_lis_cardetail[i].nLv == XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Turbo)
					{
						CarDetail_check_money_amount((int)XML_DB.g_lis_cardetail[i].nP);
					}
				}
				g_igui_wd.button92.style.normal.background = g_igui_wd.button92.style.onHover.background;
				break;
			
			case (int)XML_DB.SAMPLE_WEAP.ITEM_CAR_GEAR:
				g_igui_wd.button93.style.normal.background = g_igui_wd.button93.style.onHover.background;
				for(int i=0;i<XML_DB.g_lis_cardetail.Count;i++)
				{
					if((int)XML_DB.g_lis_cardetail[i].nT == _type 
						&& (int)XML_DB.g_lis_cardetail[i].nLv == XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Gears)
					{
						CarDetail_check_money_amount((int)XML_DB.g_lis_cardetail[i].nP);
					}
				}
				break;
			
			case (int)XML_DB.SAMPLE_WEAP.ITEM_CAR_WHEEL:
				g_igui_wd.button96.style.normal.background = g_igui_wd.button96.style.onHover.background;
				for(int i=0;i<XML_DB.g_lis_cardetail.Count;i++)
				{
					if((int)XML_DB.g_lis_cardetail[i].nT == _type 
						&& (int)XML_DB.g_lis_cardetail[i].nLv == XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Wheels)
					{
						CarDetail_check_money_amount((int)XML_DB.g_lis_cardetail[i].nP);
						
					}
				}
				break;
			
			case (int)XML_DB.SAMPLE_WEAP.ITEM_CAR_BRAKE:
				g_igui_wd.button97.style.normal.background = g_igui_wd.button97.style.onHover.background;
				for(int i=0;i<XML_DB.g_lis_cardetail.Count;i++)
				{
					if((int)XML_DB.g_lis_cardetail[i].nT == _type 
						&& (int)XML_DB.g_lis_cardetail[i].nLv == XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Brake)
					{
						CarDetail_check_money_amount((int)XML_DB.g_lis_cardetail[i].nP);						
					}					
				}
				break;
				
			case (int)XML_DB.SAMPLE_WEAP.ITEM_CAR_SUSP:
				g_igui_wd.button3.style.normal.background = g_igui_wd.button3.style.onHover.background;
				for(int i=0;i<XML_DB.g_lis_cardetail.Count;i++)
				{
					if((int)XML_DB.g_lis_cardetail[i].nT == _type 
						&& (int)XML_DB.g_lis_cardetail[i].nLv == XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Susp)
					{				
						CarDetail_check_money_amount((int)XML_DB.g_lis_cardetail[i].nP);	
					}
				}
				break;
				
			case (int)XML_DB.SAMPLE_WEAP.ITEM_CAR_SHIELD:
				g_igui_wd.button186.style.normal.background = g_igui_wd.button186.style.onHover.background;
				for(int i=0;i<XML_DB.g_lis_cardetail.Count;i++)
				{
					if((int)XML_DB.g_lis_cardetail[i].nT == _type 
						&& (int)XML_DB.g_lis_cardetail[i].nLv == XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Shield)
					{
						CarDetail_check_money_amount((int)XML_DB.g_lis_cardetail[i].nP);
					}
				}
				break;
			
			
		}
	}
	
	public void CarDetail_Enable(int _type)
	{
		// Clears nEnB to 0 on the row for the previewed level of part _type;
		// CarDetail_Display_Update then shows the two buy buttons for that level instead of
		// button142. The flag lives on the shared g_lis_cardetail row, and this method calls no
		// Q_DataSave.
		switch(_type)
		{
			case (int)XML_DB.SAMPLE_WEAP.ITEM_CAR_ENGINE:
				for(int i=0;i<XML_DB.g_lis_cardetail.Count;i++)
				{
					if((int)XML_DB.g_lis_cardetail[i].nT == _type 
						&& (int)XML_DB.g_lis_cardetail[i].nLv == XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Engine)
					{
						XML_DB.g_lis_cardetail[i].nEnB = 0;
					}
				}
				g_igui_wd.button91.style.normal.background = g_igui_wd.button91.style.onHover.background;
			break;
			
			case (int)XML_DB.SAMPLE_WEAP.ITEM_CAR_TURBO:
				for(int i=0;i<XML_DB.g_lis_cardetail.Count;i++)
				{
					if((int)XML_DB.g_lis_cardetail[i].nT == _type 
						&& (int)XML_DB.g_lis_cardetail[i].nLv == XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Turbo)
					{
						XML_DB.g_lis_cardetail[i].nEnB = 0;
					}
				}
				g_igui_wd.button92.style.normal.background = g_igui_wd.button92.style.onHover.background;
			break;
			
			case (int)XML_DB.SAMPLE_WEAP.ITEM_CAR_GEAR:
				g_igui_wd.button93.style.normal.background = g_igui_wd.button93.style.onHover.background;
				for(int i=0;i<XML_DB.g_lis_cardetail.Count;i++)
				{
					if((int)XML_DB.g_lis_cardetail[i].nT == _type 
						&& (int)XML_DB.g_lis_cardetail[i].nLv == XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Gears)
					{
						XML_DB.g_lis_cardetail[i].nEnB = 0;
					}
				}
			break;
			
			case (int)XML_DB.SAMPLE_WEAP.ITEM_CAR_WHEEL:
				g_igui_wd.button96.style.normal.background = g_igui_wd.button96.style.onHover.background;
				for(int i=0;i<XML_DB.g_lis_cardetail.Count;i++)
				{
					if((int)XML_DB.g_lis_cardetail[i].nT == _type 
						&& (int)XML_DB.g_lis_cardetail[i].nLv == XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Wheels)
					{
						XML_DB.g_lis_cardetail[i].nEnB = 0;
					}
				}
			break;
			
			case (int)XML_DB.SAMPLE_WEAP.ITEM_CAR_BRAKE:
				g_igui_wd.button97.style.normal.background = g_igui_wd.button97.style.onHover.background;
				for(int i=0;i<XML_DB.g_lis_cardetail.Count;i++)
				{
					if((int)XML_DB.g_lis_cardetail[i].nT == _type 
						&& (int)XML_DB.g_lis_cardetail[i].nLv == XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Brake)
					{
						XML_DB.g_lis_cardetail[i].nEnB = 0;
					}
				}
			break;
			
			case (int)XML_DB.SAMPLE_WEAP.ITEM_CAR_SUSP:
				g_igui_wd.button3.style.normal.background = g_igui_wd.button3.style.onHover.background;
				for(int i=0;i<XML_DB.g_lis_cardetail.Count;i++)
				{
					if((int)XML_DB.g_lis_cardetail[i].nT == _type 
						&& (int)XML_DB.g_lis_cardetail[i].nLv == XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Susp)
					{
						XML_DB.g_lis_cardetail[i].nEnB = 0;
					}
				}
			break;
			
			case (int)XML_DB.SAMPLE_WEAP.ITEM_CAR_SHIELD:
				g_igui_wd.button186.style.normal.background = g_igui_wd.button186.style.onHover.background;
				for(int i=0;i<XML_DB.g_lis_cardetail.Count;i++)
				{
					if((int)XML_DB.g_lis_cardetail[i].nT == _type 
						&& (int)XML_DB.g_lis_cardetail[i].nLv == XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Shield)
					{
						XML_DB.g_lis_cardetail[i].nEnB = 0;
					}
				}
			break;
		}
		g_igui_wd.g_wd_Cardetail.CarDetail_Display_FULL();
	}
	
	public void CarDetail_Grade_Arrow(int _dir)
	{
		// Moves the previewed level of the part in g_n_Car_Detail_Sel by _dir and clamps it to 0
		// through max - 1, with max from Get_Max_CarDetail_Parts; then it redraws the tab. Only -1
		// and 1 change anything.
		int nUpgrade_value=0;
		int nValue_arrow = XML_DB.Get_Max_CarDetail_Parts(g_igui_wd.g_n_Car_Detail_Sel);
		switch(g_igui_wd.g_n_Car_Detail_Sel)
		{
			case (int)XML_DB.SAMPLE_WEAP.ITEM_CAR_ENGINE:
				if(_dir == -1)
				{
					XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Engine--;
					if(XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Engine<0)
					{
						XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Engine=0;
					}
				}
				if(_dir==1)
				{
					// Engine previews are further capped at g_nCarSel + 4 levels, the engine bar
					// maximum used in CarDetail_Display_FULL. With g_nCarSel 1 and a table maximum
					// of 8, the cap becomes 5 and the preview stops at level 4.
					if(nValue_arrow > XML_DB.g_nCarSel + 4)
					{
						nValue_arrow = XML_DB.g_nCarSel + 4;
					}
					
					XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Engine++;
					if(XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Engine>=nValue_arrow)
					{
						XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Engine=nValue_arrow - 1;
					}
				}
				nUpgrade_value=XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Engine;
			break;
			
			case (int)XML_DB.SAMPLE_WEAP.ITEM_CAR_TURBO:
				if(_dir == -1)
				{
					XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Turbo--;
					if(XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Turbo<0)
					{
						XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Turbo=0;
					}
				}
				if(_dir==1)
				{
					XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Turbo++;
					if(XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Turbo>=nValue_arrow)
					{
						XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Turbo=nValue_arrow - 1;
					}
				}
				nUpgrade_value=XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Turbo;
				break;
			
			case (int)XML_DB.SAMPLE_WEAP.ITEM_CAR_GEAR:
				if(_dir == -1)
				{
					XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Gears--;
					if(XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Gears<0)
					{
						XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Gears=0;
					}
				}
				if(_dir==1)
				{
					XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Gears++;
					if(XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Gears>=nValue_arrow)
					{
						XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Gears=nValue_arrow - 1;
					}
				}
				nUpgrade_value=XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Gears;
				break;
			
			case (int)XML_DB.SAMPLE_WEAP.ITEM_CAR_WHEEL:
				if(_dir == -1)
				{
					XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Wheels--;
					if(XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Wheels<0)
					{
						XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Wheels=0;
					}
				}
				if(_dir==1)
				{
					XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Wheels++;
					if(XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Wheels>=nValue_arrow)
					{
						XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Wheels=nValue_arrow - 1;
					}
				}
				nUpgrade_value=XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Wheels;
				break;
			
			case (int)XML_DB.SAMPLE_WEAP.ITEM_CAR_BRAKE:
				if(_dir == -1)
				{
					XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Brake--;
					if(XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Brake<0)
					{
						XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Brake=0;
					}
				}
				if(_dir==1)
				{
					XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Brake++;
					if(XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Brake>=nValue_arrow)
					{
						XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Brake=nValue_arrow - 1;
					}
				}
				nUpgrade_value=XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Brake;
				break;
				
			case (int)XML_DB.SAMPLE_WEAP.ITEM_CAR_SUSP:
				if(_dir == -1)
				{
					XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Susp--;
					if(XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Susp<0)
					{
						XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Susp=0;
					}
				}
				if(_dir==1)
				{
					XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Susp++;
					if(XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Susp>=nValue_arrow)
					{
						XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Susp=nValue_arrow - 1;
					}
				}
				nUpgrade_value=XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Susp;
				break;
			
			case (int)XML_DB.SAMPLE_WEAP.ITEM_CAR_SHIELD:
				if(_dir == -1)
				{
					XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Shield--;
					if(XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Shield<0)
					{
						XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Shield=0;
					}
				}
				if(_dir==1)
				{
					XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Shield++;
					if(XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Shield>=nValue_arrow)
					{
						XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Shield=nValue_arrow - 1;
					}
				}
				nUpgrade_value=XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Shield;
			break;
			
		}
		// The redraw recomputes the buy, select and arrow buttons for the new preview level.
		CarDetail_Display_Update(g_igui_wd.g_n_Car_Detail_Sel);
	}
	
	public void Change_Car_Skin(int _nColor)
	{
		// Remembers the colour for the purchase in Car_Color_Action and applies it to every
		// carSkin under the selected car's tagged object. Nothing is saved here, so the colour
		// stays a preview until bought.
		g_igui_wd.g_n_Cur_Sel_Car_Color = _nColor;
		string strCarTag = (string)XML_DB.g_lis_BaseValue_S[(int)MY_BASEVALUE_S.SHIP_TAG].sValue + XML_DB.g_nCarSel;
		GameObject m_TagCar = GameObject.FindWithTag(strCarTag);
		Component[] CarChild = m_TagCar.GetComponentsInChildren(typeof(carSkin));	
		foreach(carSkin _Child in CarChild)
		{
			_Child.Skin_Change(XML_DB.g_nCarSel, _nColor);
		}		
	}
	
	public void Car_Color_Action(int _Act)
	{
		string[] tValue;
		string strButName;
		int nValue;
		int nValue2;
		// _Act 0 fills button95 with the colour price; _Act 1 buys the colour last passed to
		// Change_Car_Skin. strColor_P holds two integers joined by '_', coins first, and both must
		// parse.
		string strT = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("LB_T_79",4);
		string strV = string.Empty;
		if(_Act == 0)// show price
		{
			strButName = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("button95",0);
			
			strV = XML_DB.g_lis_Car[XML_DB.g_nCarSel].strColor_P;
			tValue = strV.Split('_');
			
			nValue = int.Parse(tValue[0]);
			nValue2 = int.Parse(tValue[1]);
			
			// Reset on every price display and set to 1 only in the waiting case below.
			g_igui_wd.g_nBTN_95_Status = 0;
			
			string strN = XML_DB.Money_2_ShortForm(nValue);
			g_igui_wd.button95.label.text = strButName + "\n" + strN + " " + strT + ": " + tValue[1];

			// The price caption is shown either way; passive mode and status 1 are set only when
			// the player cannot pay and fewer than g_n_GetGoldTime seconds have passed since
			// g_l_interstitalAdv.
			if((int)XML_DB.g_obs_nMoney >= nValue 
				&& (int)XML_DB.g_obs_Now_nAdvClick >= nValue2)
			{
				g_igui_wd.button95.passive = false;
			}
			else
			{
				g_igui_wd.button95.passive = false;
				
				if((System.DateTime.Now.Ticks / 10000000) - XML_DB.g_l_interstitalAdv < XML_DB.g_n_GetGoldTime)
				{
					g_igui_wd.button95.passive = true;
					g_igui_wd.g_nBTN_95_Status = 1;
				}
			}
			
		}
		if(_Act == 1)//buy
		{
			strV = XML_DB.g_lis_Car[XML_DB.g_nCarSel].strColor_P;
			tValue = strV.Split('_');
			
			nValue = int.Parse(tValue[0]);
			nValue2 = int.Parse(tValue[1]);
			// A purchase needs both balances, a coin part of at least 0 and a second part of at
			// least 3. For "2000_3" with money 2500 and a count of 3, both are charged and
			// g_n_Cur_Sel_Car_Color is stored as the car's colour.
			if((int)XML_DB.g_obs_nMoney >= nValue 
				&& (int)XML_DB.g_obs_Now_nAdvClick >= nValue2
				&& nValue >= 0 && nValue2 >= 3)
			{
				if(XML_DB.Value_Change(-nValue,-nValue2,0))
				{
					XML_DB.lis_CarData[XML_DB.g_nCarSel].nColor = g_igui_wd.g_n_Cur_Sel_Car_Color;
					XML_DB.Q_DataSave();
					g_igui_wd.button95.setEnabled(false);
				}
			}
			else
			{
				if(g_igui_wd.g_str_Menu_Cur == "5.6.0")
				{
					g_igui_wd.g_str_Menu_Cur = "5.6.0.0";
				}
			}
			g_igui_wd.Update_Label_moeny_now();
		}
	}
	
	public void Buy_Car()
	{
		// Coin-only unlock: money must exceed Price strictly, and Value_Change is tried last. On
		// success the car is unlocked and counted, sel_car shows it as unlocked, the data is saved
		// and the rank input opens.
		if((int)XML_DB.g_obs_nMoney
			> (int)XML_DB.g_lis_Car[XML_DB.g_nCarSel].Price
			&& XML_DB.Value_Change(-(int)XML_DB.g_lis_Car[XML_DB.g_nCarSel].Price,0,0))
		{
			XML_DB.lis_CarData[XML_DB.g_nCarSel].nLock = 0;
			XML_DB.g_nRec_Daily_Cars++ ;
			sel_car();
			XML_DB.Q_DataSave();
			g_wd_Rank.RankInputShow(2);
		}
	}
	
	public int Get_Cars_unlock()
	{
		// Counts unlocked cars starting at index 1, so car 0 is never counted; nLock values
		// {0,0,1,0} give 2.
		int nCar;
		int nCarUnlock=0;
		for(nCar=1;nCar<XML_DB.lis_CarData.Count;nCar++)
		{
			if(XML_DB.lis_CarData[nCar].nLock==0)
			{
				nCarUnlock++;
			}
		}
		return nCarUnlock;
	}
	
	public void CarDetail_Select(int _type)
	{
		// Puts the previewed level into use only when it is not above nB, the highest level
		// bought; a higher preview is ignored. Each accepted change is saved at once.
		switch(_type)
		{
			case (int)XML_DB.SAMPLE_WEAP.ITEM_CAR_ENGINE:
			if(XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Engine 
				<= XML_DB.lis_CarData[XML_DB.g_nCarSel].nB_Engine)
				{
					XML_DB.lis_CarData[XML_DB.g_nCarSel].nL_Engine = XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Engine;
					XML_DB.Q_DataSave();
				}
			break;
			
			case (int)XML_DB.SAMPLE_WEAP.ITEM_CAR_TURBO:
			if(XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Turbo 
				<= XML_DB.lis_CarData[XML_DB.g_nCarSel].nB_Turbo)
				{
					XML_DB.lis_CarData[XML_DB.g_nCarSel].nL_Turbo = XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Turbo;
					XML_DB.Q_DataSave();
				}
			break;
			
			case (int)XML_DB.SAMPLE_WEAP.ITEM_CAR_GEAR:
			if(XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Gears 
				<= XML_DB.lis_CarData[XML_DB.g_nCarSel].nB_Gears)
				{
					XML_DB.lis_CarData[XML_DB.g_nCarSel].nL_Gears = XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Gears;
					XML_DB.Q_DataSave();
				}
			break;
			
			case (int)XML_DB.SAMPLE_WEAP.ITEM_CAR_WHEEL:
			if(XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Wheels 
				<= XML_DB.lis_CarData[XML_DB.g_nCarSel].nB_Wheels)
				{
					XML_DB.lis_CarData[XML_DB.g_nCarSel].nL_Wheels = XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Wheels;
					XML_DB.Q_DataSave();
				}
			break;
			
			case (int)XML_DB.SAMPLE_WEAP.ITEM_CAR_BRAKE:
			if(XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Brake 
				<= XML_DB.lis_CarData[XML_DB.g_nCarSel].nB_Brake)
				{
					XML_DB.lis_CarData[XML_DB.g_nCarSel].nL_Brake = XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Brake;
					XML_DB.Q_DataSave();
				}
			break;
			
			case (int)XML_DB.SAMPLE_WEAP.ITEM_CAR_SUSP:
			if(XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Susp 
				<= XML_DB.lis_CarData[XML_DB.g_nCarSel].nB_Susp)
				{
					XML_DB.lis_CarData[XML_DB.g_nCarSel].nL_Susp = XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Susp;
					XML_DB.Q_DataSave();
				}
			break;
				
			case (int)XML_DB.SAMPLE_WEAP.ITEM_CAR_SHIELD:
			if(XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Shield 
				<= XML_DB.lis_CarData[XML_DB.g_nCarSel].nB_Shield)
				{
					XML_DB.lis_CarData[XML_DB.g_nCarSel].nL_Shield = XML_DB.lis_CarData[XML_DB.g_nCarSel].nSel_Shield;
					XML_DB.Q_DataSave();
				}
			break;
		}
		// Redraws the summary and hides button102, because after an accepted change the preview
		// equals the level in use.
		CarDetail_Display_FULL();
		g_igui_wd.button102.setEnabled(false);
	}
}
