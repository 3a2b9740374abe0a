using UnityEngine;
using Xunit;

public class GirlTests {

	[Fact]
	public void TimeTest() {
		Session.StartGame(1);
		Session.Run("wait 301");
		Assert.Equal(3, GameStats.GetInstance().intimacyPts);
		Assert.Contains("microphone on", Session.Output());
	}
}
