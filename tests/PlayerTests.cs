using UnityEngine;
using Xunit;
using static Play;

public class PlayerTests
{
	[Fact]
	public void WalkingMovesThePlayerASpeedZoneSlowsItAndPushingADoorLocksIt()
	{
		Transform player = Level01().transform;
		Place(0, 0, 90);
		Run("axis Vertical 1", "wait 1");
		Assert.Equal(3, player.position.x, 1);
		Place(4, 0, 90);
		Run("wait 1");
		Assert.InRange(player.position.x, 5.5f, 5.8f);
		Assert.Equal(AudioReverbPreset.Hallway, Get<AudioReverbFilter>("Player/FeetSound").reverbPreset);
		Get<InteractiveOnHinges>("Door").locked = false;
		Place(-7.3f, 0, 270);
		Run("hold Interaction", "wait 1");
		Assert.Equal(-7.3f, player.position.x, 2);
		Run("release Interaction", "wait 1");
		Assert.True(player.position.x < -8.5f);
		Assert.DoesNotContain(Host.Output, line => line.Contains("has no receiver"));
	}
}
