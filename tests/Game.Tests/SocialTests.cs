using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Game.Tests
{
	// Ranking, friends, chat, achievements and promotion pictures, each with its own server so that
	// the guests it makes come in a known order (the first is the first ranking row on equal values).
	public class SocialTests
	{
		const string Login = "frames 200\nclick button188\nframes 200\nclick button61\nframes 100\n";
		/// <summary>
		/// Used only with a data dir that has already logged in, and it leaves out the button61
		/// click.
		/// </summary>
		const string Relogin = "frames 200\nclick button188\nframes 200\nframes 100\n";
		const string Logout = "click button10\nframes 5\nclick button63\nframes 30\n";
		const string BuyTrackAndSubmit = "click button98\nframes 5\nclick button12\nframes 5\nset intHorizontalSlider1 2\nframes 5\nclick button68\nframes 20\nshow label67\nclick button41\nframes 60\nshow image188\n";

		/// <summary>
		/// An empty string when no "after login" line matches.
		/// </summary>
		static string Name(string output) { return Regex.Match(output, @"after login \.+ (\S+)").Groups[1].Value; }

		/// <summary>
		/// The trailing space keeps label19 from also matching label192.
		/// </summary>
		static string[] Lines(string output, string element) { return output.Split('\n').Where(l => l.StartsWith(element + " ")).ToArray(); }

		// B makes its guest account and logs out; A makes its own, adds B from the first ranking row and logs out.
		static string Invite(string url, string dirA, string dirB, out string nameA, out string nameB)
		{
			// B is made first, so B is the first ranking row that A adds from.
			nameB = Name(PlayerRun.Run(Login + Logout, dirB, url));
			string a = PlayerRun.Run(Login + "click button6\nframes 60\nclick button158\nframes 60\nshow button158\n" + Logout, dirA, url);
			nameA = Name(a);
			return a;
		}

		[Fact]
		public void BuyingATrackOpensTheRankingInputAndButton41UploadsIt()
		{
			using ServerProcess server = new ServerProcess();
			string output = PlayerRun.Run(Login + BuyTrackAndSubmit, PlayerRun.NewDataDir(), server.Url);
			Assert.Contains("text=\"New track!\"", Lines(output, "label67")[0]);
			Assert.Contains("nScenes=1, nDayScenes=1, nCarID=0", output);
			Assert.Contains("<RankOK><Row><Pxy0>Done</Pxy0></Row></RankOK>", output);
			Assert.Contains("enabled=False", Lines(output, "image188")[0]);
		}

		[Fact]
		public void RankingShowsTheStoredPlayersInOrderOfTheChosenTypeAndRange()
		{
			using ServerProcess server = new ServerProcess();
			string dirA = PlayerRun.NewDataDir();
			string nameA = Name(PlayerRun.Run(Login + Logout, dirA, server.Url));
			string nameB = Name(PlayerRun.Run(Login + BuyTrackAndSubmit, PlayerRun.NewDataDir(), server.Url));
			string output = PlayerRun.Run(Relogin + "click button6\nframes 60\nshow label192\nclick button47\nframes 60\nshow label192\nshow label193\nshow label204\n" +
				"click button46\nframes 60\nshow label192\n", dirA, server.Url);
			string[] first = Lines(output, "label192");
			Assert.Contains("text=\"" + nameA + "\"", first[0]);
			Assert.Contains("text=\"" + nameB + "\"", first[1]);
			Assert.Contains("text=\"" + nameA + "\"", Lines(output, "label193")[0]);
			Assert.Contains("text=\"1\"", Lines(output, "label204")[0]);
			// With only two players stored, the third row is hidden.
			Assert.Contains("enabled=False", first[2]);
		}

		[Fact]
		public void ARankingRowAddsAFriendAndTheOtherAnswersFromItsRow()
		{
			using ServerProcess server = new ServerProcess();
			string dirA = PlayerRun.NewDataDir(), dirB = PlayerRun.NewDataDir(), nameA, nameB;
			string a = Invite(server.Url, dirA, dirB, out nameA, out nameB);
			Assert.Contains("text=\"Pending\"", Lines(a, "button158")[0]);
			string b = PlayerRun.Run(Relogin + "click button6\nframes 60\nshow button159\nclick button159\nframes 60\nshow button159\n", dirB, server.Url);
			string[] row = Lines(b, "button159");
			Assert.Contains("text=\"Accept\"", row[0]);
			Assert.Contains("text=\"Friend\"", row[1]);
			Assert.Matches("<Pxy2>[^<]*</Pxy2><Pxy3>3</Pxy3>", b);
		}

		[Fact]
		public void AchievementsShowTheOwnAndTheFriendsMedals()
		{
			using ServerProcess server = new ServerProcess();
			string dirA = PlayerRun.NewDataDir(), dirB = PlayerRun.NewDataDir(), nameA, nameB;
			Invite(server.Url, dirA, dirB, out nameA, out nameB);
			string b = PlayerRun.Run(Relogin + "click button6\nframes 60\nclick button159\nframes 60\nclick button42\nframes 5\nclick button7\nframes 30\n" +
				"show label329\nshow label330\nclick button181\nframes 5\nshow label330\nclick button187\nframes 60\nshow label329\nshow label341\n", dirB, server.Url);
			Assert.Contains("<AchUser><Row><Pxy0>", b);
			Assert.Contains("text=\"Welcome\"", Lines(b, "label329")[0]);
			Assert.Contains("enabled=False", Lines(b, "label330")[0]);
			Assert.Contains("text=\"First win\"", Lines(b, "label330")[1]);
			Assert.Contains("<AchFriends><Row>", b);
			Assert.Contains("text=\"Welcome\"", Lines(b, "label329")[1]);
			Assert.Contains("text=\"" + nameA + "  ", Lines(b, "label341")[0]);
		}

		[Fact]
		public void FriendsListShowsTheInvitationAcceptsItAndFilters()
		{
			using ServerProcess server = new ServerProcess();
			string dirA = PlayerRun.NewDataDir(), dirB = PlayerRun.NewDataDir(), nameA, nameB;
			Invite(server.Url, dirA, dirB, out nameA, out nameB);
			string b = PlayerRun.Run(Relogin + "show image380\nclick button134\nframes 30\nshow button168\nclick button168\nframes 5\nshow button171\nclick button171\nframes 60\n" +
				"click button167\nframes 30\nshow button167\nshow button171\nclick button166\nframes 5\nshow label299\nclick button169\nframes 5\nshow label299\n", dirB, server.Url);
			Assert.Contains("enabled=True", Lines(b, "image380")[0]);
			Assert.Contains("text=\"Invitations  ( 1 )\"", Lines(b, "button168")[0]);
			Assert.Contains("text=\"Accept\"", Lines(b, "button171")[0]);
			Assert.Contains("text=\"Friends  ( 1 )\"", Lines(b, "button167")[0]);
			Assert.Contains("text=\"Chat\"", Lines(b, "button171")[1]);
			Assert.Contains("text=\"" + nameA + "\"", Lines(b, "label299")[0]);
			Assert.Contains("enabled=False", Lines(b, "label299")[1]);
		}

		[Fact]
		public void ChatReachesTheFriendAndAnOverlongMessageIsRefused()
		{
			using ServerProcess server = new ServerProcess();
			string dirA = PlayerRun.NewDataDir(), dirB = PlayerRun.NewDataDir(), nameA, nameB;
			Invite(server.Url, dirA, dirB, out nameA, out nameB);
			string b = PlayerRun.Run(Relogin + "click button134\nframes 30\nclick button168\nframes 5\nclick button171\nframes 60\nclick button167\nframes 5\nclick button171\nframes 60\n" +
				"show label325\nset textarea1 hello from B\nclick button178\nframes 60\nset textarea1 " + new string('x', 51) + "\nclick button178\nshow label324\n" + Logout, dirB, server.Url);
			Assert.Contains("text=\"" + nameA + "\"", Lines(b, "label325")[0]);
			Assert.Contains("<msg>hello from B</msg><Bye>Sender</Bye>", b);
			Assert.Contains("button178 is disabled", b);
			Assert.Contains("text=\"Message too long\"", Lines(b, "label324")[0]);
			Assert.DoesNotContain("<msg>x", b);
			string a = PlayerRun.Run(Relogin + "show label327\nclick button134\nframes 30\nshow button171\nclick button171\nframes 60\nshow label318\n", dirA, server.Url);
			Assert.Contains("text=\"1\"", Lines(a, "label327")[0]);
			Assert.Contains("text=\"Chat ( 1 )\"", Lines(a, "button171")[0]);
			Assert.Contains("text=\"hello from B\"", Lines(a, "label318")[0]);
		}

		[Fact]
		public void PromotionPicturesAreFetchedCachedAndOpenTheirGame()
		{
			using ServerProcess server = new ServerProcess();
			string dir = PlayerRun.NewDataDir();
			const string look = "frames 300\nshow image38\nclick image38\nclick image292\n";
			string first = PlayerRun.Run(look, dir, server.Url);
			Assert.Contains("NEWGP_", first);
			Assert.Contains("image=?", Lines(first, "image38")[0]);
			Assert.Contains("OpenURL: http://www.gameserver.example/games/tank-arena/gp", first);
			Assert.Contains("OpenURL: http://www.gameserver.example/games/mine-dash/gp", first);
			Assert.True(File.Exists(Path.Combine(dir, "promo_tankarena.png")));
			// The same data dir, so the second start loads the cached picture and does not
			// download it again.
			string second = PlayerRun.Run(look, dir, server.Url);
			Assert.Contains("Load local image", second);
			Assert.DoesNotContain("save texture", second);
			Assert.Contains("image=?", Lines(second, "image38")[0]);
			Assert.Contains("OpenURL: http://www.gameserver.example/games/tank-arena/gp", second);
		}
	}
}
