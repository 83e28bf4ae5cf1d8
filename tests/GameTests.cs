using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test a job of the game, each through the host's scenes as a player drives them.
public class GameTests {
	[Fact]
	public void SplashTapOpensTheMenu () {
		Host.Run(new StringReader("wait 1\ntap 0 0\n"));
		Assert.Equal("MS1", Engine.scene);
	}
}
