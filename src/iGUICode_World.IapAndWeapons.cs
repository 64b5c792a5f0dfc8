/*
 * Handles finished coin purchases on iOS and on the Play platform, and routes the click handlers
 * for the car detail, weapon detail, shop, friends and ad pages. The purchase checks read and
 * reset the static fields of cdo_iap_work, which the purchase flow fills elsewhere; a purchase is
 * credited only when its completion flag is set, and every credit also posts the package and
 * advances the matching achievement counter. The weapon buttons share g_n_WeaponDeal_Sel_One/Two
 * as a (category, sub-type) pair that WeaponDetail_Display reads. Touch_MouseClick polls touches
 * or the mouse for the car and track arrow images, and a shared frame counter, g_nTouchFreq, slows
 * held presses down to periodic steps.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public partial class iGUICode_World : MonoBehaviour {
	// Princeple : Alway check platform first
 
	void Check_IAP_IOS_Done () // clear message from UpdateFromPlay(), directly, no scene check
	{
	// Only the two iOS platform IDs go on; the Play flow has its own server-verified check in
	// Check_IAB_Done.
	if(XML_DB.g_nSel_PlatformID != (int) XML_DB.DB_PlatformID.DB_PLATFORM_IOS_TABLET
		&& XML_DB.g_nSel_PlatformID != (int) XML_DB.DB_PlatformID.DB_PLATFORM_IOS_SMARTPHONE)
		{
			return;
		}

	// The completion flag is cleared before anything is credited, so a polling caller credits one
	// completion only once.
	if(cdo_iap_work.g_n_complete == 1)
	{
		cdo_iap_work.g_n_complete = 0;

			// Detection XML V1.6
			if( cdo_iap_work.g_itm_sku.Contains ("" + (string) XML_DB.g_lis_BaseValue_S[72].sValue) ) 	// Coins 50000
			{
				// The SKU is matched by substring against base-value strings 72 to 76, and the
				// first match wins. If one package string is contained in another, the earlier
				// branch takes it, so keep this order in mind when the table changes.
				XML_DB.g_n_ach_coins50k ++;
				
				// ach
				XML_DB.ACH_Trigger_T2( 1, 16, 1 );
				// Passes the updated running count for this package, not the increment, so the
				// achievement sees the total number bought.
				XML_DB.ACH_Trigger_ByValue(45, XML_DB.g_n_ach_coins50k);
				
				// StartCoroutine returns at the coroutine's first yield, so the local credit on
				// the next line does not wait for the post to finish.
				StartCoroutine(Post_AddCoinsPackage(""+(string) XML_DB.g_lis_BaseValue_S[72].sValue));
				// The coin amount comes from integer base value 5; the packages use entries 5 to 9
				// in the same order as string entries 72 to 76.
				CoinsAdd_Update ((int) XML_DB.g_lis_BaseValue_I[5].nValue);

			} else
			if( cdo_iap_work.g_itm_sku.Contains ("" + (string) XML_DB.g_lis_BaseValue_S[73].sValue) ) 	// Coins125000
			{
				XML_DB.g_n_ach_coins125k ++;
				
				// ach
				XML_DB.ACH_Trigger_T2( 1, 18, 1 );
				XML_DB.ACH_Trigger_ByValue(50, XML_DB.g_n_ach_coins125k);
				
				StartCoroutine(Post_AddCoinsPackage("" + (string) XML_DB.g_lis_BaseValue_S[73].sValue));
				CoinsAdd_Update ((int) XML_DB.g_lis_BaseValue_I[6].nValue);
			}  else
			if( cdo_iap_work.g_itm_sku.Contains ("" + (string) XML_DB.g_lis_BaseValue_S[74].sValue)  ) 	// Coins300000
			{
				XML_DB.g_n_ach_coins300k ++;
				
				// ach
				XML_DB.ACH_Trigger_T2( 1, 20, 1 );
				XML_DB.ACH_Trigger_ByValue(55, XML_DB.g_n_ach_coins300k);
				
				StartCoroutine(Post_AddCoinsPackage("" + (string) XML_DB.g_lis_BaseValue_S[74].sValue));
				CoinsAdd_Update ((int) XML_DB.g_lis_BaseValue_I[7].nValue);
			} else
			if( cdo_iap_work.g_itm_sku.Contains ("" + (string) XML_DB.g_lis_BaseValue_S[75].sValue)  ) 	// Coins600000
			{
				XML_DB.g_n_ach_coins800k ++;
				
				// ach
				XML_DB.ACH_Trigger_T2( 1, 22, 1 );
				XML_DB.ACH_Trigger_ByValue(60, XML_DB.g_n_ach_coins800k);
				
				StartCoroutine(Post_AddCoinsPackage("" + (string) XML_DB.g_lis_BaseValue_S[75].sValue));
				CoinsAdd_Update ((int) XML_DB.g_lis_BaseValue_I[8].nValue);
			} else
			if( cdo_iap_work.g_itm_sku.Contains ("" + (string) XML_DB.g_lis_BaseValue_S[76].sValue)  ) 	// Coins900000
			{
				XML_DB.g_n_ach_coins1500k ++;
				
				// ach
				XML_DB.ACH_Trigger_T2( 1, 24, 1 );
				XML_DB.ACH_Trigger_ByValue(65, XML_DB.g_n_ach_coins1500k);
				
				StartCoroutine(Post_AddCoinsPackage(""+ (string) XML_DB.g_lis_BaseValue_S[76].sValue));
				CoinsAdd_Update ((int) XML_DB.g_lis_BaseValue_I[9].nValue);
			}

			// clear
			cdo_iap_work.g_item_purchaseTime = "";
			// These fields are cleared even when no SKU matched, so an unknown SKU is dropped
			// without a credit and without a retry.
			cdo_iap_work.g_item_orderID = "";
			cdo_iap_work.g_item_payload = "";
			cdo_iap_work.g_str_server_verify = "";
			cdo_iap_work.g_itm_sku = "";		
	 }
}

	// IAB_PLAY 
	void Check_IAB_Done() // sometime costs 7 seconds to reach Post_Verify()
	{
		// Only the Play platform passes; the iOS flow is handled in Check_IAP_IOS_Done.
		if(XML_DB.g_nSel_PlatformID != (int) XML_DB.DB_PlatformID.DB_PLATFORM_PLAY)
		{
			return;
		}
		// Both the purchase completion and the server post result are needed, so the flow waits
		// until the verify reply has arrived.
		if(cdo_iap_work.g_n_complete == 1 && cdo_iap_work.g_n_post_pass == 1)
		{
			// Clearing the post flag means each server reply is examined once. If the reply holds
			// neither an error marker nor the confirm marker, g_n_complete stays 1 and the flow
			// waits for another post pass.
			cdo_iap_work.g_n_post_pass = 0;
			
			// A V error
			string strConfirm = "" + (string) XML_DB.g_lis_BaseValue_S[240].sValue;	// result=OK
        	string strError = "" + (string) XML_DB.g_lis_BaseValue_S[242].sValue;	// "result=MSG_FAIL"
        	string strError2 = "" + (string) XML_DB.g_lis_BaseValue_S[243].sValue;	// "RESULT_CODE = FAIL"
        	// Either error marker cancels the purchase: both flags are cleared and the purchase
        	// fields are wiped, so nothing is credited.
        	if(cdo_iap_work.g_str_server_verify.Contains(strError) || cdo_iap_work.g_str_server_verify.Contains(strError2))
			{
				cdo_iap_work.g_n_post_pass = 0;
				
				cdo_iap_work.g_n_complete = 0;
			
				// clear
				cdo_iap_work.g_item_purchaseTime = "";
				cdo_iap_work.g_item_orderID = "";
				cdo_iap_work.g_item_payload = "";
				cdo_iap_work.g_str_server_verify = "";
				cdo_iap_work.g_itm_sku = "";
				
        	}// if Err
				
			// This test reads g_str_server_verify after the error branch above may already have
			// reset it.
			if(cdo_iap_work.g_str_server_verify.Contains(strConfirm))
			{
				cdo_iap_work.g_n_complete = 0;
				
				// Detection XML V1.6
				if( cdo_iap_work.g_itm_sku.Contains ("" + (string) XML_DB.g_lis_BaseValue_S[72].sValue) ) 	// Coins50000
				{
					// Unlike the iOS path, the post and the coin credit come before the
					// achievement updates. The SKU-to-index pairs (72 with 5, up to 76 with 9) are
					// the same.
					StartCoroutine(Post_AddCoinsPackage("" + (string) XML_DB.g_lis_BaseValue_S[72].sValue));
					CoinsAdd_Update ((int) XML_DB.g_lis_BaseValue_I[5].nValue);
					
					XML_DB.g_n_ach_coins50k ++;
					
					// ach
					XML_DB.ACH_Trigger_T2( 1, 16, 1 );
					XML_DB.ACH_Trigger_ByValue(45, XML_DB.g_n_ach_coins50k);
				
				} else
				if( cdo_iap_work.g_itm_sku.Contains ("" + (string) XML_DB.g_lis_BaseValue_S[73].sValue) ) 	// Coins125000
				{
					StartCoroutine(Post_AddCoinsPackage("" + (string) XML_DB.g_lis_BaseValue_S[73].sValue));
					CoinsAdd_Update ((int) XML_DB.g_lis_BaseValue_I[6].nValue);
				
					XML_DB.g_n_ach_coins125k ++;
					
					// ach
					XML_DB.ACH_Trigger_T2( 1, 18, 1 );
					XML_DB.ACH_Trigger_ByValue(50, XML_DB.g_n_ach_coins125k);
				
				} else
				if( cdo_iap_work.g_itm_sku.Contains ("" + (string) XML_DB.g_lis_BaseValue_S[74].sValue) )	// Coins300000
				{
					StartCoroutine(Post_AddCoinsPackage("" + (string) XML_DB.g_lis_BaseValue_S[74].sValue));
					CoinsAdd_Update ((int) XML_DB.g_lis_BaseValue_I[7].nValue);
				
					XML_DB.g_n_ach_coins300k ++;
					
					// ach
					XML_DB.ACH_Trigger_T2( 1, 20, 1 );
					XML_DB.ACH_Trigger_ByValue(55, XML_DB.g_n_ach_coins300k);
				
				} else
				if( cdo_iap_work.g_itm_sku.Contains ("" + (string) XML_DB.g_lis_BaseValue_S[75].sValue) )	// Coins600000
				{
					StartCoroutine(Post_AddCoinsPackage("" + (string) XML_DB.g_lis_BaseValue_S[75].sValue));
					CoinsAdd_Update ((int) XML_DB.g_lis_BaseValue_I[8].nValue);
				
					XML_DB.g_n_ach_coins800k ++;
					
					// ach
					XML_DB.ACH_Trigger_T2( 1, 22, 1 );
					XML_DB.ACH_Trigger_ByValue(60, XML_DB.g_n_ach_coins800k);
				
				} else
				if( cdo_iap_work.g_itm_sku.Contains ("" + (string) XML_DB.g_lis_BaseValue_S[76].sValue))	// Coins900000
				{
					StartCoroutine(Post_AddCoinsPackage("" + (string) XML_DB.g_lis_BaseValue_S[76].sValue));
					CoinsAdd_Update ((int) XML_DB.g_lis_BaseValue_I[9].nValue);
				
					XML_DB.g_n_ach_coins1500k ++;
					
					// ach
					XML_DB.ACH_Trigger_T2( 1, 24, 1 );
					XML_DB.ACH_Trigger_ByValue(65, XML_DB.g_n_ach_coins1500k);
					
				}
			
				// clear
				cdo_iap_work.g_item_purchaseTime = "";
				// The purchase fields are wiped only after a confirmed reply, so the next purchase
				// starts from empty fields.
				cdo_iap_work.g_item_orderID = "";
				cdo_iap_work.g_item_payload = "";
				cdo_iap_work.g_str_server_verify = "";
				cdo_iap_work.g_itm_sku = "";		
	
			} // if Marchine
			
		}
}

	// Common call_back_finish
	// weapon page
	public void button102_ClickUp(iGUI.iGUIButton caller)
	{
		// Sound effect 0 is played first on nearly every button in this file.
		XML_DB.SndEffect_Play(0);	// 0 == confirm
		
		// Acts on the car detail entry last chosen, which is held in g_n_Car_Detail_Sel.
		g_wd_Cardetail.CarDetail_Select(g_n_Car_Detail_Sel);
		
	}
	public void button103_ClickUp(iGUI.iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);	// 0 == confirm
		
		// Buys with option 0, then redraws the same entry so the page shows the new state.
		g_wd_Cardetail.CarDetail_buy(g_n_Car_Detail_Sel, 0);
		g_wd_Cardetail.CarDetail_Display_Update(g_n_Car_Detail_Sel);
		
	}
	
	public void button104_ClickUp(iGUI.iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);	// 0 == confirm
		
		// Same as button103 but with buy option 1.
		g_wd_Cardetail.CarDetail_buy(g_n_Car_Detail_Sel, 1);
	g_wd_Cardetail.CarDetail_Display_Update(g_n_Car_Detail_Sel);
		
	}

	public void button100_ClickUp(iGUI.iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);	// 0 == confirm
		
		// Steps the grade shown on the car detail page back by one; button101 steps it forward.
		g_wd_Cardetail.CarDetail_Grade_Arrow(-1);
		
	}
	public void button101_ClickUp(iGUI.iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);	// 0 == confirm
		
		g_wd_Cardetail.CarDetail_Grade_Arrow(1);
		
	}
	
	public void button99_ClickUp(iGUI.iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);	// 0 == confirm
		
		// Opens the weapon page: the car detail display is set to entry 7 and its selection is
		// reset before the containers are switched.
		g_wd_Cardetail.CarDetail_Display_Update(7);
		g_wd_Cardetail.CarDetail_Sel_Reset();
		
		container33.setEnabled(false);
		container35.setEnabled(false);
		container36.setEnabled(true);
		
		// A color of -1 means no custom skin, so the default skin is kept.
		if(XML_DB.lis_CarData[XML_DB.g_nCarSel].nColor != -1) {
			g_wd_Cardetail.Change_Car_Skin(XML_DB.lis_CarData[XML_DB.g_nCarSel].nColor);
		}
		
		// Weapon init msg
		g_wd_Weap.WeaponDetail_Display(0, 0,  0);
		
		// The weapon selection always restarts at category 0, sub-type 0, which shows the current
		// car's launcher level.
		g_n_WeaponDeal_Sel_One = 0;
		g_n_WeaponDeal_Sel_Two = 0;
		g_wd_Weap.WeaponDetail_Display( g_n_WeaponDeal_Sel_One , g_n_WeaponDeal_Sel_Two, XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Launcher);
		// The menu location string is stored so other code can tell which page is open.
		g_str_Menu_Cur = "5.6.7";
	}
	
	
	// Weapn Detail page ==================================
	// start
	public void button113_ClickUp(iGUI.iGUIButton caller)
	{
		// Each weapon tab button resets the car detail selection, sets the (category, sub-type)
		// pair, and passes the current car's stored level for that weapon to the display.
		XML_DB.SndEffect_Play(0);	// 0 == confirm
		g_wd_Cardetail.CarDetail_Sel_Reset();

		g_n_WeaponDeal_Sel_One = 0;
		g_n_WeaponDeal_Sel_Two = 0;
		g_wd_Weap.WeaponDetail_Display( g_n_WeaponDeal_Sel_One, g_n_WeaponDeal_Sel_Two, XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Launcher);
	}
	
	public void button114_ClickUp(iGUI.iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);	// 0 == confirm
		g_wd_Cardetail.CarDetail_Sel_Reset();

		// Category 1 is the rocket group; sub-type 0 shows the SRKM ground value.
		g_n_WeaponDeal_Sel_One = 1;
		g_n_WeaponDeal_Sel_Two = 0;
		g_wd_Weap.WeaponDetail_Display( g_n_WeaponDeal_Sel_One, g_n_WeaponDeal_Sel_Two, XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_SRKM_Ground);
	}
	
	public void button115_ClickUp(iGUI.iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);	// 0 == confirm
		g_wd_Cardetail.CarDetail_Sel_Reset();

		// Category 2 displays the gun value.
		g_n_WeaponDeal_Sel_One = 2;
		g_n_WeaponDeal_Sel_Two = 0;
		g_wd_Weap.WeaponDetail_Display( g_n_WeaponDeal_Sel_One, g_n_WeaponDeal_Sel_Two, XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Gun);
	}
	
	public void button116_ClickUp(iGUI.iGUIButton caller)
	{
		// Plays the sound only; the weapon selection is left unchanged.
		XML_DB.SndEffect_Play(0);	// 0 == confirm
	}
	
	public void button117_ClickUp(iGUI.iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);	// 0 == confirm
		g_wd_Cardetail.CarDetail_Sel_Reset();
		
		// Category 3 displays the mine value.
		g_n_WeaponDeal_Sel_One = 3;
		g_n_WeaponDeal_Sel_Two = 0;
		g_wd_Weap.WeaponDetail_Display( g_n_WeaponDeal_Sel_One, g_n_WeaponDeal_Sel_Two, XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Mine);
	}
	
	public void button118_ClickUp(iGUI.iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);	// 0 == confirm
		g_wd_Cardetail.CarDetail_Sel_Reset();

		// Sets the same pair and data as button114, (1, 0) with the SRKM ground value.
		g_n_WeaponDeal_Sel_One = 1;
		g_n_WeaponDeal_Sel_Two = 0;
		g_wd_Weap.WeaponDetail_Display( g_n_WeaponDeal_Sel_One, g_n_WeaponDeal_Sel_Two, XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_SRKM_Ground);
	}
	
	public void button119_ClickUp(iGUI.iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);	// 0 == confirm
		g_wd_Cardetail.CarDetail_Sel_Reset();

		// Rocket sub-types 1 to 5 map in turn to SRKM sky, LRKM ground, LRKM sky, AntiM ground and
		// AntiM sky.
		g_n_WeaponDeal_Sel_One = 1;
		g_n_WeaponDeal_Sel_Two = 1;
		g_wd_Weap.WeaponDetail_Display( g_n_WeaponDeal_Sel_One, g_n_WeaponDeal_Sel_Two, XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_SRKM_Sky);
	}
	
	public void button120_ClickUp(iGUI.iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);	// 0 == confirm
		g_wd_Cardetail.CarDetail_Sel_Reset();

		g_n_WeaponDeal_Sel_One = 1;
		g_n_WeaponDeal_Sel_Two = 2;
		g_wd_Weap.WeaponDetail_Display( g_n_WeaponDeal_Sel_One, g_n_WeaponDeal_Sel_Two, XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_LRKM_Ground);
	}
	public void button121_ClickUp(iGUI.iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);	// 0 == confirm
		g_wd_Cardetail.CarDetail_Sel_Reset();
		
		g_n_WeaponDeal_Sel_One = 1;
		g_n_WeaponDeal_Sel_Two = 3;
		g_wd_Weap.WeaponDetail_Display( g_n_WeaponDeal_Sel_One, g_n_WeaponDeal_Sel_Two, XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_LRKM_Sky);
	}
	public void button122_ClickUp(iGUI.iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);	// 0 == confirm
		g_wd_Cardetail.CarDetail_Sel_Reset();
		
		g_n_WeaponDeal_Sel_One = 1;
		g_n_WeaponDeal_Sel_Two = 4;
		g_wd_Weap.WeaponDetail_Display( g_n_WeaponDeal_Sel_One, g_n_WeaponDeal_Sel_Two, XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_AntiM_Ground);
	}
	public void button123_ClickUp(iGUI.iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);	// 0 == confirm
		g_wd_Cardetail.CarDetail_Sel_Reset();
		
		// The pair (1, 5) is drawn first with a value of 0 before the real AntiM sky value is
		// drawn below.
		g_wd_Weap.WeaponDetail_Display( 1, 5, 0);
		
		g_n_WeaponDeal_Sel_One = 1;	// No air launcher option
		g_n_WeaponDeal_Sel_Two = 5;
		g_wd_Weap.WeaponDetail_Display( g_n_WeaponDeal_Sel_One, g_n_WeaponDeal_Sel_Two, XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_AntiM_Sky);

		
	}
	
	public void image234_Click(iGUI.iGUIImage caller)
	{
		// Clears g_b_WeaponEnBDone before stepping the weapon choice back by one; image235 steps
		// it forward.
		g_b_WeaponEnBDone = false;
		XML_DB.SndEffect_Play(0);	// 0 == confirm

		g_wd_Weap.WeaponDetail_Select_Arrow(-1);	
	}
	public void image235_Click(iGUI.iGUIImage caller)
	{
		g_b_WeaponEnBDone = false;
		XML_DB.SndEffect_Play(0);	// 0 == confirm

		g_wd_Weap.WeaponDetail_Select_Arrow(1);		
	}
	
	public void button126_ClickUp(iGUI.iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);	// 0 == confirm

		// Acts on the weapon entry currently chosen by the arrows.
		g_wd_Weap.WeaponDetail_Select();
	}
	public void button127_ClickUp(iGUI.iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);	// 0 == confirm

		// Buy option 0; button128 uses option 1.
		g_wd_Weap.WeaponDetail_Buy(0);
	}
	
	public void button128_ClickUp(iGUI.iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);	// 0 == confirm

		g_wd_Weap.WeaponDetail_Buy(1);
	}
	// Vehicle Detail Page ==========================================
	public void button129_ClickUp(iGUI.iGUIButton caller)
	{
		// While g_b_SV3_NotAllow_Press is set, all five vehicle detail buttons ignore the press,
		// including the sound.
		if(g_b_SV3_NotAllow_Press)
		{
			return;
		}
		
		XML_DB.SndEffect_Play(0);	// 0 == confirm
		container10.setEnabled(true);

		// Opens the shop item detail for slot 4; buttons 130 to 133 open slots 5 to 8.
		g_wd_Shop.setup_shop_item_detail_show(4);
		
		// Only buttons 129 and 130 record menu location "4.1"; buttons 131 to 133 leave
		// g_str_Menu_Cur unchanged.
		g_str_Menu_Cur = "4.1"; // save location
	}
	
	public void button130_ClickUp(iGUI.iGUIButton caller)
	{
		if(g_b_SV3_NotAllow_Press)
		{
			return;
		}
		
		XML_DB.SndEffect_Play(0);	// 0 == confirm
		container10.setEnabled(true);

		g_wd_Shop.setup_shop_item_detail_show(5);
		
		g_str_Menu_Cur = "4.1"; // save location
	}
	
	public void button131_ClickUp(iGUI.iGUIButton caller)
	{
		if(g_b_SV3_NotAllow_Press)
		{
			return;
		}
		
		XML_DB.SndEffect_Play(0);	// 0 == confirm
		container10.setEnabled(true);

		g_wd_Shop.setup_shop_item_detail_show(6);
	}
	
	public void button132_ClickUp(iGUI.iGUIButton caller)
	{
		if(g_b_SV3_NotAllow_Press)
		{
			return;
		}
		
		XML_DB.SndEffect_Play(0);	// 0 == confirm
		container10.setEnabled(true);

		g_wd_Shop.setup_shop_item_detail_show(7);
	}
	public void button133_ClickUp(iGUI.iGUIButton caller)
	{
		if(g_b_SV3_NotAllow_Press)
		{
			return;
		}
		
		XML_DB.SndEffect_Play(0);	// 0 == confirm
		container10.setEnabled(true);

		g_wd_Shop.setup_shop_item_detail_show(8);
	}

	public void intHorizontalSlider1_DragEnd(iGUI.iGUIIntHorizontalSlider caller)
	{
		// base
		g_wd_Scetrack.Sel_Track_Slider();
		// After the track is chosen from the slider, two scene actions run that share the first
		// base-value argument (79) and use 80 and then 81 as the second.
		g_wd_Scetrack.Scene_Action("" + (string) XML_DB.g_lis_BaseValue_S[79].sValue,"" + (string) XML_DB.g_lis_BaseValue_S[80].sValue);
		g_wd_Scetrack.Scene_Action("" + (string) XML_DB.g_lis_BaseValue_S[79].sValue,"" + (string) XML_DB.g_lis_BaseValue_S[81].sValue);
	}

	public void intHorizontalSlider2_DragEnd(iGUI.iGUIIntHorizontalSlider caller)
	{
		
		print("slider2");
		
		// off
		string strObjOff = ""  + (string) XML_DB.g_lis_BaseValue_S[(int)MY_BASEVALUE_S.SHIP_TAG].sValue + XML_DB.g_nCarSel;
		// The current car object must be hidden before g_nCarSel changes, because its name is
		// built from the tag plus the old index.
		g_wd_Cardetail.Show_Car(strObjOff , false);
		// All four arrow images are enabled first, and the bounds checks below switch off the ones
		// that no longer apply.
		image142.setEnabled(true);
		image143.setEnabled(true);
		image286.setEnabled(true);
		image287.setEnabled(true);
		
		// The slider is 1-based. For example, value 1 gives index 0, which hides the previous
		// arrows (142, 286); a value equal to MaxCar_BaseScene() gives the last index and hides
		// the next arrows (143, 287).
		XML_DB.g_nCarSel = intHorizontalSlider2.value - 1;
		if(XML_DB.g_nCarSel <= 0)
		{
			image142.setEnabled(false);
			image286.setEnabled(false);
		}
		if(XML_DB.g_nCarSel >= MaxCar_BaseScene() - 1)
		{
			image143.setEnabled(false);
			image287.setEnabled(false);
		}
		
		// on
		string strObj = ""  + (string) XML_DB.g_lis_BaseValue_S[(int)MY_BASEVALUE_S.SHIP_TAG].sValue + XML_DB.g_nCarSel;
		// Shows the newly chosen car under the same tag-plus-index name, then runs the same two
		// actions as the track slider.
		g_wd_Cardetail.Show_Car(strObj , true);
		g_wd_Cardetail.sel_car();
		
		g_wd_Cardetail.Car_Action("" + (string) XML_DB.g_lis_BaseValue_S[79].sValue,"" + (string) XML_DB.g_lis_BaseValue_S[80].sValue);
		g_wd_Cardetail.Car_Action("" + (string) XML_DB.g_lis_BaseValue_S[79].sValue,"" + (string) XML_DB.g_lis_BaseValue_S[81].sValue);
		
		// re-select cars
		g_wd_Cardetail.CarDetail_Display_FULL();
		g_wd_Cardetail.Car_Skin_Init();
	}
	
	private void AddCoins_Label_Update()
	{
		// Text variant 0 is the default; the iOS tablet uses variant 4 for the five coin buttons.
		int iGUI_ID = 0;
		
		if(XML_DB.g_nSel_PlatformID == (int) XML_DB.DB_PlatformID.DB_PLATFORM_IOS_TABLET)
		{
			iGUI_ID = 4;
		}
		
		button35.label.text 	= g_xml_Text.XML_Get_ITEM_Text("button35", iGUI_ID)  ;
		button36.label.text 	= g_xml_Text.XML_Get_ITEM_Text("button36", iGUI_ID)  ;
		button37.label.text 	= g_xml_Text.XML_Get_ITEM_Text("button37", iGUI_ID) ;
		button38.label.text 	= g_xml_Text.XML_Get_ITEM_Text("button38", iGUI_ID)  ;
		button39.label.text 	= g_xml_Text.XML_Get_ITEM_Text("button39", iGUI_ID)  ;
		
		// label118 always uses variant 0, whatever the platform.
		label118.label.text 	= g_xml_Text.XML_Get_ITEM_Text("label118", 0)  ;
	}
	// Shop Obj end ==============================================
	
	public void button1_Click (iGUI.iGUIButton caller)
	{
	}

	public void button134_ClickUp(iGUI.iGUIButton caller)
	{
	if(g_b_SV3_NotAllow_Press)
	{
		return;
	}
	// Fraends---------------------] 
	g_str_Menu_Cur = "8";
	XML_DB.SndEffect_Play (0);

	g_wd_Frd.FriendsUIItems_Data_SetInit( );
	g_wd_Frd.FriendsUI_Button_Set( );

	FindOut_Qty_friends( );
	
	}

	void FindOut_Qty_friends( ) 
	{
		// Counts entries with status 3, 2 and 1; any other status is ignored. For example,
		// statuses {2, 2, 1, 0} give counts 0, 2 and 1.
		int i ;
		int  n_list = 0, n_frd = 0, n_reg = 0;

		for(i=0; i< XML_DB.g_lis_FriendData.Count; i++) // list
		{
			if(XML_DB.g_lis_FriendData[i].nStatus == 3) // list
			{
				n_list++;
			}
			if(XML_DB.g_lis_FriendData[i].nStatus == 2) // Friend
			{
				n_frd++;
			}
			if(XML_DB.g_lis_FriendData[i].nStatus == 1) // Request
			{
				n_reg++;
			}
			
		}

		// Each count is appended to the localized tab text in the form "  ( n )".
		button167.label.text = g_xml_Text.XML_Get_ITEM_Text("button167", 0) + "  ( " + n_list.ToString( )+ " )";
		button168.label.text = g_xml_Text.XML_Get_ITEM_Text("button168", 0) + "  ( " + n_frd.ToString( )+ " )";
		button169.label.text = g_xml_Text.XML_Get_ITEM_Text("button169", 0) + "  ( " + n_reg.ToString( )+ " )";

	}
	
	public void image351_Click(iGUI.iGUIImage caller)
	{
		XML_DB.SndEffect_Play (0);
		
		// The friends container is shown and the main container is hidden; image380 does the same.
		container42.setEnabled(true);
		container2.setEnabled(false);
		
		// update init List data
		g_wd_Frd.FriendsUIItems_Data_SetInit( );
		g_wd_Frd.FriendsUI_Button_Set( );
		
		g_str_Menu_Cur = "8";
	}
	
	public void image380_Click(iGUI.iGUIImage caller)
	{
		XML_DB.SndEffect_Play (0);
		
		container42.setEnabled(true);
		container2.setEnabled(false);
		
		// update init List data
		g_wd_Frd.FriendsUIItems_Data_SetInit( );
		g_wd_Frd.FriendsUI_Button_Set( );
		
		g_str_Menu_Cur = "8";
	}
	
	public void button137_ClickUp(iGUI.iGUIButton caller)
	{
		XML_DB.SndEffect_Play (0);
		container37.setEnabled(false);
		// Turning passive off makes the main container take input again once the dialog is closed.
		container2.passive = false;
		
		// working
		cdo_adv_work.Act_Show_Banner( );
	}
	
	public void button135_ClickUp(iGUI.iGUIButton caller)
	{
	}
	
	public void button136_ClickUp(iGUI.iGUIButton caller)
	{
	}
	
	void Check_Connection_EnB()
	{
		/*
		NotReachable = 0,
		ReachableViaLocalAreaNetwork = 1
		ReachableViaCarrierDataNetwork = 2
		*/

		// unequal to 0 is reachable, internet connection is absolutely required to continue
		if(!container38.enabled)
		{
			// The connection state is only checked while dialog container38 is visible.
			return;
		}			

      	// When offline, the label shows text variant 2, button140 is disabled, and g_b_Internet
      	// records the loss.
      	if ( Application.internetReachability == NetworkReachability.NotReachable ) 
		{	
			label277.label.text = g_xml_Text.XML_Get_ITEM_Text("label277", 2);
			button140.setEnabled(false);
			g_b_Internet = false;
		} else {
			
			// When the connection comes back, the reload timer is set to 2, so the countdown
			// restarts at 5 - 2 = 3.
			if(!g_b_Internet) // start adv again
			{
				g_b_Internet = true;
				cdo_adv_work.g_f_Time2ReloadInterAdv = 2f ;
			}
			
			// Once g_b_Adv_Click_Done is set, the label and button keep whatever state they had.
			if(!g_b_Adv_Click_Done)
			{
			if(cdo_adv_work.g_f_Time2ReloadInterAdv < 5f )
			{
				// update yellow bar
				float tmp_f_GT ;
				// The remaining time is shown rounded with "F0"; for example, a timer of 2.4 gives
				// 2.6, shown as "(3)". The button stays disabled until the timer reaches 5.
				tmp_f_GT = 5f - cdo_adv_work.g_f_Time2ReloadInterAdv;
				
				label277.label.text =  g_xml_Text.XML_Get_ITEM_Text("label277", 3) + " (" + tmp_f_GT.ToString("F0") + ")";
				button140.setEnabled(false);
				
			} else {
				
				// change label
				label277.label.text =  g_xml_Text.XML_Get_ITEM_Text("label277", 0);
				button140.setEnabled(true);
			}
			}
						
		}
}
	
	
	// Area Show Select Button ClickUp
	void Touch_MouseClick()
	{
		// Touches take priority: the mouse is read only when there are no touches in this frame.
		bool b_Mobile = false;
		Vector3 vTmp;
		foreach(Touch touch  in Input.touches)
		{
			b_Mobile = true;
			vTmp = touch.position;
			// Input positions have their origin at the bottom left, while the GUI rects used by
			// the detectors measure from the top, so y is flipped.
			vTmp.y = Screen.height - vTmp.y;
			
			Touch_Arrow_Detect_Track(vTmp);
			Touch_Arrow_Detect_Cars(vTmp);
		}
		if(!b_Mobile)
		{
		// GetMouseButton is true on every frame the button is held, so a held click keeps feeding
		// the throttle counter.
		if(Input.GetMouseButton(0))
		{
		vTmp = Input.mousePosition;
		vTmp.y = Screen.height - vTmp.y;
		Touch_Arrow_Detect_Track(vTmp);
		Touch_Arrow_Detect_Cars(vTmp);
		}
		}
	}
	
	// Touch Area A
	void Touch_Arrow_Detect_Cars(Vector3 vScreen)
	{
		// Car arrows respond only while containers 31 and 15 are enabled and container15 takes
		// input.
		if(!container31.enabled)
		{
			return;
		}
		if(!container15.enabled)
		{
			return;
		}
		if(container15.passive)
		{
			return;
		}
		
		// do
		int m_nTouchDT = 3;

		if(image286.enabled && image286.rect.Contains(vScreen))
		{
			g_nTouchFreq ++;

			if(g_nTouchFreq > m_nTouchDT)
			{
				g_wd_Cardetail.Car_Sel_Prev();
				g_nTouchFreq = 0;
			}
		}
		
		if(image287.enabled && image287.rect.Contains(vScreen))
		{
			g_nTouchFreq ++;

			if(g_nTouchFreq > m_nTouchDT)
			{
				g_wd_Cardetail.Car_Sel_Next();
				g_nTouchFreq = 0;
			}
		}

	}
	
	// Touch Area B
	void Touch_Arrow_Detect_Track(Vector3 vScreen)
	{
		// Track arrows respond only while container11 is enabled and takes input.
		if(!container11.enabled)
		{
			return;
		}
		if(container11.passive)
		{
			return;
		}
		
		// do
		int m_nTouchDT = 2;

		if(image288.enabled && image288.rect.Contains(vScreen))
		{
			g_nTouchFreq ++;

			if(g_nTouchFreq > m_nTouchDT)
			{
				g_wd_Scetrack.Sel_Track_Prev();
				g_wd_Scetrack.Scene_Action("" + (string) XML_DB.g_lis_BaseValue_S[79].sValue,"" + (string) XML_DB.g_lis_BaseValue_S[80].sValue);
				g_wd_Scetrack.Scene_Action("" + (string) XML_DB.g_lis_BaseValue_S[79].sValue,"" + (string) XML_DB.g_lis_BaseValue_S[81].sValue);
				g_nTouchFreq = 0;
			}
		}
		
		if(image289.enabled && image289.rect.Contains(vScreen))
		{
			g_nTouchFreq ++;

			if(g_nTouchFreq > m_nTouchDT)
			{
				g_wd_Scetrack.Sel_Track_Next();
				g_wd_Scetrack.Scene_Action("" + (string) XML_DB.g_lis_BaseValue_S[79].sValue,"" + (string) XML_DB.g_lis_BaseValue_S[80].sValue);
				g_wd_Scetrack.Scene_Action("" + (string) XML_DB.g_lis_BaseValue_S[79].sValue,"" + (string) XML_DB.g_lis_BaseValue_S[81].sValue);
				g_nTouchFreq = 0;
			}
		}

	}
	
	void GPIC_Update()
	{
		// Images are refreshed only when gpic asks for it, and the flag is cleared before any are
		// applied, so each request is served once.
		if( !gpic.g_b_req_UI_Update)
		{
			// no update
			return;
		}		
		
		gpic.g_b_req_UI_Update = false;
		
		// Ad slots 0 to 8 each map to a fixed image; only slots whose visibility is 1 get a new
		// texture, and the others keep their current one.
		if(gpic.Get_b_Visible_ADV(0) == 1)	{	    image38.image = 		gpic.Get_Tex2D_ADV(0);	}
		if(gpic.Get_b_Visible_ADV(1) == 1)	{		image83.image = 		gpic.Get_Tex2D_ADV(1);	}
		if(gpic.Get_b_Visible_ADV(2) == 1)	{		image17.image = 		gpic.Get_Tex2D_ADV(2);	}
		if(gpic.Get_b_Visible_ADV(3) == 1)	{		image79.image = 		gpic.Get_Tex2D_ADV(3);	}
		if(gpic.Get_b_Visible_ADV(4) == 1)	{		image80.image = 		gpic.Get_Tex2D_ADV(4);	}
		if(gpic.Get_b_Visible_ADV(5) == 1)	{		image77.image = 		gpic.Get_Tex2D_ADV(5);	}
		if(gpic.Get_b_Visible_ADV(6) == 1)	{		image290.image = 	gpic.Get_Tex2D_ADV(6);	}
		if(gpic.Get_b_Visible_ADV(7) == 1)	{		image291.image = 	gpic.Get_Tex2D_ADV(7);	}
		if(gpic.Get_b_Visible_ADV(8) == 1)	{		image292.image = 	gpic.Get_Tex2D_ADV(8);	}
	}
	
	void Daily_Check_IP_Region()
	{
	}
	
	public void button146_ClickUp(iGUI.iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);	// 0 == confirm

		// Switches from container39 to container40, sets registration type 1, and refreshes the
		// registration UI to match.
		container39.setEnabled(false);
		container40.setEnabled(true);
		g_n_Reg_Type = 1; 
		RegType_UI_Update();
	}

	// --------------- EOF ----------------------------
}
