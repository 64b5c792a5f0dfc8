/*
 * Handles the network side of accounts and the loading screen for a Unity UI built with iGUI:
 * registration, login, anonymous account creation, profile updates, region lookup, game-init sync,
 * friend sessions, and profile-picture upload and download. Most methods are coroutines that build
 * a WWWForm whose field names, and several URLs, are read from XML_DB.g_lis_BaseValue_S. They
 * attach a lowercase SHA-256 of selected values followed by entry 8 of that list, post the form,
 * and test the reply for a marker string before parsing it with XMLInStream. Results are written
 * into static XML_DB and cdo_* state and into widgets of g_igui_wd, which other code reads
 * afterwards. Post_Anonymous ends by starting Post_Login, and the reply handlers start the picture
 * uploads and downloads themselves.
 */
using UnityEngine;
using System.Collections;
using iGUI;
using System;

public class wd_core : MonoBehaviour {
	/// <summary>
	/// The UI instance that every method here reads and writes. It must be assigned before any
	/// coroutine runs, since none of them checks it for null.
	/// </summary>
	public iGUICode_World g_igui_wd;

	// Use this for initialization
	void Start () {		
	}
	
	// Update is called once per frame
	void Update () {
	}


	/// <summary>
	/// Starts an asynchronous scene load by build index, hides container15 and shows container22.
	/// Once per frame until the load reports done, it writes the progress into progressBar1 as a
	/// whole percentage: progress 0.457 gives 45.7, which is truncated to 45. The caller must run
	/// it with StartCoroutine, or the loop never advances.
	/// </summary>
	public IEnumerator NewLevel(int _nLevel){
		AsyncOperation async = Application.LoadLevelAsync(_nLevel);
		
		g_igui_wd.container15.setEnabled(false);
		g_igui_wd.container22.setEnabled(true);
		
		while (!async.isDone) {
			float fRate = async.progress * 100;
			g_igui_wd.progressBar1.value = (int)fRate;
			yield return null;
		}
	}
	
	/// <summary>
	/// Works like the index overload but loads the scene by name.
	/// </summary>
	public IEnumerator NewLevel(string _sLevel){
		AsyncOperation async = Application.LoadLevelAsync(_sLevel);
		
		g_igui_wd.container15.setEnabled(false);
		g_igui_wd.container22.setEnabled(true);
		
		while (!async.isDone) {
			float fRate = async.progress * 100;
			g_igui_wd.progressBar1.value = (int)fRate;
			yield return null;
		}
	}

	/// <summary>
	/// Registers a new account. Display name, logon name, password, email and device ID are
	/// base64-encoded before sending. The hash covers only the encoded logon name and password,
	/// followed by entry 8, in that order, so changing either the encoding or the order changes the
	/// hash that is sent.
	/// </summary>
	public IEnumerator Post_Register(){

		string s64T0 = XML_DB.Convert_String2base64(XML_DB.g_str_Dispname);
		string s64T1 = XML_DB.Convert_String2base64(XML_DB.g_str_Logonname);
		string s64T2 = XML_DB.Convert_String2base64(XML_DB.g_str_Password);
		string s64T3 = XML_DB.Convert_String2base64(XML_DB.g_str_Email);
		string s64T4 = XML_DB.Convert_String2base64(XML_DB.Get_UDID());
		
		string hash = XML_DB.Sha256Sum( s64T1 + s64T2 +  (string)XML_DB.g_lis_BaseValue_S[8].sValue ).ToLower();
		
		WWWForm form = new WWWForm();
		form.AddField( (string)XML_DB.g_lis_BaseValue_S[149].sValue, s64T0 );
		form.AddField( (string)XML_DB.g_lis_BaseValue_S[157].sValue, s64T1 );
		form.AddField( (string)XML_DB.g_lis_BaseValue_S[166].sValue, s64T2 );
		form.AddField( (string)XML_DB.g_lis_BaseValue_S[150].sValue, s64T3 );
		form.AddField( (string)XML_DB.g_lis_BaseValue_S[66].sValue, s64T4 );
		// The image-picker flag and the platform strings are sent as plain values, not base64.
		form.AddField( (string)XML_DB.g_lis_BaseValue_S[154].sValue, XML_DB.g_n_ImagePicker_SelectDone );
		form.AddField( (string)XML_DB.g_lis_BaseValue_S[167].sValue, XML_DB.g_str_PlatformType );
		form.AddField( (string)XML_DB.g_lis_BaseValue_S[69].sValue, XML_DB.g_str_PlatformVer );
		form.AddField( (string)XML_DB.g_lis_BaseValue_S[153].sValue, hash );
		
		print( XML_DB.g_str_Logonname );
		
		WWW www = new WWW( (string)XML_DB.g_lis_BaseValue_S[97].sValue, form );
		yield return www;	
		// The raw reply is shown in label100 before any parsing.
		g_igui_wd.label100.label.text = www.text;

		print( www.text );
		// Login data is reset as soon as a reply arrives, whether or not it contains the success
		// marker.
		XML_DB.Data_Reset_BeforeLogin();
		if ( www.text.Contains( (string)XML_DB.g_lis_BaseValue_S[264].sValue ) ){
			XMLInStream inStream = new XMLInStream( www.text );
			inStream.List( (string)XML_DB.g_lis_BaseValue_S[259].sValue, (XMLInStream entryStream) => {
		    	string s0, s1, s8;
				entryStream.Content( "Pxy0", out s0 ).Content( "Pxy1", out s1 ).Content( "Pxy2", out s8 );
				print( "Post indiv " + s0 + "  " + s1 + "  " );
				// Either Done0 or Done1 counts as success. The second and third fields become the
				// account ID and region, and region "cn" also sets g_n_LoadPicFromServer to 1.
				if ( s0 == "Done0" ||  s0 == "Done1"){
					XML_DB.g_sRec_GID = s1;
					XML_DB.g_str_region = s8;
					if ( XML_DB.g_str_region == "cn" ){
						XML_DB.g_n_LoadPicFromServer = 1;
					}
					print( "gid  " + XML_DB.g_sRec_GID );
					// When the user picked an image, the full texture is uploaded as "<ID>.png"
					// and a copy scaled to 128x128 as "<ID>s.png". For example, ID "A7" gives
					// "A7.png" and "A7s.png". UploadProfilePic encodes its PNG before returning,
					// and Instantiate makes a separate copy, so scaling TexSmall does not alter
					// the full-size upload.
					if ( XML_DB.g_n_ImagePicker_SelectDone == 1 ){
						UploadProfilePic( (XML_DB.g_sRec_GID + ".png") );
						g_igui_wd.image51.image = ImagePickerCore.texture;
						g_igui_wd.image51.setEnabled( true );
						
						Texture2D TexSmall = (Texture2D)Instantiate( ImagePickerCore.texture );
						Texture2DExtensions.Texture2DExtensions.Scale( TexSmall, 128, 128);
						UploadProfilePicSmall( TexSmall, (XML_DB.g_sRec_GID + "s.png") );
					}else{
						g_igui_wd.image51.image = Resources.Load( "default/user_icon" ) as Texture;
						g_igui_wd.image51.setEnabled( true );
					} 
					print( "closing " );
					g_igui_wd.container40.passive = false;
					g_igui_wd.container40.setEnabled( false );
					
					g_igui_wd.image16.image = Resources.Load( "flags/" + XML_DB.g_str_region ) as Texture;
					g_igui_wd.image16.setEnabled( true );
					g_igui_wd.image16.setEnabled( true );
					// Marking login as done lets the rest of the UI proceed. The friends flag is
					// cleared so friend info is loaded again for the new account.
					XML_DB.g_nLogin_and_getdata_done = 1;
					cdo_fb_work.IsFrindsInfoLoaded = false;
				}else if( s0== "Existing"){
					g_igui_wd.label282.label.text = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label282", 1);
					g_igui_wd.label282.labelColor = Color.yellow;
					g_igui_wd.container40.passive = false;
				}
			});
		}
	}

	/// <summary>
	/// Encodes the picker's current texture to PNG synchronously, then uploads the bytes in a
	/// separate coroutine, so later changes to that texture do not affect this upload.
	/// </summary>
	public void UploadProfilePic( string sName ){
		
		byte[] bytes = ImagePickerCore.texture.EncodeToPNG();

		StartCoroutine(UploadToPublicServer( sName, bytes ));
	}

	public void UploadProfilePicSmall( Texture2D texSmall, string sName ){
		
		byte[] bytes = texSmall.EncodeToPNG();
		StartCoroutine(UploadToPublicServer( sName, bytes ));
	}

	/// <summary>
	/// Posts the bytes as a multipart field named "file", under the given file name, to the URL in
	/// entry 118. The reply is only logged, so a failed upload is neither retried nor shown in the
	/// UI.
	/// </summary>
	public IEnumerator UploadToPublicServer( string sfilename, byte[] data ){
		WWWForm form = new WWWForm();
		form.AddBinaryData( "file", data, sfilename );

		WWW www = new WWW((string)XML_DB.g_lis_BaseValue_S[118].sValue, form);
		yield return www;
		if (www.error == null){
			Debug.Log("upload done :" + www.text);
		}else{
			Debug.Log("Error during upload: " + www.error);
		}
	}

	/// <summary>
	/// Posts a text with a hash of entry 8 alone to g_PostText. The reply is not read.
	/// </summary>
	private IEnumerator PostText( string strText ){
		string hash = XML_DB.Sha256Sum( (string)XML_DB.g_lis_BaseValue_S[8].sValue ).ToLower();
		WWWForm form = new WWWForm();
		form.AddField( (string)XML_DB.g_lis_BaseValue_S[158].sValue, strText );
		form.AddField( (string)XML_DB.g_lis_BaseValue_S[146].sValue , hash );
		WWW www = new WWW( (string)g_igui_wd.g_PostText, form );
		yield return www;
	}

	/// <summary>
	/// Fetches the IP, region and account ID for the current account. The hash covers ID, platform
	/// type and platform version, followed by entry 8. The UDID and install version are sent but
	/// are not part of the hash.
	/// </summary>
	public IEnumerator Post_Check_Region_id(){
		WWWForm form = new WWWForm();
		form.AddField( (string)XML_DB.g_lis_BaseValue_S[152].sValue, XML_DB.g_sRec_GID );
		form.AddField( (string)XML_DB.g_lis_BaseValue_S[94].sValue, (string)XML_DB.g_strUDID );
		form.AddField( (string)XML_DB.g_lis_BaseValue_S[167].sValue, XML_DB.g_str_PlatformType );
		form.AddField( (string)XML_DB.g_lis_BaseValue_S[136].sValue, XML_DB.g_str_PlatformVer );
		form.AddField( (string)XML_DB.g_lis_BaseValue_S[140].sValue, XML_DB.g_s_InstallVersion );
		
		
		string hash = XML_DB.Sha256Sum( XML_DB.g_sRec_GID + XML_DB.g_str_PlatformType + XML_DB.g_str_PlatformVer + 
		                            (string)XML_DB.g_lis_BaseValue_S[8].sValue  ).ToLower();

		
		form.AddField( (string)XML_DB.g_lis_BaseValue_S[146].sValue, hash );
		
		WWW www = new WWW( (string)g_igui_wd.g_POst_Check_Region, form );
		yield return www;
		
		print( www.text );
		
		if ( www.text.Contains( (string)XML_DB.g_lis_BaseValue_S[265].sValue ) ){
			XMLInStream inStream = new XMLInStream( www.text );
			inStream.List( (string)XML_DB.g_lis_BaseValue_S[259].sValue, (XMLInStream entryStream) => {
				string s0, s1, s2;
				// The reply overwrites g_str_ip, g_str_region and g_sRec_GID, and the flag image
				// is reloaded from Resources/flags/<region>.
				entryStream.Content( "ip", out s0 ).Content( "region", out s1 ).Content( "P3", out s2 );
				
				XML_DB.g_str_ip = s0;
				XML_DB.g_str_region = s1;
				XML_DB.g_sRec_GID = s2;
				g_igui_wd.image16.image = Resources.Load( "flags/" + XML_DB.g_str_region ) as Texture;
				g_igui_wd.image16.setEnabled( true );
			});
		}
		// Saves XML_DB whether or not the marker was found, so any values the handler changed are
		// persisted along with the rest.
		XML_DB.Q_DataSave();
	}

	/// <summary>
	/// Uploads the player's counters and checks for a newer version. The last-update time is
	/// stamped before the request is sent, so it is set even if the request fails.
	/// </summary>
	public IEnumerator Post_GameInit(){

		XML_DB.g_nRec_LastUpdateSystemTime = Get_Server_Time();

		WWWForm form = new WWWForm();
		form.AddField( (string)XML_DB.g_lis_BaseValue_S[94].sValue, (string)XML_DB.g_strUDID );
		form.AddField( (string)XML_DB.g_lis_BaseValue_S[93].sValue, XML_DB.g_sRec_GID );
		form.AddField( (string)XML_DB.g_lis_BaseValue_S[167].sValue, XML_DB.g_str_PlatformType );
		form.AddField( (string)XML_DB.g_lis_BaseValue_S[136].sValue, XML_DB.g_str_PlatformVer );
		
		// Money and ad-click counts are cast to int once. The same int values go into both the
		// form and the hash, so the two match.
		int nT = (int)XML_DB.g_obs_nMoney;
		form.AddField( (string)XML_DB.g_lis_BaseValue_S[137].sValue, nT );
		
		int nT2 = (int)XML_DB.g_obs_Now_nAdvClick;
		form.AddField( (string)XML_DB.g_lis_BaseValue_S[138].sValue, nT2 );
		
		int nT3 = XML_DB.g_obs_Now_nFBShare;
		form.AddField( (string)XML_DB.g_lis_BaseValue_S[139].sValue, nT3 );
		form.AddField( (string)XML_DB.g_lis_BaseValue_S[140].sValue, XML_DB.g_s_InstallVersion );
		form.AddField( (string)XML_DB.g_lis_BaseValue_S[141].sValue, XML_DB.g_n_BattleCount );
		
		// The coins figure sent is the sum of two accumulators; for example, 50 and 20 send 70.
		int nSum = XML_DB.g_n_Acc_AdvFBsCoins + (int)XML_DB.g_nRec_Acc_MoneyAdd;
		form.AddField( (string)XML_DB.g_lis_BaseValue_S[142].sValue, nSum );
		form.AddField( (string)XML_DB.g_lis_BaseValue_S[143].sValue, (int)XML_DB.g_nRec_Acc_Score );
		
		// The expression starts with a string, so every + after it concatenates rather than adds.
		// Money 120, clicks 3 and shares 0 contribute "12030", not 123. This order must stay in
		// step with the field values above.
		string hash = XML_DB.Sha256Sum( (string)XML_DB.g_strUDID + XML_DB.g_sRec_GID + XML_DB.g_str_PlatformType + XML_DB.g_str_PlatformVer +
		                            nT + nT2 + nT3 + XML_DB.g_s_InstallVersion + XML_DB.g_n_BattleCount + nSum + 
		                            XML_DB.g_nRec_Acc_Score +
		                            (string)XML_DB.g_lis_BaseValue_S[8].sValue  ).ToLower();
		form.AddField( (string)XML_DB.g_lis_BaseValue_S[146].sValue, hash );
		
		WWW www = new WWW( (string)g_igui_wd.g_POst_GameInitUrl, form );
		yield return www;
		print( www.text );
		if ( www.text.Contains( (string)XML_DB.g_lis_BaseValue_S[266].sValue ) ){
			XMLInStream inStream = new XMLInStream( www.text );
			inStream.List( (string)XML_DB.g_lis_BaseValue_S[259].sValue, (XMLInStream entryStream) => {
				string s0, s1, s2;
				int n3;
				entryStream.Content( "P0", out s0 ).Content( "P1", out s1 ).Content( "P2", out s2 ).Content( "P3", out n3 );
				
				string sNew = s2;

				print( "server version " + s2);
				// NewVersionCome compares the local platform version with the server's. The notice
				// in label57 is built as text 0, then the server version, then text 1, and it is
				// skipped while ranking is hidden.
				if (g_igui_wd.NewVersionCome( XML_DB.g_str_PlatformVer, sNew ) && !g_igui_wd.g_b_Hide_Ranking){
					g_igui_wd.label57.setEnabled(true);
					string sT0 = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("LB_T_57", 0);
					string sT1 = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("LB_T_57", 1);
					
					g_igui_wd.label57.label.text = sT0 + s2 + sT1;
				}
				
				
				// DateTime ticks are 100 ns, so dividing by 10,000,000 gives whole seconds.
				XML_DB.g_nLastTime_GetServerInit = (System.DateTime.Now.Ticks / 10000000);
				XML_DB.Q_DataSave();
				
				g_igui_wd.Update_Label_moeny_now();
				// These two flags change only when the marker was found, so a reply without it
				// leaves both unchanged.
				g_igui_wd.g_bReqGameInit = false;
				XML_DB.g_b_ServerGameInit = true;
				
			});
		}
	}

	/// <summary>
	/// Converts local time to whole seconds, adds the stored offset XML_DB.g_nSysTimeDelta and
	/// narrows the result to int. It then adds 8*60*60 = 28,800 seconds, which is eight hours.
	/// </summary>
	private int Get_Server_Time(){
		long num1 = (System.DateTime.Now.Ticks / 10000000);	
		
		long num2 = num1 + XML_DB.g_nSysTimeDelta;
		return (int)num2 + (8*60*60);
	}

	public void check_Daily_Time_Start(){
	}

	/// <summary>
	/// Logs in with the stored logon name and password, both base64-encoded. The hash is the
	/// encoded name, then the encoded password, then entry 8. On a network error it shows the error
	/// text in label287, clears container39's passive flag and ends before any data is reset.
	/// </summary>
	public IEnumerator Post_Login(){
		string s64T0 = XML_DB.Convert_String2base64(XML_DB.g_str_Logonname);
		string s64T1 = XML_DB.Convert_String2base64(XML_DB.g_str_Password);
		
		string hash = XML_DB.Sha256Sum( s64T0 + s64T1 + (string)XML_DB.g_lis_BaseValue_S[8].sValue  ).ToLower();
		
		WWWForm form = new WWWForm();
		form.AddField( (string)XML_DB.g_lis_BaseValue_S[157].sValue, s64T0 );
		form.AddField( (string)XML_DB.g_lis_BaseValue_S[166].sValue, s64T1 );
		form.AddField( (string)XML_DB.g_lis_BaseValue_S[153].sValue, hash );
		
		WWW www = new WWW( (string)XML_DB.g_lis_BaseValue_S[105].sValue, form );
		yield return www;
		if ( !string.IsNullOrEmpty( www.error ) ){
			g_igui_wd.container39.passive = false;
			g_igui_wd.label287.label.text = www.error;
			g_igui_wd.label287.setEnabled( true );
			yield break;
		}
		print( www.text );
		
		// Account data is reset only after a reply without a network error, and before its
		// contents are checked.
		XML_DB.Data_Reset_BeforeLogin();
		
		if ( www.text.Contains( (string)XML_DB.g_lis_BaseValue_S[267].sValue ) ){
			XMLInStream inStream = new XMLInStream( www.text );
			
			inStream.List( (string)XML_DB.g_lis_BaseValue_S[259].sValue, (XMLInStream entryStream) => {
				string s0, s1, s2, s3;
				int n8, n9;
				string s10, s11;
				int n12, n13, n14;
				string s15;
				int n16;
				string s17;
				entryStream.Content( "Pxy0", out s0 ).Content( "Pxy1", out s1 ).Content( "Pxy2", out s2 ).Content( "Pxy3", out s3).Content( "Pxy8", out n8 ).Content( "Pxy9", out n9 )
					.Content( "Pxy10", out s10 ).Content( "Pxy11", out s11 ).Content( "Pxy12", out n12 ).Content( "Pxy13", out n13 )
					.Content( "Pxy14", out n14 ).Content( "Pxy15", out s15 ).Content( "Pxy16", out n16 ).Content( "Pxy17", out s17 );
				
				// The account is accepted only if Pxy9 exceeds Pxy14 by more than 30, or Pxy15 is
				// "Out". For example, 100 and 60 differ by 40 and pass. 100 and 80 differ by 20
				// and fall to the else branch, which shows text 4 of label287.
				if ( n9 - n14 > 30 || s15 == "Out" ){
					XML_DB.g_sRec_GID = s0;
					// Email and display name arrive base64-encoded and are decoded here. The other
					// fields are stored as sent.
					XML_DB.g_str_Email = XML_DB.Convert_base642String( s1 );
					XML_DB.g_str_region = s2;
					XML_DB.g_n_ImagePicker_SelectDone = n8;
					XML_DB.g_str_Dispname = XML_DB.Convert_base642String( s3 );
					XML_DB.g_nMod = n12;
					XML_DB.g_nYDay = n13;
					XML_DB.g_str_TodayTime = s17;
					
					if ( XML_DB.g_str_region == "cn" ){
						XML_DB.g_n_LoadPicFromServer = 1;
					}
					
					// The server's value is copied only while the local flag is 0, so once the
					// flag is 1 a later login cannot clear it.
					if ( XML_DB.g_n_disable_addcoins == 0 ){
						XML_DB.g_n_disable_addcoins = n16;
					}
					
					
					print( "after login ............. " + XML_DB.g_str_Dispname );
					
					cdo_fb_work.IsFrindsInfoLoaded = false;
					
					// The block in Pxy10 is decoded and hashed with entry 8. Only when that hash
					// matches Pxy11 is the block applied through Data_Int_set_To; otherwise the
					// reset values stay.
					string sBase64 = XML_DB.Convert_base642String( s10 );
					string hash2 = XML_DB.Sha256Sum( sBase64 + (string)XML_DB.g_lis_BaseValue_S[8].sValue  ).ToLower();
					
					if ( hash2 == s11 ){
						XML_DB.Data_Int_set_To( sBase64 );
						print( "get fb daily " + XML_DB.g_nRec_Daily_FBShare );
					}
					
					g_igui_wd.Select_Flag_Lange( XML_DB.g_str_Lang );
					g_igui_wd.Update_Label_moeny_now();
					g_igui_wd.image16.image = Resources.Load( "flags/" + XML_DB.g_str_region ) as Texture;
					g_igui_wd.image16.setEnabled( true );
					
					// A picked image is downloaded by name: "<ID>.png" when g_nMod is 0, otherwise
					// "<ID>P<mod>.png". For example, ID "A7" with mod 3 gives "A7P3.png". Without
					// a picked image, the default icon becomes both the shown image and the stored
					// profile texture.
					if ( XML_DB.g_n_ImagePicker_SelectDone == 1 ){
						if( XML_DB.g_nMod == 0 ){
							StartCoroutine( IE_DownloadTexture( XML_DB.g_sRec_GID + ".png" ) );
						}else{
							StartCoroutine( IE_DownloadTexture( XML_DB.g_sRec_GID + "P" + XML_DB.g_nMod + ".png" ) );
						} 
					}else{
						g_igui_wd.image51.image = Resources.Load( "default/user_icon" ) as Texture;
						ImagePickerCore.texture = Resources.Load( "default/user_icon" ) as Texture2D;
						XML_DB.g_tex2d_profile = ImagePickerCore.texture;
					} 
					g_igui_wd.image51.setEnabled( true );
					
					g_igui_wd.label287.label.text = string.Empty;
					
					// Clears the stored user IDs of cdo_tt_work and cdo_fb_work and the
					// cdo_tt_work friend list, so the previous account's social data is not
					// reused.
					cdo_tt_work.g_str_User_ID = string.Empty;
					cdo_tt_work.g_lis_friends.Clear();
					cdo_fb_work.g_str_User_ID = string.Empty;
					
					g_igui_wd.g_wd_Ach.g_bReq_Get_User_Achieve = true;
					
					g_igui_wd.button57.label.image = Resources.Load( "facebook" ) as Texture;
					
					XML_DB.g_b_ReqGetFriends = true;
					
					g_igui_wd.Set_All_Container_Passive( false );
					
					// When NewVersionCome returns true for the platform and saved versions,
					// container39 closes and container16 opens. In that case login is not marked
					// done and the menu is not switched to "2".
					if ( g_igui_wd.NewVersionCome( XML_DB.g_str_PlatformVer, XML_DB.g_s_SaveVersion ) ){
						g_igui_wd.container39.setEnabled( false );
						g_igui_wd.container39.passive = false;
						g_igui_wd.container16.setEnabled( true );
					}else{
						XML_DB.g_nLogin_and_getdata_done = 1;
						g_igui_wd.g_str_Menu_Cur = "2";
					}
					
					XML_DB.Local_DataSave();
					
					g_igui_wd.SetPassive_Containers( false );
					g_igui_wd.scrollView3.scrollToTop();
					
					XML_DB.g_n_LogonType = 1;
					XML_DB.g_n_Stage_Get_Achieve_User = 1;
					
					g_igui_wd.button34.setEnabled( true );
					g_igui_wd.button18.setEnabled( true );
					g_igui_wd.button32.setEnabled( true );
					
					// The add buttons are enabled first, then disabled again if the UI hides them
					// or the account has add-coins disabled, so either flag wins.
					if ( g_igui_wd.g_b_Hide_Add_Button || XML_DB.g_n_disable_addcoins == 1 ){
						g_igui_wd.button34.setEnabled( false );
						g_igui_wd.button18.setEnabled( false );
						g_igui_wd.button32.setEnabled( false );
					}
				}else{
					g_igui_wd.container39.passive = false;
					g_igui_wd.label287.label.text = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label287", 4);
					g_igui_wd.label287.setEnabled( true );	
				}
			});
		}else if ( www.text.Contains( (string)XML_DB.g_lis_BaseValue_S[268].sValue ) ){
			// Marker 268 shows text 0 of label287 and marker 269 shows text 1. Any other reply
			// leaves the UI unchanged, including container39's passive flag.
			g_igui_wd.container39.passive = false;
			g_igui_wd.label287.label.text = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label287", 0);
			g_igui_wd.label287.setEnabled( true );
		}else if( www.text.Contains( (string)XML_DB.g_lis_BaseValue_S[269].sValue ) ){
			g_igui_wd.container39.passive = false;
			g_igui_wd.label287.label.text = g_igui_wd.g_xml_Text.XML_Get_ITEM_Text("label287", 1);
			g_igui_wd.label287.setEnabled( true );
		} 
	}

	/// <summary>
	/// Downloads a picture from the URL prefix in entry 119 plus the file name. The 2x2 texture is
	/// a placeholder that LoadImageIntoTexture resizes to fit the image. Only when texelSize.x is
	/// positive does it become the picker, profile and displayed texture. A download error leaves
	/// everything unchanged.
	/// </summary>
	IEnumerator IE_DownloadTexture( string sFile ){
		
		WWW www = new WWW( (string)XML_DB.g_lis_BaseValue_S[119].sValue + sFile );
		
		yield return www;	
		if( !string.IsNullOrEmpty(www.error) ){
		}else{	
			Texture2D TexTmp = new Texture2D( 2, 2, TextureFormat.ARGB32 , false);
			www.LoadImageIntoTexture( TexTmp );
			
			print( "save texture 0" );
			
			if ( TexTmp.texelSize.x > 0f ){
				print( "save texture 1" );
				ImagePickerCore.texture = TexTmp;
				XML_DB.g_tex2d_profile = TexTmp;
				g_igui_wd.image51.image = ImagePickerCore.texture;
				g_igui_wd.image51.setEnabled( true );
			}
		}
	}

	/// <summary>
	/// Works like IE_DownloadTexture, but downloads from a full URL given by the caller.
	/// </summary>
	public IEnumerator IE_DownloadFBPicture( string sImgURL, int _nNewuser ){
		
		WWW www = new WWW( sImgURL );
		
		yield return www;	
		if( !string.IsNullOrEmpty(www.error) ){
		}else{	
			Texture2D TexTmp = new Texture2D( 2, 2, TextureFormat.ARGB32 , false);
			www.LoadImageIntoTexture( TexTmp );
			
			if ( TexTmp.texelSize.x > 0f ){
				
				ImagePickerCore.texture = TexTmp;
				XML_DB.g_tex2d_profile = TexTmp;
				g_igui_wd.image51.image = ImagePickerCore.texture;
				g_igui_wd.image51.setEnabled( true );
				
				// For a new user, the picker texture is replaced by a copy scaled to 256x256 and
				// uploaded as "<ID>.png", followed by a 128x128 copy as "<ID>s.png". image51 and
				// g_tex2d_profile keep the unscaled download.
				if ( _nNewuser == 1 ){
					ImagePickerCore.texture = (Texture2D)Instantiate( ImagePickerCore.texture );
					Texture2DExtensions.Texture2DExtensions.Scale( ImagePickerCore.texture, 256, 256);
					g_igui_wd.g_wd_Core.UploadProfilePic( (XML_DB.g_sRec_GID + ".png") );
					
					Texture2D TexSmall = (Texture2D)Instantiate( ImagePickerCore.texture );
					Texture2DExtensions.Texture2DExtensions.Scale( TexSmall, 128, 128);
					g_igui_wd.g_wd_Core.UploadProfilePicSmall( TexSmall, (XML_DB.g_sRec_GID + "s.png") );
				}
				
				
			}
		}
	}


	/// <summary>
	/// Posts a caller-supplied string and the account ID, both base64-encoded and hashed in that
	/// order, followed by entry 8.
	/// </summary>
	public IEnumerator Post_Data( string sUDString, string sGID ){
		
		string sN0 = XML_DB.Convert_String2base64( sUDString );
		string sN1 = XML_DB.Convert_String2base64( sGID );
		
		string hash = XML_DB.Sha256Sum( sN0 + sN1 + (string)XML_DB.g_lis_BaseValue_S[8].sValue  ).ToLower();
		
		print( sUDString );
		
		WWWForm form = new WWWForm();
		form.AddField( (string)XML_DB.g_lis_BaseValue_S[67].sValue, sN0 );
		form.AddField( (string)XML_DB.g_lis_BaseValue_S[152].sValue, sN1 );
		form.AddField( (string)XML_DB.g_lis_BaseValue_S[153].sValue, hash );
		
		WWW www = new WWW( (string)XML_DB.g_lis_BaseValue_S[111].sValue, form );
		yield return www;	
		
		print( www.text );
		
		if ( www.text.Contains( (string)XML_DB.g_lis_BaseValue_S[270].sValue ) ){
			
			XMLInStream inStream = new XMLInStream( www.text );
			
			inStream.List( (string)XML_DB.g_lis_BaseValue_S[259].sValue, (XMLInStream entryStream) => {
				string s0;
				entryStream.Content( "Pxy0", out s0 );
				
				if ( s0 == "Done" ){
					g_igui_wd.image188.setEnabled( false );
					g_igui_wd.g_str_Menu_Pre = string.Empty;
					
					if (g_igui_wd.g_str_Menu_Cur == "5.5" ){
						g_igui_wd.g_str_Menu_Cur = "5";
					}
					
					if ( g_igui_wd.g_str_Menu_Cur == "5.6.0.0" ){
						g_igui_wd.g_str_Menu_Cur = "5.6.0";
					}else if ( g_igui_wd.g_str_Menu_Cur == "5.6.1.1" ){
						g_igui_wd.g_str_Menu_Cur = "5.6.1";
					}else if ( g_igui_wd.g_str_Menu_Cur == "5.6.2.1" ){
						g_igui_wd.g_str_Menu_Cur = "5.6.2";
					}else if ( g_igui_wd.g_str_Menu_Cur == "5.6.3.1" ){
						g_igui_wd.g_str_Menu_Cur = "5.6.3";
					}else if ( g_igui_wd.g_str_Menu_Cur == "5.6.4.1" ){
						g_igui_wd.g_str_Menu_Cur = "5.6.4";
					}else if ( g_igui_wd.g_str_Menu_Cur == "5.6.5.1" ){
						g_igui_wd.g_str_Menu_Cur = "5.6.5";
					}else if ( g_igui_wd.g_str_Menu_Cur == "5.6.6.1" ){
						g_igui_wd.g_str_Menu_Cur = "5.6.6";
					}else if ( g_igui_wd.g_str_Menu_Cur == "5.6.7.1" ){
						g_igui_wd.g_str_Menu_Cur = "5.6.7";
					}else if ( g_igui_wd.g_str_Menu_Cur == "3.3.1" ){
						g_igui_wd.g_str_Menu_Cur = "3.3";
					}else if ( g_igui_wd.g_str_Menu_Cur == "3.4.1" ){
						g_igui_wd.g_str_Menu_Cur = "3.4";
					}else if ( g_igui_wd.g_str_Menu_Cur == "3.5.1" ){
						g_igui_wd.g_str_Menu_Cur = "3.5";
					}
					
					cdo_adv_work.Act_Show_Banner();
					print( "closing " );

					// Only rank input type 0 sets g_n_WordGUIStatus to 1.
					if( g_igui_wd.g_wd_Rank.g_n_Rank_Input_Type == 0 )
					{
						XML_DB.g_n_WordGUIStatus = 1;
					}

				 
				}
			});
		}else{
			// Without the marker, image188 is shown instead.
			g_igui_wd.image188.setEnabled( true );
		}
	}


	/// <summary>
	/// Starts a friend session with another account. Each social ID is sent only when that
	/// service's g_n_login is 50, otherwise "na" is sent. sInfoA joins the picker flag, ID, the two
	/// social IDs and g_nMod with underscores, for example "1_A7_na_na_0". The hash covers only the
	/// player's own account ID, followed by entry 8.
	/// </summary>
	public IEnumerator Post_Friends_Start( string OT_nGID, string sNameB, string sInfoB, string sRegionB ){
		
		print( "post offline start" );
		
		string hash = XML_DB.Sha256Sum( XML_DB.g_sRec_GID + (string)XML_DB.g_lis_BaseValue_S[8].sValue ).ToLower();
		
		string sT0 = "na";
		if (cdo_fb_work.g_n_login == 50){
			sT0 = cdo_fb_work.g_str_User_ID;
		}
		
		string sT1 = "na";
		if (cdo_tt_work.g_n_login == 50){
			sT1 = cdo_tt_work.g_str_User_ID;
		}
		string sInfoA 		= XML_DB.g_n_ImagePicker_SelectDone + "_" + XML_DB.g_sRec_GID + "_" + sT0+ "_" + sT1 + "_" + XML_DB.g_nMod;
		
		
		WWWForm form = new WWWForm();
		form.AddField( (string)XML_DB.g_lis_BaseValue_S[163].sValue, XML_DB.g_sRec_GID );
		form.AddField( (string)XML_DB.g_lis_BaseValue_S[164].sValue, OT_nGID );
		form.AddField( (string)XML_DB.g_lis_BaseValue_S[161].sValue, XML_DB.g_str_Dispname );
		form.AddField( (string)XML_DB.g_lis_BaseValue_S[162].sValue, sNameB );
		form.AddField( (string)XML_DB.g_lis_BaseValue_S[155].sValue, sInfoA ); 
		form.AddField( (string)XML_DB.g_lis_BaseValue_S[156].sValue, sInfoB );
		form.AddField( (string)XML_DB.g_lis_BaseValue_S[169].sValue, XML_DB.g_str_region );
		form.AddField( (string)XML_DB.g_lis_BaseValue_S[170].sValue, sRegionB );
		form.AddField( (string)XML_DB.g_lis_BaseValue_S[153].sValue, hash );
		
		
		WWW www = new WWW( (string)XML_DB.g_lis_BaseValue_S[109].sValue, form );
		yield return www;	
		
		g_igui_wd.label100.label.text = www.text;
		
		print( www.text );
		
		// The friend list is flagged for reload after any reply, including an error.
		XML_DB.g_b_ReqGetFriends = true;
	}

	/// <summary>
	/// Ends a friend session, sending the session, status and the other account's ID. It is hashed
	/// the same way as Post_Friends_Start.
	/// </summary>
	public IEnumerator Post_Friends_End( string sSession, int nStatus, string sOT_GID ){
		
		print( "post offline start" );
		
		string hash = XML_DB.Sha256Sum( XML_DB.g_sRec_GID + (string)XML_DB.g_lis_BaseValue_S[8].sValue ).ToLower();
		
		WWWForm form = new WWWForm();
		form.AddField( (string)XML_DB.g_lis_BaseValue_S[163].sValue, XML_DB.g_sRec_GID );
		form.AddField( (string)XML_DB.g_lis_BaseValue_S[176].sValue, sSession );
		form.AddField( (string)XML_DB.g_lis_BaseValue_S[168].sValue, XML_DB.g_str_region );
		form.AddField( (string)XML_DB.g_lis_BaseValue_S[177].sValue, nStatus );
		form.AddField( (string)XML_DB.g_lis_BaseValue_S[164].sValue, sOT_GID );
		form.AddField( (string)XML_DB.g_lis_BaseValue_S[153].sValue, hash );
		
		WWW www = new WWW( (string)XML_DB.g_lis_BaseValue_S[108].sValue, form );
		yield return www;	
		
		g_igui_wd.label100.label.text = www.text;
		
		print( www.text );
		XML_DB.g_b_ReqGetFriends = true;
	}

	/// <summary>
	/// Updates the account. Only the password is base64-encoded, and the hash is the account ID,
	/// then the encoded password, then entry 8.
	/// </summary>
	public IEnumerator Post_Reg_Update(){
		
		string s64T0 = XML_DB.Convert_String2base64(XML_DB.g_str_Password);
		
		string hash = XML_DB.Sha256Sum( XML_DB.g_sRec_GID + s64T0 + (string)XML_DB.g_lis_BaseValue_S[8].sValue  ).ToLower();
		
		WWWForm form = new WWWForm();
		form.AddField( (string)XML_DB.g_lis_BaseValue_S[149].sValue, XML_DB.g_str_Dispname );
		form.AddField( (string)XML_DB.g_lis_BaseValue_S[152].sValue, XML_DB.g_sRec_GID );
		form.AddField( (string)XML_DB.g_lis_BaseValue_S[166].sValue, s64T0 );
		form.AddField( (string)XML_DB.g_lis_BaseValue_S[150].sValue, XML_DB.g_str_Email );
		form.AddField( (string)XML_DB.g_lis_BaseValue_S[154].sValue, XML_DB.g_n_ImagePicker_SelectDone );
		form.AddField( (string)XML_DB.g_lis_BaseValue_S[159].sValue, XML_DB.g_nMod );
		form.AddField( (string)XML_DB.g_lis_BaseValue_S[153].sValue, hash );
		
		print( XML_DB.g_sRec_GID );
		
		WWW www = new WWW( (string)XML_DB.g_lis_BaseValue_S[117].sValue, form );
		yield return www;
		
		g_igui_wd.label100.label.text = www.text;
		
		print( www.text );
		
		if ( www.text.Contains( (string)XML_DB.g_lis_BaseValue_S[271].sValue ) ){
			
			XMLInStream inStream = new XMLInStream( www.text );
			
			inStream.List( (string)XML_DB.g_lis_BaseValue_S[259].sValue, (XMLInStream entryStream) => {
				string s0;
				entryStream.Content( "Pxy0", out s0 );
				
				if ( s0 == "Done" ){
					
					// Pictures are uploaded only while g_bMod_Up is set, named "<ID>P<mod>.png"
					// and "<ID>P<mod>s.png". The flag is cleared on success, so the next update
					// does not send the same picture again.
					if ( XML_DB.g_n_ImagePicker_SelectDone == 1 ){
						if ( XML_DB.g_bMod_Up ){
							UploadProfilePic( (XML_DB.g_sRec_GID + "P" + XML_DB.g_nMod  + ".png") );
							g_igui_wd.image51.image = ImagePickerCore.texture;
							g_igui_wd.image51.setEnabled( true );
							
							Texture2D TexSmall = (Texture2D)Instantiate( ImagePickerCore.texture );
							Texture2DExtensions.Texture2DExtensions.Scale( TexSmall, 128, 128);
							UploadProfilePicSmall( TexSmall, (XML_DB.g_sRec_GID + "P" + XML_DB.g_nMod  + "s.png") );	
						}
						
						
						
					}else{
						g_igui_wd.image51.image = Resources.Load( "default/user_icon" ) as Texture;
						g_igui_wd.image51.setEnabled( true );
					} 
					print( "closing " );
					g_igui_wd.container40.passive = false;
					
					g_igui_wd.container40.setEnabled( false );
					g_igui_wd.image16.image = Resources.Load( "flags/" + XML_DB.g_str_region ) as Texture;
					g_igui_wd.image16.setEnabled( true );
					g_igui_wd.image16.setEnabled( true );
					
					g_igui_wd.container7.setEnabled( true );
					
					XML_DB.g_nLogin_and_getdata_done = 1;
					XML_DB.g_bMod_Up = false;
				}
			});
		}
	}

	/// <summary>
	/// Creates an anonymous account for this device, posting its base64-encoded ID hashed with
	/// entry 8.
	/// </summary>
	public IEnumerator Post_Anonymous(){		
		string s64T4 = XML_DB.Convert_String2base64(XML_DB.Get_UDID());
		
		string hash = XML_DB.Sha256Sum( s64T4 +  (string)XML_DB.g_lis_BaseValue_S[8].sValue ).ToLower();
		
		WWWForm form = new WWWForm();
		form.AddField( (string)XML_DB.g_lis_BaseValue_S[66].sValue, s64T4 );
		form.AddField( (string)XML_DB.g_lis_BaseValue_S[167].sValue, XML_DB.g_str_PlatformType );
		form.AddField( (string)XML_DB.g_lis_BaseValue_S[69].sValue, XML_DB.g_str_PlatformVer );
		form.AddField( (string)XML_DB.g_lis_BaseValue_S[153].sValue, hash );
		
		WWW www = new WWW( "https://www.gameserver.example/app_db/game/createanonymous.php", form );
		yield return www;	
		if ( !string.IsNullOrEmpty( www.error ) ){
			g_igui_wd.container39.passive = false;
			g_igui_wd.label287.label.text = www.error;
			g_igui_wd.label287.setEnabled( true );
			yield break;
		}
		
		print( www.text );
		
		if ( www.text.Contains( "CREATEANON" ) ){
			XMLInStream inStream = new XMLInStream( www.text );
			
			inStream.List( (string)XML_DB.g_lis_BaseValue_S[259].sValue, (XMLInStream entryStream) => {
				string s0, s1, s2;
				entryStream.Content( "Pxy0", out s0 ).Content( "Pxy1", out s1 ).Content( "Pxy2", out s2 );
				
				if ( s0 == "Done0" ||  s0 == "Done1"){
					g_igui_wd.textfield3.value = s1; 	//初回表示 　ID
					g_igui_wd.passwordField1.value = s2;
					
					XML_DB.g_str_Anon_Login = s1;
					XML_DB.g_str_Anon_Pass = s2;
					
					// The returned ID and password must be stored before Post_Login starts,
					// because Post_Login reads g_str_Logonname and g_str_Password when it builds
					// its form. g_b_ReqUploadData is also set before the login begins.
					XML_DB.g_str_Logonname = s1;
					XML_DB.g_str_Password = s2;
					
					XML_DB.g_b_ReqUploadData = true;
					
					StartCoroutine( Post_Login() );

				}
			});
		}
	}
}
