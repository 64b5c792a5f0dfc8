/*
 * Drives the menu screens of a MonoBehaviour UI built from many numbered iGUI containers, and
 * posts two kinds of request to a server. A menu code string, g_str_Menu_Cur, selects the screen.
 * Menu_OnOff compares it with g_str_Menu_Pre, hides every listed container and then enables the
 * set that belongs to the new code. Deeper codes keep their parent screens visible but passive,
 * with a dialog container on top. The two Post_ coroutines build signed form posts, using field
 * names and URLs read from XML_DB.g_lis_BaseValue_S, and scan the XML reply. A button handler
 * starts the login coroutine or the anonymous one.
 */
using System.Collections;
using UnityEngine.SocialPlatforms;
using iGUI;
using UnityEngine;
using System;
using System.Security.Cryptography;
using System.Collections.Generic;

public partial class iGUICode_World : MonoBehaviour
{
	/// <summary>
	/// Hides each listed container so that Menu_OnOff can start from a blank screen. container31
	/// through container36 are not in this list, so whatever enabled state they had is kept across
	/// menu changes.
	/// </summary>
	void CloseAll_Containers() {
		container1.setEnabled (false);
		container2.setEnabled (false);
		container3.setEnabled (false);
		container4.setEnabled (false);
		container5.setEnabled (false);
		container6.setEnabled (false);
		container7.setEnabled (false);
		container8.setEnabled (false);
		container9.setEnabled (false);
		container10.setEnabled (false);
		container11.setEnabled (false);
		container12.setEnabled (false);
		container13.setEnabled (false);
		container14.setEnabled (false);
		container15.setEnabled (false);
		container16.setEnabled (false);
		container17.setEnabled (false);
		container18.setEnabled (false);
		container19.setEnabled (false);
		container20.setEnabled (false);
		container21.setEnabled (false);
		container22.setEnabled (false);
		container23.setEnabled (false);
		container24.setEnabled (false);
		container25.setEnabled (false);
		container26.setEnabled (false);
		container27.setEnabled (false);
		container28.setEnabled (false);
		container29.setEnabled (false);
		container30.setEnabled (false);
		container37.setEnabled (false);
		container38.setEnabled (false);
		container39.setEnabled (false);
		container40.setEnabled (false);
		container41.setEnabled (false);
		container42.setEnabled (false);
		container43.setEnabled (false);
		container44.setEnabled (false);
		container45.setEnabled (false);
	}
	/// <summary>
	/// Sets the same passive flag on the same containers that CloseAll_Containers hides, so that
	/// the two lists cover matching sets. container31 through container36 are again left unchanged.
	/// </summary>
	public void SetPassive_Containers(bool bFlag) {
		container1.passive = bFlag;
		container2.passive = bFlag;
		container3.passive = bFlag;
		container4.passive = bFlag;
		container5.passive = bFlag;
		container6.passive = bFlag;
		container7.passive = bFlag;
		container8.passive = bFlag;
		container9.passive = bFlag;
		container10.passive = bFlag;
		container11.passive = bFlag;
		container12.passive = bFlag;
		container13.passive = bFlag;
		container14.passive = bFlag;
		container15.passive = bFlag;
		container16.passive = bFlag;
		container17.passive = bFlag;
		container18.passive = bFlag;
		container19.passive = bFlag;
		container20.passive = bFlag;
		container21.passive = bFlag;
		container22.passive = bFlag;
		container23.passive = bFlag;
		container24.passive = bFlag;
		container25.passive = bFlag;
		container26.passive = bFlag;
		container27.passive = bFlag;
		container28.passive = bFlag;
		container29.passive = bFlag;
		container30.passive = bFlag;
		container37.passive = bFlag;
		container38.passive = bFlag;
		container39.passive = bFlag;
		container40.passive = bFlag;
		container41.passive = bFlag;
		container42.passive = bFlag;
		container43.passive = bFlag;
		container44.passive = bFlag;
		container45.passive = bFlag;
	}
	/// <summary>
	/// Counts the scenes whose nLock is 0 and caps that count at the number of cars. For example, 5
	/// unlocked scenes and 3 cars give 3, while 2 unlocked scenes and 3 cars give 2. If no scene is
	/// unlocked, or either list is empty, the result is 0.
	/// </summary>
	public int MaxCar_BaseScene() {
		int i;
		int result = 0;
		for (i = 0; i < XML_DB.lis_SceneData.Count; i++)
		{
			if( XML_DB.lis_SceneData[i].nLock == 0 ) {
				result++;
			}
		}
		// Keeps the result from going above lis_CarData.Count, so a caller can index cars with any
		// value below it.
		if (result >= XML_DB.lis_CarData.Count) {
			result = XML_DB.lis_CarData.Count;
		}
		return result;
	}

	/// <summary>
	/// Runs its switch only once for each change of g_str_Menu_Cur. The code may be set many times,
	/// but the screen is rebuilt only after the value differs from the last one handled.
	/// </summary>
	void Menu_OnOff () {
		// Defers any menu change while a finger is on the screen or the left mouse button is held.
		// g_str_Menu_Pre is not updated here, so the pending change is still seen on a later call
		// after release.
		if (Input.touches.Length > 0 || Input.GetMouseButton(0)) {
			return;
		}
		// Records the code before the switch runs. Setting the same code again is therefore a
		// no-op until a different code has been handled.
		if (g_str_Menu_Cur != g_str_Menu_Pre) {
			g_str_Menu_Pre = g_str_Menu_Cur;
		} else {
			return;
		}
		// Clears the passive state first and then hides everything. Each case below then only has
		// to enable its own containers and mark the ones that should stay visible but ignore
		// input.
		Set_All_Container_Passive(false);
		CloseAll_Containers ();
		print ("menu on off");
		// Codes are dotted strings in which each extra segment opens a layer over the parent
		// screen. For example, "3.3" shows container11 and container14, and "3.3.0" shows the same
		// two as passive with container21 on top. A code with no matching case leaves the screen
		// empty.
		switch (g_str_Menu_Cur) {
		case "0":
			container1.setEnabled (true);
			container2.setEnabled (true);
			break;
		case "1":
			container39.setEnabled (true);
			label287.label.text = string.Empty;
			label287.setEnabled (false);
			// Makes container2 and scrollView3 passive so that only container39, shown above them,
			// takes input.
			container2.passive = true;
			scrollView3.passive = true;
			container2.setEnabled (true);
			break;
		case "2":
			container2.setEnabled (true);
			container2.passive = false;
			scrollView3.passive = false;
			break;
		case "3":
			container6.setEnabled (true);
			break;
		case "3.0":
			container6.setEnabled (true);
			break;
		case "3.1":
			container6.setEnabled (true);
			break;
		case "3.2":
			container6.setEnabled (true);
			break;
		case "3.3":
			container11.setEnabled (true);
			container14.setEnabled (true);
			break;
		case "3.3.0":
			container11.setEnabled (true);
			container14.setEnabled (true);
			container11.passive = true;
			container14.passive = true;
			container21.setEnabled (true);
			break;
		case "3.3.1":
			container11.setEnabled (true);
			container14.setEnabled (true);
			container11.passive = true;
			container14.passive = true;
			container27.setEnabled (true);
			// The same dialog set-up appears in several cases: it hides label128, reloads the
			// label126 and button71 texts from the XML text table, keeps container27 active and
			// makes button83 passive.
			label128.setEnabled (false);
			label126.label.text = g_xml_Text.XML_Get_ITEM_Text ("label126", 0);
			button71.label.text = g_xml_Text.XML_Get_ITEM_Text ("button71", 0);
			button71.setEnabled (true);
			container27.passive = false;
			button83.passive = true;
			break;
		case "3.3.3":
			button184.setEnabled (false);
			container7.setEnabled (true);
			Setting_Info_Now ();
			break;
		case "3.3.4":
			container11.setEnabled (true);
			container14.setEnabled (true);
			container11.passive = true;
			container14.passive = true;
			container21.setEnabled (true);
			break;
		case "3.4":
			container11.setEnabled (true);
			container13.setEnabled (true);
			break;
		case "3.4.0":
			container11.setEnabled (true);
			container13.setEnabled (true);
			container11.passive = true;
			container13.passive = true;
			container21.setEnabled (true);
			break;
		case "3.4.1":
			container11.setEnabled (true);
			container13.setEnabled (true);
			container11.passive = true;
			container13.passive = true;
			container27.setEnabled (true);
			label128.setEnabled (false);
			label126.label.text = g_xml_Text.XML_Get_ITEM_Text ("label126", 0);
			button71.label.text = g_xml_Text.XML_Get_ITEM_Text ("button71", 0);
			button71.setEnabled (true);
			container27.passive = false;
			button83.passive = true;
			break;
		case "3.4.3":
			button184.setEnabled (false);
			container7.setEnabled (true);
			Setting_Info_Now ();
			break;
		case "3.4.4":
			container11.setEnabled (true);
			container13.setEnabled (true);
			container11.passive = true;
			container13.passive = true;
			container21.setEnabled (true);
			break;
		case "3.5":
			container11.setEnabled (true);
			container12.setEnabled (true);
			// Sends two Scene_Action calls that share the first argument at index 79 and take
			// their second argument from index 80 and then index 81, in that order.
			g_wd_Scetrack.Scene_Action ((string)XML_DB.g_lis_BaseValue_S [79].sValue, (string)XML_DB.g_lis_BaseValue_S [80].sValue);
			g_wd_Scetrack.Scene_Action ((string)XML_DB.g_lis_BaseValue_S [79].sValue, (string)XML_DB.g_lis_BaseValue_S [81].sValue);
			break;
		case "3.5.0":
			container11.setEnabled (true);
			container12.setEnabled (true);
			container11.passive = true;
			container12.passive = true;
			container21.setEnabled (true);
			break;
		case "3.5.1":
			container11.setEnabled (true);
			container12.setEnabled (true);
			container11.passive = true;
			container12.passive = true;
			container27.setEnabled (true);
			label128.setEnabled (false);
			label126.label.text = g_xml_Text.XML_Get_ITEM_Text ("label126", 0);
			button71.label.text = g_xml_Text.XML_Get_ITEM_Text ("button71", 0);
			button71.setEnabled (true);
			container27.passive = false;
			button83.passive = true;
			break;
		case "3.5.3":
			button184.setEnabled (false);
			container7.setEnabled (true);
			Setting_Info_Now ();
			break;
		case "3.5.4":
			container11.setEnabled (true);
			container12.setEnabled (true);
			container11.passive = true;
			container12.passive = true;
			container21.setEnabled (true);
			break;
		case "4":
			scrollView1.passive = false;
			container9.setEnabled (true);
			break;
		case "4.1":
			container9.setEnabled (true);
			container9.passive = true;
			scrollView1.passive = true;
			container10.setEnabled (true);
			break;
		case "4.2":
			container9.setEnabled (true);
			container9.passive = true;
			scrollView1.passive = true;
			container10.setEnabled (true);
			container10.passive = true;
			container21.setEnabled (true);
			break;
		case "4.3":
			container9.setEnabled (true);
			container9.passive = true;
			scrollView1.passive = true;
			container21.setEnabled (true);
			break;
		case "5":
			// Calls Car_Action twice with the same index pattern as case "3.5", and then shows
			// container31 and container15.
			g_wd_Cardetail.Car_Action ((string)XML_DB.g_lis_BaseValue_S [79].sValue, (string)XML_DB.g_lis_BaseValue_S [80].sValue);
			g_wd_Cardetail.Car_Action ((string)XML_DB.g_lis_BaseValue_S [79].sValue, (string)XML_DB.g_lis_BaseValue_S [81].sValue);
			container31.setEnabled (true);
			container15.setEnabled (true);
			break;
		case "5.1":
			// Calls PreWork_AddCoins before it shows container21 over a passive container15. Codes
			// "5.3", "5.4" and the "5.6.x.0" group follow the same order.
			PreWork_AddCoins ();
			container15.setEnabled (true);
			container15.passive = true;
			container21.setEnabled (true);
			break;
		case "5.2":
			container15.setEnabled (true);
			container15.passive = true;
			container29.setEnabled (true);
			break;
		case "5.3":
			PreWork_AddCoins ();
			container15.setEnabled (true);
			container15.passive = true;
			container21.setEnabled (true);
			break;
		case "5.4":
			PreWork_AddCoins ();
			container15.setEnabled (true);
			container15.passive = true;
			container21.setEnabled (true);
			break;
		case "5.5":
			container15.setEnabled (true);
			container15.passive = true;
			container27.setEnabled (true);
			label128.setEnabled (false);
			label126.label.text = g_xml_Text.XML_Get_ITEM_Text ("label126", 0);
			button71.label.text = g_xml_Text.XML_Get_ITEM_Text ("button71", 0);
			button71.setEnabled (true);
			container27.passive = false;
			button83.passive = true;
			g_n_InterAd_Mode = 0;
			break;
		case "5.6.0":
			container15.setEnabled (true);
			g_wd_Cardetail.Car_Color_Action (0);
			break;
		case "5.6.1":
			container15.setEnabled (true);
			// In the "5.6.n" cases n is passed to CarDetail_Display_Update. The exceptions are
			// "5.6.0", which calls Car_Color_Action(0), and "5.6.7", which calls
			// WeaponDetail_Select_Arrow(0).
			g_wd_Cardetail.CarDetail_Display_Update (1);
			break;
		case "5.6.2":
			container15.setEnabled (true);
			g_wd_Cardetail.CarDetail_Display_Update (2);
			break;
		case "5.6.3":
			container15.setEnabled (true);
			g_wd_Cardetail.CarDetail_Display_Update (3);
			break;
		case "5.6.4":
			container15.setEnabled (true);
			g_wd_Cardetail.CarDetail_Display_Update (4);
			break;
		case "5.6.5":
			container15.setEnabled (true);
			g_wd_Cardetail.CarDetail_Display_Update (5);
			break;
		case "5.6.6":
			container15.setEnabled (true);
			g_wd_Cardetail.CarDetail_Display_Update (6);
			break;
		case "5.6.7":
			g_wd_Weap.WeaponDetail_Select_Arrow (0);
			container15.setEnabled (true);
			break;
		case "5.6.8":
			container15.setEnabled (true);
			g_wd_Cardetail.CarDetail_Display_Update (8);
			break;
		case "5.6.0.0":
			container15.setEnabled (true);
			container27.setEnabled (true);
			label128.setEnabled (false);
			label126.label.text = g_xml_Text.XML_Get_ITEM_Text ("label126", 0);
			button71.label.text = g_xml_Text.XML_Get_ITEM_Text ("button71", 0);
			button71.setEnabled (true);
			container27.passive = false;
			button83.passive = true;
			g_n_InterAd_Mode = 0;
			break;
		// Several codes share one case body, so adding a new "5.6.n" code means adding its ".0"
		// and ".1" forms to these two groups.
		case "5.6.1.0":
		case "5.6.2.0":
		case "5.6.3.0":
		case "5.6.4.0":
		case "5.6.5.0":
		case "5.6.6.0":
		case "5.6.7.0":
		case "5.6.8.0":
			PreWork_AddCoins ();
			container15.setEnabled (true);
			container15.passive = true;
			container21.setEnabled (true);
			break;
		case "5.6.1.1":
		case "5.6.2.1":
		case "5.6.3.1":
		case "5.6.4.1":
		case "5.6.5.1":
		case "5.6.6.1":
		case "5.6.7.1":
		case "5.6.8.1":
			container15.setEnabled (true);
			container27.setEnabled (true);
			label128.setEnabled (false);
			label126.label.text = g_xml_Text.XML_Get_ITEM_Text ("label126", 0);
			button71.label.text = g_xml_Text.XML_Get_ITEM_Text ("button71", 0);
			button71.setEnabled (true);
			container27.passive = false;
			button83.passive = true;
			g_n_InterAd_Mode = 0;
			break;
		case "6":
			container20.setEnabled (true);
			break;
		case "7":
			container44.setEnabled (true);
			break;
		case "8":
			container42.setEnabled (true);
			break;
		case "9":
			container25.passive = false;
			container25.setEnabled (true);
			break;
		case "10":
			container7.setEnabled (true);
			Setting_Info_Now ();
			break;
		case "11":
			container3.setEnabled (true);
			break;
		case "12":
			container5.setEnabled (true);
			break;
		case "13":
			container26.setEnabled (true);
			break;
		}
	}

	/// <summary>
	/// Signs the request by taking the SHA-256 of the record GID joined with a configured base
	/// value and lower-casing the result. The GID and the hash are then posted as two form fields.
	/// </summary>
	private IEnumerator Post_Logout() {
		string hash = Sha256Sum (XML_DB.g_sRec_GID+(string)XML_DB.g_lis_BaseValue_S [8].sValue).ToLower ();
		WWWForm form = new WWWForm();
		form.AddField((string)XML_DB.g_lis_BaseValue_S [152].sValue, XML_DB.g_sRec_GID );
		form.AddField((string)XML_DB.g_lis_BaseValue_S [153].sValue, hash );

		WWW www = new WWW((string)XML_DB.g_lis_BaseValue_S [192].sValue, form);
		yield return www;
		print (www.text);
		// The reply is parsed as XML only when it contains the expected marker string. Any other
		// reply is just logged.
		if ( www.text.Contains((string)XML_DB.g_lis_BaseValue_S [261].sValue) ) {
			XMLInStream inStream = new XMLInStream(www.text);
			// Calls the delegate once for each list entry. Each call reads that entry's "Pxy0"
			// content into a local that goes out of scope when the call ends.
			inStream.List( (string)XML_DB.g_lis_BaseValue_S [259].sValue, delegate(XMLInStream entryStream) {
				string sResult; 
				entryStream.Content ( "Pxy0", out sResult );
			}
			);
		}
	}

	/// <summary>
	/// Posts an add-coins request for sItem. The display name is base64-encoded, and the same
	/// encoded text goes both into its form field and into the hash input. That input is the GID,
	/// then the encoded name, then a configured base value, and the server side must follow the
	/// same order.
	/// </summary>
	public IEnumerator Post_AddCoinsPackage(string sItem) {
		string s64T0 = XML_DB.Convert_String2base64 (XML_DB.g_str_Dispname);
		string hash = XML_DB.Sha256Sum (XML_DB.g_sRec_GID+s64T0+(string)XML_DB.g_lis_BaseValue_S [8].sValue).ToLower ();
		WWWForm form = new WWWForm();
		form.AddField((string)XML_DB.g_lis_BaseValue_S [149].sValue, s64T0 );
		form.AddField((string)XML_DB.g_lis_BaseValue_S [152].sValue, XML_DB.g_sRec_GID );
		form.AddField((string)XML_DB.g_lis_BaseValue_S [167].sValue, XML_DB.g_str_PlatformType );
		// "item" is the only field name written as a literal. All the others come from the
		// configured base value list.
		form.AddField( "item", sItem );
		form.AddField((string)XML_DB.g_lis_BaseValue_S [153].sValue, hash );

		WWW www = new WWW((string)XML_DB.g_lis_BaseValue_S [186].sValue, form);
		yield return www;
		print (www.text);
		// Checks for a different marker from Post_Logout, at index 283, but walks entries under
		// the same list name, at index 259.
		if (www.text.Contains ((string)XML_DB.g_lis_BaseValue_S [283].sValue)) {
			XMLInStream inStream = new XMLInStream (www.text);
			inStream.List ((string)XML_DB.g_lis_BaseValue_S [259].sValue, delegate(XMLInStream entryStream) {
				string sResult; 
				entryStream.Content ("Pxy0", out sResult);
			}
			);
		}
	}

	/// <summary>
	/// Plays sound effect 0 and makes container39 passive so it ignores further taps while a login
	/// request runs.
	/// </summary>
	public void button188_ClickUp (iGUIButton caller) {
		XML_DB.SndEffect_Play (0);

		container39.passive = true;
		// A stored anonymous login name longer than 3 characters is copied into the logon name and
		// password before Post_Login starts. A shorter or empty name goes to Post_Anonymous
		// instead.
		if (XML_DB.g_str_Anon_Login.Length> 3) {
			XML_DB.g_str_Logonname = XML_DB.g_str_Anon_Login;
			XML_DB.g_str_Password = XML_DB.g_str_Anon_Pass;
			StartCoroutine( g_wd_Core.Post_Login () );
		} else {
			StartCoroutine( g_wd_Core.Post_Anonymous () );
		}
	}

}
