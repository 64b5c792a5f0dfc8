/*
 * Runs the shop's item-detail panel and purchase. setup_shop_item_detail_show fills the panel for
 * one item and stores the chosen item type, default quantity, unit price and total on the shared
 * g_igui_wd controller. ShopDetail_ItemQty then changes the quantity from the minus and plus
 * images and recomputes the total. Shop_Buy_Item reads those same shared values to charge the
 * player and add the quantity to the matching item counter. So setup must run before the other two
 * for an item.
 */
using UnityEngine;

using iGUI;


using System;
using System.Security.Cryptography;

using CodeStage.AntiCheat.ObscuredTypes;

using CodeStage.AntiCheat.ObscuredTypes;


// /////////////

public class wd_shop: MonoBehaviour
{
/// <summary>
/// Shared GUI controller whose buy fields carry the pending purchase between these methods; every
/// method dereferences it.
/// </summary>
public iGUICode_World g_igui_wd;

// Use this for initialization

	void  Start ()
	{
	
	}
	
	// Update is called once per frame
	void  Update ()
	{
		
	}
	
	
	
/// shop 
		


public void Shop_Buy_Item()
	{

		// The check is strict, so a total exactly equal to the player's money is refused.
		if(g_igui_wd.g_nBuy_Amount<(int)XML_DB.g_obs_nMoney){
		// A negative amount deducts the total; counters change only when this call reports
		// success.
		if(XML_DB.Value_Change(-g_igui_wd.g_nBuy_Amount,0,0))
		{
		// Index 0 to 8 is set by setup_shop_item_detail_show; any other value adds nothing, though
		// the money is still deducted.
		switch(g_igui_wd.g_nItemTypeSel)
		{
		case 0:

			XML_DB.g_nRec_Item_Speed +=g_igui_wd.g_nBuy_Qty;
			g_igui_wd.label8.label.text=XML_DB.g_nRec_Item_Speed.ToString();
			
			
			
		break;
		case 1:
			
			XML_DB.g_nRec_Item_Gun_G +=g_igui_wd.g_nBuy_Qty;
			g_igui_wd.label9.label.text=XML_DB.g_nRec_Item_Gun_G.ToString();
			
			
		
		break;
			
		case 2:
			{
			XML_DB.g_nRec_Item_Missile_SRAM_G+=g_igui_wd.g_nBuy_Qty;
			g_igui_wd.label10.label.text=XML_DB.g_nRec_Item_Missile_SRAM_G.ToString();
			
			}
		
		break;
			
		case 3:
			
				XML_DB.g_nRec_Item_Mine+=g_igui_wd.g_nBuy_Qty;
			g_igui_wd.label11.label.text=XML_DB.g_nRec_Item_Mine.ToString();
		
		break;
		case 4:
			{
				XML_DB.g_nRec_Item_Missile_SRAM_S+=g_igui_wd.g_nBuy_Qty;
			g_igui_wd.label173.label.text=XML_DB.g_nRec_Item_Missile_SRAM_S.ToString();
			
			}
		break;
			
		case 5:
			{
				XML_DB.g_nRec_Item_Missile_LRCM_G+=g_igui_wd.g_nBuy_Qty;
			g_igui_wd.label174.label.text=XML_DB.g_nRec_Item_Missile_LRCM_G.ToString();
			
			}
		break;
			
		case 6:
			{
				XML_DB.g_nRec_Item_Missile_LRCM_S+=g_igui_wd.g_nBuy_Qty;
			g_igui_wd.label175.label.text=XML_DB.g_nRec_Item_Missile_LRCM_S.ToString();
			
			}
		break;
		case 7:
			{
				XML_DB.g_nRec_Item_Missile_AMM_G+=g_igui_wd.g_nBuy_Qty;
			g_igui_wd.label176.label.text=XML_DB.g_nRec_Item_Missile_AMM_G.ToString();
			
			}
		break;
			case 8:
				XML_DB.g_nRec_Item_Missile_AMM_S+=g_igui_wd.g_nBuy_Qty;
			g_igui_wd.label177.label.text=XML_DB.g_nRec_Item_Missile_AMM_S.ToString();
			
		break;
		}
		}
		// Runs whenever the affordability check passed, whether or not Value_Change succeeded.
		XML_DB.Q_DataSave();
		g_igui_wd.Update_Label_moeny_now();
		}
		else if(XML_DB.g_n_disable_addcoins==0){
			g_igui_wd.g_str_Menu_Cur="4.2";
		}
	}
		

	
	public void setup_shop_item_detail_show(int nItemID)
	{
	
		// Both guards leave the panel unchanged on an out-of-range item or car index, since the
		// lookups below would otherwise throw.
		if(nItemID<0||nItemID>=XML_DB.g_lis_Item.Count)
			return;
		
		if(XML_DB.g_nCarSel<0||XML_DB.g_nCarSel>=XML_DB.lis_CarData.Count)
			return;
		
		
		g_igui_wd.label13.label.text="10";
		// Makes the panel and scroll view behind the detail panel passive while it is open.
		g_igui_wd.container9.passive=true;
		g_igui_wd.scrollView1.passive=true;
		
		// Shop_Buy_Item later uses this to pick which counter receives the purchase.
		g_igui_wd.g_nItemTypeSel=nItemID;
		switch(nItemID)
		{
			
		case 0:
			g_igui_wd.image88.image=Resources.Load("shop/bonus_nitro") as Texture;
		break;	
		case 1:
			// Weapon icons are built from the selected car's level for that weapon, so the picture
			// follows the current car.
			g_igui_wd.image88.image=Resources.Load("weap/weap_2_0_"+XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Gun +"_B") as Texture;
		break;
			
		case 2:
	
			g_igui_wd.image88.image=Resources.Load("weap/weap_1_0_"+XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_SRKM_Ground) as Texture;
		break;
		case 3:
			
			g_igui_wd.image88.image=Resources.Load("weap/weap_3_0_"+XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Mine) as Texture;
		break;

		case 4:

			g_igui_wd.image88.image=Resources.Load("weap/weap_1_1_"+XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_SRKM_Sky) as Texture;

		break;
		case 5:
			
			g_igui_wd.image88.image=Resources.Load("weap/weap_1_2_"+XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_LRKM_Ground) as Texture;
			
		break;
			
		case 6:

			g_igui_wd.image88.image=Resources.Load("weap/weap_1_3_"+XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_LRKM_Sky) as Texture;
			
		break;
		case 7:
			
			g_igui_wd.image88.image=Resources.Load("weap/weap_1_4_"+XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_AntiM_Ground) as Texture;
			
		break;
			case 8:
			
			g_igui_wd.image88.image=Resources.Load("weap/weap_1_5_"+XML_DB.lis_CarData[XML_DB.g_nCarSel].nWD_L_Rocket_AntiM_Sky) as Texture;
			
		break;
		
		}
		
		// Price is cast to int. The default quantity then gives the total, e.g. price 50 and
		// quantity 10 give 500.
		g_igui_wd.g_nBuy_SinglePrice=(int)XML_DB.g_lis_Item[nItemID].Price;
		g_igui_wd.g_nBuy_Qty=XML_DB.g_lis_Item[nItemID].Quantity;
		
		g_igui_wd.label14.label.text=XML_DB.Money_2_ShortForm(g_igui_wd.g_nBuy_Amount);

		g_igui_wd.label13.label.text=(g_igui_wd.g_nBuy_Qty).ToString();
		g_igui_wd.g_nBuy_Amount=g_igui_wd.g_nBuy_Qty*g_igui_wd.g_nBuy_SinglePrice;
		g_igui_wd.label14.label.text=XML_DB.Money_2_ShortForm(g_igui_wd.g_nBuy_Amount);
		
		// White means affordable and cyan means not, using the same strict test as Shop_Buy_Item.
		if(g_igui_wd.g_nBuy_Amount<(int)XML_DB.g_obs_nMoney)
		{
			g_igui_wd.button54.labelColor=Color.white;
		}else{
			
			g_igui_wd.button54.labelColor=Color.cyan;
		}
		
	}
	
	public void ShopDetail_ItemQty()
	{
		
		// Does nothing unless the detail panel is enabled.
		if(!g_igui_wd.container10.enabled)return;
		
		
		Vector3 _temp;
		bool b=false;
		bool bac=false;
		
		
		bool UsingMouse =false;
		// Touch
		foreach(Touch currentTouch in Input.touches)
		{
			
			_temp=currentTouch.position;
			
			// Input positions count y from the bottom of the screen, while the GUI rects count
			// from the top, so y is flipped before the hit test.
			_temp.y=Screen.height-_temp.y;
			
			
			if(g_igui_wd.image93.rect.Contains(_temp))
			{
				
				b=true;
			}
			if(g_igui_wd.image94.rect.Contains(_temp))
			{
				bac=true;
			}
			
		}
		
		// UsingMouse is never set to true, so the mouse is always checked in addition to touches.
		if(!UsingMouse)// Mouse 
		{
			if(Input.GetMouseButton(0))
			{
				
				_temp=Input.mousePosition;
				_temp.y=Screen.height-_temp.y;
				
				
				if(g_igui_wd.image93.rect.Contains(_temp))
				{
					
					b=true;
				}
				
				if(g_igui_wd.image94.rect.Contains(_temp))
				{
					bac=true;
				}
			}
			
		}
		// The quantity moves by one per call while the image is held; if both images are hit, it
		// drops and then rises in the same call.
		if(b)
		{
					
			
			
			g_igui_wd.g_nBuy_Qty--;
			// Quantity never goes below 1, e.g. 1 minus one gives 0 and is reset to 1. There is no
			// upper limit on the plus side.
			if(g_igui_wd.g_nBuy_Qty<1){
				g_igui_wd.g_nBuy_Qty=1;
			}
			g_igui_wd.g_nBuy_Amount=g_igui_wd.g_nBuy_Qty*g_igui_wd.g_nBuy_SinglePrice;
			g_igui_wd.label14.label.text=XML_DB.Money_2_ShortForm(g_igui_wd.g_nBuy_Amount);
			g_igui_wd.label13.label.text=(g_igui_wd.g_nBuy_Qty).ToString();
		}
		if(bac)
		{
			g_igui_wd.g_nBuy_Qty++;
			g_igui_wd.g_nBuy_Amount=g_igui_wd.g_nBuy_Qty*g_igui_wd.g_nBuy_SinglePrice;
			g_igui_wd.label14.label.text=XML_DB.Money_2_ShortForm(g_igui_wd.g_nBuy_Amount);
			g_igui_wd.label13.label.text=(g_igui_wd.g_nBuy_Qty).ToString();
		}
		
		
		
		// Recolours the buy button after every call, even when the quantity didn't change.
		if(g_igui_wd.g_nBuy_Amount<(int)XML_DB.g_obs_nMoney)
		{
			g_igui_wd.button54.labelColor=Color.white;
		}else{
			
			g_igui_wd.button54.labelColor=Color.cyan;
		}
	}

}
