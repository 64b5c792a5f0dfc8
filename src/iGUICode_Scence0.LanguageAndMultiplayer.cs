/*
 * Drives the in-race menu buttons, loads localized button and label text, turns touch input into
 * steering and shield calls, and spawns and tracks the cars of a multiplayer race. Language
 * entries are read from XML text assets into the shared list g_lis_Lang; text lookups and the
 * Update_Direct_* refreshers then search that list by Name or VAR plus a sequence number. In modes
 * 15, 20 and 25, Create_Cars_Mode15 builds the cars from the room member list in NetCoreWork. Each
 * member's car object and AI script are stored back on the member, and the per-frame overlay and
 * result-menu methods later read them from there.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using System.IO;

public partial class iGUICode_Scence0 : MonoBehaviour
{
	#region iGUI button callbacks
	/*
        Function: button14_ClickUp
In iGUI system, if you press and release sth, this function might be launch
	*/
	 
	public void button14_ClickUp(iGUI.iGUIButton caller)
	{
		// Resetting the popup stage first matters because other handlers, such as image29_Click,
		// ignore clicks while it is 1.
		g_nPopUpMenuStage = 0;

		XML_DB.SndEffect_Play(4);

		bgmMusic.Stop();
		
		// The menu container is hidden before the restart, and the time scale is set back to 1
		// afterwards so the new run plays at normal speed.
		container3.setEnabled(false);
		reStartGame();
		Time.timeScale = 1;
	}
	/*
        Function: button15_ClickUp
        Get back current activity, and return to home screen
	*/
	public void button15_ClickUp(iGUI.iGUIButton caller)
	{
		g_nPopUpMenuStage = 0;

		XML_DB.SndEffect_Play(4);

		g_RadialProgressBarBehaviour.Hide();
		
		// Only modes below 5 save progress and weapons on the way out.
		if (XML_DB.g_GV_GameMode < 5)
		{
			Time.timeScale = 1;
			XML_DB.g_n_WordGUIStatus = 1;
			XML_DB.Q_DataSave();
			Save_Weapon();
		}

		// In the multiplayer modes the other room members are told to go back to the chat room
		// before this client leaves.
		if (XML_DB.g_GV_GameMode == 15 || XML_DB.g_GV_GameMode == 20 || XML_DB.g_GV_GameMode == 25)
		{
			NetCoreWork.g_n_Stage = 10; //go to chatroom directly
			NetCoreWork.Send2All_Back2ChatRoom_UnfinishedGame();
			NetCoreWork.g_n_OtherGameQuit = 0;
		}

		// Setting g_bReq_Quit before the scene load makes Multiplayer_Other_Pic_Pos_update return
		// early from now on.
		g_bReq_Quit = true;
		
		// Loads the scene at build index 1.
		Application.LoadLevel(1);
	}
	//**********上
	private void XML_LOAD_Lang_all()
	{
		// The list is cleared once, then both passes append to it, so BTN entries come before LBL
		// entries. Lookups return the first match, so a BTN entry wins over an LBL entry with the
		// same key.
		g_lis_Lang.Clear();

		XML_LOAD_LANG_INDIV("BTN");
		XML_LOAD_LANG_INDIV("LBL");
		
	}

	private void XML_LOAD_LANG_INDIV(string strType)
	{
		// Each call loads the whole resource again and keeps only the elements named by strType.
		TextAsset level = (TextAsset)Resources.Load("xml/Language_game_" + XML_DB.g_str_Lang, typeof(TextAsset));
		print("xml/Language_game_" + XML_DB.g_str_Lang);
		string xmlString = level.ToString();
		XMLInStream xmlInStream = new XMLInStream(xmlString);
		xmlInStream.List(strType, entryStream =>
		                 {
			string strName;
			int intSeq;
			string strVAR;
			float floatFDFS;
			string strTEXT;
			
			entryStream
				.Attribute("Name", out strName)
				.Attribute("Var", out strVAR)
				.Attribute("SEQ", out intSeq)
				.Attribute("DFS", out floatFDFS)
				.Attribute("TEXT", out strTEXT);
			
			clsLang c = new clsLang();
			c.Name = strName;
			c.SEQ = intSeq;
			c.VAR = strVAR;
			c.fDFS = floatFDFS;
			// Stored text has every '~' turned into a line break before the entry is added.
			c.sTEXT = XML_TO_STRING_ADD_LineBreak(strTEXT);
			
			g_lis_Lang.Add(c);
		});

		
	}

	/// <summary>
	/// Joins the '~'-separated parts with newlines: "Start~Game" becomes "Start\nGame". Input with
	/// no '~' comes back unchanged. strSource must not be null, or Split throws.
	/// </summary>
	private string XML_TO_STRING_ADD_LineBreak(string strSource)
	{
		string strFinal;
		string[] strSp = strSource.Split('~');
		strFinal = strSp[0];
		for(int i=1;i<strSp.Length;i++)
		{strFinal = strFinal+"\n" +strSp[i];}
		return strFinal;
		
	}

	/// <summary>
	/// Applies every SEQ 0 language entry to each registered button. A Name match sets both the
	/// label text and the font size. A VAR match only sets the size, so the original label text
	/// stays. Later matches overwrite earlier ones. Since fCampareRatio is 1, the DFS value is used
	/// unchanged.
	/// </summary>
	private void Update_Direct_Button_Change()
	{int i; int j;
		float fCampareRatio=1.0f;
		
		for(j=0;j<g_lis_igui_btn.Count;j++)
		{
			// Null or destroyed buttons in the list are skipped by Unity's object-to-bool check.
			if(g_lis_igui_btn[j])
			{
				for(i=0;i<g_lis_Lang.Count;i++)
				{
					
					if(g_lis_Lang[i].Name == g_lis_igui_btn[j].variableName && g_lis_Lang[i].SEQ == 0)
					{ 
						g_lis_igui_btn[j].label.text = g_lis_Lang[i].sTEXT;
						g_lis_igui_btn[j].setDynamicFontSize(g_lis_Lang[i].fDFS * fCampareRatio);
					}
					if(g_lis_Lang[i].VAR == g_lis_igui_btn[j].variableName && g_lis_Lang[i].SEQ == 0)
					{//if Language not fond, keep original
						g_lis_igui_btn[j].setDynamicFontSize(g_lis_Lang[i].fDFS * fCampareRatio);
					}
				}
				
			}
		}
	}
	
	/// <summary>
	/// Same matching as Update_Direct_Button_Change, applied to the registered labels instead of
	/// the buttons.
	/// </summary>
	private void Update_Direct_Label_Change()
	{int i; int j;
		float fCampareRatio=1.0f;
		
		for(j=0;j<g_lis_igui_lbl.Count;j++)
		{
			if(g_lis_igui_lbl[j])
			{
				for(i=0;i<g_lis_Lang.Count;i++)
				{
					if(g_lis_Lang[i].Name == g_lis_igui_lbl[j].variableName && g_lis_Lang[i].SEQ == 0)
					{
						g_lis_igui_lbl[j].label.text = g_lis_Lang[i].sTEXT;
						g_lis_igui_lbl[j].setDynamicFontSize(g_lis_Lang[i].fDFS * fCampareRatio);
					}
					if(g_lis_Lang[i].VAR == g_lis_igui_lbl[j].variableName && g_lis_Lang[i].SEQ == 0)
					{//if Language not fond, keep original
						g_lis_igui_lbl[j].setDynamicFontSize(g_lis_Lang[i].fDFS * fCampareRatio);
					}
				}
				
			}
		}
	}
	
	public void image29_Click(iGUI.iGUIImage caller) {
		// Clicks are ignored while the popup menu is at stage 1.
		if (g_nPopUpMenuStage == 1)
		return;

		XML_DB.SndEffect_Play(4);
		
		// Flips the setting between 0 and 1; any nonzero value becomes 0. The new value is then
		// applied and saved.
		if (XML_DB.g_nAntiSO == 0)
		{XML_DB.g_nAntiSO = 1;}
		else
		{XML_DB.g_nAntiSO = 0;}
		
		AntiSlipOut_Update();
		
		XML_DB.Q_DataSave();
	}
	
	/// <summary>
	/// Returns the first entry whose Name and SEQ both match, or the literal "none" if nothing
	/// matches.
	/// </summary>
	private string XML_Get_ITEM_Text(string strName, int nSeq)
	{
		string strFinal="none";

		for(int i=0;i<g_lis_Lang.Count;i++)
		{
			if(g_lis_Lang[i].Name == strName && g_lis_Lang[i].SEQ == nSeq)
			{
				return g_lis_Lang[i].sTEXT;
			}
		}
		return strFinal;
	}
	
	/// <summary>
	/// A two-step share: the first click asks for a screen capture and makes the button passive;
	/// the next click publishes the image and resets the stage to 0. Both steps need a valid user
	/// ID and network access.
	/// </summary>
	public void button16_ClickUp(iGUI.iGUIButton caller)
	{
		XML_DB.SndEffect_Play(4);

		cdo_fb_work.Act_LoadUserData();
		if(!cdo_fb_work.Act_Check_Valid_ID())
		{
		return;
		}

		// With no network, label23 shows its SEQ 2 text and nothing else changes.
		if(Application.internetReachability == NetworkReachability.NotReachable)
		{
			label23.opacity =1.0f;
			label23.setEnabled(true);
			label23.label.text = XML_Get_ITEM_Text("label23", 2);
			return;
		}

		label23.setEnabled(false);
		
		if(g_n_Facebook_Stage==0)
		{
			g_n_Start_Screen_Capture = 1;
			
			g_n_Facebook_Stage=1;
			
			g_nScreenCapture_TimeCount=0;
			
			button16.label.text = XML_Get_ITEM_Text("button16", 1);
			
			button16.passive = true;
		}
		else
		{
			image33.setEnabled(false);
			button16.passive = true;
			
			Publish_Image_On_Facebook();
			g_nFB_Share_Status = 1;
			button16.label.text = XML_Get_ITEM_Text("button16", 6);
		
			g_n_Facebook_Stage = 0;
			
			// After publishing, label23 gets SEQ 0 text, or SEQ 3 text when the ranking is hidden.
			if(!XML_DB.g_b_Hide_Ranking)
			{
				label23.label.text = XML_Get_ITEM_Text("label23", 0);
			}else
			{
				label23.label.text = XML_Get_ITEM_Text("label23", 3);
			}
			
			g_n_Facebook_logon_status=0;
		}
	}
	
	private bool Check_Valid_Permission()
	{
		return false;
	}
	
	/// <summary>
	/// Fetches the URI and returns at most its first 80 characters, but only for status codes from
	/// 200 to 298. Other status codes return an empty string, and so does any exception thrown
	/// while making the request or reading the response.
	/// </summary>
	public string GetHtmlFromUri(string resource)
	{
		string html = string.Empty;
		System.Net.HttpWebRequest req = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(resource);
		try
		{
			using (System.Net.HttpWebResponse resp = (System.Net.HttpWebResponse)req.GetResponse())
			{
				bool isSuccess = (int)resp.StatusCode < 299 && (int)resp.StatusCode >= 200;
				if (isSuccess)
				{
					using (StreamReader reader = new StreamReader(resp.GetResponseStream()))
					{
						//We are limiting the array to 80 so we don't have
						//to parse the entire html document
						char[] cs = new char[80];
						reader.Read(cs, 0, cs.Length);
						foreach(char ch in cs)
						{
							html +=ch;
						}
					}
				}
			}

		}
		catch
		{
			return string.Empty;
		}
		return html;
	}
	
	public void button17_ClickUp(iGUI.iGUIButton caller) 
	{}
	
	/// <summary>
	/// Returns the SHA-256 of the ASCII bytes of input as 64 uppercase hex characters (32 bytes,
	/// two digits each). With ASCII encoding, characters outside ASCII hash as '?'.
	/// </summary>
	public string Sha256Sum(string input)
	{
		
		// Step 1, calculate SHA-256 hash from input
		SHA256 sha256 = System.Security.Cryptography.SHA256.Create();
		byte[] inputBytes = System.Text.Encoding.ASCII.GetBytes(input);
		byte[] hash = sha256.ComputeHash(inputBytes);
		
		// Step 2, convert byte array to hex string
		StringBuilder sb = new StringBuilder();
		for (int i = 0; i < hash.Length; i++)
		{
			// "X2" pads each byte to two digits, so byte 0x0A becomes "0A".
			sb.Append(hash[i].ToString("X2"));
		}
		return sb.ToString();
	}

	public void button18_ClickUp(iGUI.iGUIButton caller)
	{
		XML_DB.SndEffect_Play(4);

		cdo_fb_work.Act_LoadUserData();

		if(!cdo_fb_work.Act_Check_Valid_ID())
		{
			return;
		}

		// Toggles the profile picture: turning it on starts an asynchronous load for the current
		// ID, and turning it off hides image34 straight away.
		if (g_n_Show_FB_Profile_Pic==0)
		{g_n_Show_FB_Profile_Pic = 1;
			button18.label.text = XML_Get_ITEM_Text("button18", 1);
			
			string strFBID = cdo_fb_work.Act_Get_ID();
			StartCoroutine(Load_Facebook_Image(strFBID));
		}else
		{
			button18.label.text = XML_Get_ITEM_Text("button18", 0);
			g_n_Show_FB_Profile_Pic = 0;
			image34.setEnabled(false);
		}
	}
	
	//***** JUST FOR FACEBOOK PICS
	IEnumerator Load_Facebook_Image(string _strFBID)
	{
		Texx2D = new Texture2D(4, 4); 
		string url = "http://graph.facebook.com/"+ _strFBID+"/picture?type=large"; 
		while(true)
		{
			WWW www = new WWW(url); 
			yield return www; 
			www.LoadImageIntoTexture(Texx2D); 
			
			image34.image = Texx2D;
			image34.setEnabled(true);
			break;
		}
	}
	#endregion
	
	//*************This is a interface
	
	/*
        Function: AndroidControlling
        Purpose: Simulating Original Input system, actually, I can use UnityRemote for PC-Android control, but I NEED ANDROID application
	*/
	private void AndroidControlling()
	{
		// Runs only when cars exist, the battle has started and the player's car is running.
		if (gobjs_Car.Length <= 0)
		return;
		
		if (g_nBattleStart != 1)
		return;
		
		CarAI_CKIT BR_AI = g_scpt_PlayerAI;
        if (!BR_AI.g_bRun)
		return;
		
		bool changedLeft = false;
		bool changedRight = false;
		bool turboUp = false;
		Vector3 v3Pressed;
		
		// Every touch is tested against the buttons. Left and right are only tested in control
		// mode 0, but the shield button (button8) is tested in every mode.
		foreach (Touch touch in Input.touches)
		{
			v3Pressed = (Vector3) touch.position;
			
			/**********up****down*conver****************/
			v3Pressed.y = Screen.height-v3Pressed.y;
			
			if (XML_DB.g_nSet_Ctrl == 0)
			{
				if (button1.rect.Contains(v3Pressed))
				{
					changedLeft = true;
				}
				else if (button2.rect.Contains(v3Pressed))
				{
					changedRight = true;
				}
			}
			
			if (button8.rect.Contains(v3Pressed))
			{
				turboUp = true;
			}
			
		}
		
		if (Input.touches.Length == 0)
		{//if No Touch, Realease Button
			changedLeft = false;
			changedRight = false;
		}
		
		if (XML_DB.g_nSet_Ctrl == 0)
		{
			// With no direction held, whichever side is not pressed is released and reset to scale
			// 1. If both buttons are touched, changedLeft is tested first, so left wins.
			if ((!changedLeft && !changedRight)||Input.touches.Length == 0)
			{//Up DIR
				if(!changedLeft)
				{Act_Move_Left_KeyUp();
					button1.setScale(1.0f);}
				
				if(!changedRight)
				{Act_Move_Right_KeyUp();
					button2.setScale(1.0f);}
				
				
				g_nPlayerMoveDir =0;
				
			}
			else if (changedLeft)
			{//To left DIR
				// The held button is drawn at 1.2 scale, and the opposite direction is released so
				// only one direction stays down.
				button1.setScale(1.2f);
				button2.setScale(1.0f);
				Act_Move_Left_KeyDown();
				Act_Move_Right_KeyUp();
				
				
				
			}
			else if (changedRight)
			{//To Right DIR
				button1.setScale(1.0f);
				button2.setScale(1.2f);
				Act_Move_Left_KeyUp();
				Act_Move_Right_KeyDown();
			}
			
		}
		
		// The shield is held down only while a touch is on button8, and released on any frame
		// without one.
		if (turboUp)
		{
			Act_ShieldUp_KeyDown();
		}
		else
		{
			Act_ShieldUp_KeyUp();
		}
		
	}
	
	/// <summary>
	/// Spawns one car per room member that is in use, has status 2 and a valid equipment string.
	/// Members at status 1 are promoted to 2 first. i indexes the room member list, the spawn tag
	/// and g_list_scp_Player, while nIndiv packs the spawned cars into gobjs_Car from index 0.
	/// </summary>
	private void Create_Cars_Mode15()
	{
		if (XML_DB.g_GV_GameMode != 15 &&
		    XML_DB.g_GV_GameMode != 20 &&
		    XML_DB.g_GV_GameMode != 25)
		return;
		
		GameObject    srv;
		
		int i;
		
		
		string[] strAllEquip;
		string strSp;
		int nCarSel; 
		int nSceneID = gDat_Battle.g_s_nSceneID;
		
		int nReadNum;
		
		nReadNum=0; int nIndex;
		
		int nPosID = -1 ;
		
		int nIndiv=0;
		
		for (i=0;i<NetCoreWork.g_lis_RoomMemeber.Count;i++)
		{
			if (NetCoreWork.g_lis_RoomMemeber[i].bUse &&
			    NetCoreWork.g_lis_RoomMemeber[i].nStatus == 1
			    )
			{
				NetCoreWork.g_lis_RoomMemeber[i].nStatus = 2;
			}
		}
		//True player or just poor friend
		g_nTotalCar =0;
		g_n_InitTotal =0;
		
		for (i=0;i<NetCoreWork.g_lis_RoomMemeber.Count;i++)
		{
			if (NetCoreWork.g_lis_RoomMemeber[i].bUse &&
			    NetCoreWork.g_lis_RoomMemeber[i].nStatus == 2 &&
			    Is_Valid_Equip(NetCoreWork.g_lis_RoomMemeber[i].strEquip)
			    )
			{
				g_nTotalCar++;
				g_n_InitTotal++;
			}
		}
		// If the scene ID is out of range, only the car counts are set and no cars are spawned.
		if (nSceneID < 0 || nSceneID >= XML_DB.g_lis_Scene.Count)
		{
			Check_Missile_Trigger_allow();
			return;
		}
		
		
		for (i=0;i<NetCoreWork.g_lis_RoomMemeber.Count;i++)
		{
			if (NetCoreWork.g_lis_RoomMemeber[i].bUse &&
			    NetCoreWork.g_lis_RoomMemeber[i].nStatus == 2 &&
			    Is_Valid_Equip(NetCoreWork.g_lis_RoomMemeber[i].strEquip)
			    )
			{
				// Spawn points are looked up by tag "Pos" plus the member index, for example
				// "Pos2" for member 2.
				srv = GameObject.FindWithTag("Pos"+i.ToString());
				
				Vector3 v3;
				Vector3 v3R;
				
				v3 = srv.transform.position;
				
				// Only the spawn point's yaw is kept, and the car starts one unit above the point.
				v3R = new Vector3(0, srv.transform.eulerAngles.y, 0);
				Quaternion qQ = Quaternion.Euler(v3R);
				
				
				
				
				
				v3.y=v3.y+1;
				
				// The '_'-separated equipment fields are read in order. Field 0 is the car index;
				// fields 1 to 7 are color, engine, turbo, gear, wheel, brake and suspension; 8 is
				// the launcher; 9 to 14 are the six rocket values; then 15 gun, 16 mine and 17
				// shield. That makes the 18 fields Is_Valid_Equip checks.
				strAllEquip = NetCoreWork.g_lis_RoomMemeber[i].strEquip.Split('_');
				
				
				nIndex = 0;
				
				
				strSp = strAllEquip[nIndex];
				
				nCarSel = int.Parse(strSp);
				
				
				GameObject fabPlayer = Resources.Load("PreFab/"+ XML_DB.g_lis_Car[nCarSel].PreFabName, typeof(GameObject)) as GameObject;
				gobjs_Car[nIndiv] = Instantiate(fabPlayer, v3, qQ) as GameObject; 
				gobjs_Car[nIndiv].name = gobjs_Car[nIndiv].name + "ID" + i +"_";
				
				NetCoreWork.g_lis_RoomMemeber[i].g_obj = gobjs_Car[nIndiv];
				
				gDat_Battle.g_lis_gameobj.Add(gobjs_Car[nIndiv]);
				
				CarAI_CKIT AI_r = gobjs_Car[nIndiv].GetComponent<CarAI_CKIT>();
				NetCoreWork.g_lis_RoomMemeber[i].g_scp_RCar2 = AI_r;
				
				g_list_scp_Player[i] = AI_r;
				
				AI_r.g_n_Car_Sel = nCarSel;
				
				AI_r.nLine = i;
				
				strSp = strAllEquip[++nIndex];
				AI_r.g_n_CS0_Color = int.Parse(strSp);
				
				strSp = strAllEquip[++nIndex];
				AI_r.g_n_CS1_Engine = int.Parse(strSp);
				
				strSp = strAllEquip[++nIndex];
				AI_r.g_n_CS2_Turbo = int.Parse(strSp);
				
				strSp = strAllEquip[++nIndex];
				AI_r.g_n_CS3_Gear = int.Parse(strSp);
				
				strSp = strAllEquip[++nIndex];
				AI_r.g_n_CS4_Wheel = int.Parse(strSp);
				
				strSp = strAllEquip[++nIndex];
				AI_r.g_n_CS5_brake = int.Parse(strSp);
				
				strSp = strAllEquip[++nIndex];
				AI_r.g_n_CS6_susp = int.Parse(strSp);
				
				//***********
				
				strSp = strAllEquip[++nIndex];
				AI_r.g_nWD_L_Launcher = int.Parse(strSp);
				
				
				strSp = strAllEquip[++nIndex];
				AI_r.g_nWD_L_Rocket_SRKM_Ground = int.Parse(strSp);
				
				
				strSp = strAllEquip[++nIndex];
				AI_r.g_nWD_L_Rocket_SRKM_Sky = int.Parse(strSp);
				
				strSp = strAllEquip[++nIndex];
				AI_r.g_nWD_L_Rocket_LRKM_Ground = int.Parse(strSp);
				
				
				strSp = strAllEquip[++nIndex];
				AI_r.g_nWD_L_Rocket_LRKM_Sky = int.Parse(strSp);
				
				strSp = strAllEquip[++nIndex];
				AI_r.g_nWD_L_Rocket_AntiM_Ground = int.Parse(strSp);
				
				
				strSp = strAllEquip[++nIndex];
				AI_r.g_nWD_L_Rocket_AntiM_Sky = int.Parse(strSp);
				
				
				strSp = strAllEquip[++nIndex];
				AI_r.g_nWD_L_Gun = int.Parse(strSp);
				
				
				strSp = strAllEquip[++nIndex];
				AI_r.g_nWD_L_Mine = int.Parse(strSp);
				
				
				strSp = strAllEquip[++nIndex];
				AI_r.g_n_CS6_shield = int.Parse(strSp);;
				
				AI_r.g_n_AnitSlipOut = 1;
				AI_r.g_nArmorDefend = XML_DB.g_lis_Car[nCarSel].nArmor;
				AI_r.g_nBodyHealth = XML_DB.g_lis_Car[nCarSel].nArmor;
				
				// Equality with the player ID decides which car is the local player; the
				// matching car gets input settings, stored items and the camera.
				if (NetCoreWork.g_lis_RoomMemeber[i].strUID == NetCoreWork.g_str_PlayerID)
				{
					
					g_scpt_PlayerAI = AI_r;
					
					
					AI_r.g_bPlayerControl = true;
					AI_r.g_PlayerControlType = XML_DB.g_nSet_Ctrl;
					AI_r.g_nSet_Accelero_Axis_Swap = XML_DB.g_nSet_Accelero_Axis_Swap;
					// Sensitivity setting 0 to 4 maps to 0.5 to 1.5 in steps of 0.25; for example,
					// 3 gives 1.25. Any other value leaves g_f_Sensitive as it was.
					switch(XML_DB.g_nRec_Sensitive)
					{
						case 0:
						AI_r.g_f_Sensitive = 0.5f;
						break;
						case 1:
						AI_r.g_f_Sensitive = 0.75f;
						break;
						case 2:
						AI_r.g_f_Sensitive = 1;
						break;
						case 3:
						AI_r.g_f_Sensitive = 1.25f;
						break;
						case 4:
						AI_r.g_f_Sensitive = 1.5f;
						break;
					}


					AI_r.g_nItem_Gun = XML_DB.g_nRec_Item_Gun_G;
					AI_r.g_nItem_Speed = XML_DB.g_nRec_Item_Speed;
					AI_r.g_nItem_Missile = XML_DB.g_nRec_Item_Missile_SRAM_G;
					AI_r.g_nItem_Mine = XML_DB.g_nRec_Item_Mine;
					AI_r.g_nItem_Missile_SRAM_S = XML_DB.g_nRec_Item_Missile_SRAM_S;
					AI_r.g_nItem_Missile_LRCM_G = XML_DB.g_nRec_Item_Missile_LRCM_G;
					AI_r.g_nItem_Missile_LRCM_S = XML_DB.g_nRec_Item_Missile_LRCM_S;
					AI_r.g_nItem_Missile_AMM_G = XML_DB.g_nRec_Item_Missile_AMM_G;
					AI_r.g_nItem_Missile_AMM_S = XML_DB.g_nRec_Item_Missile_AMM_S;
					AI_r.g_nItem_Gun_S = XML_DB.g_nRec_Item_Gun_S;
					
					camfollow tpsCam = Camera.main.transform.GetComponent(typeof(camfollow)) as camfollow;
					tpsCam.target = AI_r.transform;
					
					XML_DB.g_nSet_View = 0;
				}else
				{
					//Set enemy weapon value
					AI_r.g_nItem_Gun = 100000;
					AI_r.g_nItem_Speed = 100000;
					AI_r.g_nItem_Missile= 100000;
					AI_r.g_nItem_Mine= 100000;
					AI_r.g_nItem_Missile_SRAM_S= 100000;
					AI_r.g_nItem_Missile_LRCM_G= 100000;
					AI_r.g_nItem_Missile_LRCM_S= 100000;
					AI_r.g_nItem_Missile_AMM_G= 100000;
					AI_r.g_nItem_Missile_AMM_S= 100000;
					AI_r.g_nItem_Gun_S= 100000;
					
					AI_r.g_bPlayerControl = false;
				}
				
				AI_r.g_nGameMode = XML_DB.g_GV_GameMode;
				AI_r.Update_Inside_Property();
				
				
				//Record start pos
				AI_r.g_v3_Start_Pos = v3;
				AI_r.g_v3_Start_Rot = v3R;
				
				
				
				AI_r.Set_Init_Rot(srv.transform.eulerAngles.y);
				
				AI_r.nLine = i;
				
				AI_r.g_nSet_SW_Snd = XML_DB.g_nSet_SW_Snd;
				AI_r.g_nSet_SW_Vibra = XML_DB.g_nSet_SW_Vibra;
				AI_r.SetCarKit_Sound_Flag(XML_DB.g_nSet_SW_Snd);
				
				
				// The lap count comes from the room settings.
				AI_r.g_nRace_TotalCircle = NetCoreWork.g_n_Laps;
				
				nIndiv++;
			}
		}
		Check_Missile_Trigger_allow();
	}

	/// <summary>
	/// Valid means: not null, at least 18 '_'-separated fields, the first 18 all parse as int, and
	/// field 0 is an index into XML_DB.g_lis_Car. Extra fields are ignored. For example,
	/// "3_0_1_..." with 18 integers is valid when there are at least 4 cars; 17 fields return
	/// false.
	/// </summary>
	private bool Is_Valid_Equip(string strEquip)
	{
		if (strEquip == null)
		return false;
		string[] strAllEquip = strEquip.Split('_');
		if (strAllEquip.Length < 18)
		return false;
		int nVal;
		for (int k=0;k<18;k++)
		{
			if (!int.TryParse(strAllEquip[k], out nVal))
			return false;
		}
		int nCar = int.Parse(strAllEquip[0]);
		return nCar >= 0 && nCar < XML_DB.g_lis_Car.Count;
	}

	/*********************************************************************************/
	
	private void Language_Update()
	{
		SQL_2_LANG();
	}

	/*********************************************************************************/
	
	private void SQL_2_LANG()
	{
		// Rebuilds the list from BTN elements only, using the resource named by g_lang_table_name
		// plus this class's g_str_Lang.
		g_lis_Lang.Clear();
		
		TextAsset level = (TextAsset)Resources.Load("xml/"+g_lang_table_name+g_str_Lang, typeof(TextAsset));
		string xmlString = level.ToString();
		XMLInStream xmlInStream = new XMLInStream(xmlString);
		xmlInStream.List("BTN", entryStream =>
		                 {
			string strName;
			int intSeq;
			string strVAR;
			float floatFDFS;
			string strTEXT;
			
			entryStream
				.Attribute("Name", out strName)
				.Attribute("Var", out strVAR)
				.Attribute("SEQ", out intSeq)
				.Attribute("DFS", out floatFDFS)
				.Attribute("TEXT", out strTEXT);
			
			clsLang c = new clsLang();
			c.Name = strName;
			c.SEQ = intSeq;
			c.VAR = strVAR;
			c.fDFS = floatFDFS;
			c.sTEXT = XML_TO_STRING_ADD_LineBreak(strTEXT);
			
			g_lis_Lang.Add(c);
		});

		
		
	}
	
	
	/// <summary>
	/// Matches on VAR and SEQ, not on Name.
	/// </summary>
	public bool CHK_VAR_Exist(string strVar, int nSeq)
	{
		for(int i=0;i<g_lis_Lang.Count;i++)
		{
			if(g_lis_Lang[i].VAR == strVar && g_lis_Lang[i].SEQ  ==nSeq)
			{
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// Returns the text of the first VAR and SEQ match, or "none".
	/// </summary>
	public string Get_VAR_Text(string strVar, int nSeq)
	{
		string strFinal="none";
		for(int i=0;i<g_lis_Lang.Count;i++)
		{
			if(g_lis_Lang[i].VAR == strVar && g_lis_Lang[i].SEQ  ==nSeq)
			{
				return g_lis_Lang[i].sTEXT;
			}
		}
		return strFinal;
	}
	

	
	/// <summary>
	/// Scales the stored DFS by the screen aspect divided by 1.777. At 1920x1080 the factor is
	/// about 1.0; at 1024x768 it is 1.333/1.777, about 0.75. The 0.5 fallback is not scaled.
	/// </summary>
	public float Get_VAR_DFS(string strVar, int nSeq)
	{
		float fFinal= 0.5f;
		float f11th = Screen.width;
		float f10th = Screen.height;
		
		float fRadio =  f11th/f10th;
		
		
		fRadio = fRadio/1.777f;
		
		for(int i=0;i<g_lis_Lang.Count;i++)
		{
			if(g_lis_Lang[i].VAR == strVar && g_lis_Lang[i].SEQ == nSeq)
			{
				return g_lis_Lang[i].fDFS * fRadio;
			}
		}
		return fFinal;
	}
	
	/*********************************************************************************/
	
	private void Multiplayer_Other_Pic_Pos_update()
	{
		// Stops once a quit is requested or the network stage has reached the chat room (10 or
		// more).
		if (g_bReq_Quit)
		return;
		
		if (NetCoreWork.g_n_Stage >= 10)
		{return;}
		
		
		//*************Exceptional
		if (NetCoreWork.g_n_ServerDown == 1 && !container6.enabled && !container2.enabled)
		{
			container1.passive = true;
			container2.passive = true;
			container3.passive = true;
			container4.passive = true;
			container5.passive = true;
			container7.setEnabled(false);
			container8.setEnabled(false);
			container6.setEnabled(true);
			
			label52.label.text = XML_Get_ITEM_Text("label52", 1);

			if ((XML_DB.g_GV_GameMode == 15 || XML_DB.g_GV_GameMode == 20))
			{
				XML_DB.g_n_Offline_Total--;
			}
			if (XML_DB.g_GV_GameMode == 25)
			{
				XML_DB.g_n_Online_Total--;
			}
			XML_DB.Q_DataSave();
		}
		if (XML_DB.g_GV_GameMode == 15 ||
		    XML_DB.g_GV_GameMode == 20 ||
		    XML_DB.g_GV_GameMode == 25
		    )
		{
			
			for (int i=0;i<g_nTotalCar;i++)
			{
				
				CarAI_CKIT AI_r = gobjs_Car[i].GetComponent<CarAI_CKIT>();
				if (AI_r)
				{
					int	j;
					for (j=0;j<NetCoreWork.g_lis_RoomMemeber.Count;j++)
					{
						// Only other members with a spawned car get a picture; the local player is
						// skipped.
						if (NetCoreWork.g_lis_RoomMemeber[j].bUse && NetCoreWork.g_lis_RoomMemeber[j].g_obj &&
						    NetCoreWork.g_lis_RoomMemeber[j].strUID != NetCoreWork.g_str_PlayerID) 
						{
							//Aware, just for FB pic
							if (g_nInitSetMultiPic == 0)
							{g_lis_GGSGUIItems[j].img_Pic.image = NetCoreWork.g_lis_RoomMemeber[j].tex2d_profile;
							}
							
							Rect v_rect;
							
							
							//Pic pos
							Vector3 v3_pic_pos_tmp = NetCoreWork.g_lis_RoomMemeber[j].g_obj.transform.position;
							
							if(Check_Visible_In_Camera(v3_pic_pos_tmp)) 
							{
								
								float fDis = Vector3.Magnitude(v3_pic_pos_tmp - Camera.main.transform.position);
								
								// The picture is raised by 5*distance/300, clamped to 1.5 to 5. At
								// distance 60 that gives 1, clamped to 1.5; at 150 it gives 2.5;
								// at 400 it gives 6.67, clamped to 5.
								float fY = 5.0f*fDis/300.0f;
								
								
								fY = Mathf.Clamp(fY , 1.5f, 5.0f);
								
								
								v3_pic_pos_tmp.y += fY;
								
								
								Vector3 v3_NPos = Camera.main.WorldToScreenPoint(v3_pic_pos_tmp);
								if (g_lis_GGSGUIItems[j].img_Pic)
								{
									v_rect =g_lis_GGSGUIItems[j].img_Pic.getAbsoluteRect();
									Vector2 v2t;
									
									// The picture is centered on the point horizontally, flipped
									// to top-down GUI y, and placed so its bottom edge sits at the
									// point.
									v2t.x = v3_NPos.x  -v_rect.width/2.0f;
									v2t.y = Screen.height - v3_NPos.y - v_rect.height;
									
									g_lis_GGSGUIItems[j].img_Pic.setPosition(v2t);
									
									g_lis_GGSGUIItems[j].img_Pic.setEnabled(true);
								
								}
							}else
							{
								if (g_lis_GGSGUIItems[j].img_Pic)
								{g_lis_GGSGUIItems[j].img_Pic.setEnabled(false);}
							}
							
						}
					}
				}
			}
			g_nInitSetMultiPic = 1;
		}
	}
	
	/*********************************************************************************/
	
	private void Result_Menu_Multiplayer()
	{
		int i;
		int nX;
		
		// The result rows are filled only while the result container is shown.
		if (container5.enabled)
		{
			for (i=0;i<NetCoreWork.g_lis_RoomMemeber.Count;i++)
			{if (NetCoreWork.g_lis_RoomMemeber[i].nRank != -1)
				{
					nX = NetCoreWork.g_lis_RoomMemeber[i].nRank;
					
					
					// A member's rank picks its row, from 0 to 5; rank -1 and ranks outside that
					// range are skipped.
					if (nX >=0 && nX < 6)
					{g_lis_ResultGUIItems[nX].lblName.label.text = NetCoreWork.g_lis_RoomMemeber[i].strName;
					
					g_lis_ResultGUIItems[nX].lblScore.label.text = NetCoreWork.g_lis_RoomMemeber[i].nScore.ToString();
					g_lis_ResultGUIItems[nX].img_Pic.image = NetCoreWork.g_lis_RoomMemeber[i].tex2d_profile;
					
					g_lis_ResultGUIItems[nX].img_Pic.setEnabled(true);
					// The row of the member whose index equals this client's chat room sequence ID
					// is colored magenta.
					if (i == NetCoreWork.g_n_ChatRoomSeqID)
					{
						g_lis_ResultGUIItems[nX].lblName.color = Color.magenta;
						g_lis_ResultGUIItems[nX].lblName.labelColor = Color.magenta;
						
						g_lis_ResultGUIItems[nX].lblScore.color = Color.magenta;
						g_lis_ResultGUIItems[nX].lblScore.labelColor = Color.magenta;
					}
				}
				}
			}
		}
	}
	
}
