// Stand-in (plain) for the Facebook sign-in SDK (SPFacebook): no network. Login is cancelled unless the
// setting FB_USER names the account; posts, shares and app requests succeed only while logged in.
// Profile pictures (graph.facebook.com/<id>/picture) are answered here, before WWW routes a request, with
// a blank placeholder PNG.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

public class FacebookUserInfo
{
	public string id = string.Empty;
	public string name = string.Empty;
	public string email = string.Empty;
}

public class SPFacebook : SA_Singleton<SPFacebook>
{
	public FacebookUserInfo userInfo = new FacebookUserInfo();
	public List<FacebookUserInfo> friendsList = new List<FacebookUserInfo>();
	public bool IsLoggedIn { get; private set; }

	// onAuthComplete(success, error text)
	public void Login(Action<bool, string> onAuthComplete)
	{
		string sUser = Environment.GetEnvironmentVariable("FB_USER");
		IsLoggedIn = !string.IsNullOrEmpty(sUser);
		if (onAuthComplete != null) onAuthComplete(IsLoggedIn, IsLoggedIn ? string.Empty : "Facebook login cancelled");
	}

	public void Logout()
	{
		IsLoggedIn = false;
		userInfo = new FacebookUserInfo();
		friendsList.Clear();
	}

	public void LoadUserData(Action<bool> onUserDataLoaded)
	{
		if (IsLoggedIn)
		{
			string sUser = Environment.GetEnvironmentVariable("FB_USER") ?? string.Empty;
			userInfo = new FacebookUserInfo { id = DigitsOf("fb:" + sUser), name = sUser, email = sUser + "@example.com" };
		}
		if (onUserDataLoaded != null) onUserDataLoaded(IsLoggedIn);
	}

	// The friends who also use the app: none here.
	public void LoadFrientdsInfo(int limit)
	{
		friendsList.Clear();
	}

	public void PostImage(string caption, UnityEngine.Texture2D image, Action<bool> onPostResult)
	{
		if (onPostResult != null) onPostResult(IsLoggedIn && image != null);
	}

	public void FeedShare(string link, string linkName, string linkDescription, Action<bool> onPostResult)
	{
		if (onPostResult != null) onPostResult(IsLoggedIn);
	}

	public void AppRequest(string message, Action<bool> onAppRequestResult)
	{
		if (onAppRequestResult != null) onAppRequestResult(IsLoggedIn);
	}

	// The picture WWW answers for URL, or null when URL is not a Facebook profile picture.
	internal static byte[] StandInPicture(string url)
	{
		return Uri.TryCreate(url, UriKind.Absolute, out Uri u) && u.Host == "graph.facebook.com" && u.AbsolutePath.EndsWith("/picture")
			? new UnityEngine.Texture2D(4, 4).EncodeToPNG() : null;
	}

	// A stable 15-digit id made from the account name.
	internal static string DigitsOf(string s)
	{
		byte[] h = SHA256.HashData(Encoding.UTF8.GetBytes(s));
		return (100000000000000UL + BitConverter.ToUInt64(h, 0) % 900000000000000UL).ToString();
	}
}
