/*
 * Loads a text table from an XML resource under "xml/" into an in-memory list and answers lookups
 * on it. Load must run first: it clears the list and adds one clsLang per BTN entry, turning each
 * "~" in that entry's text into a newline. The lookups scan the list in order and return the first
 * record whose VAR (or Name) and SEQ both match. When nothing matches, they fall back to "none" or
 * 0.5.
 */
using UnityEngine;

using System.Collections.Generic;

public class xmltext : MonoBehaviour {

    public class clsLang
    {
		public string Name;	
		public int SEQ;
		public string VAR;
		public float fDFS;
		public string sTEXT;
	}

	public List< clsLang > g_lis_Lang;
    bool	g_bInit = false;
	
    public xmltext()
    {
        g_lis_Lang = new List<clsLang>();
    }
	
	public void Load( string sTable )
	{
		// Clearing first means a second Load replaces the table rather than appending to it.
		g_lis_Lang.Clear();
		
		TextAsset textAsset = (TextAsset)Resources.Load("xml/" + sTable, typeof(TextAsset));
		string contentsOfXmlFile = textAsset.ToString();
		
		XMLInStream xr = new XMLInStream(  contentsOfXmlFile  );

            xr.List("BTN", delegate(XMLInStream entryStream)
            {
                string sName; int nSEQ; string sVAR; float fDFS; string sTXT;

                entryStream.Attribute("Name", out sName).Attribute("Var", out sVAR).Attribute("SEQ", out nSEQ).Attribute("DFS", out fDFS).Attribute("TEXT", out sTXT);

                clsLang rLang = new clsLang();
                rLang.Name = sName;
                rLang.SEQ = nSEQ;
                rLang.VAR = sVAR;
                rLang.fDFS = fDFS;
                rLang.sTEXT = XML_TO_STRING_ADD_LineBreak(sTXT);
                g_lis_Lang.Add(rLang);
            });
	}

   /// <summary>
   /// Replaces every "~" with "\n"; e.g. "A~B~C" splits into three parts and returns "A\nB\nC",
   /// while text with no "~" comes back unchanged.
   /// </summary>
   string XML_TO_STRING_ADD_LineBreak(string strSource)
    {
        string StrRet;
        string[] split = System.Text.RegularExpressions.Regex.Split(strSource, "~");

        StrRet = split[0];
        for (int ii = 1; ii < split.Length; ii++)
        {
            StrRet = StrRet + "\n" + split[ii];
        }

        return StrRet;
    }


	/// <summary>
	/// Matches on VAR and SEQ together, so a caller can tell a missing entry apart from one whose
	/// text really is "none".
	/// </summary>
	public bool CHK_VAR_Exist( string strVar, int nSeq )
	{
		for(int ii = 0; ii < g_lis_Lang.Count; ii++ ) 
        {
			if( ( g_lis_Lang[ii].VAR == strVar ) && ( g_lis_Lang[ii].SEQ == nSeq ) ) 
			{
				return true;
			}
		}
		
		return false;
	}
	
	public string Get_VAR_Text( string strVar, int nSeq )
	{
		string stRet = "none";
		
		for(int ii = 0; ii < g_lis_Lang.Count; ii++ ) 
        {
			if( ( g_lis_Lang[ii].VAR == strVar ) && ( g_lis_Lang[ii].SEQ == nSeq ) ) 
			{
				return g_lis_Lang[ii].sTEXT;
			}
		}
		
		return stRet;
	}
	
	/// <summary>
	/// Returns the first matching record's DFS value, or 0.5 when no record matches; fScaleX ends
	/// as 1.0, so the stored value comes back as is.
	/// </summary>
	public float Get_VAR_DFS( string strVar, int nSeq )
	{
		float fSize = 0.5f;
		
		float fScaleX = ((float)Screen.width / (float)Screen.height);		
		fScaleX = 1.0f;		
		
		for(int ii = 0; ii < g_lis_Lang.Count; ii++ ) 
        {
			if( ( g_lis_Lang[ii].VAR == strVar ) && ( g_lis_Lang[ii].SEQ == nSeq ) ) 
			{
				return g_lis_Lang[ii].fDFS*fScaleX;  //defalut Font Size
			}
		}
		
		return fSize;		
	}

    /// <summary>
    /// Matches on Name instead of VAR; because nSeq defaults to 0, a one-argument call finds the
    /// SEQ 0 entry.
    /// </summary>
    public string XML_Get_ITEM_Text(string strName, int nSeq = 0)
    {
        string stRet = "none";

        for (int ii = 0; ii < g_lis_Lang.Count; ii++)
        {
            if ((g_lis_Lang[ii].Name == strName) && (g_lis_Lang[ii].SEQ == nSeq))
            {
                return g_lis_Lang[ii].sTEXT;
            }
        }

        return stRet;
    }
}
