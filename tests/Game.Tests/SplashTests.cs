using Xunit;

namespace Game.Tests
{
	public class SplashTests
	{
		[Fact]
		public void SplashFadesThenLoadsTheMenu()
		{
			// Script steps frames around showing image1, then dumps the scene.
			string output = PlayerRun.Run("frames 3\nshow image1\nframes 2\nscene\n", PlayerRun.NewDataDir(), "http://127.0.0.1:9");
			Assert.Contains("opacity=0.5", output);
			Assert.Contains("1 World", output);
		}
	}
}
