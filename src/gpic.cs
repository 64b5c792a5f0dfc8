/*
 * Keeps a list of promotional picture entries, each holding three slot numbers, store links and a
 * cached image, and persists the list with ES2. Update waits for XML_DB to load. Once only, it
 * restores saved entries and starts IE_GetPic, which posts the stored version to a server. After
 * that it saves whenever g_b_req_Save is raised. A reply containing NEWGP_ brings a new version
 * and ADV entries, which update or add entries by ID; images then load from the persistent data
 * folder or are downloaded. nStatus tracks each image: 1 and 11 mean a load is pending, 3 and 13
 * mean a load has started, and 8 (downloaded) and 18 (read from disk) mean the image is ready.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using dtecdb;
using ixnoVik_DB;
using iGUI;
using System.IO;

public class gpic : MonoBehaviour {
	
	
	/// <summary>
	/// Coroutines on entries raise these flags to ask Update to save. g_b_req_UI_Update is raised
	/// whenever an image becomes ready or the list changes, and nothing in this class clears it.
	/// </summary>
	public static bool g_b_req_Save = false;
	public static bool g_b_req_UI_Update = false;
	public static bool g_b_req_server_check = false;
	
	public static List<clsGPData> g_lis_GPData;
	
	/// <summary>
	/// This version is posted to the server, replaced by the number after NEWGP_ in a reply, and
	/// saved under the GPICVER key.
	/// </summary>
	private int g_n_VerID = 1;
	
	private string g_str_SaveFile = string.Empty;
	private string g_str_link = string.Empty;
	
	/// <summary>
	/// One entry per promotion: a visibility flag, an ID, three slot numbers matched against a
	/// requested type, a load status, a picture name and link, three store links, and the loaded
	/// image.
	/// </summary>
	public class clsGPData
	{
		public int nVisible;
		public int nID;
		public int nADVPos0;
		public int nADVPos1;
		public int nADVPos2;
		
		public int nStatus;
		
		public string strPicName;
		public string strPicLNK;
		public string strLNK_GP;
		public string strLNK_IOS;
		public string strLNK_AMZ;
		
		public Texture2D Tex2D_Pic;
		
		private bool IsPicPathInDataFolder()
		{
			try {
				// Resolves the image path and accepts it only if it stays under
				// persistentDataPath. The trailing separator stops a sibling folder that shares
				// the prefix from matching. A picture name containing .. or a rooted path is
				// refused, and any path exception also refuses.
				string strBase = Path.GetFullPath(Application.persistentDataPath).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
				string strPath = Path.GetFullPath(Application.persistentDataPath + "/" + strPicName + ".png");
				return strPath.StartsWith(strBase, System.StringComparison.Ordinal);
			} catch (System.Exception) {
				return false;
			}
		}
		
		public IEnumerator IE_DownloadTexture()
		{
			if (!IsPicPathInDataFolder()) {
				yield break;
			}
		    WWW www = new WWW(strPicLNK);
		    yield return www;
		    if (!string.IsNullOrEmpty(www.error)) {    // www.error may contain some info on why it failed
		        yield break;
		    } else {
		    	// The 2x2 size is only a starting size; LoadImageIntoTexture resizes the texture
		    	// to the downloaded image.
		    	Texture2D TexTmp = new Texture2D(2, 2, TextureFormat.ARGB32, false);
		        www.LoadImageIntoTexture(TexTmp);
		        Debug.Log("save texture 0");
		        
		        if(TexTmp.texelSize.x > 0) {
			        Debug.Log("save texture 1");
			        Tex2D_Pic = TexTmp;
			        
			        // Writes the PNG to the same path that IE_LoadLocalTexture reads. It then
			        // marks status 8 and requests a save so the status survives restarts.
			        System.IO.File.WriteAllBytes(Application.persistentDataPath + "/" + strPicName + ".png" , Tex2D_Pic.EncodeToPNG());
			        nStatus = 8;
			        					gpic.g_b_req_UI_Update = true;
			        gpic.g_b_req_Save = true;
				}
		    }
		}
		
		public IEnumerator IE_LoadLocalTexture()
		{
			if (!IsPicPathInDataFolder()) {
				yield break;
			}
		    // Reads the image cached by IE_DownloadTexture through a file URL to the absolute
		    // persistent path.
		    WWW www = new WWW("file:///" + Application.persistentDataPath + "/" + strPicName + ".png");
			Debug.Log("file:///" + Application.persistentDataPath + "/" + strPicName + ".png");
		    yield return www;
		    if (!string.IsNullOrEmpty(www.error)) {    // www.error may contain some info on why it failed
		        yield break;
		    } else {
		    	Texture2D TexTmp = new Texture2D(2, 2, TextureFormat.ARGB32, false);
		        www.LoadImageIntoTexture(TexTmp);
		        Tex2D_Pic = TexTmp;
		        // Status 18 marks an image read from disk, and Data_Int_set_To treats it the same
		        // as 8 on the next start.
		        nStatus = 18;
		        Debug.Log("Load local image");
		        					gpic.g_b_req_UI_Update = true;
			        gpic.g_b_req_Save = true;
		    }
		}
	}
	
	void Start () {
				
	}
	public static bool g_b_InitDone = false;
	// Update is called once per frame
	
	void Update () {
		
		if(XML_DB.g_bLoad_Done == false) {
			return;
		}
		
		
		if(g_b_InitDone == false) {
			// String table entries 184 and 185 give the save key prefix and the server link.
			// IE_GetPic builds its request before its first yield, so it uses entry 185. The
			// reassignment from entry 106 happens afterward, so the print after the response shows
			// the entry 106 value.
			g_str_SaveFile = (string)XML_DB.g_lis_BaseValue_S[184].sValue;
			g_str_link = (string)XML_DB.g_lis_BaseValue_S[185].sValue;
			g_b_InitDone = true;
			// The list must exist before Load, because Data_Int_set_To adds to it.
			g_lis_GPData = new List<clsGPData>();
		
			Load();
			StartCoroutine(IE_GetPic());
			g_str_link = (string)XML_DB.g_lis_BaseValue_S[106].sValue;
		
		}
		
		if (g_b_req_Save == true) {
			// The flag is cleared before saving, so a request raised by a coroutine after this
			// point triggers another save on a later frame.
			g_b_req_Save = false;
			Save();
		}
	}
	
	void Save()
	{
		// Each entry becomes 12 fields, each followed by '@': its index, six ints and five
		// strings. For example, entry 0, visible, with ID 7 starts "0@1@7@". String fields must
		// not contain '@', or the fields after them shift on reload.
		string strRst = string.Empty;
		for(int n0 = 0;n0 < g_lis_GPData.Count;n0++){
			strRst = strRst + n0 + "@";
			strRst = strRst + g_lis_GPData[n0].nVisible + "@";
			strRst = strRst + g_lis_GPData[n0].nID + "@";
			strRst = strRst + g_lis_GPData[n0].nADVPos0 + "@";
			strRst = strRst + g_lis_GPData[n0].nADVPos1 + "@";
			strRst = strRst + g_lis_GPData[n0].nADVPos2 + "@";
			strRst = strRst + g_lis_GPData[n0].nStatus + "@";
			strRst = strRst + g_lis_GPData[n0].strPicName + "@";
			strRst = strRst + g_lis_GPData[n0].strPicLNK + "@";
			strRst = strRst + g_lis_GPData[n0].strLNK_GP + "@";
			strRst = strRst + g_lis_GPData[n0].strLNK_IOS + "@";
			strRst = strRst + g_lis_GPData[n0].strLNK_AMZ + "@";
		}
		// The list and the version are stored under two keys built from the prefix in string table
		// entry 184.
		ES2.Save(strRst, g_str_SaveFile + "GPIC");
		
		ES2.Save(g_n_VerID, g_str_SaveFile + "GPICVER");
	}
	
	void Load()
	{
		string strRst = string.Empty;
		if(ES2.Exists(g_str_SaveFile + "GPIC") == true) {
			strRst = ES2.Load<string>(g_str_SaveFile + "GPIC");
			Data_Int_set_To(strRst);
		}
		if(ES2.Exists(g_str_SaveFile + "GPICVER") == true) {
			g_n_VerID = ES2.Load<int>(g_str_SaveFile + "GPICVER");
		}
	}
	
	
			
	public void Data_Int_set_To(string strIn)
	{
		string strTmp = "none";
		string[] lines;
		string line;
		string aa;
		
		aa = strIn;
		// The trailing '@' leaves an empty last element. For example, one entry splits into 13
		// parts, and the loop bound reads parts 0 to 11 and stops.
		lines = aa.Split(new char[] {'@'});
		// Reads every complete 12-field entry in turn; an entry cut short before 12 fields is
		// skipped.
		for(int nBase = 0; nBase + 11 < lines.Length; nBase += 12){
			int n0;
			long lv;
			clsGPData GP = new clsGPData();
			
			
			aa = lines[nBase + 0];
			// int.Parse throws on a non-numeric field, which aborts the rest of the load.
			n0 = int.Parse(aa);
			aa = lines[nBase + 1];
			GP.nVisible = int.Parse(aa);
			
			aa = lines[nBase + 2];
			GP.nID = int.Parse(aa);
			aa = lines[nBase + 3];
			GP.nADVPos0 = int.Parse(aa);
			aa = lines[nBase + 4];
			GP.nADVPos1 = int.Parse(aa);
			aa = lines[nBase + 5];
			GP.nADVPos2 = int.Parse(aa);
			aa = lines[nBase + 6];
			GP.nStatus = int.Parse(aa);
			
			GP.strPicName = lines[nBase + 7];
			GP.strPicLNK = lines[nBase + 8];
			GP.strLNK_GP = lines[nBase + 9];
			GP.strLNK_IOS = lines[nBase + 10];
			GP.strLNK_AMZ = lines[nBase + 11];
			print(GP.strLNK_AMZ);
			g_lis_GPData.Add(GP);
		}
		
		// Only visible entries that were ready when saved reload their image. If the file is on
		// disk, the entry gets status 3 and a local load; if it is missing, status 13 and a fresh
		// download.
		for(int n0 = 0;n0 < g_lis_GPData.Count;n0++) {
			if(g_lis_GPData[n0].nVisible == 1){
				if(g_lis_GPData[n0].nStatus == 8 || g_lis_GPData[n0].nStatus == 18) {
					if(true == File.Exists(Application.persistentDataPath + "/" + g_lis_GPData[n0].strPicName + ".png")) {
						g_lis_GPData[n0].nStatus = 3;
						StartCoroutine(g_lis_GPData[n0].IE_LoadLocalTexture());
					} else {
						g_lis_GPData[n0].nStatus = 13;
						StartCoroutine(g_lis_GPData[n0].IE_DownloadTexture());
					}
				}
			}
		}
		
		print(" gpic count  " + g_lis_GPData.Count);
	}
	
	IEnumerator IE_GetPic()
	{
		WWWForm form = new WWWForm();
    	// Posts the current version under a field name taken from string table entry 68.
    	form.AddField((string)XML_DB.g_lis_BaseValue_S[68].sValue, g_n_VerID);
    	
		WWW www = new WWW(g_str_link, form);
		yield return www;
		print("link " + g_str_link);
		
		print(www.text);
		string strContent = www.text;
		
		bool bExist = false;
		
		// A reply of the form NEWGP_5@<xml> sets the version to 5, taken from the text after the
		// first underscore of the part before the first '@'. The XML is the part after that '@'.
		// Any reply without NEWGP_ leaves the list and version unchanged.
		if (strContent.Contains("NEWGP_")) {
			string[] strSplit = strContent.Split(new char[] { '@' });
			
			
			string[] strSplit1 = strSplit[0].Split(new char[] { '_' });
			g_n_VerID = int.Parse(strSplit1[1]);
			print("new gp version  " + g_n_VerID);
			XMLInStream inStream = new XMLInStream(strSplit[1]);
			inStream.List("ADV", entryStream => {
			    int ID;
			    int ADVPos0;
			    int ADVPos1;
			    int ADVPos2;
			    
			    string PIC_NAME;
			    string PIC_LNK;
			    string LNK_GP;
			    string LNK_IOS;
			    string LNK_AMZ;
			    int Visible;
			    
			    entryStream
			        .Content("ID", out ID)
			        .Content("Visible", out Visible)
			        .Content("ADVPos0", out ADVPos0)
			        .Content("ADVPos1", out ADVPos1)
			        .Content("ADVPos2", out ADVPos2)
			        .Content("PIC_NAME", out PIC_NAME)
			        .Content("PIC_LNK", out PIC_LNK)
			        .Content("LNK_GP", out LNK_GP)
			        .Content("LNK_IOS", out LNK_IOS)
			        .Content("LNK_AMZ", out LNK_AMZ);
			        
			        
				print("GPIC name " + PIC_NAME);
				print("GPIC PicLnk " + PIC_LNK);
				print("GPIC LNK_GP " + LNK_GP);
				
				bExist = false;
				// Every entry with a matching ID is updated. A missing image file resets its
				// status to 1 so it is downloaded again, while an existing file keeps the old
				// status, so a ready image stays ready.
				for(int n0 = 0;n0 < g_lis_GPData.Count;n0++) {
					if(g_lis_GPData[n0].nID == ID) {
						//기존 데이터에 있어서 갱신.
						bExist = true;
						g_lis_GPData[n0].nADVPos0 = ADVPos0;
						g_lis_GPData[n0].nADVPos1 = ADVPos1;
						g_lis_GPData[n0].nADVPos2 = ADVPos2;
						g_lis_GPData[n0].strPicName = PIC_NAME;
						g_lis_GPData[n0].nVisible = Visible;

						if(true == File.Exists(Application.persistentDataPath + "/" + PIC_NAME + ".png")) {
							print(" downloaded and check : file existing.");
						} else {
							print(" downloaded and check : file Not existing. 000");
							g_lis_GPData[n0].nStatus = 1;
						}
						g_lis_GPData[n0].strPicLNK = PIC_LNK;
						g_lis_GPData[n0].strLNK_GP = LNK_GP;
						g_lis_GPData[n0].strLNK_IOS = LNK_IOS;
						g_lis_GPData[n0].strLNK_AMZ = LNK_AMZ;
					}
				}
				if(bExist == false) {
					clsGPData GP = new clsGPData();
					GP.nID = ID;
					GP.nVisible = Visible;
					GP.nADVPos0 = ADVPos0;
					GP.nADVPos1 = ADVPos1;
					GP.nADVPos2 = ADVPos2;
					GP.strPicName = PIC_NAME;
					GP.strPicLNK = PIC_LNK;
					GP.strLNK_GP = LNK_GP;
					GP.strLNK_IOS = LNK_IOS;
					GP.strLNK_AMZ = LNK_AMZ;
					
					// A new entry starts at 11 when its image file is already cached, and at 1
					// otherwise.
					if(true == File.Exists(Application.persistentDataPath + "/" + PIC_NAME + ".png")) {
						print(" downloaded and check : file existing. 222");
						GP.nStatus = 11;
					} else {
						print(" downloaded and check : file Not existing. 001");
						GP.nStatus = 1;
					}
					g_lis_GPData.Add(GP);
				}
			});
			print("#### count " + g_lis_GPData.Count);
			g_b_req_Save = true;
			
			// Only visible entries start loading: status 1 becomes 3 and begins a download, and
			// status 11 becomes 13 and begins a local load. Each coroutine later moves the status
			// to 8 or 18.
			for(int n0 = 0;n0 < g_lis_GPData.Count;n0++){
				if(g_lis_GPData[n0].nStatus == 1 && g_lis_GPData[n0].nVisible == 1) {
					g_lis_GPData[n0].nStatus = 3;
					StartCoroutine(g_lis_GPData[n0].IE_DownloadTexture());
					print("downloading texture");
				}
				if(g_lis_GPData[n0].nStatus == 11 && g_lis_GPData[n0].nVisible == 1) {
					g_lis_GPData[n0].nStatus = 13;
					StartCoroutine(g_lis_GPData[n0].IE_LoadLocalTexture());
					print("downloading texture");
				}
			}
			g_b_req_Save = true;
			
			g_b_req_UI_Update = true;
		}
	}
	
	/// <summary>
	/// Returns nVisible of the first entry, in list order, that has nType in any of its three slots
	/// and a ready image (status 8 or 18). It returns 0 when no entry qualifies.
	/// </summary>
	public static int Get_b_Visible_ADV(int nType)
	{
		for(int n0 = 0;n0 < g_lis_GPData.Count;n0++) {
			if(g_lis_GPData[n0].nADVPos0 == nType){
				if(g_lis_GPData[n0].nStatus == 8 || g_lis_GPData[n0].nStatus == 18) {
					return g_lis_GPData[n0].nVisible;
				}
			}
			if(g_lis_GPData[n0].nADVPos1 == nType){
				if(g_lis_GPData[n0].nStatus == 8 || g_lis_GPData[n0].nStatus == 18) {
					return g_lis_GPData[n0].nVisible;
				}
			}
			if(g_lis_GPData[n0].nADVPos2 == nType){
				if(g_lis_GPData[n0].nStatus == 8 || g_lis_GPData[n0].nStatus == 18) {
					return g_lis_GPData[n0].nVisible;
				}
			}
		}
		return 0;
	}
	
	/// <summary>
	/// Returns the image of the first visible entry with nType in any slot, whether or not that
	/// image has loaded, so the result may be null. With no match it falls back to entry 0, which
	/// throws on an empty list.
	/// </summary>
	public static Texture2D Get_Tex2D_ADV(int nType)
	{
		for(int n0 = 0;n0 < g_lis_GPData.Count;n0++) {
			if(g_lis_GPData[n0].nADVPos0 == nType) {
				if(g_lis_GPData[n0].nVisible == 1){
					return g_lis_GPData[n0].Tex2D_Pic;
				}
			}
			if(g_lis_GPData[n0].nADVPos1 == nType) {
				if(g_lis_GPData[n0].nVisible == 1){
					return g_lis_GPData[n0].Tex2D_Pic;
				}
			}
			if(g_lis_GPData[n0].nADVPos2 == nType) {
				if(g_lis_GPData[n0].nVisible == 1){
					return g_lis_GPData[n0].Tex2D_Pic;
				}
			}
		}
		
		return g_lis_GPData[0].Tex2D_Pic;
	}
	
	/// <summary>
	/// Opens the link of every matching entry, not just the first. Platform 0 uses strLNK_GP, 2
	/// uses strLNK_IOS and 4 uses strLNK_AMZ; any other ID opens nothing.
	/// </summary>
	public static void OpenURL_ADV(int nType, int nPlatformID)
	{
		for(int n0 = 0;n0 < g_lis_GPData.Count;n0++) {
			if(g_lis_GPData[n0].nADVPos0 == nType || g_lis_GPData[n0].nADVPos1 == nType || g_lis_GPData[n0].nADVPos2 == nType) {
				switch(nPlatformID) {
				case 0: Application.OpenURL(g_lis_GPData[n0].strLNK_GP);break;
				case 2: Application.OpenURL(g_lis_GPData[n0].strLNK_IOS);break;
				case 4: Application.OpenURL(g_lis_GPData[n0].strLNK_AMZ);break;
				}
			}
		}
	}
	
}
