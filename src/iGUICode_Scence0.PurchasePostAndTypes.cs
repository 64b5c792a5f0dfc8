using System;

public partial class iGUICode_Scence0 : UnityEngine.MonoBehaviour
{
    public System.Collections.IEnumerator Post_AddCoinsPackage(string sItem)
    {
        string s64T0 = XML_DB.Convert_String2base64(XML_DB.g_str_Dispname);
        // The signature is the lowercase SHA-256 of the GID, the Base64 name and base value 8, in that
        // order, so the fields posted below must carry these same strings.
        string hash = XML_DB.Sha256Sum(XML_DB.g_sRec_GID + s64T0 + (string)XML_DB.g_lis_BaseValue_S[8].sValue).ToLower();

        UnityEngine.WWWForm form = new UnityEngine.WWWForm();
        form.AddField((string)XML_DB.g_lis_BaseValue_S[149].sValue, s64T0);
        form.AddField((string)XML_DB.g_lis_BaseValue_S[152].sValue, XML_DB.g_sRec_GID);
        form.AddField((string)XML_DB.g_lis_BaseValue_S[167].sValue, XML_DB.g_str_PlatformType);
        form.AddField("item", sItem);
        form.AddField((string)XML_DB.g_lis_BaseValue_S[153].sValue, hash);

        UnityEngine.WWW www = new UnityEngine.WWW((string)XML_DB.g_lis_BaseValue_S[186].sValue, form);
        // Waiting here lets the request finish before the reply text is read.
        yield return www;
        UnityEngine.MonoBehaviour.print(www.text);
        // The reply is parsed as XML only when it contains the marker text from base value 283.
        if (www.text.Contains((string)XML_DB.g_lis_BaseValue_S[283].sValue))
        {
            XMLInStream inStream = new XMLInStream(www.text);
            inStream.List((string)XML_DB.g_lis_BaseValue_S[259].sValue, (entryStream) =>
            {
                string sPxy0;
                entryStream.Content("Pxy0", out sPxy0);
            });
        }
        yield break;
    }

    /// <summary>
    /// 語言類別
    /// </summary>
    public class clsLang
    {
        public string Name;
        public int SEQ;
        public string VAR;
        public float fDFS;  // display font size
        public string sTEXT;    // text(if it a array => 0#1#5)
    }

    public class clsGGSGUIItems
    {
        public iGUI.iGUIImage img_Pic;  //各項目
    }

    public class clsResultGUIItems
    {
        public iGUI.iGUIImage img_Pic;  //結果頁面item
        public iGUI.iGUILabel lblName;  //結果頁面name
        public iGUI.iGUILabel lblScore;  //結果頁面score
        public string strParticiptant; // 參賽者編號
        public float fRacLength;   // 距離
    }
}
