using CodeStage.AntiCheat.ObscuredTypes;
using Xunit;

namespace Game.Tests
{
	// XML_DB: the tables and base values load in the menu scene; local save; the money rule.
	[Collection("scene loop")]
	public class DataTests : IClassFixture<ServerFixture>
	{
		readonly ServerFixture m_server;
		public DataTests(ServerFixture server) { m_server = server; }

		void StartMenu()
		{
			// Each test restarts the scene loop on a new data directory. XML_DB is read through
			// static fields, and the shared "scene loop" collection keeps these tests from running
			// in parallel.
			SceneLoop.Start(PlayerRun.NewDataDir(), m_server.Url);
			SceneLoop.Run("frames 10\n");
		}

		[Fact]
		public void MenuLoadsTheTablesAndTheStartingMoney()
		{
			StartMenu();
			Assert.Equal(6, XML_DB.g_lis_Car.Count);
			Assert.Equal(9, XML_DB.g_lis_Item.Count);
			Assert.Equal(18, XML_DB.lis_SceneData.Count);
			Assert.Equal("ShowCar", (string)XML_DB.g_lis_BaseValue_S[78].sValue);
		}

		[Fact]
		public void LocalSaveComesBackOnLoadOnTheSameDeviceOnly()
		{
			StartMenu();
			XML_DB.g_str_Logonname = "tester";
			XML_DB.g_str_Password = "pw1";
			XML_DB.g_str_Lang = "GER";
			XML_DB.g_str_Anon_Login = "Guest7";
			XML_DB.Local_DataSave();
			XML_DB.g_str_Logonname = XML_DB.g_str_Password = XML_DB.g_str_Lang = XML_DB.g_str_Anon_Login = "";
			XML_DB.Local_DataLoad();
			Assert.Equal(("tester", "pw1", "GER", "Guest7"),
				((string)XML_DB.g_str_Logonname, (string)XML_DB.g_str_Password, (string)XML_DB.g_str_Lang, (string)XML_DB.g_str_Anon_Login));

			// Saved on another device: the login and password are dropped.
			ES2.Save("another-device", XML_DB.g_lis_BaseValue_S[3].sValue);
			XML_DB.Local_DataLoad();
			Assert.Equal("", (string)XML_DB.g_str_Logonname);
			Assert.Equal("", (string)XML_DB.g_str_Password);
		}

		[Fact]
		public void ValueChangeFollowsTheHashAndRefusesAnEditedAmount()
		{
			StartMenu();
			int nBefore = XML_DB.g_obs_nMoney;
			Assert.True(XML_DB.Value_Change(150, 2, 1));
			Assert.Equal(nBefore + 150, (int)XML_DB.g_obs_nMoney);
			// The three counters are added as numbers before the string is appended: 100, 2 and 1
			// give "103", not "10021".
			string sExpect = XML_DB.Sha256Sum((XML_DB.g_obs_nMoney + XML_DB.g_obs_Now_nAdvClick + XML_DB.g_obs_Now_nFBShare) + (string)XML_DB.g_lis_BaseValue_S[8].sValue);
			Assert.Equal(sExpect, (string)XML_DB.g_obs_str_Hash);
			// Taking money + 1 would leave the balance at -1, so the change is refused and the
			// money stays unchanged.
			Assert.False(XML_DB.Value_Change(-(XML_DB.g_obs_nMoney + 1), 0, 0));
			Assert.Equal(nBefore + 150, (int)XML_DB.g_obs_nMoney);
			Assert.True(XML_DB.Value_Change(1, 0, 0));

			// Setting the money directly skips the hash update, so the next change is refused and
			// the edited amount is left as it is.
			XML_DB.g_obs_nMoney = 999999;
			Assert.False(XML_DB.Value_Change(1, 0, 0));
			Assert.Equal(999999, (int)XML_DB.g_obs_nMoney);
		}
	}
}
