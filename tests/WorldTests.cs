/*
 * xUnit tests that play Level01 and Level05 through the static helpers from Play. Each test boots
 * or prepares a level, moves the player with Place and advances the scene with scripted "wait" and
 * "press" commands through Run. It then checks drawn hint alpha and rects, component state, light
 * values and "[audio]" lines in Host.Output. Each check relies on the time and positions set by
 * the calls before it, so reordering those calls changes what is asserted.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class WorldTests
{
	[Fact]
	public void AHintFadesInOnEntryStaysItsTimeWhenLeftEarlyFadesOutAndShowsOnlyOnce()
	{
		Boot("Level01");
		// The expected rect assumes this resolution: a 432-wide hint centred horizontally starts
		// at (1920 − 432) / 2 = 744.
		Screen.width = 1920;
		Screen.height = 1080;
		Run("wait 2.1");
		Place(6.25f, 0, 90);
		Run("wait 0.5");
		Assert.Equal(new Rect(744, 918, 432, 108), Drawn("walkHint").Rect);
		// Half a second after entry the alpha is mid-range, so the hint is still fading in.
		Assert.InRange(Drawn("walkHint").Alpha, 0.4f, 0.6f);
		Assert.Null(GameObject.Find("HintSign"));
		Place(4, 0, 90);
		Run("wait 1");
		// Leaving early does not cut the hint short: it reaches full alpha a second later.
		Assert.Equal(1, Drawn("walkHint").Alpha);
		Run("wait 1");
		Assert.InRange(Drawn("walkHint").Alpha, 0.4f, 0.6f);
		Run("wait 0.6");
		// After another 0.6 s the fade-out has finished.
		Assert.Equal(0, Drawn("walkHint").Alpha);
		Place(6.25f, 0, 90);
		Run("wait 0.5");
		// Re-entering the first spot leaves alpha at 0, so the hint shows only once.
		Assert.Equal(0, Drawn("walkHint").Alpha);
	}

	[Fact]
	public void TipsFadeInAndSwitchAndTheBatteryUnlocksTheDoorWithTipFive()
	{
		Level01();
		Assert.Equal(1, Drawn("tip1").Alpha);
		Place(0, 7, 0);
		Run("wait 0.3");
		// tip1 is partly faded 0.3 s after the move, and tip2 is fading in a second later.
		Assert.InRange(Drawn("tip1").Alpha, 0.6f, 0.8f);
		Run("wait 1");
		Assert.InRange(Drawn("tip2").Alpha, 0.2f, 0.4f);
		Assert.True(Get<InteractiveOnHinges>("Door").locked);
		Place(-4.6f, 0, 180);
		// Interacting at this spot, facing 180, unlocks the door within the two-second wait and
		// brings tip5 to full alpha.
		Run("press Interaction", "wait 2");
		Assert.False(Get<InteractiveOnHinges>("Door").locked);
		Assert.Equal(1, Drawn("tip5").Alpha);
	}

	[Fact]
	public void EnteringTheDarkRoomShutsTheDoorForGoodAndItsLightsDieWhileSanityDrops()
	{
		Level01();
		Sanity sanity = Get<Sanity>("Player");
		Place(-4, 0, 0);
		Run("press Interaction", "wait 2.5");
		Place(-7.3f, 0, 270);
		Run("press Interaction", "wait 0.5");
		Place(-9.75f, 0, 270);
		Run("wait 0.1");
		Assert.True(Printed("[audio] TutorialLight1 plays lightSound1"));
		Assert.True(Get<Light>("TutorialLight1").range > 6);
		// The baseline is taken after the first light sound, so the check below measures only the
		// drop over the next 0.5 s.
		float before = sanity.sanity;
		Run("wait 0.5");
		Assert.Equal(0, Get<Light>("TutorialLight1").intensity);
		Assert.True(sanity.sanity < before - 2);
		Assert.True(Printed("[audio] TutorialLight2 plays lightSound2"));
		Run("wait 1");
		Assert.All(new[] { "TutorialLight1", "TutorialLight2", "TutorialLight3" }, name => Assert.Equal(0, Get<Light>(name).intensity));
		Assert.True(sanity.SanityEnabled);
		// Unity's overloaded == makes a destroyed component compare equal to null, so this checks
		// that the InteractiveOnHinges was removed.
		Assert.True(Get<InteractiveOnHinges>("Door") == null);
		Assert.Equal(0, GameObject.Find("Door").GetComponent<HingeJoint>().angle);
	}

	[Fact]
	public void AmbientSweepsBoomsZoneSoundsAndReverbPlay()
	{
		Level01();
		Assert.True(Printed("[audio] BackgroundSounds plays darkAmbient"));
		Assert.True(Printed("[audio] BackgroundSounds plays boom"));
		// Only the prefix is matched, because the sweep line may end with different clip names.
		Assert.Contains(Host.Output, line => line.StartsWith("[audio] BackgroundSounds plays sweep"));
		Place(1.5f, 0, 90);
		Run("wait 0.1");
		Assert.Equal(AudioReverbPreset.Room, Get<AudioReverbFilter>("Player/FeetSound").reverbPreset);
		Assert.Equal(-500, Get<AudioReverbFilter>("Player/FeetSound").dryLevel);
		Place(7.5f, 0, 90);
		Run("wait 0.1");
		Assert.True(Printed("[audio] AudioZone plays scream"));
	}

	[Fact]
	public void OnlyTheTagsAZoneNamesTriggerItWithinItsCooldownAndADoorReArmsIt()
	{
		Level01();
		AudioTriggerZone zone = Get<AudioTriggerZone>("AudioZone");
		Transform crate = GameObject.Find("Crate").transform, enemy = GameObject.Find("MainEnemy").transform;
		crate.position = new Vector3(7.5f, 0.4f, 0);
		Run("wait 0.1");
		// The crate's tag is not one the zone names, so nothing plays.
		Assert.False(Printed("[audio] AudioZone plays scream"));
		enemy.position = new Vector3(7.5f, 1.05f, 0);
		Run("wait 0.1");
		enemy.position = new Vector3(14, 1.05f, 0);
		Run("wait 2.1");
		Place(7.5f, 0, 90);
		Run("wait 0.1");
		// The enemy's visit and the player's entry together leave exactly one scream line.
		Assert.Single(Host.Output.FindAll(line => line == "[audio] AudioZone plays scream"));
		// With All and a zero cooldown, each of the crate's two entries below adds a scream,
		// giving the total of 3.
		zone.triggerGameObj = AudioTriggerZone.WhoShouldTrigger.All;
		zone.triggerDisableTime = 0;
		crate.tag = "door";
		crate.position = new Vector3(9.5f, 0.4f, 0);
		Run("wait 3");
		crate.position = new Vector3(7.5f, 0.4f, 0);
		Run("wait 0.1");
		crate.position = new Vector3(9.5f, 0.4f, 0);
		Run("wait 2.1");
		crate.position = new Vector3(7.5f, 0.4f, 0);
		Run("wait 0.1");
		Assert.Equal(3, Host.Output.FindAll(line => line == "[audio] AudioZone plays scream").Count);
	}

	[Fact]
	public void LightsBlinkFlickerOutAndTheAmbientIsDarkBlue()
	{
		Boot("Level01");
		Run("wait 0.1");
		// Compared to one decimal place.
		Assert.Equal(0.7f, Get<Light>("FlickeringLight").intensity, 1);
		Run("wait 0.5");
		Assert.Equal(1, Get<Light>("FlickeringLight").intensity);
		Assert.Null(Get<FlickeringLightForEvents>("FlickeringLight"));
		Assert.Equal(new Color(0, 0, 11f / 255, 255), RenderSettings.ambientLight);
		Light blinking = Get<Light>("BlinkingLight");
		// Samples the light 40 times, 0.1 s apart, so both the on and off states must appear
		// within 4 s.
		bool[] seen = Enumerable.Range(0, 40).Select(i => { Run("wait 0.1"); return blinking.enabled; }).ToArray();
		Assert.Contains(true, seen);
		Assert.Contains(false, seen);
	}

	[Fact]
	public void Level5EventsThrowTheWayMoveOnceWhenFacedAndPushTheWheelchair()
	{
		Transform player = Level05().transform;
		Assert.True(Get<Sanity>("Player").SanityCurrentlyScripted);
		Place(0, 4, 180, 5.5f);
		Run("wait 0.1");
		Place(0, 2, 180, 5.5f);
		Run("wait 0.1");
		Place(0, 4, 180, 5.5f);
		Run("wait 0.1");
		Place(0, 2, 180, 5.5f);
		Run("wait 0.1");
		Place(0, 4, 180, 5.5f);
		Run("wait 0.1");
		// Walking back and forth while facing 180 leaves the sign where it was.
		Assert.Equal(new Vector3(3, 6, 7), GameObject.Find("Sign").transform.position);
		Place(0, 2, 0, 5.5f);
		Run("wait 0.1");
		Place(0, 4, 0, 5.5f);
		Run("wait 0.1");
		Assert.Null(GameObject.Find("Level5Trigger2"));
		// Facing 0 moves the sign once and removes Level5Trigger2.
		Assert.Equal(new Vector3(3, 6, 17), GameObject.Find("Sign").transform.position);
		Place(0.5f, 0, 0, 5.5f);
		Run("wait 0.1");
		Assert.Equal(-14.5f, player.position.x, 1);
		Transform chair = GameObject.Find("WheelChair").transform;
		Place(0, 8, 0, 5.5f);
		Run("wait 0.1");
		Assert.Null(GameObject.Find("Level5Trigger3"));
		// The chair must already be moving toward negative z.
		Assert.InRange(chair.rigidbody.velocity.z, -1, -0.5f);
		Run("wait 27");
		Assert.Equal(15, chair.GetComponent<MovingWheelChairScript>().speed);
	}
}
