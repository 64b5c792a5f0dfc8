using Xunit;

namespace Game.Tests
{
	public class RaceTests : IClassFixture<ServerFixture>
	{
		readonly ServerFixture m_server;
		public RaceTests(ServerFixture server) { m_server = server; }

		/// <summary>
		/// The guest path from the title screen to a running race, shared by the race job tests.
		/// </summary>
		internal const string GuestToRace = "frames 200\nclick button188\nframes 400\nclick button61\nframes 10\nclick button98\nframes 5\nclick button12\nframes 5\nclick button16\nframes 5\nclick button29\nframes 100\n";

		[Fact]
		public void RaceStartsFromTheMenuAfterTheCountdownAndEndsOnTheResultScreen()
		{
			// 200 frames after the scene load the countdown still shows 1; 1800 frames more reach
			// the result screen.
			string output = PlayerRun.Run(GuestToRace + "scene\nframes 200\nshow image11\nframes 120\nshow label1\nshow label4\nshow label3\nframes 1800\nshow container2\nshow label6\n", PlayerRun.NewDataDir(), m_server.Url);
			Assert.Contains("2 Track_00", output);
			Assert.Contains("image=game/CoutDown_1", output);
			Assert.Contains("text=\"1  /  1\"", output);
			Assert.Matches("label4 Label .*text=\"[1-9][0-9]* km/h\"", output);
			Assert.Matches("label3 Label .*text=\"0:0[1-9]:[0-9][0-9]\"", output);
			Assert.Contains("container2 Container root=iGUICode_Scence0 enabled=True", output);
			Assert.Matches("label6 Label .*text=\"[1-4]\"", output);
		}
	}
}
