/*
 * Drives the Twitter login and then the game-server login that follows it. Check_TT_Login is
 * polled while the login panel is shown. It moves the shared cdo_tt_work.g_n_login counter from 1
 * through a countdown to 30, and once user info has arrived it copies the Twitter profile and
 * starts Post_TT. Post_TT sends the user's details with a SHA-256 check value to a server address
 * held in the config list. It then loads the returned account data, profile picture and region
 * flag, and unlocks the main menu or shows the version panel.
 */
using UnityEngine;
using System.Collections;

using iGUI;

using System.Collections.Generic;

using System;
using System.Security.Cryptography;

using CodeStage.AntiCheat.ObscuredTypes;

using CodeStage.AntiCheat.ObscuredTypes;


// /////////////

public class wd_tt : MonoBehaviour
{
/// <summary>
/// GUI controller shared with the other world scripts; every method here dereferences it.
/// </summary>
public iGUICode_World g_igui_wd;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	
	// ////////////////////////			
	// //  TT
	
	public void Check_TT_Login()
	{
		// Acts only while the login panel is enabled and the logon type is 3.
		if(!g_igui_wd.container39.enabled)return;
		// twitter 
		
		if(XML_DB.g_n_LogonType!=3)return; // twitter 
		
		
		// Each call adds one and shows the remaining steps, e.g. 2 becomes 3 and shows 27. At 29
		// it becomes 30 and shows 0, and counting then stops.
		if(cdo_tt_work.g_n_login>=2 &&cdo_tt_work.g_n_login<30)
		{
			g_igui_wd.label287.setEnabled(true);
			cdo_tt_work.g_n_login++;
			g_igui_wd.label287.label.text=g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label287",2)+"( "+(30-cdo_tt_work.g_n_login).ToString()+" )";
			
		}
		
		// If user info has not arrived, the counter stays at 30 and this is re-checked on each
		// call.
		if(cdo_tt_work.g_n_login==30 &&cdo_tt_work.g_n_UserInfoArrived==1)
		{
			
			
			g_igui_wd.label287.label.text=g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label287",3);
			
			
			cdo_tt_work.g_str_User_ID=SPTwitter.instance.userInfo.id;
			
			cdo_tt_work.g_str_User_Name=SPTwitter.instance.userInfo.screen_name;
			
			
			
			cdo_tt_work.g_str_User_Profile =SPTwitter.instance.userInfo.profile_image_url; 
			XML_DB.g_str_Dispname=cdo_tt_work.g_str_User_Name;
			
			cdo_tt_work.g_str_location=SPTwitter.instance.userInfo.location;
			
			// Moving to 50 leaves every branch here behind, so Post_TT starts only once per login.
			cdo_tt_work.g_n_login=50;
			StartCoroutine(Post_TT());
			
			
			g_igui_wd.button57.setEnabled(true);
			
			
		}
		
		
		
		
		// Any error text set on cdo_tt_work replaces the status label on every call.
		if(cdo_tt_work.g_str_Error.Length>0)
		{
			g_igui_wd.label287.label.text=cdo_tt_work.g_str_Error;
			
		}
		
		// Sits after the countdown, so the state set here is counted from the next call on.
		if(cdo_tt_work.g_n_login==1)
		{
			cdo_tt_work.g_n_login=2;
			
			cdo_tt_work.Act_LoadUserData();
		}
		
		
		
		
	}
	
	/// <summary>
	/// Both base64 strings are built before the hash, because the hash covers the encoded name and
	/// not the raw one.
	/// </summary>
	IEnumerator Post_TT() 
	{
		
		
		
		string s64T0 =XML_DB.Convert_String2base64(cdo_tt_work.g_str_User_Name);
		
		string s64T1=XML_DB.Convert_String2base64(cdo_tt_work.g_str_email);
		
		
		
		
		
		// SHA-256 over the encoded name, the user ID and a config string, lowercased. The same
		// config string later checks the returned save data.
		string hash = XML_DB.Sha256Sum(s64T0+ cdo_tt_work.g_str_User_ID+(string)XML_DB.g_lis_BaseValue_S[8].sValue).ToLower();
		
		
		// Field names and the server address are taken from the config list by index, so that list
		// must be loaded first.
		WWWForm form = new WWWForm();
		
		form.AddField ((string)XML_DB.g_lis_BaseValue_S[149].sValue,s64T0);
		
		
		
		form.AddField((string)XML_DB.g_lis_BaseValue_S[63].sValue, cdo_tt_work.g_str_User_ID);
		form.AddField ((string)XML_DB.g_lis_BaseValue_S[150].sValue,s64T1);
		
		form.AddField ((string)XML_DB.g_lis_BaseValue_S[66].sValue,XML_DB.Get_UDID());
		form.AddField ((string)XML_DB.g_lis_BaseValue_S[167].sValue,XML_DB.g_str_PlatformType);
		form.AddField ((string)XML_DB.g_lis_BaseValue_S[69].sValue,XML_DB.g_str_PlatformVer);
		form.AddField ((string)XML_DB.g_lis_BaseValue_S[153].sValue,hash);
		
		WWW www = new WWW ((string)XML_DB.g_lis_BaseValue_S[116].sValue,form);
		
		yield return www;
		// On a network error the panels are unlocked and the error is shown, and no account data
		// is touched.
		if(!string.IsNullOrEmpty(www.error))
		{
			g_igui_wd.container39.passive=false;
			g_igui_wd.label287.label.text=www.error;
			g_igui_wd.label287.setEnabled(true);
			g_igui_wd.SetPassive_Containers(false);
			yield break;
		}
		g_igui_wd.label171.label.text=www.text;
		
		print(www.text);
		
		// Runs before the marker check, so the pre-login reset happens even when the reply is
		// rejected.
		XML_DB.Data_Reset_BeforeLogin();
		if(www.text.Contains((string)XML_DB.g_lis_BaseValue_S[274].sValue))
		{
			
			XMLInStream inStream = new XMLInStream(www.text); 
			
			// Each entry of the named list is read into fields Pxy0 to Pxy17; Pxy6, Pxy7 and Pxy9
			// are not read.
			inStream.List((string)XML_DB.g_lis_BaseValue_S[259].sValue, delegate(XMLInStream entryStream) 
			              {
				
				
				string Pxy0,Pxy1,s64T1;
				int Pxy2,Pxy3,Pxy4,Pxy5;
				string Pxy8,Pxy10,Pxy11;
				int Pxy12,Pxy13,Pxy14;
				
				string Pxy15;
				int Pxy16;
				
				string Pxy17;
				
				entryStream
					.Content("Pxy0", out Pxy0)
						.Content("Pxy1", out Pxy1)
						.Content("Pxy2", out Pxy2)
						.Content	("Pxy3", out Pxy3)
						.Content	("Pxy4", out Pxy4)
						.Content("Pxy5", out Pxy5)
						.Content("Pxy8", out Pxy8)
						.Content("Pxy10", out Pxy10)
						.Content("Pxy11", out Pxy11)
						.Content("Pxy12", out Pxy12)
						.Content("Pxy13", out Pxy13)
						.Content("Pxy14", out Pxy14)
						.Content("Pxy15", out Pxy15)
						.Content("Pxy16", out Pxy16)
						.Content("Pxy17", out Pxy17);
				
				
				
				print("Post indiv "+Pxy0 +"  "+Pxy1+"  ");
				
				
				// Only replies marked Done0 or Done1 are acted on.
				if(Pxy0=="Done0"||Pxy0=="Done1")
				{
					// Accepted when Pxy13 exceeds Pxy14 by more than 30 or Pxy15 is Out, e.g. 100
					// and 60 pass but 100 and 80 don't.
					if((Pxy13-Pxy14)>30||Pxy15=="Out")
					{
						// Only a zero flag is overwritten, so a flag that is already set stays
						// set.
						if(XML_DB.g_n_disable_addcoins==0){
							XML_DB.g_n_disable_addcoins=Pxy16;
						}
						XML_DB.g_nYDay=Pxy12;
						XML_DB.g_str_TodayTime=Pxy17;
						
						
						
						cdo_fb_work.IsFrindsInfoLoaded=false;
						
						
						
						
						
						
						// Resets first, so the account values assigned next stay after the reset.
						XML_DB.DataReset();
						
						
						XML_DB.g_sRec_GID=Pxy1;
						
						
						XML_DB.g_obs_nMoney=Pxy2;
						
						XML_DB.g_nRec_AdvClick=Pxy3;
						XML_DB.g_nRec_FBShare=Pxy4;
						
						XML_DB.g_b_ReqGetFriends=true;
						
						
						s64T1=XML_DB.Convert_base642String(Pxy10);
						
						// The decoded save string is loaded only if its own hash matches Pxy11;
						// otherwise it is skipped and the values above remain.
						string Pxy11Check = XML_DB.Sha256Sum(s64T1+ (string)XML_DB.g_lis_BaseValue_S[8].sValue).ToLower();
						
						if(Pxy11Check==Pxy11){
							print(s64T1);
							
							print("match hash ");
							XML_DB.Data_Int_set_To(s64T1);
							
						}
						
						
						g_igui_wd.Select_Flag_Lange(XML_DB.g_str_Lang);
						g_igui_wd.Update_Label_moeny_now();
						
						
						g_igui_wd.label101.label.text=(string)XML_DB.g_obs_str_Hash +" "+XML_DB.g_obs_nMoney.ToString()+" "+ XML_DB.g_obs_Now_nAdvClick.ToString()+"  "+ XML_DB.g_obs_Now_nFBShare;
						XML_DB.g_str_region=Pxy8;
						
						
						
						
						
						g_igui_wd.image16.image=Resources.Load("flags/"+XML_DB.g_str_region) as Texture;
						
						g_igui_wd.image16.setEnabled(true);
						
						// The profile picture address is built from the screen name and
						// downloaded, with Pxy5 passed as well.
						string s74Temp="https://twitter.com/"+cdo_tt_work.g_str_User_Name+"/profile_image?size=bigger";
						
						StartCoroutine( g_igui_wd.g_wd_Core.IE_DownloadFBPicture(s74Temp,Pxy5));
						
						cdo_fb_work.g_str_User_ID=string.Empty;
						cdo_fb_work.g_n_login=-1;
						
						XML_DB.g_nMod=0;
						
						g_igui_wd.button57.label.image=Resources.Load("twitter") as Texture;
						
						
						/// Version 
						
						if(g_igui_wd.NewVersionCome(XML_DB.g_str_PlatformVer,XML_DB.g_s_SaveVersion))
						{
							
							
							g_igui_wd.container39.setEnabled(false);	
							g_igui_wd.container39.passive=false;
							
							g_igui_wd.container16.setEnabled(true);	
							
							g_igui_wd.container2.passive=true;
							g_igui_wd.scrollView3.passive=true;
							
						}else{
							
							
							
							
							
							
							g_igui_wd.container39.setEnabled(false);	
							g_igui_wd.container39.passive=false;
							
							// Marks login and data fetch as finished only when no new version is
							// reported.
							XML_DB.g_nLogin_and_getdata_done=1;
							
							
							
							
							g_igui_wd.container2.passive=false;
							g_igui_wd.scrollView3.passive=false;
							
						}
						
						
						g_igui_wd.g_wd_Ach.g_bReq_Get_User_Achieve=true;
						
						g_igui_wd.label287.label.text=string.Empty;
						g_igui_wd.label287.setEnabled(false);
						
						
						g_igui_wd.scrollView3.scrollToTop();
						
						XML_DB.g_n_Stage_Get_Achieve_User=1;
						
						
						
						g_igui_wd.button34.setEnabled(true);	
						g_igui_wd.button18.setEnabled(true);	
						g_igui_wd.button32.setEnabled(true);	
						
						// The three buttons are turned on and then off again when they are hidden
						// or coin adding is disabled.
						if(g_igui_wd.g_b_Hide_Add_Button||XML_DB.g_n_disable_addcoins==1){
							
							g_igui_wd.button34.setEnabled(false);	
							g_igui_wd.button18.setEnabled(false);	
							g_igui_wd.button32.setEnabled(false);	
						}
						
					}else{
						// Done replies that fail the check above leave the panel usable and show
						// message 4.
						g_igui_wd.container39.passive=false;
						g_igui_wd.label287.label.text=g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label287",4);
						g_igui_wd.label287.setEnabled(true);
					}
				}
			});
			
		
			
		}
		
		
		
		// Reached after any reply without a network error, so the containers are unlocked whether
		// or not the marker was found.
		g_igui_wd.SetPassive_Containers(false);
		
	}
	
}
