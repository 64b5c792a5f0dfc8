// Stand-in (plain) for the Twitter sign-in SDK (SPTwitter): no network. Login is cancelled unless the
// setting TT_USER names the account; posts succeed only while logged in; a profile picture is a blank placeholder.
using System;
using System.Collections.Generic;

public class TwitterUserInfo
{
	public string id = string.Empty;
	public string screen_name = string.Empty;
	public string profile_image_url = string.Empty;
	public string location = string.Empty;
}

public class SPTwitter : SA_Singleton<SPTwitter>
{
	public TwitterUserInfo userInfo = new TwitterUserInfo();
	public List<string> friendsIds = new List<string>();
	public bool IsAuthed { get; private set; }

	// onAuthComplete(success, error text)
	public void Login(Action<bool, string> onAuthComplete)
	{
		string sUser = Environment.GetEnvironmentVariable("TT_USER");
		IsAuthed = !string.IsNullOrEmpty(sUser);
		if (onAuthComplete != null) onAuthComplete(IsAuthed, IsAuthed ? string.Empty : "Twitter login cancelled");
	}

	public void Logout()
	{
		IsAuthed = false;
		userInfo = new TwitterUserInfo();
		friendsIds.Clear();
	}

	// Loads the user's info and the ids of the friends who also use the app (none here).
	public void LoadUserData(Action<bool> onUserDataLoaded)
	{
		if (IsAuthed)
		{
			string sUser = Environment.GetEnvironmentVariable("TT_USER") ?? string.Empty;
			userInfo = new TwitterUserInfo
			{
				id = SPFacebook.DigitsOf("tt:" + sUser),
				screen_name = sUser,
				profile_image_url = "https://twitter.com/" + sUser + "/profile_image?size=normal",
			};
		}
		if (onUserDataLoaded != null) onUserDataLoaded(IsAuthed);
	}

	public void Post(string status, Action<bool> onPostResult)
	{
		if (onPostResult != null) onPostResult(IsAuthed && !string.IsNullOrEmpty(status));
	}

	// The picture WWW answers for URL, or null when URL is not a Twitter profile picture.
	internal static byte[] StandInPicture(string url)
	{
		return Uri.TryCreate(url, UriKind.Absolute, out Uri u) && u.Host == "twitter.com" && u.AbsolutePath.EndsWith("/profile_image")
			? new UnityEngine.Texture2D(4, 4).EncodeToPNG() : null;
	}
}
