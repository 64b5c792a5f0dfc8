using System;
using Xunit;

namespace Game.Tests
{
	public class AccountTests : IClassFixture<ServerFixture>
	{
		readonly ServerFixture m_server;
		public AccountTests(ServerFixture server) { m_server = server; }

		/// <summary>
		/// "u" plus 10 hex digits gives a fresh login on each call, so tests that share one server
		/// fixture don't reuse an account.
		/// </summary>
		static string NewName() { return "u" + Guid.NewGuid().ToString("N").Substring(0, 10); }

		/// <summary>
		/// Every account registered this way gets the password secret1, which later Login calls
		/// depend on.
		/// </summary>
		static string Register(string login, string name) =>
			"frames 200\nclick button146\nframes 5\nset textfield4 " + name + "\nset textfield5 " + login +
			"\nset passwordField2 secret1\nset textfield6 me@mail.example\nclick button147\nframes 100\nclick button61\nframes 30\n";

		/// <summary>
		/// Runs that log in again in a new Player must log out first; LoginOnANewStart shows that a
		/// login while still online is refused with "Account already online".
		/// </summary>
		const string Logout = "click button10\nframes 5\nclick button63\nframes 60\n";

		static string Login(string login, string pass) =>
			"set textfield3 " + login + "\nset passwordField1 " + pass + "\nclick button144\nframes 60\n";

		// The last line the Player printed for element NAME.
		static string Last(string output, string name)
		{
			// The leading newline and trailing space match only whole element names at a line
			// start, so button14 never matches a button144 line. A line printed as the very first
			// line of output is not found.
			int i = output.LastIndexOf("\n" + name + " ", StringComparison.Ordinal);
			Assert.True(i >= 0, name + " not shown");
			int end = output.IndexOf('\n', i + 1);
			return output.Substring(i + 1, (end < 0 ? output.Length : end) - i - 1);
		}

		[Fact]
		public void LoginButtonsWaitForTheServer()
		{
			const string look = "frames 300\nshow button144\nshow button146\nshow image295\nshow image373\nshow label348\n";
			string live = PlayerRun.Run(look, PlayerRun.NewDataDir(), m_server.Url);
			// The second run points at a loopback port with no server listening. The same elements
			// must then come out passive, and the guest path must still leave the login screen
			// usable.
			string none = PlayerRun.Run(look + "click button188\nframes 100\nshow container39\nshow label287\n", PlayerRun.NewDataDir(), "http://127.0.0.1:9");
			foreach (string b in new[] { "button144", "button146", "image295", "image373" })
			{
				Assert.Contains("passive=False", Last(live, b));
				Assert.Contains("passive=True", Last(none, b));
			}
			Assert.Contains("text=\"Server not reachable\"", Last(none, "label348"));
			Assert.Contains("passive=False", Last(none, "container39"));
			Assert.Contains("enabled=True", Last(none, "label287"));
		}

		[Fact]
		public void RegisterRefusesABadLoginNameThenCreatesTheAccount()
		{
			string login = NewName();
			// The login a=b is refused first, so label282 is shown before the valid login is
			// tried, all in one Player run.
			string output = PlayerRun.Run("frames 200\nclick button146\nframes 5\nset textfield4 Alice\nset textfield5 a=b\nset passwordField2 secret1\n" +
				"click button147\nframes 5\nshow label282\nset textfield5 " + login + "\nclick button147\nframes 100\nshow container40\nshow image16\n",
				PlayerRun.NewDataDir(), m_server.Url);
			Assert.Contains("label282 Label root=iGUICode_World enabled=True passive=False opacity=1 scale=1 text=\"Login ID ( no special characters )\"", output);
			Assert.Contains("Post indiv Done0", output);
			Assert.Contains("enabled=False", Last(output, "container40"));
			Assert.Contains("image=flags/us", Last(output, "image16"));
		}

		[Fact]
		public void LoginOnANewStartShowsTheMenuAndRefusesAWrongPasswordOrAnAccountInUse()
		{
			string login = NewName();
			PlayerRun.Run(Register(login, "Bobby") + Logout, PlayerRun.NewDataDir(), m_server.Url);
			// A fresh data directory keeps nothing from the registering run, so this login depends
			// on the server alone. The wrong password comes first, and the right one follows in
			// the same run.
			string output = PlayerRun.Run("frames 200\n" + Login(login, "wrong99") + "show label287\n" + Login(login, "secret1") +
				"show container39\nshow container2\nshow label12\n", PlayerRun.NewDataDir(), m_server.Url);
			Assert.Contains("text=\"Wrong password\"", output);
			Assert.Contains("after login ............. Bobby", output);
			Assert.Contains("enabled=False", Last(output, "container39"));
			Assert.Contains("enabled=True", Last(output, "container2"));
			Assert.Contains("text=\"$2,000 ", Last(output, "label12"));
			// The previous run never logged out, so a third run with the same login is refused as
			// already online.
			string again = PlayerRun.Run("frames 200\n" + Login(login, "secret1") + "show label287\n", PlayerRun.NewDataDir(), m_server.Url);
			Assert.Contains("text=\"Account already online\"", Last(again, "label287"));
		}

		[Fact]
		public void GuestLoginCreatesTheAnonymousAccount()
		{
			string output = PlayerRun.Run("frames 200\nclick button188\nframes 200\nclick button61\nframes 30\nshow textfield3\nshow container39\n",
				PlayerRun.NewDataDir(), m_server.Url);
			Assert.Contains("<Pxy0>Done1</Pxy0>", output);
			Assert.Matches("after login \\.+ Guest[0-9]+", output);
			Assert.Matches("value=\"Guest[0-9]+\"", Last(output, "textfield3"));
			Assert.Contains("enabled=False", Last(output, "container39"));
		}

		[Fact]
		public void EditProfileKeepsTheNewNameOnTheServer()
		{
			string login = NewName();
			string first = PlayerRun.Run(Register(login, "Carol") + "click button182\nframes 5\nclick button184\nframes 5\nset textfield4 Caroline\n" +
				"set passwordField2 secret1\nclick button147\nframes 60\nshow container40\n" + Logout, PlayerRun.NewDataDir(), m_server.Url);
			Assert.Contains("enabled=False", Last(first, "container40"));
			string second = PlayerRun.Run("frames 200\n" + Login(login, "secret1"), PlayerRun.NewDataDir(), m_server.Url);
			Assert.Contains("after login ............. Caroline", second);
		}

		[Fact]
		public void LogOutAndSwitchAccountReturnToTheLoginScreen()
		{
			string login = NewName();
			string output = PlayerRun.Run(Register(login, "Danny") + Logout + "show container39\n" + Login(login, "secret1") + "show container39\n" +
				"click button182\nframes 5\nclick button185\nframes 30\nshow container39\n", PlayerRun.NewDataDir(), m_server.Url);
			// Three "show container39" lines give four parts: part 0 is everything before the
			// first one.
			string[] parts = output.Split("\ncontainer39 ");
			Assert.Equal(4, parts.Length);
			Assert.StartsWith("Container root=iGUICode_World enabled=True", parts[1]);
			Assert.StartsWith("Container root=iGUICode_World enabled=False", parts[2]);
			Assert.StartsWith("Container root=iGUICode_World enabled=True", parts[3]);
		}

		[Fact]
		public void NewerServerVersionShowsTheNotice()
		{
			// The extra server lives only inside this using block and is disposed when the test
			// ends.
			using (ServerProcess newer = new ServerProcess(("GAME_VERSION", "1.2.0")))
			{
				string output = PlayerRun.Run("frames 200\nclick button188\nframes 200\nclick button61\nframes 30\nshow label57\n", PlayerRun.NewDataDir(), newer.Url);
				Assert.Contains("text=\"New version 1.2.0 is available!\"", Last(output, "label57"));
			}
		}

		[Fact]
		public void ProgressIsUploadedAndComesBackOnANewStart()
		{
			string login = NewName();
			string first = PlayerRun.Run(Register(login, "Erin1") + "click button4\nframes 10\nclick button50\nframes 10\nclick button54\nframes 30\n" +
				"show label12\nframes 700\n" + Logout, PlayerRun.NewDataDir(), m_server.Url);
			// A new account starts at $2,000 (see the login test), so these clicks must cost $200.
			Assert.Contains("text=\"$1,800 ", Last(first, "label12"));
			// Two or more occurrences of <TimeOK> split into three or more parts. The 700 frames
			// leave time for the periodic sync to run again after login.
			Assert.True(first.Split("<TimeOK>").Length > 2, "the periodic sync ran once more after login");
			// A different account is registered and logged out first in a fresh data directory, so
			// the $1,800 can only come back from the server.
			string second = PlayerRun.Run(Register(NewName(), "Fay1") + Logout + Login(login, "secret1") + "show label12\n", PlayerRun.NewDataDir(), m_server.Url);
			Assert.Contains("text=\"$1,800 ", Last(second, "label12"));
		}
	}
}
