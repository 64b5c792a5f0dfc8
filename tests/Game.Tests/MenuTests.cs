using Xunit;

namespace Game.Tests
{
	public class MenuTests : IClassFixture<ServerFixture>
	{
		readonly ServerFixture m_server;
		public MenuTests(ServerFixture server) { m_server = server; }

		[Fact]
		public void MenuOpensInItsFirstStateThenAsksForTheLanguage()
		{
			string output = PlayerRun.Run("frames 5\nshow\nframes 200\nshow label55\nclick button188\nframes 200\nshow\n", PlayerRun.NewDataDir(), m_server.Url);
			// Text before the first label55 line is the frame-5 dump, taken before button188 and
			// the language prompt (container25).
			string first = output.Substring(0, output.IndexOf("label55 Label"));
			Assert.Contains("container1 Container", first);
			Assert.Contains("container2 Container", first);
			Assert.Contains("container31 Container", first);
			Assert.DoesNotContain("container39 Container", first);
			Assert.Contains("text=\"$2,000\"", output);
			Assert.Contains("container25 Container", output.Substring(output.IndexOf("label55 Label")));
		}
	}
}
