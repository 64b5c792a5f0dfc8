using UnityEngine;
using System;
using System.Collections.Generic;

// Twitter wrapper over SPTwitter: login, user data, friends and tweets. The results are static flags
// that the menus poll.
public class cdo_tt_work : MonoBehaviour
{
	// Same protocol as cdo_fb_work.g_n_login; wd_tt counts 2..30 and sets 50.
	public static int g_n_login 				= -1;
	public static int g_n_UserInfoArrived 		= 0;	// 1 SPTwitter.userInfo is filled
	public static string g_str_User_ID 			= string.Empty;
	public static string g_str_User_Name 		= string.Empty;
	public static string g_str_User_Profile 	= string.Empty;
	public static string g_str_location 		= string.Empty;
	public static string g_str_email 			= string.Empty;	// Twitter gives no email
	public static string g_str_Error 			= string.Empty;
	public static List<string> g_lis_friends 	= new List<string>();
	public static bool g_b_AllowRun 			= false;	// set by the login button before Act_Login
	public static int g_n_storypost 			= 0;	// 1 tweet posted; callers set 2

	public static void Act_Login()
	{
		if (!g_b_AllowRun) return;
		SPTwitter.instance.Login((bOK, sError) => {
			if (bOK) g_n_login = 1;
			else
			{
				g_n_login = -1;
				g_str_Error = sError;
			}
		});
	}

	public static void Act_Logout()
	{
		SPTwitter.instance.Logout();
	}

	// Fills SPTwitter.userInfo and the friends' ids, then g_n_UserInfoArrived = 1.
	public static void Act_LoadUserData()
	{
		if (!SPTwitter.instance.IsAuthed) return;
		SPTwitter.instance.LoadUserData(bOK => {
			if (!bOK) return;
			g_lis_friends.Clear();
			g_lis_friends.AddRange(SPTwitter.instance.friendsIds);
			g_n_UserInfoArrived = 1;
		});
	}

	// Tweet with the store link of the platform.
	public static void SharePureMessage_PlatformType(int nPlatform)
	{
		string sStatus = cdo_fb_work.g_str_ShareText + " " + cdo_fb_work.Get_Store_Link(nPlatform);
		if (SPTwitter.instance.IsAuthed)
		{
			Tweet(sStatus);
			return;
		}
		SPTwitter.instance.Login((bOK, sError) => {
			if (bOK) Tweet(sStatus);
			else g_str_Error = sError;
		});
	}

	private static void Tweet(string sStatus)
	{
		SPTwitter.instance.Post(sStatus, bOK => { if (bOK) g_n_storypost = 1; });
	}

	// Same contract as cdo_fb_work.Get_FBList_SQL, over the Twitter friends.
	public static string Get_FBList_SQL()
	{
		return cdo_fb_work.Friends_SQL(g_lis_friends, "sTTID");
	}

	public static void Reset()
	{
		Act_Logout();
		g_n_login = -1;
		g_n_UserInfoArrived = 0;
		g_str_User_ID = string.Empty;
		g_str_User_Name = string.Empty;
		g_str_User_Profile = string.Empty;
		g_str_location = string.Empty;
		g_str_Error = string.Empty;
		g_lis_friends.Clear();
		g_b_AllowRun = false;
		g_n_storypost = 0;
	}
}
