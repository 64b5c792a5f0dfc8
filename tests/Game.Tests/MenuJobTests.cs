using System;
using System.Collections.Generic;
using Xunit;

namespace Game.Tests
{
	// The menu's own jobs (language, daily reward, settings, help, about, quit, garage, weapons, shop,
	// share exchange, tracks), each run from the Player's input after a guest login.
	public class MenuJobTests : IClassFixture<ServerFixture>
	{
		readonly ServerFixture m_server;
		public MenuJobTests(ServerFixture server) { m_server = server; }

		// First login of a guest: the language prompt (kept at English) and the daily reward are closed.
		const string Guest = "frames 200\nclick button188\nframes 200\nclick button61\nframes 30\nclick button87\nframes 2\n";
		// A later login of the same guest (same data dir): no language prompt, no second reward today.
		const string Again = "frames 200\nclick button188\nframes 200\n";
		/// <summary>
		/// Ends each first run whose data dir a second run reuses with Again.
		/// </summary>
		const string Logout = "frames 2\nclick button10\nclick button63\nframes 60\n";
		// Mode 1 track screen, track 1 bought (600 of the 2000 coins), the rank popup closed.
		const string BuyTrack1 = "click button98\nframes 2\nclick button12\nframes 2\nclick image109\nframes 2\nclick button68\nframes 2\nclick image188\nframes 2\n";

		/// <summary>
		/// Without a dataDir each run starts from a new one, which is a first login. Tests that
		/// check what is kept pass the same dir to both of their runs.
		/// </summary>
		string Run(string commands, string dataDir = null) { return PlayerRun.Run(commands, dataDir ?? PlayerRun.NewDataDir(), m_server.Url); }

		// The lines that `show NAME` printed for NAME, in order.
		static List<string> Shown(string output, string name)
		{
			// The trailing space after the name keeps "button1" from matching "button10" lines,
			// and " root=" keeps only lines a show command printed. An element never shown gives
			// an empty list, so indexing [0] on it throws.
			List<string> lines = new List<string>();
			foreach (string line in output.Split('\n'))
				if (line.StartsWith(name + " ") && line.Contains(" root=")) lines.Add(line);
			return lines;
		}

		[Fact]
		public void LanguageChosenAtTheFirstPromptRelabelsTheMenuAndComesBackOnANewStart()
		{
			string dir = PlayerRun.NewDataDir();
			string first = Run("frames 200\nclick button188\nframes 200\nshow container25\nclick image283\nshow button62\nclick button61\nframes 30\nclick button87\n" + Logout, dir);
			Assert.Contains("enabled=True", Shown(first, "container25")[0]);
			Assert.Contains("text=\"Sprache\"", Shown(first, "button62")[0]);
			// This run has no prompt step. container25 is closed on arrival and opens only from
			// button62, and button188 already carries the German label of the saved choice.
			string second = Run("frames 200\nshow button188\nclick button188\nframes 200\nshow container25\nclick button62\nframes 2\nshow container25\nshow image283\nshow image43\n", dir);
			Assert.Contains("text=\"Als Gast spielen\"", Shown(second, "button188")[0]);
			Assert.Contains("enabled=False", Shown(second, "container25")[0]);
			Assert.Contains("enabled=True", Shown(second, "container25")[1]);
			Assert.Contains("opacity=1 ", Shown(second, "image283")[0]);
			Assert.Contains("opacity=0.35", Shown(second, "image43")[0]);
		}

		[Fact]
		public void FirstLoginOfTheDayAddsTheDailyItemsAndShowsTodayAndTomorrow()
		{
			// The reward has two pages (button88 moves to the second), each showing today's and
			// tomorrow's amounts. The shop (button4) then shows the counts after today's reward.
			string o = Run("frames 200\nclick button188\nframes 200\nclick button61\nframes 30\nshow container30\nshow label141\nshow label370\nclick button87\nclick button88\nframes 2\nshow container30\nshow label144\nshow label373\nclick button87\nclick button4\nframes 2\nshow label8\nshow label9\n");
			Assert.Contains("enabled=True", Shown(o, "container30")[0]);
			Assert.Contains("text=\"+5\"", Shown(o, "label141")[0]);
			Assert.Contains("text=\"+7\"", Shown(o, "label370")[0]);
			Assert.Contains("enabled=True", Shown(o, "container30")[1]);
			Assert.Contains("text=\"+100\"", Shown(o, "label144")[0]);
			Assert.Contains("text=\"+115\"", Shown(o, "label373")[0]);
			Assert.Contains("text=\"8\"", Shown(o, "label8")[0]);
			Assert.Contains("text=\"200\"", Shown(o, "label9")[0]);
		}

		[Fact]
		public void EachSettingTogglesItsLabelAndTheSettingsComeBackOnANewLogin()
		{
			// toggles and after are parallel: after[i] is the label of toggles[i] after exactly
			// one click. Both arrays must keep the same length and order.
			string[] toggles = { "button22", "button25", "button23", "button26", "button24", "button27", "button56", "button80", "button81" };
			string[] after = { "Sound: Off", "Music: On", "Vibration: On", "Control: Tilt", "Camera: 2", "Quality: High", "Anti-slip: Off", "View range: Medium", "Fog: On" };
			string dir = PlayerRun.NewDataDir();
			string cmds = Guest + "click button182\nframes 2\nshow container7\n";
			foreach (string b in toggles) cmds += "click " + b + "\nshow " + b + "\n";
			// container7 is shown once before the toggles and once after button28, which must have
			// closed it.
			string first = Run(cmds + "click button28\nframes 2\nshow container7\n" + Logout, dir);
			Assert.Contains("enabled=True", Shown(first, "container7")[0]);
			Assert.Contains("enabled=False", Shown(first, "container7")[1]);
			cmds = Again + "click button182\nframes 2\n";
			// The second run only shows the buttons and never clicks them, so matching labels mean
			// the settings were read back from the data dir.
			foreach (string b in toggles) cmds += "show " + b + "\n";
			string second = Run(cmds, dir);
			for (int i = 0; i < toggles.Length; i++)
			{
				Assert.Contains("text=\"" + after[i] + "\"", Shown(first, toggles[i])[0]);
				Assert.Contains("text=\"" + after[i] + "\"", Shown(second, toggles[i])[0]);
			}
		}

		[Fact]
		public void HelpOpensAndStepsThroughItsPages()
		{
			// Two image30 clicks move from the page holding image19 to the one holding image20,
			// and button21 closes help.
			string o = Run(Guest + "click button8\nframes 2\nshow container3\nclick image30\nshow image19\nclick image30\nshow image19\nshow image20\nclick button21\nframes 2\nshow container3\n");
			Assert.Contains("enabled=True", Shown(o, "container3")[0]);
			Assert.Contains("enabled=True", Shown(o, "image19")[0]);
			Assert.Contains("enabled=False", Shown(o, "image19")[1]);
			Assert.Contains("enabled=True", Shown(o, "image20")[0]);
			Assert.Contains("enabled=False", Shown(o, "container3")[1]);
		}

		[Fact]
		public void AboutShowsThePlayerId()
		{
			string o = Run(Guest + "click button9\nframes 2\nshow container5\nshow label276\n");
			// The +5 skips "\nGID " to the id the Player prints. The length check makes sure a
			// real id was read before it is compared with the About label.
			string gid = o.Substring(o.IndexOf("\nGID ") + 5).Split('\n')[0].Trim();
			Assert.True(gid.Length > 3);
			Assert.Contains("enabled=True", Shown(o, "container5")[0]);
			Assert.Contains("text=\"PID: " + gid + "\"", Shown(o, "label276")[0]);
		}

		[Fact]
		public void QuitStopsThePlayer()
		{
			string o = Run(Guest + "click button183\nframes 5\nshow label55\n");
			Assert.Contains("Application.Quit", o);
			// Once Application.Quit is reached, the show that follows must print nothing.
			Assert.Empty(Shown(o, "label55"));
		}

		[Fact]
		public void GarageOpensAndBrowsesTheCarsOfTheUnlockedTracks()
		{
			// Before any track is bought the slider and image143 are disabled. After BuyTrack1 the
			// slider reaches 2, image143 stops at the last car, and image142 steps back to car 1.
			string o = Run(Guest + "click button5\nframes 2\nshow intHorizontalSlider2\nshow image143\n" + "click button30\nframes 2\n" + BuyTrack1
				+ "click button11\nframes 2\nclick button15\nframes 2\nclick button5\nframes 2\nshow intHorizontalSlider2\nclick image143\nframes 2\nshow label47\nshow image143\nclick image142\nframes 2\nshow label47\nset intHorizontalSlider2 2\nframes 2\nshow label47\nshow container15\n");
			Assert.Contains("enabled=False", Shown(o, "intHorizontalSlider2")[0]);
			Assert.Contains("enabled=False", Shown(o, "image143")[0]);
			Assert.Contains("max=2", Shown(o, "intHorizontalSlider2")[1]);
			Assert.Contains("text=\"Raptor\"", Shown(o, "label47")[0]);
			Assert.Contains("enabled=False", Shown(o, "image143")[1]);
			Assert.Contains("text=\"Scout\"", Shown(o, "label47")[1]);
			Assert.Contains("text=\"Raptor\"", Shown(o, "label47")[2]);
			Assert.Contains("enabled=True", Shown(o, "container15")[0]);
		}

		[Fact]
		public void CarsAreBoughtInOrderWithEnoughCoinsAndStayBought()
		{
			string dir = PlayerRun.NewDataDir();
			// Track 2 is bought too (2000 - 600 - 800 = 600 left), so the slider reaches car 3.
			// Car 3 can't be bought before car 2 (button66 off). Car 2 then takes the last $600,
			// and car 3 opens container21 with $0 left instead of being bought.
			string first = Run(Guest + BuyTrack1 + "click image109\nframes 2\nclick button68\nframes 2\nclick image188\nframes 2\nclick button11\nframes 2\nclick button15\nframes 2\n"
				+ "click button5\nframes 2\nset intHorizontalSlider2 3\nframes 2\nshow label47\nshow label7\nshow button66\n"
				+ "click image142\nframes 2\nshow label55\nclick button66\nframes 2\nshow label55\nshow image146\nshow button30\nclick image188\nframes 2\n"
				+ "click image143\nframes 2\nshow button66\nclick button66\nframes 2\nshow container21\nshow label55\n" + Logout, dir);
			Assert.Contains("text=\"Bulldog\"", Shown(first, "label47")[0]);
			Assert.Contains("enabled=True", Shown(first, "label7")[0]);
			Assert.Contains("enabled=False", Shown(first, "button66")[0]);
			Assert.Contains("text=\"$600\"", Shown(first, "label55")[0]);
			Assert.Contains("text=\"$0\"", Shown(first, "label55")[1]);
			Assert.Contains("enabled=False", Shown(first, "image146")[0]);
			Assert.Contains("enabled=True", Shown(first, "button30")[0]);
			Assert.Contains("enabled=True", Shown(first, "button66")[1]);
			Assert.Contains("enabled=True", Shown(first, "container21")[0]);
			Assert.Contains("text=\"$0\"", Shown(first, "label55")[2]);
			string second = Run(Again + "click button5\nframes 2\nset intHorizontalSlider2 2\nframes 2\nshow label47\nshow image146\nshow button30\nshow label55\n", dir);
			Assert.Contains("text=\"Raptor\"", Shown(second, "label47")[0]);
			Assert.Contains("enabled=False", Shown(second, "image146")[0]);
			Assert.Contains("enabled=True", Shown(second, "button30")[0]);
			Assert.Contains("text=\"$0\"", Shown(second, "label55")[0]);
		}

		[Fact]
		public void PaintPreviewsAColourAndWithoutGemsOffersTheAdGift()
		{
			// The coins stay at $2,000 because the colour is only previewed. button95 asks 3 gems
			// and, with none, opens container27.
			string o = Run(Guest + "click button5\nframes 2\nclick button74\nframes 2\nshow container33\nshow button95\nclick image96\nframes 2\nshow button95\nclick button95\nframes 2\nshow container27\nshow label55\n");
			Assert.Contains("enabled=True", Shown(o, "container33")[0]);
			Assert.Contains("enabled=False", Shown(o, "button95")[0]);
			Assert.Contains("enabled=True", Shown(o, "button95")[1]);
			Assert.Contains("Gems: 3", Shown(o, "button95")[1]);
			Assert.Contains("enabled=True", Shown(o, "container27")[0]);
			Assert.Contains("text=\"$2,000\"", Shown(o, "label55")[0]);
		}

		[Fact]
		public void PartUpgradeIsBoughtEquippedAndKept()
		{
			string dir = PlayerRun.NewDataDir();
			// Grade 2 of the brakes costs $1,600 (2000 to 400). The later click on button103 for
			// grade 3 opens container21 and leaves the coins at $400. The second run finds grade 2
			// still shown and button103 off.
			string first = Run(Guest + "click button5\nframes 2\nclick button74\nframes 2\nclick button97\nframes 2\nshow label153\nclick button103\nframes 2\nshow label55\nshow button103\n"
				+ "click button100\nframes 2\nshow label153\nshow button102\nclick button102\nframes 2\nshow button102\n"
				+ "click button101\nclick button101\nframes 2\nshow label153\nclick button103\nframes 2\nshow container21\nshow label55\n" + Logout, dir);
			Assert.Contains("text=\"Grade 2\\nBrake power: 130\\n\"", Shown(first, "label153")[0]);
			Assert.Contains("text=\"$400\"", Shown(first, "label55")[0]);
			Assert.Contains("enabled=False", Shown(first, "button103")[0]);
			Assert.Contains("text=\"Grade 1", Shown(first, "label153")[1]);
			Assert.Contains("enabled=True", Shown(first, "button102")[0]);
			Assert.Contains("enabled=False", Shown(first, "button102")[1]);
			Assert.Contains("text=\"Grade 3", Shown(first, "label153")[2]);
			Assert.Contains("enabled=True", Shown(first, "container21")[0]);
			Assert.Contains("text=\"$400\"", Shown(first, "label55")[1]);
			string second = Run(Again + "click button5\nframes 2\nclick button74\nframes 2\nclick button97\nframes 2\nshow label153\nshow button103\nshow button102\nshow label55\n", dir);
			Assert.Contains("text=\"Grade 2", Shown(second, "label153")[0]);
			Assert.Contains("enabled=False", Shown(second, "button103")[0]);
			Assert.Contains("enabled=True", Shown(second, "button102")[0]);
			Assert.Contains("text=\"$400\"", Shown(second, "label55")[0]);
		}

		[Fact]
		public void WeaponModelIsBoughtAndAnOwnedOneEquipped()
		{
			// MN-2 costs $1,500 (2000 to 500). button126 equips, so it is off for the model just
			// bought and on for MN-1 until clicked.
			string o = Run(Guest + "click button5\nframes 2\nclick button74\nframes 2\nclick button99\nframes 2\nclick button117\nframes 2\nclick image235\nframes 2\nshow label155\nshow button127\n"
				+ "click button127\nframes 2\nshow label55\nshow button126\nclick image234\nframes 2\nshow label155\nshow button126\nclick button126\nframes 2\nshow button126\nclick button114\nframes 2\nshow button123\n");
			Assert.Contains("MN-2", Shown(o, "label155")[0]);
			Assert.Contains("( $1,500 )", Shown(o, "button127")[0]);
			Assert.Contains("text=\"$500\"", Shown(o, "label55")[0]);
			Assert.Contains("enabled=False", Shown(o, "button126")[0]);
			Assert.Contains("MN-1", Shown(o, "label155")[1]);
			Assert.Contains("enabled=True", Shown(o, "button126")[1]);
			Assert.Contains("enabled=False", Shown(o, "button126")[2]);
			Assert.Contains("enabled=True", Shown(o, "button123")[0]);
		}

		[Fact]
		public void ShopItemCountGoesUpAndCoinsDown()
		{
			// button54 buys 5 items: 8 becomes 13 and $2,000 becomes $1,800.
			string o = Run(Guest + "click button4\nframes 2\nshow label8\nclick button50\nframes 2\nshow container10\nclick button54\nframes 2\nshow label8\nshow label55\n");
			Assert.Contains("text=\"8\"", Shown(o, "label8")[0]);
			Assert.Contains("enabled=True", Shown(o, "container10")[0]);
			Assert.Contains("text=\"13\"", Shown(o, "label8")[1]);
			Assert.Contains("text=\"$1,800\"", Shown(o, "label55")[0]);
		}

		[Fact]
		public void SharePointFromAFacebookShareIsExchangedForCoins()
		{
			// This is a Facebook login (image295) instead of a guest one. The random FB_USER
			// suffix gives each run a name not used before. One share point is exchanged: label132
			// goes from 1 to 0 and the balance to $22,000.
			string o = PlayerRun.Run("frames 200\nclick image295\nframes 300\nclick button61\nframes 30\nclick button87\nframes 2\nclick button57\nframes 10\nclick image188\nframes 5\n"
				+ "click button85\nframes 2\nshow container28\nclick image62\nshow label132\nclick button77\nframes 2\nshow label132\nshow label55\n",
				PlayerRun.NewDataDir(), m_server.Url, ("FB_USER", "menu" + Guid.NewGuid().ToString("N").Substring(0, 8)));
			Assert.Contains("enabled=True", Shown(o, "container28")[0]);
			Assert.Contains("text=\"1\"", Shown(o, "label132")[0]);
			Assert.Contains("text=\"0\"", Shown(o, "label132")[1]);
			Assert.Contains("text=\"$22,000\"", Shown(o, "label55")[0]);
		}

		[Fact]
		public void TrackScreenOfAModeBrowsesTheTracks()
		{
			// Slider value 2 costs $600 and value 3 costs $800, the prices that BuyTrack1 and the
			// car test pay.
			string o = Run(Guest + "click button98\nframes 2\nshow container6\nclick button13\nframes 2\nshow container13\nshow intHorizontalSlider1\nshow image108\nclick image109\nframes 2\nshow intHorizontalSlider1\nshow button68\nclick image108\nframes 2\nshow intHorizontalSlider1\nset intHorizontalSlider1 3\nframes 2\nshow button68\n");
			Assert.Contains("enabled=True", Shown(o, "container6")[0]);
			Assert.Contains("enabled=True", Shown(o, "container13")[0]);
			// The trailing space in "value=1 " keeps a longer value such as 10 from passing.
			Assert.Contains("value=1 ", Shown(o, "intHorizontalSlider1")[0]);
			Assert.Contains("enabled=False", Shown(o, "image108")[0]);
			Assert.Contains("value=2 ", Shown(o, "intHorizontalSlider1")[1]);
			Assert.Contains("text=\"Unlock $600\"", Shown(o, "button68")[0]);
			Assert.Contains("value=1 ", Shown(o, "intHorizontalSlider1")[2]);
			Assert.Contains("text=\"Unlock $800\"", Shown(o, "button68")[1]);
		}

		[Fact]
		public void TrackIsBoughtOnlyAfterThePreviousOneAndStaysBought()
		{
			string dir = PlayerRun.NewDataDir();
			// Value 3 can't be bought while value 2 isn't (button68 off, label347 shown). Buying 2
			// for $600 leaves $1,400 and enables button16, after which 3 becomes buyable.
			string first = Run(Guest + "click button98\nframes 2\nclick button12\nframes 2\nclick image109\nframes 2\nclick image109\nframes 2\nshow label347\nshow button68\nshow button16\n"
				+ "click image108\nframes 2\nclick button68\nframes 2\nshow label55\nshow button16\nclick image188\nframes 2\nclick image109\nframes 2\nshow label347\nshow button68\n" + Logout, dir);
			Assert.Contains("enabled=True", Shown(first, "label347")[0]);
			Assert.Contains("enabled=False", Shown(first, "button68")[0]);
			Assert.Contains("enabled=False", Shown(first, "button16")[0]);
			Assert.Contains("text=\"$1,400\"", Shown(first, "label55")[0]);
			Assert.Contains("enabled=True", Shown(first, "button16")[1]);
			Assert.Contains("enabled=False", Shown(first, "label347")[1]);
			Assert.Contains("enabled=True", Shown(first, "button68")[1]);
			string second = Run(Again + "click button98\nframes 2\nclick button12\nframes 2\nset intHorizontalSlider1 2\nframes 2\nshow button16\nshow label55\n", dir);
			Assert.Contains("enabled=True", Shown(second, "button16")[0]);
			Assert.Contains("text=\"$1,400\"", Shown(second, "label55")[0]);
		}

		[Fact]
		public void TrackTrialOpensTheCarSelectOnce()
		{
			string dir = PlayerRun.NewDataDir();
			// The trial button image179 is disabled once used. In the second run, the same track
			// opens container11 instead of the car select.
			string first = Run(Guest + "click button98\nframes 2\nclick button12\nframes 2\nclick image109\nframes 2\nclick image179\nframes 2\nshow container15\nshow container11\nshow image179\n" + Logout, dir);
			Assert.Contains("enabled=True", Shown(first, "container15")[0]);
			Assert.Contains("enabled=False", Shown(first, "container11")[0]);
			Assert.Contains("enabled=False", Shown(first, "image179")[0]);
			string second = Run(Again + "click button98\nframes 2\nclick button12\nframes 2\nset intHorizontalSlider1 2\nframes 2\nclick image179\nframes 2\nshow container15\nshow container11\n", dir);
			Assert.Contains("enabled=False", Shown(second, "container15")[0]);
			Assert.Contains("enabled=True", Shown(second, "container11")[0]);
		}
	}
}
