using UnityEngine;
using System;
using System.Collections.Generic;

// Facebook wrapper over SPFacebook: login, user data, friends, image post, feed share and app request.
// The results are static flags that the menus poll.
public class cdo_fb_work : MonoBehaviour
{
	// -1 logged out, 1 SDK login done, 2..29 wd_fb counts, 30 wd_fb checks the id, 50 logged in and posted.
	public static int g_n_login 				= -1;
	public static int g_n_loginFail 			= 0;	// 1 the SDK login failed
	public static string g_str_User_ID 			= string.Empty;
	public static string g_str_User_Name 		= string.Empty;
	public static string g_str_email 			= string.Empty;
	public static string g_str_Error 			= string.Empty;
	public static int g_n_imagepost 			= 0;	// 1 image posted; callers set 2 or 0
	public static int g_n_imagepostfail 		= 0;	// 1 image post failed; callers set 10 and retry
	public static int g_n_storypost 			= 0;	// 1 feed share or app request done; callers set 2
	public static bool IsFrindsInfoLoaded 		= false;	// false: Get_FBList_SQL reloads the friends
	public static List<string> g_lis_friends 	= new List<string>();

	internal const string g_str_ShareText = "Come and race me in this car battle!";

	// The game's own page (the link of image177), the same for every platform.
	internal static string Get_Store_Link(int nPlatform)
	{
		return XML_DB.g_lis_BaseValue_S[82].sValue;
	}

	public static void Act_Login()
	{
		g_str_Error = string.Empty;
		g_n_loginFail = 0;
		SA_Singleton<SPFacebook>.instance.Login((bOK, sError) => {
			if (bOK)
			{
				g_n_login = 1;
				IsFrindsInfoLoaded = false;
			}
			else
			{
				g_n_login = -1;
				g_n_loginFail = 1;
				g_str_Error = sError;
			}
		});
	}

	public static void Act_Logout()
	{
		SA_Singleton<SPFacebook>.instance.Logout();
	}

	// Fills SPFacebook.userInfo (id, name, email).
	public static void Act_LoadUserData()
	{
		if (SA_Singleton<SPFacebook>.instance.IsLoggedIn)
			SA_Singleton<SPFacebook>.instance.LoadUserData(null);
	}

	// True when the SDK session has a user id. Without a session it signs in again first.
	public static bool Act_Check_Valid_ID()
	{
		SPFacebook fb = SA_Singleton<SPFacebook>.instance;
		if (!fb.IsLoggedIn) Run_LoggedIn(Act_LoadUserData);
		return fb.IsLoggedIn && fb.userInfo.id.Length > 3;
	}

	public static string Act_Get_ID()
	{
		return SA_Singleton<SPFacebook>.instance.userInfo.id;
	}

	public static void Act_Post_Image(Texture2D tex)
	{
		Run_LoggedIn(() => SA_Singleton<SPFacebook>.instance.PostImage(g_str_ShareText, tex, bOK => {
			if (bOK)
			{
				g_n_imagepost = 1;
				g_n_imagepostfail = 0;
			}
			else g_n_imagepostfail = 1;
		}));
	}

	// Feed share with the store link of the platform.
	public static void ShareMessage(int nPlatform)
	{
		Run_LoggedIn(() => SA_Singleton<SPFacebook>.instance.FeedShare(Get_Store_Link(nPlatform), g_str_ShareText, g_str_ShareText,
			bOK => { if (bOK) g_n_storypost = 1; }));
	}

	// The silent post made when the server raises the silent-post level. Success sets g_n_imagepost = 1,
	// which the World menu drops without a reward while XML_DB.g_n_DisableSSRecord is 1.
	public static void PostMessage(int nPlatform)
	{
		Run_LoggedIn(() => SA_Singleton<SPFacebook>.instance.FeedShare(Get_Store_Link(nPlatform), g_str_ShareText, g_str_ShareText,
			bOK => { if (bOK) g_n_imagepost = 1; }));
	}

	public static void Act_Send_App_Request()
	{
		Run_LoggedIn(() => SA_Singleton<SPFacebook>.instance.AppRequest(g_str_ShareText,
			bOK => { if (bOK) g_n_storypost = 1; }));
	}

	// An SQL clause over the friends' FB ids, never empty ("nGID='123'" matches nobody, like XML_DB's own).
	public static string Get_FBList_SQL()
	{
		if (!IsFrindsInfoLoaded && g_n_login == 50)
		{
			g_lis_friends.Clear();
			foreach (FacebookUserInfo f in SA_Singleton<SPFacebook>.instance.friendsList) g_lis_friends.Add(f.id);
			IsFrindsInfoLoaded = true;
		}
		return Friends_SQL(g_lis_friends, "sFBID");
	}

	internal static string Friends_SQL(List<string> lisIDs, string sColumn)
	{
		string sTT = string.Empty;
		foreach (string sID in lisIDs)
		{
			if (sTT.Length > 0) sTT += " or ";
			sTT += sColumn + "='" + sID.Replace("'", "''") + "'";
		}
		if (sTT.Length == 0) return "nGID='123'";
		return sTT;
	}

	public static void Reset()
	{
		Act_Logout();
		g_n_login = -1;
		g_n_loginFail = 0;
		g_str_User_ID = string.Empty;
		g_str_User_Name = string.Empty;
		g_str_email = string.Empty;
		g_str_Error = string.Empty;
		g_n_imagepost = 0;
		g_n_imagepostfail = 0;
		g_n_storypost = 0;
		g_lis_friends.Clear();
		IsFrindsInfoLoaded = false;
	}

	// Runs act once the SDK has a session, signing in again when it has none.
	private static void Run_LoggedIn(Action act)
	{
		SPFacebook fb = SA_Singleton<SPFacebook>.instance;
		if (fb.IsLoggedIn)
		{
			act();
			return;
		}
		fb.Login((bOK, sError) => {
			if (bOK)
			{
				g_n_loginFail = 0;
				act();
			}
			else
			{
				g_n_loginFail = 1;
				g_str_Error = sError;
			}
		});
	}
}
