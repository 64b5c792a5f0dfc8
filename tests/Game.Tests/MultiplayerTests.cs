using System;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// Two Players meet over loopback on the code's fixed ports, so these tests take turns (scene loop collection).
	[Collection("scene loop")]
	public class MultiplayerTests : IClassFixture<ServerFixture>
	{
		readonly ServerFixture m_server;
		public MultiplayerTests(ServerFixture server) { m_server = server; }

		const string Guest = "frames 200\nclick button188\nframes 200\nclick button61\nframes 30\n";
		const string WifiLobby = "click button138\nframes 30\nclick iGUICode_ggs.button1\nframes 10\n";

		PlayerSession NewPlayer(string lobby)
		{
			PlayerSession p = new PlayerSession(PlayerRun.NewDataDir(), m_server.Url);
			p.Do(Guest + lobby);
			return p;
		}

		// Both Players run their frames in turns, as two phones run at the same time.
		static string Turns(PlayerSession a, PlayerSession b, int rounds)
		{
			string output = "";
			for (int i = 0; i < rounds; i++) output += a.Do("frames 20\n") + b.Do("frames 20\n");
			return output;
		}

		// Both take turns until `who` shows `expected` (at most 40 rounds); returns all they printed.
		static string Until(PlayerSession a, PlayerSession b, PlayerSession who, string show, string expected)
		{
			string all = "", shown = "";
			// `shown` holds only who's latest show output, so the loop stops on the first round
			// containing expected. It runs at most 40 rounds of 20 frames per Player (800 frames
			// each). The return holds every round's output, event lines too; if expected never
			// came, it simply lacks it.
			for (int i = 0; i < 40 && !shown.Contains(expected); i++) { all += Turns(a, b, 1); all += shown = who.Do(show); }
			return all;
		}

		/// <summary>
		/// Returns an empty string when no textfield2 line was printed, since a failed Match has
		/// empty groups.
		/// </summary>
		static string Name(string output) { return System.Text.RegularExpressions.Regex.Match(output, "textfield2 Textfield .*value=\"([^\"]*)\"").Groups[1].Value; }

		[Fact]
		public void LobbyOpensForEachModeTakesTheNameAndGoesBack()
		{
			string output = PlayerRun.Run(Guest + "click button112\nframes 5\nshow label1\nshow image84\nclick iGUICode_ggs.button3\nframes 5\nshow iGUICode_ggs.root2\n"
				+ "click button139\nframes 5\nclick iGUICode_ggs.button1\nframes 10\nshow container2\nshow label87\nshow button4\n"
				+ "click button6\nframes 5\nshow container1\nclick iGUICode_ggs.button3\nframes 5\nshow\n", PlayerRun.NewDataDir(), m_server.Url);
			Assert.Contains("label1 Label root=iGUICode_ggs enabled=True passive=False opacity=1 scale=1 text=\"Bluetooth battle\"", output);
			Assert.Matches("image84 Image .*image=default/user_icon", output);
			Assert.Contains("root2 Root root=iGUICode_ggs(disabled) enabled=False", output);
			Assert.Contains("container2 Container root=iGUICode_ggs enabled=True", output);
			Assert.Contains("label87 Label root=iGUICode_ggs enabled=False", output);
			Assert.Contains("button4 Button root=iGUICode_ggs enabled=True passive=False", output);
			Assert.Contains("container1 Container root=iGUICode_ggs enabled=True", output);
			// LastIndexOf skips the earlier container1 line and takes the final full show, which
			// must be the World menu after the lobby is left.
			string menu = output.Substring(output.LastIndexOf("container1 Container"));
			Assert.Contains("code=iGUICode_World", menu);
			Assert.DoesNotContain("code=iGUICode_ggs", menu);
		}

		[Fact]
		public void WifiHostIsFoundByTheBeaconAndByIpAndAWrongIpFails()
		{
			// button4 hosts and button5 searches. The guest must appear in the host's label17
			// before the IP path is tried.
			using (PlayerSession host = NewPlayer(WifiLobby + "click button4\nframes 10\n"))
			using (PlayerSession guest = NewPlayer(WifiLobby + "click button5\nframes 10\n"))
			{
				string guestName = Name(guest.Do("show textfield2\n"));
				Assert.Contains("text=\"" + guestName + "\"", Until(host, guest, host, "show label17\n", "text=\"" + guestName + "\""));
				Assert.Contains("container3 Container root=iGUICode_ggs enabled=True", guest.Do("show container3\n"));

				// The guest leaves (button7), reopens the Wi-Fi lobby and opens the IP entry
				// (button24). The host's seat must clear before the wrong IP is tried.
				guest.Do("click button7\nframes 5\n" + WifiLobby + "click button24\nframes 5\nshow textfield3\n");
				Assert.Contains("label17 Label root=iGUICode_ggs enabled=True passive=False opacity=1 scale=1 text=\"\"", Until(host, guest, host, "show label17\n", "text=\"\""));
				string wrong = guest.Do("set textfield3 127.0.0.9\nclick button13\nframes 5\nshow container8\n");
				Assert.Contains("Can't connect to the networking server", wrong);
				Assert.Contains("container8 Container root=iGUICode_ggs enabled=True", wrong);
				guest.Do("set textfield3 127.0.0.1\nclick button13\nframes 5\n");
				Assert.Contains("text=\"" + guestName + "\"", Until(host, guest, host, "show label17\n", "text=\"" + guestName + "\""));
				Assert.Contains("container3 Container root=iGUICode_ggs enabled=True", guest.Do("show container3\n"));
			}
		}

		[Fact]
		public void BluetoothHostIsPickedFromTheDeviceListJoinedAndLeft()
		{
			const string BtLobby = "click button112\nframes 30\nclick iGUICode_ggs.button1\nframes 10\n";
			using (PlayerSession host = NewPlayer(BtLobby + "click button4\nframes 10\n"))
			using (PlayerSession guest = NewPlayer(BtLobby))
			{
				string room = guest.Do("show textfield2\nclick button5\nframes 10\n");
				// Name(room) is the guest's own textfield2 value, printed at the start of room.
				room += Until(host, guest, host, "show label17\n", "text=\"" + Name(room) + "\"") + guest.Do("show container3\n");
				Assert.Contains("Event - DevicePicked: ", room);
				Assert.Contains("[127.0.0.1]", room);
				Assert.Contains("Connected to server", room);
				Assert.Contains("label17 Label root=iGUICode_ggs enabled=True passive=False opacity=1 scale=1 text=\"" + Name(room) + "\"", room);
				Assert.Contains("container3 Container root=iGUICode_ggs enabled=True", room);

				// The joiner leaves: its link drops, the plug-in tells the host (ClientDisconnected) and the seat is freed.
				guest.Do("click button7\nframes 5\n");
				// Only the host's show output ends the wait. The ClientDisconnected line is
				// printed during the turns Until collects.
				string left = Until(host, guest, host, "show label17\n", "text=\"\"");
				Assert.Contains("Event - ClientDisconnected: ", left);
				Assert.Contains("label17 Label root=iGUICode_ggs enabled=True passive=False opacity=1 scale=1 text=\"\"", left);
			}
		}

		[Fact]
		public void RoomSetsTrackLapsAndCarsChatsReadiesAndLeaves()
		{
			using (PlayerSession host = NewPlayer(WifiLobby + "click button4\nframes 10\n"))
			using (PlayerSession guest = NewPlayer(WifiLobby + "click button5\nframes 10\n"))
			{
				Until(host, guest, host, "show label17\n", "text=\"Guest");
				// The host's button10 stays disabled here and is enabled only after the guest
				// readies, as checked below.
				string h = host.Do("click image38\nclick image32\nframes 5\nshow button11\nclick image30\nframes 5\nshow button11\nclick button11\nframes 5\nshow button10\n");
				Assert.Contains("button11 Button root=iGUICode_ggs enabled=False", h);
				Assert.Contains("button11 Button root=iGUICode_ggs enabled=True", h);
				Assert.Contains("button10 Button root=iGUICode_ggs enabled=False", h);
				// Until stops on the first "Ready" text in any of the three labels shown.
				string g = Until(host, guest, guest, "show label82\nshow label80\nshow label22\n", "text=\"Ready\"");
				g += guest.Do("click image29\nframes 5\nshow label79\nshow button11\nclick image27\nframes 5\n");
				// "Next" reaches the last car too before it wraps to the first.
				Assert.Contains("text=\"6.", guest.Do("click image29\nclick image29\nclick image29\nclick image29\nclick image29\nframes 5\nshow label79\nclick image29\nframes 5\n"));
				g += guest.Do("set textfield1 hello room\nclick button8\nframes 5\nclick button11\nframes 5\n");
				Assert.Contains("text=\"Laps: 2\"", g);
				Assert.Contains("text=\"Track : 1\"", g);
				Assert.Contains("label22 Label root=iGUICode_ggs enabled=True passive=False opacity=1 scale=1 text=\"Ready\"", g);
				Assert.Contains("label79 Label root=iGUICode_ggs enabled=True passive=False opacity=1 scale=1 text=\"2.", g);
				Assert.Contains("button11 Button root=iGUICode_ggs enabled=False", g);
				h = Until(host, guest, host, "show label49\nshow label23\nshow button10\n", "button10 Button root=iGUICode_ggs enabled=True");
				Assert.Contains("label49 Label root=iGUICode_ggs enabled=True passive=False opacity=1 scale=1 text=\"hello room\"", h);
				Assert.Contains("label23 Label root=iGUICode_ggs enabled=True passive=False opacity=1 scale=1 text=\"Ready\"", h);
				Assert.Contains("button10 Button root=iGUICode_ggs enabled=True", h);
				g = guest.Do("click button7\nframes 5\nshow\n");
				Assert.Contains("code=iGUICode_World", g);
				h = Until(host, guest, host, "show label17\nshow button10\n", "text=\"\"");
				Assert.Contains("label17 Label root=iGUICode_ggs enabled=True passive=False opacity=1 scale=1 text=\"\"", h);
				Assert.Contains("button10 Button root=iGUICode_ggs enabled=False", h);
			}
		}

		// Online rooms live in the game server stand-in: two Players on one server list, join and leave each other's rooms.
		[Fact]
		public void OnlineRoomsAreSharedListedJoinedWithTheirPasswordsAndLeft()
		{
			const string Online = "click button139\nframes 30\nclick iGUICode_ggs.button1\nframes 10\nshow textfield2\n";
			// This is a server process of its own, so the room list b reads holds only the rooms a
			// makes here.
			using (ServerProcess server = new ServerProcess())
			using (PlayerSession a = new PlayerSession(PlayerRun.NewDataDir(), server.Url))
			using (PlayerSession b = new PlayerSession(PlayerRun.NewDataDir(), server.Url))
			{
				string aName = Name(a.Do(Guest + Online)), bName = Name(b.Do(Guest + Online));
				// "ab" fails the three-character minimum, so the first button17 only fills
				// label94. "Open Room" then creates the room.
				string created = a.Do("click iGUICode_ggs.button4\nframes 5\nset textfield5 ab\nshow label94\nclick button17\nframes 5\nshow container10\n"
					+ "set textfield5 Open Room\nclick button17\nframes 10\nshow container3\n");
				Assert.Contains("label94 Label root=iGUICode_ggs enabled=True passive=False opacity=1 scale=1 text=\"Too short (min 3)\"", created);
				Assert.Contains("container10 Container root=iGUICode_ggs enabled=True", created);
				Assert.Contains("container3 Container root=iGUICode_ggs enabled=True", created);

				string list = b.Do("frames 30\nclick iGUICode_ggs.button5\nframes 5\nshow label109\nshow label118\nshow label149\nshow image75\nclick image45\nframes 10\nshow container3\n");
				Assert.Contains("label109 Label root=iGUICode_ggs enabled=True passive=False opacity=1 scale=1 text=\"Open Room\"", list);
				Assert.Contains("label118 Label root=iGUICode_ggs enabled=True passive=False opacity=1 scale=1 text=\"1/6\"", list);
				// The list shows only the first 8 characters of the host's name.
				Assert.Contains("label149 Label root=iGUICode_ggs enabled=True passive=False opacity=1 scale=1 text=\"" + aName.Substring(0, 8) + "\"", list);
				Assert.Contains("image75 Image root=iGUICode_ggs enabled=False", list);
				Assert.Contains("container3 Container root=iGUICode_ggs enabled=True", list);
				// Names go to All, the host's laps to Others.
				Assert.Contains("text=\"" + bName + "\"", Until(a, b, a, "show label17\n", "text=\"" + bName + "\""));
				a.Do("click image38\nframes 5\n");
				string room = Until(a, b, b, "show label16\nshow label82\n", "text=\"Laps: 2\"");
				Assert.Contains("label16 Label root=iGUICode_ggs enabled=True passive=False opacity=1 scale=1 text=\"" + aName + "\"", room);
				Assert.Contains("label82 Label root=iGUICode_ggs enabled=True passive=False opacity=1 scale=1 text=\"Laps: 2\"", room);

				// A leave frees the seat; the room goes when its last player leaves.
				b.Do("click button7\nframes 5\n");
				Assert.Contains("label17 Label root=iGUICode_ggs enabled=True passive=False opacity=1 scale=1 text=\"\"", Until(a, b, a, "show label17\n", "text=\"\""));
				a.Do("click button7\nframes 5\n");
				// With its last player gone the room leaves the list, so its row label109 is
				// hidden.
				Assert.Contains("label109 Label root=iGUICode_ggs enabled=False", b.Do("frames 30\nclick iGUICode_ggs.button5\nframes 5\nshow label109\n"));

				a.Do("click iGUICode_ggs.button4\nframes 5\nset textfield5 Lock Room\nclick button35\nset textfield8 key\nclick button17\nframes 10\n");
				// The wrong password shows the error and keeps b out of the room (container3 off).
				// The right one joins, and label128 names the host's IP and room.
				list = b.Do("frames 200\nshow label109\nshow image75\nclick image45\nframes 5\nshow container15\nset textfield7 nope\nclick button33\nframes 5\nshow label146\nshow container3\n"
					+ "set textfield7 key\nclick button33\nframes 200\nshow container3\nshow label128\n");
				Assert.Contains("label109 Label root=iGUICode_ggs enabled=True passive=False opacity=1 scale=1 text=\"Lock Room\"", list);
				Assert.Contains("image75 Image root=iGUICode_ggs enabled=True", list);
				Assert.Contains("container15 Container root=iGUICode_ggs enabled=True", list);
				Assert.Contains("text=\"Password is incorrect\"", list);
				Assert.Contains("container3 Container root=iGUICode_ggs enabled=False", list);
				Assert.Contains("container3 Container root=iGUICode_ggs enabled=True", list);
				Assert.Contains("label128 Label root=iGUICode_ggs enabled=True passive=False opacity=1 scale=1 text=\"IP: 127.0.0.1 Room: Lock Room\"", list);
			}
		}

		// This process hosts a room of 3 laps (the test drives the physics trigger messages of the laps); a Player child joins by IP.
		[Fact]
		public void MultiplayerRaceStartsOnTheHostsCountdownMirrorsCarsAndShotsAndPaysTheRanks()
		{
			// The host scene runs in this process, so the test reads the NetCoreWork and XML_DB
			// statics directly.
			SceneLoop.Start(PlayerRun.NewDataDir(), m_server.Url);
			NetCoreWork.g_n_InitCreate = false;
			SceneLoop.Run(Guest + WifiLobby + "click button4\nframes 10\n");
			using (PlayerSession guest = NewPlayer(WifiLobby + "click button24\nframes 5\nset textfield3 127.0.0.1\nclick button13\nframes 5\n"))
			try
			{
				string g = "";
				Func<string, string, string> both = (local, remote) => { string o = SceneLoop.Run(local); g += guest.Do(remote); return o; };
				// Waits at most 40 rounds of 20 frames for member slot 1 to get a name, which
				// happens once the guest has joined.
				for (int i = 0; i < 40 && string.IsNullOrEmpty(NetCoreWork.g_lis_RoomMemeber[1].strName); i++) both("frames 20\n", "frames 20\n");
				// Five image37 presses, then two image38 presses, give the "Laps: 3" both Players
				// must show below.
				both("click image37\nclick image37\nclick image37\nclick image37\nclick image37\nclick image38\nclick image38\nframes 5\n", "frames 5\n");
				// Both ready with button11. The host's start button10 is enabled only once the
				// guest is ready, as the room test checks.
				both("click button11\nframes 20\n", "click button11\nframes 20\n");
				both("frames 20\n", "frames 20\n");
				const string Laps = "label82 Label root=iGUICode_ggs enabled=True passive=False opacity=1 scale=1 text=\"Laps: 3\"";
				Assert.Contains(Laps, SceneLoop.Run("show label82\n"));
				Assert.Contains(Laps, guest.Do("show label82\n"));
				both("click button10\nframes 20\n", "frames 20\n");
				// 36 rounds of 20 frames (720 per Player) cover the scene load and countdown. The
				// guest shows image11 every round so the countdown images land in g.
				for (int i = 0; i < 36; i++) both("frames 20\n", "frames 20\nshow image11\n");
				Assert.Contains("load scene Track_00", g);
				Assert.Contains("image=game/CoutDown_3", g);
				Assert.Contains("image=game/CoutDown_1", g);
				Assert.Contains("label1 Label root=iGUICode_Scence0 enabled=True passive=False opacity=1 scale=1 text=\"1  /  3\"", SceneLoop.Run("show label1\n"));
				Assert.Contains("label1 Label root=iGUICode_Scence0 enabled=True passive=False opacity=1 scale=1 text=\"1  /  3\"", guest.Do("show label1\n"));

				NetCoreWork.clsRoomMember other = NetCoreWork.g_lis_RoomMemeber[1];
				CarAI_CKIT mine = NetCoreWork.g_lis_RoomMemeber[0].g_scp_RCar2;
				// Only the host's own car is player-controlled. The other member's car follows the
				// guest and must have moved more than 1 unit from its start.
				Assert.True(mine.g_bPlayerControl && !other.g_scp_RCar2.g_bPlayerControl);
				Assert.True(Vector3.Magnitude(other.g_obj.transform.position - other.g_scp_RCar2.g_v3_Start_Pos) > 1f);
				int shots = other.g_scp_RCar2.g_nItem_Gun;
				// The guest fires with a one-frame press of button11. Two host frames later, the
				// host's copy of that car has one shot fewer.
				both("frames 1\n", "down button11\nframes 1\nup button11\nframes 1\n");
				both("frames 2\n", "frames 1\n");
				Assert.Equal(shots - 1, (int)other.g_scp_RCar2.g_nItem_Gun);

				// The guest holds its brake for its first ten seconds, so the host finishes first; both drive their three laps.
				int money = XML_DB.g_obs_nMoney, wins = XML_DB.g_n_ach_Win_MP_WIFI;
				const string Results = "container5 Container root=iGUICode_Scence0 enabled=True";
				string result = "", guestResult = "";
				for (int i = 0; i < 400 && !(result.Contains(Results) && guestResult.Contains(Results)); i++)
				{
					// The brake (button9) goes down in round 0 and up in round 30, so it is held
					// for 30 × 20 = 600 guest frames. The loop ends once both show the results, at
					// most after 400 rounds.
					result = both("frames 20\nshow container5\n", (i == 0 ? "down button9\n" : i == 30 ? "up button9\n" : "") + "frames 20\n");
					guestResult = guest.Do("show container5\n");
				}
				result = SceneLoop.Run("show container5\nshow label6\nshow label8\nshow label39\nshow label45\n");
				Assert.Contains(Results, guestResult);
				// The prize is a quarter of the number before the first '_' in PrizeType0,
				// truncated. "1000_x" gives 250, and "1001_x" gives 250 as well.
				int prize = (int)(int.Parse(XML_DB.g_lis_Scene[gDat_Battle.g_s_nSceneID].PrizeType0.Split('_')[0]) * 0.25f);
				Assert.Contains("container5 Container root=iGUICode_Scence0 enabled=True", result);
				Assert.Contains("label6 Label root=iGUICode_Scence0 enabled=True passive=False opacity=1 scale=1 text=\"1\"", result);
				Assert.Contains("label8 Label root=iGUICode_Scence0 enabled=True passive=False opacity=1 scale=1 text=\"" + prize + "\"", result);
				Assert.Contains("label39 Label root=iGUICode_Scence0 enabled=True passive=False opacity=1 scale=1 text=\"" + NetCoreWork.g_str_Name + "\"", result);
				Assert.Contains("label45 Label root=iGUICode_Scence0 enabled=True passive=False opacity=1 scale=1 text=\"" + prize + "\"", result);
				// The host's coins grow by exactly that prize, and its Wi-Fi win count by one.
				Assert.Equal(money + prize, (int)XML_DB.g_obs_nMoney);
				Assert.Equal(wins + 1, XML_DB.g_n_ach_Win_MP_WIFI);

				// Both come back to the World, the host to the ranking input first, and then to the room.
				string menu = both("click button3\nframes 200\nshow container19\nclick button41\nframes 60\nshow iGUICode_ggs.container3\n", "click button3\nframes 200\n");
				Assert.Contains("container19 Container root=iGUICode_World enabled=True", menu);
				Assert.Contains("container3 Container root=iGUICode_ggs enabled=True", menu);
				Assert.Contains("container3 Container root=iGUICode_ggs enabled=True", guest.Do("show iGUICode_ggs.container3\n"));
			}
			finally { NetCoreWork.Reset(); StandInPlayer.Reset(); }
		}
	}
}
