using System;
using System.IO;
using Xunit;

namespace Game.Tests
{
	// Ads, Facebook / Twitter login and share, profile picture: run from the Player's input.
	public class ServiceTests : IClassFixture<ServerFixture>
	{
		readonly ServerFixture m_server;
		public ServiceTests(ServerFixture server) { m_server = server; }

		const string Guest = "frames 200\nclick button188\nframes 200\nclick button61\nframes 60\n";
		const string BuyNitroThenLogOut = "click button61\nframes 60\nclick button4\nframes 10\nclick button50\nframes 10\nclick button54\nframes 60\nshow label55\n" +
			"click button55\nframes 5\nclick button10\nframes 5\nclick button63\nframes 60\n";

		static string After(string output, string mark) { return output.Substring(output.LastIndexOf(mark, StringComparison.Ordinal)); }

		[Fact]
		public void FreeGiftWithoutAnAdShowsTheNoAdMessageAndGivesNothing()
		{
			string o = PlayerRun.Run(Guest + "click button5\nframes 10\nclick button73\nframes 10\nclick button83\nframes 10\nclick button71\nframes 200\n" +
				"show label126\nshow button71\nshow label38\n", PlayerRun.NewDataDir(), m_server.Url);
			Assert.Contains("label126 Label root=iGUICode_World enabled=True passive=False opacity=1 scale=1 text=\"No ad right now. Try again later.\"", o);
			Assert.Contains("button71 Button root=iGUICode_World enabled=True passive=False", o);
			Assert.Contains("text=\"$2,000 Gems: 0\"", o);
		}

		// Logs in with the sign-in SDK on a first start, spends 200 and logs out; a second start on a new device gets the progress back, then does MORE.
		string SocialLoginBringsTheAccountBack(string image, string setting, string server, string more = "")
		{
			(string, string) user = (setting, "u" + Guid.NewGuid().ToString("N").Substring(0, 8));
			string login = "frames 200\nclick " + image + "\nframes 200\n";
			string first = PlayerRun.Run(login + BuyNitroThenLogOut, PlayerRun.NewDataDir(), server, user);
			Assert.Contains("text=\"$1,800\"", first);
			string second = PlayerRun.Run(login + "show container39\nshow label55\nshow image51\n" + more, PlayerRun.NewDataDir(), server, user);
			Assert.Contains("Done0", second);
			Assert.Contains("container39 Container root=iGUICode_World enabled=False", second);
			Assert.Contains("text=\"$1,800\"", second);
			string cancelled = PlayerRun.Run(login + "show container39\nshow label55\n", PlayerRun.NewDataDir(), server);
			Assert.Contains("container39 Container root=iGUICode_World enabled=True", cancelled);
			Assert.DoesNotContain("Post indiv", cancelled);
			// The server goes away after the start: the sign-in shows the error and not "Signed in".
			ServerProcess gone = new ServerProcess();
			using (PlayerSession session = new PlayerSession(PlayerRun.NewDataDir(), gone.Url, user))
			{
				session.Do("frames 200\n");
				gone.Dispose();
				string failed = session.Do(login + "show label287\n");
				Assert.Contains("label287 Label root=iGUICode_World enabled=True", failed);
				Assert.DoesNotContain("Signed in", failed);
			}
			return second;
		}

		[Fact]
		public void FacebookLoginBringsTheAccountBackAndCancelKeepsTheLoginScreen()
		{
			Assert.Contains("image51 Image root=iGUICode_World enabled=True passive=False opacity=1 scale=1 text=\"\" image=?", SocialLoginBringsTheAccountBack("image295", "FB_USER", m_server.Url));
		}

		[Fact]
		public void TwitterLoginBringsTheAccountBackAndCancelKeepsTheLoginScreen()
		{
			// A server of its own: the account is the ranking's first row, whose picture comes from twitter.com/<name>/profile_image.
			using (ServerProcess own = new ServerProcess())
				Assert.Contains("image251 Image root=iGUICode_World enabled=True passive=False opacity=1 scale=0.7 text=\"\" image=?",
					SocialLoginBringsTheAccountBack("image373", "TT_USER", own.Url, "click button61\nframes 60\nclick button6\nframes 200\nshow image251\n"));
		}

		[Fact]
		public void ShareAfterFacebookOrTwitterLoginCountsASharePoint()
		{
			foreach ((string image, string setting) in new[] { ("image295", "FB_USER"), ("image373", "TT_USER") })
			{
				string o = PlayerRun.Run("frames 200\nclick " + image + "\nframes 200\nclick button61\nframes 60\nclick button57\nframes 10\nshow label67\nclick button41\nframes 60\n",
					PlayerRun.NewDataDir(), m_server.Url, (setting, "s" + Guid.NewGuid().ToString("N").Substring(0, 8)));
				Assert.Contains("text=\"Shared!\"", o);
				Assert.Contains("nFBShare=1, nDayFBShare=1", o);
			}
		}

		[Fact]
		public void ProfilePictureIsUploadedOnRegisterAndDownloadedAtTheNextLogin()
		{
			string png = Path.Combine(PlayerRun.NewDataDir(), "me.png");
			UnityEngine.Texture2D tex = new UnityEngine.Texture2D(8, 8);
			for (int i = 0; i < 8; i++) tex.SetPixel(i, 0, UnityEngine.Color.red);
			File.WriteAllBytes(png, tex.EncodeToPNG());
			string logon = "p" + Guid.NewGuid().ToString("N").Substring(0, 8);
			string first = PlayerRun.Run("frames 200\nclick button146\nframes 5\nset textfield4 Pat\nset textfield5 " + logon + "\nset passwordField2 secret1\nset textfield6 pat@example.com\n" +
				"click image296\nframes 5\nclick button154\nframes 5\nshow container41\nclick image296\nframes 5\nclick button152\nframes 5\nclick button150\nclick button151\nclick button150\nclick button153\nframes 5\nshow container40\nclick button147\nframes 120\nshow image51\n" +
				"click button10\nframes 5\nclick button63\nframes 60\n", PlayerRun.NewDataDir(), m_server.Url, ("PICK_IMAGE", png));
			string gid = After(first, "gid  ").Substring(5).Split('\n')[0].Trim();
			Assert.Contains("container41 Container root=iGUICode_World enabled=False", first);
			Assert.Contains("container40 Container root=iGUICode_World enabled=True", first);
			Assert.Contains("upload done :upload " + gid + ".png", first);
			Assert.Contains("upload done :upload " + gid + "s.png", first);
			string second = PlayerRun.Run("frames 200\nset textfield3 " + logon + "\nset passwordField1 secret1\nclick button144\nframes 120\nshow image51\n", PlayerRun.NewDataDir(), m_server.Url);
			string afterLogin = After(second, "after login");
			Assert.Contains("save texture 1", afterLogin);
			Assert.Contains("image51 Image root=iGUICode_World enabled=True passive=False opacity=1 scale=1 text=\"\" image=?", afterLogin);
		}
	}

	// Tests that call a stand-in themselves (the store's paid answer) in the scene loop of this process.
	[Collection("scene loop")]
	public class ServiceSceneLoopTests : IClassFixture<ServerFixture>
	{
		readonly ServerFixture m_server;
		public ServiceSceneLoopTests(ServerFixture server) { m_server = server; }

		// The commands' output and what the scripts print meanwhile.
		static string Run(string commands)
		{
			TextWriter old = Console.Out;
			StringWriter printed = new StringWriter();
			Console.SetOut(printed);
			try { string shown = SceneLoop.Run(commands); return printed + shown; }
			finally { Console.SetOut(old); }
		}

		static void GuestInShopCoins()
		{
			Run("frames 200\nclick button188\nframes 200\nclick button61\nframes 60\nclick button4\nframes 10\nclick button34\nframes 10\n");
		}

		[Fact]
		public void CoinPackIsCreditedOnlyWhenTheStorePaidAndTheServerVerified()
		{
			SceneLoop.Start(PlayerRun.NewDataDir(), m_server.Url);
			GuestInShopCoins();
			string unpaid = Run("click button35\nframes 120\nshow label55\n");
			Assert.DoesNotContain("VerifyOK", unpaid);
			Assert.Contains("text=\"$2,000\"", unpaid);
			SmartIAPLib.AppStore.AnswerPaidForTest(true);
			string paid = Run("click button35\nframes 120\nshow label55\nshow container19\n");
			Assert.Contains("<VerifyOK>", paid);
			Assert.Contains("<CoinsOK>", paid);
			Assert.Contains("text=\"$52,000\"", paid);
			Assert.Contains("container19 Container root=iGUICode_World enabled=True", paid);
			SmartIAPLib.AppStore.AnswerPaidForTest(true);
			string pack = Run("click button38\nframes 120\nshow button38\nshow label55\n");
			Assert.Contains("text=\"800,000 Coins\"", pack);
			Assert.Contains("text=\"$852,000\"", pack);
		}

		[Fact]
		public void GemBuyIsPassiveInTheAdCooldownOnlyWhileTheGemsAreShort()
		{
			SceneLoop.Start(PlayerRun.NewDataDir(), m_server.Url);
			Run("frames 200\nclick button188\nframes 200\nclick button61\nframes 60\nclick button87\nframes 2\nclick button5\nframes 2\nclick button74\nframes 2\n");
			try
			{
				// An ad gift a moment ago started the cooldown.
				XML_DB.g_l_interstitalAdv = System.DateTime.Now.Ticks / System.TimeSpan.TicksPerSecond;
				Assert.Contains("passive=True", Run("click button186\nframes 2\nshow button104\n"));
				Assert.True(XML_DB.Value_Change(0, XML_DB.g_lis_BaseValue_I[10].nValue, 0));
				Assert.Contains("passive=False", Run("click button186\nframes 2\nshow button104\n"));
			}
			finally { XML_DB.g_l_interstitalAdv = 0; }
		}

		[Fact]
		public void UnlockByAdShowsTheLoadingCountdownAndLeavesTheTrackLocked()
		{
			SceneLoop.Start(PlayerRun.NewDataDir(), m_server.Url);
			GuestInShopCoins();
			SmartIAPLib.AppStore.AnswerPaidForTest(true);
			Run("click button37\nframes 120\nclick image188\nframes 10\nclick button40\nframes 10\nclick button40\nframes 10\nclick button98\nframes 10\nclick button12\nframes 10\n");
			for (int t = 1; t <= 14; t++) Run("click image109\nframes 10\nclick button68\nframes 30\nclick image188\nframes 10\n");
			string o = Run("click image109\nframes 10\nshow button68\nclick button17\nframes 200\nclick button140\nframes 10\nshow label277\nshow button140\nframes 300\nshow button140\nclick button141\nframes 5\nshow button16\nshow button17\n");
			Assert.Contains("button68 Button root=iGUICode_World enabled=False", o);
			Assert.Contains("text=\"Loading ad... (5)\"", o);
			Assert.Contains("button140 Button root=iGUICode_World enabled=False", o);
			Assert.Contains("button140 Button root=iGUICode_World enabled=True", o);
			Assert.Contains("button16 Button root=iGUICode_World enabled=False", o);
			Assert.Contains("button17 Button root=iGUICode_World enabled=True", o);
		}
	}
}
