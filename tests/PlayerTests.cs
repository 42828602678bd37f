/*
 * These tests check the player's own controls and the things it uses in Level01: walking, mouse
 * and joystick look, footsteps, interaction icons, pickups, the hinged door, the flashlight and
 * the journal. Each test sets a scene state with Place and direct field writes, then advances it
 * with Run's typed commands. Held axes and buttons stay set across later commands until a command
 * changes them. Results are read from components, the printed output and the drawn GUI calls.
 */
using System.Reflection;
using UnityEngine;
using Xunit;
using static Play;

public class PlayerTests
{
	[Fact]
	public void WalkingMovesThePlayerAWallStopsItASpeedZoneSlowsItAndPushingADoorLocksIt()
	{
		Transform player = Level01().transform;
		Place(0, 0, 90);
		Run("axis Vertical 1", "wait 1");
		// One second at full Vertical input moves the player 3 units, a walking speed of 3 per
		// second.
		Assert.Equal(3, player.position.x, 1);
		Place(4, 0, 90);
		Run("wait 1");
		// A wall stops the player between x = 5.5 and 5.8, where the feet's reverb switches to
		// Hallway.
		Assert.InRange(player.position.x, 5.5f, 5.8f);
		Assert.Equal(AudioReverbPreset.Hallway, Get<AudioReverbFilter>("Player/FeetSound").reverbPreset);
		Place(-7.3f, 0, 315);
		Run("wait 1");
		// In this zone the player gets only about 0.1 along x in the whole second.
		Assert.Equal(-7.4f, player.position.x, 1);
		Get<InteractiveOnHinges>("Door").locked = false;
		Place(-7.3f, 0, 270);
		Run("hold Interaction", "wait 1");
		// While Interaction is held against the unlocked door, the player does not move at all.
		Assert.Equal(-7.3f, player.position.x, 2);
		Run("release Interaction", "wait 1");
		Assert.True(player.position.x < -8.5f);
		// No output line may report a message without a receiver.
		Assert.DoesNotContain(Host.Output, line => line.Contains("has no receiver"));
	}

	[Fact]
	public void MouseTurnsBodyAndCameraWithPitchClampedAndUseMouseLeavesTheJoystick()
	{
		Transform player = Level01().transform;
		Transform look = GameObject.Find("LookAround").transform;
		Run("axis Mouse X 1", "axis Mouse Y 1", "wait 0.1", "axis Mouse X 0");
		// Mouse X at 1 for 0.1 seconds turns both the body and the look-around object to yaw 90.
		Assert.Equal(90, player.eulerAngles.y, 1);
		Assert.Equal(90, look.eulerAngles.y, 1);
		Run("wait 0.5");
		Assert.Equal(300, player.Find("Main Camera").localEulerAngles.x, 1);
		// Holding Mouse Y raises the camera until its pitch stops at 300 degrees, which is 60
		// degrees upward.
		Assert.Equal(300, look.Find("Main Camera").localEulerAngles.x, 1);
		// These private useJoystick fields are set by reflection to put both scripts into joystick
		// mode.
		typeof(MouseInput).GetField("useJoystick", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, true);
		typeof(MouseLook).GetField("useJoystick", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(look.GetComponent<MouseLook>(), true);
		Run("axis Mouse Y 0", "axis Joystick Look X 1", "wait 0.1");
		Assert.Equal(180, player.eulerAngles.y, 1);
		Run("press UseMouse", "wait 0.1");
		// UseMouse prints its switch line, for two such lines in all. The yaw stays at 180
		// although the joystick axis is still 1.
		Assert.Equal(2, Host.Output.FindAll(line => line == "Switched to mouse Input").Count);
		Assert.False(MouseInput.UseJoystick);
		Assert.Equal(180, player.eulerAngles.y, 1);
	}

	[Fact]
	public void StepsSoundPerIntervalWalkedAndALandingAfterAFall()
	{
		Level01();
		Place(0, 0, 180);
		Host.Output.Clear();
		Run("axis Vertical 1", "wait 1.1");
		// Walking for 1.1 seconds gives exactly one step sound and, as yet, no landing.
		Assert.Single(Host.Output.FindAll(line => line.StartsWith("[audio] FeetSound plays step")));
		Assert.DoesNotContain("[audio] FeetSound plays landing", Host.Output);
		Run("wait 1.5");
		// By 2.6 seconds the walk has ended in a fall, and the landing plays on both the feet and
		// the player.
		Assert.Contains("[audio] FeetSound plays landing", Host.Output);
		Assert.Contains("[audio] Player plays playerLanding", Host.Output);
	}

	/// <summary>
	/// Places the player and waits 0.05 seconds. It returns the content of the first drawn call
	/// that starts with "icon", or null when none is drawn. It also checks that the crosshair is
	/// always drawn.
	/// </summary>
	static string Icon(float x, float z, float yaw)
	{
		Place(x, z, yaw);
		Run("wait 0.05");
		GuiCall icon = Host.Screen.Find(call => call.Content.StartsWith("icon"));
		Assert.NotNull(Drawn("crosshair"));
		return icon == null ? null : icon.Content;
	}

	[Fact]
	public void TheInteractiveInFrontShowsItsIconUnlessAWallOrALockHidesIt()
	{
		Level01();
		Assert.Null(Icon(-4, 0, 180));
		Assert.Equal("iconPickup", Icon(-4.6f, 0, 180));
		Assert.Equal("iconExit", Icon(3, 0, 180));
		Assert.Equal("iconExit", Icon(0, 10.8f, 0));
		// A locked door hides its push icon until it is unlocked.
		Assert.Null(Icon(-7.3f, 0, 270));
		Get<InteractiveOnHinges>("Door").locked = false;
		Assert.Equal("iconPush", Icon(-7.3f, 0, 270));
	}

	[Fact]
	public void PickupsDoTheirPartAndDisappear()
	{
		Level01();
		Sanity sanity = Get<Sanity>("Player");
		sanity.sanity = 3;
		Place(-4, 0, 0);
		Run("press Interaction", "wait 2.5");
		Assert.True(Get<Inventory>("Player").hasFlashLight);
		Assert.Equal(4, tutorial.nextTip);
		// Sanity rises from 3 to 9.5 over the pickup and the 2.5-second wait.
		Assert.Equal(9.5f, sanity.sanity, 1);
		Assert.Null(GameObject.Find("Flashlight"));
		Place(-4.6f, 0, 180);
		Run("press Interaction", "wait 0.1");
		Assert.Equal(1, Get<Inventory>("Player").batteryCount);
		Assert.Null(GameObject.Find("Battery"));
		Place(3, 0, 0);
		Run("press Interaction", "wait 0.1");
		Assert.True(Printed("[audio] Journal plays paperSound"));
		Assert.Null(GameObject.Find("Journal"));
		Assert.NotNull(Drawn("Night nurse"));
	}

	[Fact]
	public void APushSwingsTheDoorOpenOrShutUnlessItIsLockedOrShutForever()
	{
		Level01();
		InteractiveOnHinges door = Get<InteractiveOnHinges>("Door");
		Place(-7.3f, 0, 270);
		Run("press Interaction", "wait 0.5");
		Assert.Equal(0, door.hingeJoint.angle);
		door.locked = false;
		Run("press Interaction", "wait 0.5");
		// Once unlocked, a push swings the door to 90 degrees within half a second.
		Assert.Equal(90, door.hingeJoint.angle);
		Assert.False(door.closed);
		Place(-7.3f, 0, 315);
		Run("press Interaction", "wait 0.5");
		// Pushing from the other heading swings it back to 0 and marks it closed.
		Assert.Equal(0, door.hingeJoint.angle);
		Assert.True(door.closed);
		Place(-6.5f, -2.5f, 180);
		Run("wait 0.5");
		// Walking into the door at (-6.5, -2.5) opens it to 90 degrees without any interaction.
		Assert.Equal(90, door.hingeJoint.angle);
		door.shutForever();
		Run("wait 0.5");
		Assert.True(door.closed);
		Assert.Null(GameObject.Find("Door").GetComponent<InteractiveOnHinges>());
		Level01();
		Get<InteractiveOnHinges>("Door").shutForever();
		Run("wait 0.5");
		// A door shut forever from the start stays at angle 0 and loses its InteractiveOnHinges.
		Assert.Equal(0, GameObject.Find("Door").GetComponent<HingeJoint>().angle);
		Assert.Null(GameObject.Find("Door").GetComponent<InteractiveOnHinges>());
	}

	[Fact]
	public void DoorSoundsFollowTheHingeAndABreakingForceGivesItsSound()
	{
		Level01();
		GameObject door = GameObject.Find("Door");
		Place(-6.5f, -2.5f, 180);
		Run("wait 0.5");
		Assert.True(Printed("[audio] Door plays doorOpen"));
		Assert.True(Printed("[audio] Door plays doorCreak"));
		Place(0, 0, 180);
		Run("wait 1");
		Place(-6.5f, -2.5f, 180);
		Run("wait 0.5");
		Assert.True(Printed("[audio] Door plays doorClose"));
		door.rigidbody.AddForce(new Vector3(-90, 0, 0));
		Run("wait 0.1");
		// Under the stub, the joint zeroes velocity each frame it holds, so each push is judged
		// alone. The breaking force is mass times speed over the frame time, which for one frame
		// equals the force pushed. So 90 leaves the joint in place and 150 exceeds its breakForce.
		Assert.NotNull(door.GetComponent<HingeJoint>());
		door.rigidbody.AddForce(new Vector3(-150, 0, 0));
		Run("wait 0.1");
		Assert.Null(door.GetComponent<HingeJoint>());
		Assert.True(Printed("[audio] Door plays doorBreak"));
		// After the break the door's layer is 0.
		Assert.Equal(0, door.layer);
	}

	[Fact]
	public void FlashlightTogglesDrainsWarnsAndTakesASpareBattery()
	{
		Level01();
		flashLightScript flashlight = Get<flashLightScript>("Player/Main Camera/Hand");
		Light light = Get<Light>("Player/Main Camera/Hand/light");
		Run("press Flashlight", "wait 1");
		// Before the flashlight is picked up, its key does nothing.
		Assert.False(flashlight.On);
		Place(-4, 0, 0);
		Run("press Interaction", "wait 1");
		Assert.True(flashlight.On);
		Assert.True(Printed("[audio] Hand plays handleSound"));
		Run("press Flashlight", "wait 1");
		// A second press turns the light off, leaving its intensity at 0; the next press turns it
		// on again.
		Assert.Equal(0, light.intensity);
		Run("press Flashlight", "wait 1");
		Assert.True(flashlight.On);
		Run("press UseBattery", "wait 1", "hold Inventory", "wait 0.1");
		Assert.NotNull(Drawn("batteries0"));
		// With no spare battery the inventory shows batteries0, and the charge sits between 50 and
		// 55.
		Assert.InRange(flashlight.BatteryLevel, 50, 55);
		Run("wait 12");
		Assert.NotNull(Drawn("batteryWarning"));
		Assert.Contains(Host.Output, line => line.StartsWith("[audio] Hand plays flicker"));
		Place(-4.6f, 0, 180);
		Run("press Interaction", "wait 0.1");
		Assert.NotNull(Drawn("batteries1"));
		Run("press UseBattery", "wait 1.1");
		Assert.Equal(0, Get<Inventory>("Player").batteryCount);
		// Using the picked-up battery empties the inventory and refills the charge to 97 to 100.
		Assert.InRange(flashlight.BatteryLevel, 97, 100);
		Get<Inventory>("Player").batteryCount = 5;
		Run("wait 0.1");
		// With 5 batteries no image starting with "batteries" is drawn.
		Assert.DoesNotContain(Host.Screen, call => call.Content.StartsWith("batteries"));
	}

	[Fact]
	public void JournalOpensAtItsEntryPausesAndNavigates()
	{
		Level01();
		Place(3, 0, 0);
		Run("press Interaction", "wait 0.1");
		// Opening the journal pauses time and turns off mouse input.
		Assert.Equal(0, Time.timeScale);
		Assert.False(Get<MouseInput>("Player").enabled);
		Assert.Equal("Label", Drawn("Night nurse").What);
		Run("click 640 660", "wait 0.01");
		// The click at (640, 660) turns the entry's title from a label into a button. The click at
		// (600, 230) opens the entry again.
		Assert.Equal("Button", Drawn("Night nurse").What);
		Run("click 600 230", "wait 0.01");
		Assert.Equal("Label", Drawn("Night nurse").What);
		Run("click 640 660", "click 640 340", "wait 0.1");
		Assert.Null(Drawn("Night nurse"));
		Assert.Equal(1, Time.timeScale);
		// Closing the journal restores the time scale to 1 and turns mouse input back on.
		Assert.True(Get<MouseInput>("Player").enabled);
	}
}
