/*
 * Handles the in-app purchase flow and the pause-menu navigation for this scene. Click handlers
 * highlight the tapped picture and start a purchase through cdo_iap_work with a SKU read from
 * XML_DB.g_lis_BaseValue_S. Check_IAB_Done (platform 0) and Check_IAP_IOS_Done (platforms 2 and 4)
 * poll the completion flags on cdo_iap_work, grant the purchase, and then clear the shared
 * purchase fields so that the grant runs once. The menu is a dotted path string in g_str_Menu_Cur:
 * handlers only assign it, and Menu_OnOff turns that path into which containers are shown or
 * passive, acting only when the path changes.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using System;
using UnityEngine.UI;

public partial class iGUICode_Scence0 : MonoBehaviour {
	/// <summary>
	/// Polls for a finished store purchase on platform 0. It acts only when both g_n_complete and
	/// g_n_post_pass are 1, which is state set outside this file.
	/// </summary>
	void Check_IAB_Done(){
		if (g_nSel_PlatformID != 0)	return;
		if (cdo_iap_work.g_n_complete == 1){
			print ("p b");
			if (cdo_iap_work.g_n_post_pass == 1){	//Verify OK, do post process.
				// Clears the post flag first, so a later poll cannot run the grant again before
				// the server reply is checked.
				cdo_iap_work.g_n_post_pass = 0;
				
				string sSuccessCode = (string)XML_DB.g_lis_BaseValue_S[240].sValue;
				string sFailCode = (string)XML_DB.g_lis_BaseValue_S[242].sValue;
				string sFailCode2 = (string)XML_DB.g_lis_BaseValue_S[243].sValue;
				// A reply with either fail code wipes every purchase field and the complete flag,
				// which ends this purchase with nothing granted.
				if (cdo_iap_work.g_str_server_verify.Contains(sFailCode)||cdo_iap_work.g_str_server_verify.Contains(sFailCode2)){	//Fail Case
					cdo_iap_work.g_n_post_pass = 0;
					cdo_iap_work.g_n_complete = 0;
					cdo_iap_work.g_item_purchaseTime = string.Empty;
					cdo_iap_work.g_item_orderID = string.Empty;
					cdo_iap_work.g_item_payload = string.Empty;
					cdo_iap_work.g_str_server_verify = string.Empty;
					cdo_iap_work.g_itm_sku = string.Empty;
				}
				// Each grant routine below compares the SKU itself and ignores SKUs that are not
				// its own, so one SKU can be passed to all of them.
				if (cdo_iap_work.g_str_server_verify.Contains(sSuccessCode)){
					
					if (cdo_iap_work.g_itm_sku.Contains((string)XML_DB.g_lis_BaseValue_S[123].sValue)){
						OneDollarItemAdd();
						Items_Display();
					}
					//New car upgrade type.
					CarUpgradeDone (cdo_iap_work.g_itm_sku);
					//LL another package
					PackageBuyDone(cdo_iap_work.g_itm_sku);
					
					// The SKU string is handed to the coroutine before the fields are emptied, so
					// the coroutine keeps its own reference to the string.
					StartCoroutine(Post_AddCoinsPackage(cdo_iap_work.g_itm_sku));
					cdo_iap_work.g_n_complete = 0;
					cdo_iap_work.g_item_purchaseTime = string.Empty;
					cdo_iap_work.g_item_orderID = string.Empty;
					cdo_iap_work.g_item_payload = string.Empty;
					cdo_iap_work.g_str_server_verify = string.Empty;
					cdo_iap_work.g_itm_sku = string.Empty;
				}
			}
			
		}
	}
	
	/// <summary>
	/// The one-dollar items share the SKU at index 123, so g_n_1dollarItemType is the only thing
	/// that tells them apart. It must be set before the purchase starts, because the grant happens
	/// later in OneDollarItemAdd.
	/// </summary>
	void Items_Purchase(int nType, iGUI.iGUIImage imgPic){
		XML_DB.SndEffect_Play(4);	//Btn press
		Items_Image_Reset();
		// The tapped picture is enlarged to 1.3 after all pictures are reset, which leaves exactly
		// one highlighted.
		imgPic.setScale(1.3f);
		
		g_n_1dollarItemType = nType;
		cdo_iap_work.Act_Purchase((string)XML_DB.g_lis_BaseValue_S[123].sValue);
	}
	
	/// <summary>
	/// Item types 0 to 8 map to the nine item pictures below, each by a fixed index.
	/// </summary>
	public void image35_Click(iGUI.iGUIImage caller){
		Items_Purchase(0, image35);
	}
	public void image38_Click (iGUI.iGUIImage caller){
		Items_Purchase(1, image38);
	}
	
	public void image54_Click (iGUI.iGUIImage caller){
		Items_Purchase(2, image54);
	}
	//Alchemy
	public void image81_Click(iGUI.iGUIImage caller){
		Items_Purchase(3, image81);
	}
	public void image82_Click(iGUI.iGUIImage caller){
		Items_Purchase(4, image82);
	}
	public void image83_Click (iGUI.iGUIImage caller){
		Items_Purchase(5, image83);
	}
	public void image84_Click(iGUI.iGUIImage caller){
		Items_Purchase(6, image84);
	}
	public void image85_Click(iGUI.iGUIImage caller){
		Items_Purchase(7, image85);
	}
	public void image86_Click(iGUI.iGUIImage caller){
		Items_Purchase(8, image86);
	}
	
	
	//Item 8OK, +1,+1,+1
	public void button30_ClickDown(iGUI.iGUIButton caller) {
		// Closes the item-granted notice and makes the item list respond to input again;
		// PackageBuyDone made it passive while the notice was open.
		XML_DB.SndEffect_Play(4);	//Btn press
		container8.setEnabled(false);	//No item 8OK display
		container7.passive = false;	//Active
	}
	
	//Extra Item list no purchase.
	public void button31_ClickUp(iGUI.iGUIButton caller) {
		XML_DB.SndEffect_Play(4);	//Btn press
		container9.setEnabled(false);	//No Extra List Msg
	}
	
	/// <summary>
	/// Completion path for platforms 2 and 4. There is no server-code check here, and any completed
	/// purchase grants the one-dollar item whatever its SKU.
	/// </summary>
	void Check_IAP_IOS_Done(){
		if ((g_nSel_PlatformID == 2) || (g_nSel_PlatformID == 4)){	//IOS AM
			// The flag is cleared before granting, so each success callback gives exactly one
			// grant.
			if (cdo_iap_work.g_n_complete == 1) {	//IOS need to call every SuccessCallBack.
				//This is for IAP Observer's purchaseSuccessAction callback function.
				cdo_iap_work.g_n_complete = 0;

				OneDollarItemAdd();
				
				cdo_iap_work.g_item_purchaseTime = string.Empty;
				cdo_iap_work.g_item_orderID = string.Empty;
				cdo_iap_work.g_item_payload = string.Empty;
				cdo_iap_work.g_str_server_verify = string.Empty;
				cdo_iap_work.g_itm_sku = string.Empty;
				
				Items_Display();
			}
		}
	}
	
	/// <summary>
	/// Puts every purchasable picture back to scale 1, covering the items, packages and car parts,
	/// before a new one is highlighted.
	/// </summary>
	void Items_Image_Reset(){
		image35.setScale(1f);
		image38.setScale(1f);
		
		image54.setScale(1f);
		
		image81.setScale(1f);
		image82.setScale(1f);
		image83.setScale(1f);
		
		image84.setScale(1f);
		image85.setScale(1f);
		image86.setScale(1f);
		
		image98.setScale(1f);
		image99.setScale(1f);
		image100.setScale(1f);
		
		image103.setScale(1f);
		image104.setScale(1f);
		image105.setScale(1f);
		image106.setScale(1f);
		image107.setScale(1f);
		image108.setScale(1f);
		
	}
	//Container 12,Container 11,Container 10,Container 9,Container 8,Container 7
	//Container 6,Container 5,Container 4,Container 3,Container 2,Container 1
	
	//Well everything passive:
	void Set_All_Container_Passive(bool bPassive){
		// Passive containers stay visible but do not take input; Menu_OnOff uses this to leave a
		// parent page on screen behind a child page.
		container1.passive = bPassive;
		container2.passive = bPassive;
		container3.passive = bPassive;
		container4.passive = bPassive;
		container5.passive = bPassive;
		container6.passive = bPassive;
		container7.passive = bPassive;
		container8.passive = bPassive;
		container9.passive = bPassive;
		container10.passive = bPassive;
		container11.passive = bPassive;
		container12.passive = bPassive;
		
	}
	/// <summary>
	/// Hides all twelve containers, so each menu state starts from a blank screen.
	/// </summary>
	void CloseAll_Containers(){
		container1.setEnabled(false);
		container2.setEnabled(false);
		container3.setEnabled(false);
		container4.setEnabled(false);
		container5.setEnabled(false);
		container6.setEnabled(false);
		container7.setEnabled(false);
		container8.setEnabled(false);
		container9.setEnabled(false);
		container10.setEnabled(false);
		container11.setEnabled(false);
		container12.setEnabled(false);
		
	}
	
	//Current menu state: activated.
	void Menu_OnOff(){
		// Shows the raw menu path on label82 on every call, even when nothing has changed.
		label82.label.text = g_str_Menu_Cur;	//For Debug,if need to check current menu position.
		
		// Remembering the previous path makes repeated calls cheap: the containers are rebuilt
		// only once after each change to g_str_Menu_Cur.
		if (g_str_Menu_Cur != g_str_Menu_Pre){
			g_str_Menu_Pre = g_str_Menu_Cur;
		}else{	//Not Change, don't change menu state.
			return;
		}
		
		//All container passive false
		Set_All_Container_Passive(false);
		
		CloseAll_Containers();	//All close first.
		print("menu on off");
		//All menu verified.
		if (g_str_Menu_Cur == "0"){
			container1.setEnabled(true);
			
			container4.setEnabled(true);
		}
		//###############
		//Pause menu 1
		else if (g_str_Menu_Cur == "1"){
			g_nPopUpMenuStage = 0;	//new 1132
			container1.setEnabled(true);
		}
		//Level Select
		else if (g_str_Menu_Cur == "1.0"){
			container3.setEnabled(true);
		}
		//Level Select基本1
		else if (g_str_Menu_Cur == "1.0.0"){
			// Sub-pages keep their parent container open but passive. For example, "1.0.0" shows
			// level select (container3) frozen behind the item list (container7).
			container3.setEnabled(true);
			container3.passive = true;
			
			container7.setEnabled(true);
			
			Items_Image_Reset();
			Items_Display();	//New Ver.
		}
		//Level Select車1
		else if (g_str_Menu_Cur == "1.0.1"){
			container3.setEnabled(true);
			container3.passive = true;
			
			container10.setEnabled(true);
			
			// Show_Garage must run after container10 is enabled, so the bars and buttons reflect
			// the car that is selected now.
			Show_Garage();
			
			//New Ver.
			label69.setEnabled(false);
		}
		//Cart 1
		else if (g_str_Menu_Cur == "1.1"){
			container7.setEnabled(true);
			
			Items_Image_Reset();
			Items_Display();	//New Ver.
		}
		//Garage 1
		else if (g_str_Menu_Cur == "1.2"){
			container10.setEnabled(true);
			
			Show_Garage();
			
			//New Ver.
			label69.setEnabled(false);
		}
		//Settings 1
		else if (g_str_Menu_Cur == "1.3"){
			container2.setEnabled(true);
		}
		//Settings 1遊戲設定
		else if (g_str_Menu_Cur == "1.3.1"){
			container2.setEnabled(true);
			container2.passive = true;
			
			container10.setEnabled(true);
			
			label69.setEnabled(true);
		}
		//Settings 1語言選擇
		else if (g_str_Menu_Cur == "1.3.2"){
			container2.setEnabled(true);
			container2.passive = true;
			
			container11.setEnabled(true);
			
			// Show_ExtraQtyMsg returns early unless container 7, 11 or 12 is enabled, so it must
			// run after container11 is opened here.
			Show_ExtraQtyMsg();
			// The checks are not else-if, so the last threshold passed sets the text. For example,
			// a rate of 1.10 passes 1.01, 1.04 and 1.09, which picks entry 2.
			if (XML_DB.g_f_extraQtyRate > 1.01f){	//Litter Bit Special Display.
				//Level 1
				label83.label.text = XML_Get_ITEM_Text("label83",0);
			}
			if (XML_DB.g_f_extraQtyRate > 1.04f){
				//Level 2
				label83.label.text = XML_Get_ITEM_Text("label83",1);
			}
			if (XML_DB.g_f_extraQtyRate > 1.09f){
				//Level 3
				label83.label.text = XML_Get_ITEM_Text("label83",2);
			}
			if (XML_DB.g_f_extraQtyRate > 1.14f){
				//Level 4
				label83.label.text = XML_Get_ITEM_Text("label83",3);
			}
			if (XML_DB.g_f_extraQtyRate > 1.19f){
				//Level 5
				label83.label.text = XML_Get_ITEM_Text("label83",4);
			}
			
		}
		//Settings 1幫助
		else if (g_str_Menu_Cur == "1.3.3"){
			container2.setEnabled(true);
			
			container5.setEnabled(true);
		}
		//For enter extra item list page.
		else if (g_str_Menu_Cur == "1.3.2.0"){
			container2.setEnabled(true);
			container2.passive = true;
			
			// Opens container11 again but passive, as the parent of the extra-item list in
			// container12.
			container11.setEnabled(true);	//Actually need this passive for "..1.3.2" menu.
			container11.passive = true;
			
			container12.setEnabled(true);
		}
	}

	//Garage Icon
	public void image112_Click(iGUI.iGUIImage caller) {
		// Opens the garage. Game time is frozen only for game modes up to 10.
		g_str_Menu_Cur = "1.2";
		if (XML_DB.g_GV_GameMode <= 10) {
			Time.timeScale = 0f;
		}
	}
	//Cart Icon
	public void image101_Click(iGUI.iGUIImage caller) {
		// Opens the item cart, with the same time freeze as the garage.
		g_str_Menu_Cur = "1.1";
		if (XML_DB.g_GV_GameMode <= 10) {
			Time.timeScale = 0f;
		}
	}
	//Back to Pause after buy, purchase:
	public void button38_ClickUp(iGUI.iGUIButton caller) {
		// The three checks are separate ifs, so one path change cannot trigger a second: "1.2"
		// becomes "1", which matches neither of the later tests.
		if (g_str_Menu_Cur == "1.2") {
			g_str_Menu_Cur = "1";
			Time.timeScale = 1f;
		}
		if (g_str_Menu_Cur == "1.3.1") {
			g_str_Menu_Cur = "1.3";
			Time.timeScale = 1f;
		}
		if (g_str_Menu_Cur == "1.0.1") {
			// Coming back from the level-select garage does not reset time scale, unlike the two
			// cases above.
			g_str_Menu_Cur = "1.0";
		}
		// Runs on every back press, so upgrades bought on the page are applied to the player car.
		Change_Car_Setting();
	}
		
	//For Debug. Force to show interAd.
	public void button41_ClickUp(iGUI.iGUIButton caller) {
		// Starts the interstitial ad and then asks for it to be shown right away.
		cdo_adv_work.Act_Start_InterAd();
		cdo_adv_work.Act_Show_InterAd();
	}

	//Garage Display
	void Show_Garage(){
		// Bars show level + 1 so that level 0 still fills one step. The engine cap depends on the
		// car: for car 2 the max is 6, and the button disables at engine 5.
		progressBar2.value = g_scpt_PlayerAI.g_n_CS1_Engine + 1;	
		progressBar2.max = (g_scpt_PlayerAI.g_n_Car_Sel + 3) + 1;
		
		progressBar3.value = g_scpt_PlayerAI.g_n_CS2_Turbo + 1;	
		progressBar3.max = XML_DB.Get_Max_CarDetail_Parts(2);
		
		progressBar4.value = g_scpt_PlayerAI.g_n_CS3_Gear + 1;	
		progressBar4.max = XML_DB.Get_Max_CarDetail_Parts(3);
		
		// Wheel and suspension share one bar, so both the values and the maxima are added.
		progressBar5.value = g_scpt_PlayerAI.g_n_CS4_Wheel + 1 + g_scpt_PlayerAI.g_n_CS6_susp + 1;	
		progressBar5.max = XML_DB.Get_Max_CarDetail_Parts(4) + XML_DB.Get_Max_CarDetail_Parts(6);
		
		progressBar6.value = g_scpt_PlayerAI.g_n_CS6_shield + 1;	
		progressBar6.max = XML_DB.Get_Max_CarDetail_Parts(8);
		
		//Level 1 text.
		string sSpd = XML_DB.CarDetail_Get_Info(1, (int)(g_scpt_PlayerAI.g_n_CS1_Engine),0);
		string sCarName = XML_DB.g_lis_Car[(int)(g_scpt_PlayerAI.g_n_Car_Sel)].nam_eng;
		label81.label.text = "Car Model: " + sCarName + "\nMax Speed: " + sSpd + "km/h";
		
		// The car picture is loaded from Resources by the selected car index.
		image110.image = Resources.Load("car/rank_car"+g_scpt_PlayerAI.g_n_Car_Sel.ToString()) as Texture;
		
		button32.setEnabled(true);
		// Each buy button is enabled first and then disabled at its cap. These caps match the
		// upgrade guards in CarUpgradeDone, so a capped part cannot be bought.
		if (g_scpt_PlayerAI.g_n_CS1_Engine >= (g_scpt_PlayerAI.g_n_Car_Sel + 3)) {
			button32.setEnabled(false);
		}
		//have to check buy button.
		button33.setEnabled(true);
		if (g_scpt_PlayerAI.g_n_CS2_Turbo >= (XML_DB.Get_Max_CarDetail_Parts(2) - 1)){
			button33.setEnabled(false);
		}
		button34.setEnabled(true);
		if (g_scpt_PlayerAI.g_n_CS3_Gear >= (XML_DB.Get_Max_CarDetail_Parts(3) - 1)){
			button34.setEnabled(false);
		}
		button35.setEnabled(true);
		if (g_scpt_PlayerAI.g_n_CS4_Wheel >= (XML_DB.Get_Max_CarDetail_Parts(4) - 1)){
			button35.setEnabled(false);
		}
		button36.setEnabled(true);
		if (g_scpt_PlayerAI.g_n_CS6_susp >= (XML_DB.Get_Max_CarDetail_Parts(6) - 1)){
			button36.setEnabled(false);
		}
		button37.setEnabled(true);
		if (g_scpt_PlayerAI.g_n_CS6_shield >= (XML_DB.Get_Max_CarDetail_Parts(8) - 1)){
			button37.setEnabled(false);
		}
	}

	//New Car upgrade parts to here.
	void CarUpgradeDone(string sSKU){
		// Grants one level for the matched part SKU (indices 130 to 135), only below the same cap
		// that Show_Garage uses. The new level is written to both the nL_ and nB_ fields of the
		// selected car's XML_DB entry.
		if (sSKU == (string)XML_DB.g_lis_BaseValue_S[130].sValue){
			if (g_scpt_PlayerAI.g_n_CS1_Engine < (g_scpt_PlayerAI.g_n_Car_Sel + 3)) {
				g_scpt_PlayerAI.g_n_CS1_Engine ++;
				XML_DB.lis_CarData[g_scpt_PlayerAI.g_n_Car_Sel].nL_Engine = g_scpt_PlayerAI.g_n_CS1_Engine;
				XML_DB.lis_CarData[g_scpt_PlayerAI.g_n_Car_Sel].nB_Engine = g_scpt_PlayerAI.g_n_CS1_Engine;
			}
		}
		//Turbo
		if (sSKU == (string)XML_DB.g_lis_BaseValue_S[131].sValue){
			if (g_scpt_PlayerAI.g_n_CS2_Turbo < (XML_DB.Get_Max_CarDetail_Parts(2) - 1)){
				g_scpt_PlayerAI.g_n_CS2_Turbo ++;
				XML_DB.lis_CarData[g_scpt_PlayerAI.g_n_Car_Sel].nL_Turbo = g_scpt_PlayerAI.g_n_CS2_Turbo;
				XML_DB.lis_CarData[g_scpt_PlayerAI.g_n_Car_Sel].nB_Turbo = g_scpt_PlayerAI.g_n_CS2_Turbo;
			}
		}
		//Gear
		if (sSKU == (string)XML_DB.g_lis_BaseValue_S[132].sValue){
			if (g_scpt_PlayerAI.g_n_CS3_Gear < (XML_DB.Get_Max_CarDetail_Parts(3) - 1)){
				g_scpt_PlayerAI.g_n_CS3_Gear ++;
				XML_DB.lis_CarData[g_scpt_PlayerAI.g_n_Car_Sel].nL_Gears = g_scpt_PlayerAI.g_n_CS3_Gear;
				XML_DB.lis_CarData[g_scpt_PlayerAI.g_n_Car_Sel].nB_Gears = g_scpt_PlayerAI.g_n_CS3_Gear;
			}
		}
		//Wheel
		if (sSKU == (string)XML_DB.g_lis_BaseValue_S[133].sValue){
			if (g_scpt_PlayerAI.g_n_CS4_Wheel < (XML_DB.Get_Max_CarDetail_Parts(4) - 1)){
				g_scpt_PlayerAI.g_n_CS4_Wheel ++;
				XML_DB.lis_CarData[g_scpt_PlayerAI.g_n_Car_Sel].nL_Wheels = g_scpt_PlayerAI.g_n_CS4_Wheel;
				XML_DB.lis_CarData[g_scpt_PlayerAI.g_n_Car_Sel].nB_Wheels = g_scpt_PlayerAI.g_n_CS4_Wheel;
			}
		}
		//Susp
		if (sSKU == (string)XML_DB.g_lis_BaseValue_S[134].sValue){
			if (g_scpt_PlayerAI.g_n_CS6_susp < (XML_DB.Get_Max_CarDetail_Parts(6) - 1)) {
				g_scpt_PlayerAI.g_n_CS6_susp ++;
				XML_DB.lis_CarData[g_scpt_PlayerAI.g_n_Car_Sel].nL_Susp = g_scpt_PlayerAI.g_n_CS6_susp;
				XML_DB.lis_CarData[g_scpt_PlayerAI.g_n_Car_Sel].nB_Susp = g_scpt_PlayerAI.g_n_CS6_susp;
			}
		}
		//Shield
		if (sSKU == (string)XML_DB.g_lis_BaseValue_S[135].sValue){
			if (g_scpt_PlayerAI.g_n_CS6_shield < (XML_DB.Get_Max_CarDetail_Parts(8) - 1)) {
				g_scpt_PlayerAI.g_n_CS6_shield ++;	//ADD to get real value.
				XML_DB.lis_CarData[g_scpt_PlayerAI.g_n_Car_Sel].nL_Shield = g_scpt_PlayerAI.g_n_CS6_shield;
				XML_DB.lis_CarData[g_scpt_PlayerAI.g_n_Car_Sel].nB_Shield = g_scpt_PlayerAI.g_n_CS6_shield;
			}
		}

		// Refreshes the garage so the bar and buy button show the new level at once.
		Show_Garage();
	}

	void Change_Car_Setting() {
		// Pushes the stored part levels into the player's car properties.
		g_scpt_PlayerAI.Update_Inside_Property_Indiv();
	}
	//CarUpgrade Purchase
	void CarUpgrade_Purchase(string sItem, iGUI.iGUIImage imgPic){
		XML_DB.SndEffect_Play(4);	//Btn press
		Items_Image_Reset();
		imgPic.setScale(1.3f);
		cdo_iap_work.Act_Purchase(sItem);
	}
	
	//Car Upgrade parts here.
	public void button32_ClickUp (iGUI.iGUIButton caller) {
		// Buttons 32 to 37 each buy one car part, SKU indices 130 to 135, and highlight pictures
		// 103 to 108.
		CarUpgrade_Purchase((string)XML_DB.g_lis_BaseValue_S[130].sValue,image103);
	}
	public void button33_ClickUp (iGUI.iGUIButton caller) {
		CarUpgrade_Purchase((string)XML_DB.g_lis_BaseValue_S[131].sValue,image104);
	}
	public void button34_ClickUp (iGUI.iGUIButton caller) {
		CarUpgrade_Purchase((string)XML_DB.g_lis_BaseValue_S[132].sValue,image105);
	}
	public void button35_ClickUp (iGUI.iGUIButton caller) {
		CarUpgrade_Purchase((string)XML_DB.g_lis_BaseValue_S[133].sValue,image106);
	}
	public void button36_ClickUp (iGUI.iGUIButton caller) {
		CarUpgrade_Purchase((string)XML_DB.g_lis_BaseValue_S[134].sValue,image107);
	}
	public void button37_ClickUp (iGUI.iGUIButton caller) {
		CarUpgrade_Purchase((string)XML_DB.g_lis_BaseValue_S[135].sValue,image108);
	}
	
	//Very Heavy item add and display after each change.
	//LL
	void PackageBuyDone(string sSKU){
		// Only the three package SKUs (indices 90 to 92) go on; any other SKU returns here with
		// nothing changed.
		if ((sSKU != XML_DB.g_lis_BaseValue_S[90].sValue)
			&&(sSKU != XML_DB.g_lis_BaseValue_S[91].sValue)
			&&(sSKU != XML_DB.g_lis_BaseValue_S[92].sValue)
			)
			return;
		
		// Packages multiply the base amounts by 5, 10 or 15. Each one also bumps its own
		// achievement counter and reports it.
		int addAmount = 1;
		//x5
		if (sSKU == XML_DB.g_lis_BaseValue_S[90].sValue){
			addAmount = 5;
			XML_DB.g_n_ach_packageA ++;
			XML_DB.ACH_Trigger_T2(1, 28, 1);
			XML_DB.ACH_Trigger_ByValue(75, XML_DB.g_n_ach_packageA);
		}
		//x10
		if (sSKU == XML_DB.g_lis_BaseValue_S[91].sValue){
			addAmount = 10;
			XML_DB.g_n_ach_packageB ++;
			XML_DB.ACH_Trigger_T2(1, 30, 1);
			XML_DB.ACH_Trigger_ByValue(80, XML_DB.g_n_ach_packageB);
		}
		//x15
		if (sSKU == XML_DB.g_lis_BaseValue_S[92].sValue){
			addAmount = 15;
			XML_DB.g_n_ach_packageC ++;
			XML_DB.ACH_Trigger_T2(1, 32, 1);
			XML_DB.ACH_Trigger_ByValue(85, XML_DB.g_n_ach_packageC);
		}
		
		//IINT speed
		XML_DB.g_nRec_Item_Speed = g_scpt_PlayerAI.g_nItem_Speed;
		XML_DB.g_nRec_Item_Speed = XML_DB.g_nRec_Item_Speed + (int)((int)XML_DB.g_lis_BaseValue_I[13].nValue * addAmount * XML_DB.g_f_extraQtyRate);
		g_scpt_PlayerAI.g_nItem_Speed = XML_DB.g_nRec_Item_Speed;
		//INIT mine
		XML_DB.g_nRec_Item_Mine = g_scpt_PlayerAI.g_nItem_Mine;
		XML_DB.g_nRec_Item_Mine = XML_DB.g_nRec_Item_Mine + (int)((int)XML_DB.g_lis_BaseValue_I[14].nValue * addAmount * XML_DB.g_f_extraQtyRate);
		g_scpt_PlayerAI.g_nItem_Mine = XML_DB.g_nRec_Item_Mine;
		//INIT gun
		XML_DB.g_nRec_Item_Gun_G = g_scpt_PlayerAI.g_nItem_Gun;
		XML_DB.g_nRec_Item_Gun_G = XML_DB.g_nRec_Item_Gun_G + (int)((int)XML_DB.g_lis_BaseValue_I[15].nValue * addAmount * XML_DB.g_f_extraQtyRate);
		g_scpt_PlayerAI.g_nItem_Gun = XML_DB.g_nRec_Item_Gun_G;
		//INIT missile x1 guided
		XML_DB.g_nRec_Item_Missile_SRAM_G = g_scpt_PlayerAI.g_nItem_Missile;
		XML_DB.g_nRec_Item_Missile_SRAM_G = XML_DB.g_nRec_Item_Missile_SRAM_G + (int)((int)XML_DB.g_lis_BaseValue_I[16].nValue * addAmount * XML_DB.g_f_extraQtyRate);
		g_scpt_PlayerAI.g_nItem_Missile = XML_DB.g_nRec_Item_Missile_SRAM_G;
		//INIT missile x3 guided
		XML_DB.g_nRec_Item_Missile_SRAM_S = g_scpt_PlayerAI.g_nItem_Missile_SRAM_S;
		XML_DB.g_nRec_Item_Missile_SRAM_S = XML_DB.g_nRec_Item_Missile_SRAM_S + (int)((int)XML_DB.g_lis_BaseValue_I[17].nValue * addAmount * XML_DB.g_f_extraQtyRate);
		g_scpt_PlayerAI.g_nItem_Missile_SRAM_S = XML_DB.g_nRec_Item_Missile_SRAM_S;
		//INIT missile x1 unguided
		XML_DB.g_nRec_Item_Missile_LRCM_G = g_scpt_PlayerAI.g_nItem_Missile_LRCM_G;
		XML_DB.g_nRec_Item_Missile_LRCM_G = XML_DB.g_nRec_Item_Missile_LRCM_G + (int)((int)XML_DB.g_lis_BaseValue_I[18].nValue * addAmount * XML_DB.g_f_extraQtyRate);
		g_scpt_PlayerAI.g_nItem_Missile_LRCM_G = XML_DB.g_nRec_Item_Missile_LRCM_G;
		
		// The extra-quantity bonus is used up by one package purchase, and its time window is
		// reset to one hour.
		XML_DB.g_f_extraQtyRate = 1f;	//Back to normal when purchased.
		XML_DB.g_f_extraQtyTimeHour = 1f;
		
		//REmove no more 80OK,+1,+1,+1 First time buy.
		container7.passive = true;
		container8.setEnabled(true);
		// Redraws the item counts after the grant.
		Items_Display();	//Must need.
	}	
	void Package_Purchase(string sItem, iGUI.iGUIImage imgPic){
		XML_DB.SndEffect_Play(4);	//Btn press
		Items_Image_Reset();
		imgPic.setScale(1.3f);
		cdo_iap_work.Act_Purchase(sItem);
	}
	//LL Each package purchase.
	public void image98_Click(iGUI.iGUIImage caller){
		// Images 98 to 100 buy the x5, x10 and x15 packages at SKU indices 90 to 92.
		Package_Purchase(XML_DB.g_lis_BaseValue_S[90].sValue,image98);
	}
	public void image99_Click(iGUI.iGUIImage caller){
		Package_Purchase(XML_DB.g_lis_BaseValue_S[91].sValue,image99);
	}
	public void image100_Click (iGUI.iGUIImage caller){
		Package_Purchase(XML_DB.g_lis_BaseValue_S[92].sValue,image100);
	}	
	
	//Extra QTY Msg. Display
	void Show_ExtraQtyMsg(){
		// Does nothing unless one of the pages that shows the bonus is open.
		if(!container7.enabled && !container11.enabled && !container12.enabled)
			return;
		
		// Labels are hidden and the picture is white by default; they are shown only while a rate
		// of at least 1.01 is active.
		label85.setEnabled(false);
		label86.setEnabled(false);
		label87.setEnabled(false);
		image97.color = Color.white;
		
		if (XML_DB.g_f_extraQtyRate >= 1.01f){
			label85.setEnabled(true);
			label86.setEnabled(true);
			label87.setEnabled(true);
			image97.color = Color.red;
			
			int iMsg = 0;
			// Bonus percent from the rate: 1.15 gives 15.
			iMsg = Mathf.RoundToInt((XML_DB.g_f_extraQtyRate - 1f) * 100f );
			
			// Seconds since the bonus started, from local time in whole seconds minus
			// g_nSysTimeDelta and the stored start stamp. dtCmp is the number of seconds left in a
			// window of g_f_extraQtyTimeHour hours.
			int dtPassed = (int)(DateTime.Now.Ticks/TimeSpan.TicksPerSecond - XML_DB.g_nSysTimeDelta - XML_DB.g_f_extraQtyTimeStamp);
			int dtCmp = (int)((XML_DB.g_f_extraQtyTimeHour * 3600f) - dtPassed);
			
			if (dtCmp > 0){
				// Splits the remaining seconds into hours, minutes and seconds. For example, 3725
				// s gives 1 h, 2 min, 5 s, shown as "1'2''5".
				int iiHr = (int)(dtCmp/3600); int iiRemainS = dtCmp - (iiHr*3600);
				int iiMin = (int)(iiRemainS/60); iiRemainS = iiRemainS - (iiMin*60);
				int iiSec = (int)(iiRemainS);
				label85.label.text = "+" + iMsg.ToString("D0") + "% Qty [ " + iiHr.ToString() + "'" + iiMin.ToString() + "''" + iiSec.ToString() + " ]";
				label86.label.text = "+" + iMsg.ToString("D0") + "% Qty [ " + iiHr.ToString() + "'" + iiMin.ToString() + "''" + iiSec.ToString() + " ]";
				label87.label.text = "+" + iMsg.ToString("D0") + "% Qty [ " + iiHr.ToString() + "'" + iiMin.ToString() + "''" + iiSec.ToString() + " ]";
			}else{
				// When time runs out, the rate drops to 1 and is saved, so the next call hides the
				// labels.
				XML_DB.g_f_extraQtyRate  = 1f;	//Back to normal when the time is over.
				XML_DB.Q_DataSave();
			}
		}
	}
	
	//Extra item back button
	public void button43_ClickUp(iGUI.iGUIButton caller) {
		XML_DB.SndEffect_Play(4);	//Btn press
		// Goes back to the level-select garage path, which Menu_OnOff then redraws.
		g_str_Menu_Cur = "1.0.1";
	}

	//Control Setting.
	public void button44_ClickUp(iGUI.iGUIButton caller) {
		XML_DB.SndEffect_Play(4);	//Btn press
		// Toggles the control scheme between 0 and 1 and shows the matching text entry for
		// button44.
		if (XML_DB.g_nSet_Ctrl == 0){
			XML_DB.g_nSet_Ctrl = 1;
			button44.label.text = XML_Get_ITEM_Text("button44",1);
		}else {
			XML_DB.g_nSet_Ctrl = 0;
			button44.label.text = XML_Get_ITEM_Text("button44",0);
		}
		
		// The new setting is applied to the touch display and the player, then saved so it
		// persists.
		Touch_Disp_Update();
		g_scpt_PlayerAI.g_PlayerControlType = XML_DB.g_nSet_Ctrl;
		XML_DB.Q_DataSave();
	}

}
