using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// The single-player race jobs, driven through the engine stand-in's contact messages. Where a result must not
	// rest on chance, the test places objects: rivals parked out of reach, a car held still, a shot or a trap at a car.
	[Collection("scene loop")]
	public class RaceJobTests : IClassFixture<ServerFixture>
	{
		readonly ServerFixture m_server;
		public RaceJobTests(ServerFixture server) { m_server = server; }

		/// <summary>
		/// Every race test starts from this guest path, plus 300 frames so the race is already
		/// running before the test acts.
		/// </summary>
		static readonly string Racing = RaceTests.GuestToRace + "frames 300\n";

		/// <summary>
		/// Restarts the scene loop on the given data dir and server, so each test starts from a
		/// fresh start rather than from the previous test's race.
		/// </summary>
		static string Race(string dataDir, string url)
		{
			SceneLoop.Start(dataDir, url);
			return SceneLoop.Run(Racing);
		}

		/// <summary>
		/// The order of the cars is whatever the scene returns, and nothing here relies on it.
		/// Where two arrays must line up, both are built from one call.
		/// </summary>
		static CarAI_CKIT[] Cars() { return Object.FindObjectsOfType(typeof(CarAI_CKIT)).Cast<CarAI_CKIT>().ToArray(); }
		/// <summary>
		/// First throws if no car is player-controlled, so calling this before the race has loaded
		/// fails loudly instead of returning null.
		/// </summary>
		static CarAI_CKIT Player() { return Cars().First(c => c.g_bPlayerControl); }
		/// <summary>
		/// transform.Find returns null for a missing child, so a wrong child name throws here
		/// rather than reading as hidden.
		/// </summary>
		static bool Shown(CarAI_CKIT car, string child) { return car.transform.Find(child).GetComponent<Renderer>().enabled; }
		/// <summary>
		/// Matches on a substring and counts every live object, so tests compare counts before and
		/// after an action, never absolute numbers.
		/// </summary>
		static int Count(string name) { return Object.FindObjectsOfType(typeof(GameObject)).Cast<GameObject>().Count(g => g.name.Contains(name)); }

		static CarAI_CKIT[] Rivals() { return Cars().Where(c => !c.g_bPlayerControl).ToArray(); }

		// Held still and disarmed: a parked rival races on (its race time runs) but neither moves nor shoots.
		static void Park(params CarAI_CKIT[] cars)
		{
			// Kinematic keeps physics from moving the car. The chained assignment zeroes all three
			// weapon counts at once.
			foreach (CarAI_CKIT c in cars) { c.rigidbody.isKinematic = true; c.g_nItem_Gun = c.g_nItem_Missile = c.g_nItem_Mine = 0; }
		}

		/// <summary>
		/// Spawns the prefab exactly on the car's position and heading, so its contact lands on
		/// that car within the next frames without any aiming.
		/// </summary>
		static GameObject PlaceAt(CarAI_CKIT car, string prefab) { return (GameObject)Object.Instantiate(Resources.Load(prefab, typeof(GameObject)), car.transform.position, car.transform.rotation); }

		// Drives on until the result screen shows.
		static string ToResult()
		{
			// Polls at most 60 times with 60 frames between checks (3600 frames at most) and stops
			// as soon as container2 is enabled.
			for (int i = 0; i < 60 && !SceneLoop.Run("show container2\n").Contains("enabled=True"); i++) SceneLoop.Run("frames 60\n");
			// The 20 extra frames let the result labels fill before the full dump is taken.
			return SceneLoop.Run("frames 20\nshow\n");
		}

		static string Finish()
		{
			// With every rival parked, the player is the only car that can finish first.
			Park(Rivals());
			return ToResult();
		}

		[Fact]
		public void DrivingControlsSteerBrakeAndSwitchSettings()
		{
			Race(PlayerRun.NewDataDir(), m_server.Url);
			CarAI_CKIT car = Player();
			// Both button1 and image7 grow to scale 1.2 while button1 is held. The first two
			// output lines are those two shows, in that order.
			string o = SceneLoop.Run("click image29\ndown button1\nframes 20\nshow button1\nshow image7\n");
			Assert.Contains("image=game/antislipout_grey", SceneLoop.Run("show image29\n"));
			Assert.Contains("scale=1.2", o.Split('\n')[0]);
			Assert.Contains("scale=1.2", o.Split('\n')[1]);
			// Holding button1 turns the front-left wheel past -10 degrees; button2 turns it past
			// +10.
			Assert.True(car.gcomp_JCtrl.Wheel_FL.steerAngle < -10f);
			o = SceneLoop.Run("up button1\ndown button2\nframes 40\nshow image6\n");
			Assert.Contains("scale=1.2", o);
			Assert.True(car.gcomp_JCtrl.Wheel_FL.steerAngle > 10f);
			SceneLoop.Run("up button2\ndown button9\nframes 2\n");
			// The lights show only while button9 is held and go off two frames after release.
			Assert.True(Shown(car, "Light_0") && Shown(car, "Light_1"));
			SceneLoop.Run("up button9\nframes 2\n");
			Assert.False(Shown(car, "Light_0"));
			// Switching to Tilt disables the button1 steering control. The other clicks set
			// steering 4, swap the tilt axis and pick a rear view.
			o = SceneLoop.Run("click button44\nshow button44\nshow button1\nclick button20\nshow button20\nclick button22\nshow button22\nclick image3\nshow image3\n");
			Assert.Contains("text=\"Control: Tilt\"", o);
			Assert.Contains("button1 Button root=iGUICode_Scence0 enabled=False", o);
			Assert.Contains("text=\"Steering: 4\"", o);
			Assert.Contains("text=\"Tilt axis: Swapped\"", o);
			Assert.Contains("image=game/view_rear_3", o);
			Assert.Equal(1, car.g_PlayerControlType);
			Assert.Equal(10, XML_DB.g_nSet_View);
			// With the axis swapped, tilt on the second axis steers: 0.3 gives more than +5
			// degrees.
			SceneLoop.Run("tilt 0 0.3 0\nframes 10\n");
			Assert.True(car.gcomp_JCtrl.Wheel_FL.steerAngle > 5f);
		}

		[Fact]
		public void RivalsDriveTheirLanesAndTheRubberBandSpeedsThemUp()
		{
			SceneLoop.Start(PlayerRun.NewDataDir(), m_server.Url);
			SceneLoop.Run(RaceTests.GuestToRace);
			CarAI_CKIT[] rivals = Rivals();
			// Ordered by nLine, the three rivals keep the lane offsets -3, 3 and -1.5.
			Assert.Equal(new[] { -3f, 3f, -1.5f }, rivals.OrderBy(c => c.nLine).Select(c => c.g_fRaceTrackLineID).ToArray());
			Vector3[] start = rivals.Select(c => c.transform.position).ToArray();
			// While the rivals run near the player, each moves more than 20 units and keeps the
			// speed factor 1.
			SceneLoop.Run("frames 600\n");
			for (int i = 0; i < rivals.Length; i++)
			{
				Assert.True(Vector3.Magnitude(rivals[i].transform.position - start[i]) > 20f);
				Assert.Equal(1f, rivals[i].g_f_CPU_Car_Speed_T2);
			}
			CarAI_CKIT player = Player();
			Park(rivals);
			// Bounded at 40 steps of 30 frames. It stops once the player is past half the
			// waypoints plus one, with the rivals parked behind.
			for (int i = 0; i < 40 && player.g_Race_nLastSetBlock <= gDat_Battle.lis_WayPoint.Count / 2 + 1; i++) SceneLoop.Run("frames 30\n");
			// One more step lets the rivals' factor update after the player's last block change.
			SceneLoop.Run("frames 30\n");
			Assert.All(rivals, c => Assert.Equal(1.5f, c.g_f_CPU_Car_Speed_T2));
			// The 0.01 absorbs float rounding when maxSpeed is compared with 1.5 times the base
			// speed.
			Assert.All(rivals, c => Assert.True(c.gcomp_JCtrl.maxSpeed >= c.g_f_MaxSpeed * 1.5f - 0.01f));
			// The rubber band never applies to the player's own car.
			Assert.Equal(1f, player.g_f_CPU_Car_Speed_T2);
		}

		[Fact]
		public void WeaponsFireTheirObjectsAndTakeOneAndAnEmptyOneOpensTheShop()
		{
			Race(PlayerRun.NewDataDir(), m_server.Url);
			// Taken before the clicks, so only the objects these four clicks spawn are counted.
			int[] before = { Count("Bullet"), Count("Missile"), Count("Mine") };
			SceneLoop.Run("click button10\nclick button11\nclick button12\nclick button13\n");
			Assert.Equal(new[] { before[0] + 1, before[1] + 1, before[2] + 1 }, new[] { Count("Bullet"), Count("Missile"), Count("Mine") });
			// After 10 frames each button shows its count with one item taken.
			string o = SceneLoop.Run("frames 10\nshow button10\nshow button11\nshow button12\nshow button13\n");
			Assert.Matches("button10 [^\n]*text=\"7\"", o);
			Assert.Matches("button11 [^\n]*text=\"199\"", o);
			Assert.Matches("button12 [^\n]*text=\"14\"", o);
			Assert.Matches("button13 [^\n]*text=\"7\"", o);
			CarAI_CKIT car = Player();
			// Held still so the 1300 frames cannot drive the car into anything before button8
			// raises the shield.
			car.rigidbody.isKinematic = true;
			SceneLoop.Run("frames 1300\ndown button8\nframes 2\nup button8\n");
			Assert.True(Shown(car, "ShieldUp"));
			o = SceneLoop.Run("click button23\nshow container7\nshow label60\n");
			Assert.Contains("container7 Container root=iGUICode_Scence0 enabled=True", o);
			Assert.Contains("text=\"Tap an item to buy it\"", o);
			// Opening the shop from an empty item pauses the game by setting timeScale to 0.
			Assert.Equal(0f, Time.timeScale);
		}

		// Stage 2 (track 16 on) with launcher L-4 ("1_1_1_1"): the extra missile buttons are on and fire.
		[Fact]
		public void StageTwoMissileButtonsFireWithTheFullLauncherAndTakeOneEach()
		{
			SceneLoop.Start(PlayerRun.NewDataDir(), m_server.Url);
			// Runs the guest path only up to the track choice, so the launcher and the unlock can
			// be set before the race loads.
			SceneLoop.Run(Racing.Substring(0, Racing.IndexOf("click button16")));
			XML_DB.clsCarData car = XML_DB.lis_CarData[XML_DB.g_nCarSel];
			// Index 3 is launcher L-4, the one that turns on all four extra missile buttons.
			car.nWD_Sel_Launcher = car.nWD_L_Launcher = 3;
			XML_DB.WeaponDetail_Buy_In(XML_DB.g_nCarSel, 0, 0, 3);
			XML_DB.lis_SceneData[16].nLock = 0;
			// Five of each stage-two missile, so after one shot each button reads 4.
			XML_DB.g_nRec_Item_Missile_SRAM_S = XML_DB.g_nRec_Item_Missile_LRCM_S = XML_DB.g_nRec_Item_Missile_AMM_G = XML_DB.g_nRec_Item_Missile_AMM_S = 5;
			// Slider value 17 picks Track_16, which loads as scene 18. The rest of the guest path
			// then starts that race.
			Assert.Contains("18 Track_16", SceneLoop.Run("set intHorizontalSlider1 17\nframes 2\n" + Racing.Substring(Racing.IndexOf("click button16")) + "scene\n"));
			int before = Count("Missile");
			SceneLoop.Run("click button24\nclick button25\nclick button27\nclick button28\n");
			Assert.Equal(before + 4, Count("Missile"));
			string o = SceneLoop.Run("frames 10\nshow button24\nshow button25\nshow button27\nshow button28\n");
			// All four buttons must be enabled and read 4; a disabled or unfired button makes the
			// count fall short.
			Assert.Equal(4, Regex.Matches(o, "enabled=True [^\n]*text=\"4\"").Count);
		}

		[Fact]
		public void ShotsHitARivalAheadLowerItsHealthAndShowTheDamagedBodyAndTheShieldBlocksHits()
		{
			Race(PlayerRun.NewDataDir(), m_server.Url);
			CarAI_CKIT me = Player(), rival = Rivals()[0];
			Park(Rivals());
			me.rigidbody.isKinematic = true;
			// The rival is put 20 units straight ahead with the same heading, and both cars are
			// held, so the button11 shot cannot miss.
			rival.transform.position = me.transform.position + me.transform.forward * 20f;
			rival.transform.rotation = me.transform.rotation;
			int health = rival.g_nBodyHealth;
			SceneLoop.Run("click button11\nframes 10\n");
			Assert.True(rival.g_nBodyHealth < health);
			// The hit effect must appear within 3 units of the rival, not merely somewhere in the
			// scene.
			Assert.Contains(Object.FindObjectsOfType(typeof(GameObject)).Cast<GameObject>(), g => g.name.Contains("Hit_0") && Vector3.Magnitude(g.transform.position - rival.transform.position) < 3f);
			health = rival.g_nBodyHealth;
			SceneLoop.Run("click button12\nframes 30\n");
			Assert.True(rival.g_nBodyHealth < health);
			Assert.Equal(1, Count("Effect_Smoke_Big"));
			// At most 40 rounds of shots, stopping as soon as the health status leaves 0.
			for (int i = 0; i < 40 && rival.g_n_BodyHealthStatus == 0; i++) SceneLoop.Run("click button11\nframes 40\n");
			Assert.True(Shown(rival, "BodyDamg") && !Shown(rival, "BodyNorm"));
			// Putting the car onto the side collider gives exactly one spark after two frames.
			me.transform.position = GameObject.Find("COLLIDER_SIDE_OUT").transform.position;
			SceneLoop.Run("frames 2\n");
			Assert.Equal(1, Count("Effect_Spark"));
			// The 1300 frames let the shield charge before button8 raises it. With the shield up,
			// neither the power-30 bullet nor the mine lowers health.
			SceneLoop.Run("frames 1300\ndown button8\nframes 2\nup button8\n");
			health = me.g_nBodyHealth;
			PlaceAt(me, "PreFabWeap/Bullet_0").GetComponent<bullet>().g_nDestoryPower = 30;
			PlaceAt(me, "PreFabWeap/Mine_0");
			SceneLoop.Run("frames 2\n");
			Assert.Equal(health, me.g_nBodyHealth);
		}

		[Fact]
		public void TheNitroPadSpeedsUpTheItemPadGivesAnItemAndInSurvivalATrapTakesLife()
		{
			Race(PlayerRun.NewDataDir(), m_server.Url);
			CarAI_CKIT car = Player();
			// The sum over every item kind, so any item the pad gives raises it.
			System.Func<int> items = () => car.g_nItem_Speed + car.g_nItem_Gun + car.g_nItem_Missile + car.g_nItem_Mine + car.g_nItem_Missile_LRCM_G;
			int n = gDat_Battle.lis_WayPoint.Count, before = items();
			// Bounded at 200 steps of 5 frames. It stops once the car has passed a quarter of the
			// waypoints; the half-way loop below works the same way.
			for (int i = 0; i < 200 && car.g_Race_nLastSetBlock <= n / 4; i++) SceneLoop.Run("frames 5\n");
			Assert.True(car.gcomp_JCtrl.maxSpeed > car.g_f_MaxSpeed);
			for (int i = 0; i < 200 && car.g_Race_nLastSetBlock <= n / 2; i++) SceneLoop.Run("frames 5\n");
			Assert.True(items() > before);

			SceneLoop.Start(PlayerRun.NewDataDir(), m_server.Url);
			// Swapping button12 for button13 in the guest path starts the survival mode instead.
			SceneLoop.Run(Racing.Replace("click button12", "click button13"));
			car = Player();
			int life = car.g_nLife, health = car.g_nBodyHealth;
			// The trap is placed 3 units ahead of the car, so it is reached within the three
			// frames.
			CreateTraps.g_Net_v3_Pos = car.transform.position + car.transform.forward * 3f;
			CreateTraps.g_Net_nCreateType = 0;
			SceneLoop.Run("frames 3\n");
			// Life drops by 100 minus ten times the armor. For example, armor 2 takes 80.
			Assert.Equal(life - (100 - car.g_nArmor * 10), car.g_nLife);
			Assert.True(car.g_nBodyHealth < health);
		}

		[Fact]
		public void HudShowsTheShieldGaugeAndTheMinimap()
		{
			Race(PlayerRun.NewDataDir(), m_server.Url);
			ProgressBar.ProgressRadialBehaviour gauge = (ProgressBar.ProgressRadialBehaviour)Object.FindObjectOfType(typeof(ProgressBar.ProgressRadialBehaviour));
			float before = gauge.FillerSize;
			string map = SceneLoop.Run("show image15\nshow image16\n");
			// 300 frames: enough for the gauge and minimap to move, with the race clock landing
			// between 0:06 and 0:09.
			string o = SceneLoop.Run("frames 300\nshow image15\nshow image16\nshow label1\nshow label4\nshow label3\n");
			Assert.True(gauge.FillerSize > before && gauge.FillerSize < 1f);
			// Only the image15 line is compared; it must change as the car moves.
			Assert.NotEqual(map.Split('\n')[0], o.Split('\n')[0]);
			Assert.Contains("text=\"1  /  1\"", o);
			Assert.Matches("label4 .*text=\"[1-9][0-9]* km/h\"", o);
			Assert.Matches("label3 .*text=\"0:0[6-9]:[0-9][0-9]\"", o);
		}

		[Fact]
		public void FinishingFirstPaysThePrizeUnlocksTheNextTrackAndOpensTheRankingInputInTheMenu()
		{
			Race(PlayerRun.NewDataDir(), m_server.Url);
			int money = XML_DB.g_obs_nMoney;
			string o = Finish();
			Assert.Contains("label6 Label \"1\"", o);
			Assert.Contains("label8 Label \"1000\"", o);
			Assert.Contains("image28 Image image=track/rank_1", o);
			// The prize is 1000 for first place and is credited once on the result screen.
			Assert.Equal(money + 1000, (int)XML_DB.g_obs_nMoney);
			Assert.Equal(1, XML_DB.lis_SceneData[0].nRank);
			// Finishing track 0 unlocks track 1.
			Assert.Equal(0, XML_DB.lis_SceneData[1].nLock);
			// button3 goes back to the World menu, where the ranking input container19 is open.
			o = SceneLoop.Run("click button3\nframes 300\nscene\nshow\n");
			Assert.Contains("1 World", o);
			Assert.Contains("container19 Container", o);
			// button41 uploads the score and closes container19. The accumulated score then equals
			// the 1000 prize.
			Assert.Contains("container19 Container root=iGUICode_World enabled=False", SceneLoop.Run("click button41\nframes 60\nshow container19\n"));
			Assert.Equal(1000, (int)XML_DB.g_nRec_Acc_Score);
		}

		[Fact]
		public void SurvivalPaysPastTheTargetDistanceAndChasePaysPastTheTargetLead()
		{
			SceneLoop.Start(PlayerRun.NewDataDir(), m_server.Url);
			SceneLoop.Run(Racing.Replace("click button12", "click button13"));
			int money = XML_DB.g_obs_nMoney;
			string o = ToResult();
			Assert.Contains("label8 Label \"800\"", o);
			int score = XML_DB.lis_SceneData[0].nScore2;
			Assert.Contains("label6 Label \"" + score + "\"", o);
			// The survival score lies in the 2000s, the range that pays 800 and shows "perfect".
			Assert.InRange(score, 2000, 2999);
			Assert.Contains("image27 Image image=game/over_ui_perfect_ENG", o);
			Assert.Equal(money + 800, (int)XML_DB.g_obs_nMoney);
			SceneLoop.Start(PlayerRun.NewDataDir(), m_server.Url);
			SceneLoop.Run(Racing.Replace("click button12", "click button14"));
			money = XML_DB.g_obs_nMoney;
			o = Finish();
			Assert.Contains("label8 Label \"$900\"", o);
			score = XML_DB.lis_SceneData[0].nScore3;
			Assert.Contains("label6 Label \"" + score + "\"", o);
			// The chase score stays below the track length times 24, which pays 900 and shows
			// "good".
			Assert.InRange(score, 1, (int)(gDat_Battle.g_fLen_Track * 24f) - 1);
			Assert.Contains("image27 Image image=game/over_ui_good_ENG", o);
			Assert.Equal(money + 900, (int)XML_DB.g_obs_nMoney);
		}

		[Fact]
		public void AfterTheRaceMoreInfoAndTheNextTrack()
		{
			Race(PlayerRun.NewDataDir(), m_server.Url);
			// Each Finish puts the result screen up before its buttons are clicked.
			Finish();
			Assert.Contains("label82 Label root=iGUICode_Scence0 enabled=True passive=False opacity=1 scale=1 text=\"1.3.2\"", SceneLoop.Run("click button5\nframes 2\nshow label82\n"));
			Assert.Contains("container12 Container root=iGUICode_Scence0 enabled=True", SceneLoop.Run("click button39\nframes 2\nshow container12\n"));
			string o = SceneLoop.Run("click button4\nframes 5\nscene\nframes 400\nshow container2\nshow label1\n");
			Assert.Contains("2 Track_00", o);
			Assert.Contains("container2 Container root=iGUICode_Scence0 enabled=False", o);
			Assert.Contains("text=\"1  /  1\"", o);
			Finish();
			// button40 leads on to Track_01, and after the next finish button42 leads on to
			// Track_02.
			Assert.Contains("3 Track_01", SceneLoop.Run("click button40\nframes 5\nscene\nframes 400\n"));
			Finish();
			Assert.Contains("4 Track_02", SceneLoop.Run("click button42\nframes 5\nscene\nframes 400\n"));
			Assert.Contains("1 World", SceneLoop.Run("click button21\nframes 15\nscene\n"));
		}

		[Fact]
		public void PauseResumesRestartsAndGoesHome()
		{
			// One run in its own process: pause, resume, restart the track with button14, then go
			// home with button15.
			string o = PlayerRun.Run(Racing + "click image5\nframes 2\nshow container3\nclick button29\nframes 2\nshow label82\nclick button19\nframes 2\nshow label82\nshow container7\nclick button6\nframes 2\nshow container3\nframes 10\nclick image5\nclick button14\nframes 5\nscene\nframes 300\nshow label1\nclick image5\nclick button15\nframes 5\nscene\n", PlayerRun.NewDataDir(), m_server.Url);
			Assert.Contains("container3 Container root=iGUICode_Scence0 enabled=True", o);
			Assert.Contains("container3 Container root=iGUICode_Scence0 enabled=False", o);
			Assert.Matches("(?s)label82 [^\n]*text=\"1\\.0\\.0\".*label82 [^\n]*text=\"1\\.0\"", o);
			Assert.Contains("container7 Container root=iGUICode_Scence0 enabled=False", o);
			Assert.Contains("2 Track_00", o);
			Assert.Contains("1 World", o);
		}

		[Fact]
		public void InRacePurchasesCreditOnlyWhenTheStoreAnswersPaid()
		{
			Race(PlayerRun.NewDataDir(), m_server.Url);
			string o = SceneLoop.Run("click image101\nframes 2\nclick image35\nframes 30\nshow button10\nshow container8\n");
			// Without a paid answer the purchase credits nothing, and button10 keeps 8.
			Assert.Matches("button10 [^\n]*text=\"8\"", o);
			SmartIAPLib.AppStore.AnswerPaidForTest(true);
			o = SceneLoop.Run("click image35\nframes 30\nshow button10\nshow container8\n");
			// A paid purchase adds base value 13 to the bullet count.
			Assert.Matches("button10 [^\n]*text=\"" + (8 + XML_DB.g_lis_BaseValue_I[13].nValue) + "\"", o);
			Assert.Contains("container8 Container root=iGUICode_Scence0 enabled=True", o);
			// Set again before the engine upgrade, so that purchase does not rely on the earlier
			// answer carrying over.
			SmartIAPLib.AppStore.AnswerPaidForTest(true);
			int engine = XML_DB.lis_CarData[XML_DB.g_nCarSel].nL_Engine;
			SceneLoop.Run("click image112\nframes 2\nclick button32\nframes 30\n");
			Assert.Equal(engine + 1, XML_DB.lis_CarData[XML_DB.g_nCarSel].nL_Engine);
		}

		[Fact]
		public void AdBonusNeedsAnAdAndTheResultScreenshotIsSharedOnTheSecondTap()
		{
			// FB_USER lets the image295 login in the guest path sign in. The finally clears it so
			// later tests in this process run without it.
			System.Environment.SetEnvironmentVariable("FB_USER", "racer_fb1");
			try
			{
				SceneLoop.Start(PlayerRun.NewDataDir(), m_server.Url);
				SceneLoop.Run(Racing.Replace("click button188", "click image295\nframes 100"));
				Finish();
				int share = XML_DB.g_obs_Now_nFBShare;
				// The first button16 tap saves the screenshot and the second shares it, adding one
				// share point.
				string o = SceneLoop.Run("click button16\nframes 120\nshow button16\nshow image33\nclick button16\nframes 30\nshow label23\n");
				Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "Game_Screenshot.png")));
				Assert.Contains("image33 Image root=iGUICode_Scence0 enabled=True passive=False opacity=1 scale=1 text=\"\" image=?", o);
				Assert.Equal(share + 1, (int)XML_DB.g_obs_Now_nFBShare);
				Assert.Contains("text=\"Shared! +1 share point\"", o);
				o = SceneLoop.Run("click button41\nframes 30\nshow button41\n");
				// With no ad to show, button41 leaves the bonus rate at 1 and stays enabled.
				Assert.Equal(1f, XML_DB.g_f_extraQtyRate);
				Assert.Contains("button41 Button root=iGUICode_Scence0 enabled=True", o);
			}
			finally { System.Environment.SetEnvironmentVariable("FB_USER", null); }
		}

		[Fact]
		public void WaypointExportWritesTheObjectsNamedAfterTheHead()
		{
			string dir = PlayerRun.NewDataDir();
			// The export writes into Resources/xml under the data dir, so that folder must exist
			// before the race.
			Directory.CreateDirectory(Path.Combine(dir, "Resources", "xml"));
			Race(dir, m_server.Url);
			new GameObject("T0SB_000").transform.position = new Vector3(1f, 2f, 3f);
			new GameObject("T0SB_001").transform.position = new Vector3(4f, 5f, 6f);
			SceneLoop.Run("click button7\n");
			string[] lines = File.ReadAllLines(Path.Combine(dir, "Resources", "xml", "WP_Track_00.XML"));
			Assert.Equal("<SCENE>", lines[0]);
			// y0 is written 0.2 above the object, so 2 becomes 2.2. The unused point slots are
			// zeros.
			Assert.Equal("<WAYPOINT ID=\"0\" x0=\"1\" y0=\"2.2\" z0=\"3\" x1=\"0\" y1=\"0\" z1=\"0\" x2=\"0\" y2=\"0\" z2=\"0\" >0</WAYPOINT>", lines[1]);
			Assert.StartsWith("<WAYPOINT ID=\"1\" x0=\"4\"", lines[2]);
			Assert.Equal("</SCENE>", lines[3]);
		}
	}
}
