/*
 * These tests check the threats of the first and last levels end to end. Each test boots a level
 * through Play, puts the player somewhere with Place, advances the game with typed commands in
 * Run, and then asserts on components fetched by path. Timings are checked by bracketing: the test
 * waits just short of an expected event, asserts it has not happened, then waits just past it. The
 * enemy's orders are expected to read (9999, 9999, 9999) when no order is set. Every test reboots
 * a level into the engine's shared static scene, so they rely on Play's assembly attribute that
 * turns off parallel runs.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class DangerTests
{
	[Fact]
	public void SanityDropsInTheZoneRecoversInLightDrainsInTheDarkAndDrivesTheEffects()
	{
		Level01();
		Sanity sanity = Get<Sanity>("Player");
		DetectLight detect = Get<DetectLight>("Player/LightDetection");
		Vignetting vignette = Get<Vignetting>("Player/Main Camera");
		Place(-4, 0, 0);
		// Interacting at this spot picks up the flashlight, as PickupsDoTheirPartAndDisappear
		// shows, so the light is on for the steps below.
		Run("press Interaction", "wait 2.5");
		Assert.False(sanity.SanityEnabled);
		Place(0, -3, 180);
		Run("wait 2.1");
		Assert.True(sanity.SanityEnabled);
		// Sanity starts near 0 once the zone switches it on. Lighting lifts it to between 2.5 and
		// 3.5 in one second, so it recovers at about 3 a second.
		Assert.InRange(sanity.sanity, 0, 0.5f);
		Run("wait 1");
		Assert.False(detect.IsInDarkness);
		Assert.InRange(sanity.sanity, 2.5f, 3.5f);
		Run("press Flashlight", "wait 1");
		Assert.True(detect.IsInDarkness);
		float before = sanity.sanity;
		Run("wait 0.5");
		// With the flashlight off the player is in darkness, and half a second costs 1 point, a
		// drain of about 2 a second.
		Assert.Equal(before - 1, sanity.sanity, 1);
		// The vignette follows 5 * (10 - sanity) / 10. For example, sanity 2 gives an intensity of
		// 4.
		Assert.Equal(5 * (10 - sanity.sanity) / 10, vignette.vignetteIntensity, 1);
		Assert.InRange(Get<Camera>("Player/Main Camera").fieldOfView, 60, 68);
	}

	[Fact]
	public void AnEnemyInFrontHitsAtItsIntervalAndDeathResetsThePlayerUntilTryAgain()
	{
		GameObject player = Level01();
		DamageSystem damage = player.GetComponent<DamageSystem>();
		// Facing 270 at x = 15, the player takes no hit in 1.5 seconds. Turning to 90 at x = 13
		// brings a 30-point hit within 0.1 seconds.
		Place(15, 0, 270);
		Run("wait 1.5");
		Assert.Equal(100, damage.health);
		Place(13, 0, 90);
		Run("wait 0.1");
		float afterHit = damage.health;
		Assert.InRange(afterHit, 70, 71);
		Assert.InRange(Drawn("attackOverlay").Alpha, 0.85f, 1);
		Run("wait 0.5");
		Assert.InRange(Drawn("attackOverlay").Alpha, 0.3f, 0.5f);
		// Health regains 1 point in 0.5 seconds, about 2 a second. The overlay fades from near 1
		// to between 0.3 and 0.5 over the same time.
		Assert.Equal(afterHit + 1, damage.health, 1);
		Run("wait 0.3");
		Assert.True(damage.health > afterHit);
		Run("wait 0.2");
		// Health still exceeds afterHit 0.8 seconds after the hit but falls below it by 1.0
		// seconds, which places the next hit in that window.
		Assert.True(damage.health < afterHit);
		Run("wait 3");
		Assert.Equal(100, damage.health);
		// Replacing y with -1000 makes this compare only x and z, which must both be -1000 after
		// the death reset.
		Assert.Equal(new Vector3(-1000, -1000, -1000), new Vector3(player.transform.position.x, -1000, player.transform.position.z));
		Assert.NotNull(Drawn("deathMessage"));
		// The click lands on the death message's button. Finding the start marker again proves
		// Level01 was reloaded.
		Run("click 640 645", "wait 0.1");
		Assert.NotNull(GameObject.Find("Level01Start"));
	}

	[Fact]
	public void EnemyFollowsTheShortestPathRoamsChasesOnSightAndPushesABodyThatComesToRest()
	{
		Level01();
		EnemyScript enemy = Get<EnemyScript>("MainEnemy");
		Assert.DoesNotContain(GameObject.Find("Waypoint5"), Get<nodeScript>("Waypoint3").connectedNodes);
		Assert.Contains(GameObject.Find("Waypoint5"), Get<nodeScript>("Waypoint4").connectedNodes);
		enemy.findPath(GameObject.Find("Waypoint6"));
		// The path holds Waypoint5 then Waypoint6, going through Waypoint4's link to Waypoint5
		// rather than straight from Waypoint3.
		Assert.Equal(new[] { "Waypoint5", "Waypoint6" }, enemy.path.Cast<EnemyScript.node>().Select(n => n.waypoint.name));
		Place(25, 0, 0);
		enemy.Activated = true;
		Run("wait 1");
		Assert.Contains(enemy.mainOrder, enemy.waypoints.Select(w => w.transform.position));
		// With the player far away at x = 25 the enemy roams to a waypoint and has no chase order.
		Assert.Equal(new Vector3(9999, 9999, 9999), enemy.secondaryOrder);
		Place(-2, 0, 0);
		Run("wait 0.1");
		// The chase order is the player's position, with y = 1 from Place's default height.
		Assert.Equal(new Vector3(-2, 1, 0), enemy.secondaryOrder);
		Run("wait 0.5");
		Rigidbody crate = GameObject.Find("Crate").rigidbody;
		Assert.True(crate.velocity.x < -2);
		Run("wait 2");
		// An exact zero works because the stub's Rigidbody drops velocity to zero once its speed
		// is no more than that frame's slowing.
		Assert.Equal(Vector3.zero, crate.velocity);
		Assert.InRange(crate.transform.position.x, 6, 8.5f);
	}

	[Fact]
	public void EnemySentThroughTheShutDoorBreaksItPushesItAsideAndArrives()
	{
		Level01();
		EnemyScript enemy = Get<EnemyScript>("MainEnemy");
		Place(-29, 44, 0);
		enemy.roam = false;
		enemy.Activated = true;
		enemy.orderWaypoint = GameObject.Find("Waypoint5");
		Run("wait 9");
		// The stub removes a HingeJoint when the body's mass times speed over the frame time
		// exceeds its breakForce, so the missing joint shows the enemy pushed hard enough.
		Assert.Null(GameObject.Find("Door").GetComponent<HingeJoint>());
		Assert.Equal(new Vector3(9999, 9999, 9999), enemy.mainOrder);
	}

	[Fact]
	public void EnemyGivesUpAChaseAfterItsCooldownSeesAroundWhileItRunsAndInvestigates()
	{
		Level01();
		EnemyScript enemy = Get<EnemyScript>("MainEnemy");
		enemy.roam = false;
		enemy.Activated = true;
		Place(24, 0, 0);
		Run("wait 0.1");
		Assert.Equal(new Vector3(9999, 9999, 9999), enemy.secondaryOrder);
		Place(17, 0, 0);
		Run("wait 0.1");
		// At x = 24 the enemy does not see the player, but at x = 17 it does, and the chase order
		// takes that position.
		Assert.Equal(new Vector3(17, 1, 0), enemy.secondaryOrder);
		Place(24, 0, 0);
		Run("wait 0.1");
		// Once chasing, the enemy keeps seeing the player back at x = 24, where it could not
		// before.
		Assert.Equal(new Vector3(24, 1, 0), enemy.secondaryOrder);
		Place(-29, 44, 0);
		Run("wait 0.9");
		Assert.NotEqual(new Vector3(9999, 9999, 9999), enemy.secondaryOrder);
		Run("wait 0.2");
		// After the player leaves sight, the chase order survives 0.9 seconds but is gone by 1.1
		// seconds, which brackets the cooldown.
		Assert.Equal(new Vector3(9999, 9999, 9999), enemy.secondaryOrder);
		enemy.setInvestigate(new Vector3(4, 1, -3));
		Run("wait 0.1");
		Assert.Equal(new Vector3(4, 1, -3), enemy.secondaryOrder);
		Run("wait 3.5");
		Assert.Equal(new Vector3(9999, 9999, 9999), enemy.investigate);
		// After 3.5 seconds the investigation has ended, with the enemy left within 5.5 units of
		// the spot.
		Assert.True(Vector3.Distance(enemy.transform.position, new Vector3(4, 1, -3)) < 5.5f);
	}

	[Fact]
	public void WithTheEndUnreachableThePathIsEmptyAndTheEnemyHeadsStraightThere()
	{
		Level01();
		EnemyScript enemy = Get<EnemyScript>("MainEnemy");
		GameObject end = GameObject.Find("Waypoint6");
		// Removing Waypoint6 from every node's links makes it unreachable, so findPath leaves the
		// path empty.
		foreach (EnemyScript.node node in enemy.nodes) node.connectedNodes = node.connectedNodes.Where(n => n.waypoint != end).ToArray();
		enemy.findPath(end);
		Assert.Empty(enemy.path);
		Place(25, 0, 0);
		enemy.roam = false;
		enemy.orderWaypoint = end;
		enemy.Activated = true;
		Run("wait 1");
		Assert.InRange(enemy.transform.position.x, 10.5f, 11.5f);
		// With no path the enemy walks straight along z = 0 toward the end and is near x = 11
		// after one second.
		Assert.Equal(0, enemy.transform.position.z, 1);
	}

	[Fact]
	public void EnemyZonesWakeItSendItToInvestigateKillItAndToggleItsSound()
	{
		Level01();
		EnemyScript enemy = Get<EnemyScript>("MainEnemy");
		enemy.transform.position = new Vector3(10.75f, 1.05f, 0);
		Run("wait 0.1");
		Assert.Contains(Host.Output, line => line.StartsWith("[audio] MainEnemy plays growl"));
		enemy.transform.position = new Vector3(14, 1.05f, 0);
		Run("wait 0.1");
		// Leaving the sound zone and entering it again turns the growl off, so each entry toggles
		// it.
		enemy.transform.position = new Vector3(10.75f, 1.05f, 0);
		Run("wait 0.1");
		Assert.Contains(Host.Output, line => line.StartsWith("[audio] MainEnemy stops growl"));
		enemy.roam = false;
		Place(-13.5f, 0, 270);
		Run("wait 0.1");
		Assert.True(enemy.Activated);
		Assert.True(enemy.roam);
		Assert.Equal(GameObject.Find("Waypoint4").transform.position, enemy.mainOrder);
		Place(-16, 4, 0);
		Run("wait 0.1");
		// Standing at (-16, 4) sends the enemy to investigate Waypoint2's position.
		Assert.Equal(GameObject.Find("Waypoint2").transform.position, enemy.investigate);
		enemy.transform.position = new Vector3(-18, 1.05f, 0);
		Run("wait 0.1");
		// Moving the enemy into the kill zone at x = -18 destroys it within a frame.
		Assert.Null(GameObject.Find("MainEnemy"));
	}

	[Fact]
	public void TheEndingWakesTheEnemiesFadesToGrayThenToBlackAndLoadsGameOver()
	{
		Level05();
		Place(0, 16, 0, 5.5f);
		Run("wait 0.1");
		Assert.True(Printed("[audio] EndTrigger plays endScream"));
		Assert.True(Get<EnemyScript>("EndEnemy1").Activated);
		Run("wait 1");
		// The end trigger wakes EndEnemy1 at once but EndEnemy2 only within the next second.
		Assert.True(Get<EnemyScript>("EndEnemy2").Activated);
		Run("wait 3");
		GrayscaleEffect gray = Get<GrayscaleEffect>("Player/Main Camera");
		Assert.True(gray.enabled);
		Assert.True(Get<GlowEffect>("Player/Main Camera").enabled);
		Assert.InRange(gray.rampOffset, 0.01f, 0.99f);
		// By now EndEnemy1 has been moved far off to x = 10000.
		Assert.Equal(10000, GameObject.Find("EndEnemy1").transform.position.x);
		Place(2.5f, 18, 90, 5.5f);
		Run("press Interaction", "wait 1");
		// Blackness reaches about 0.5 one second after the interaction. Within 1.1 seconds more
		// the game-over level loads.
		Assert.Equal(0.5f, Get<CutsceneCameraBlack>("EndGame").amountOfBlackness, 1);
		Run("wait 1.1");
		Assert.Equal("LevelGameOver", Application.loadedLevelName);
	}

	[Fact]
	public void TheBomberChasesFromItsButtonArmsInRangeAndDetonatesAfterItsTime()
	{
		Level05();
		// The click at (100, 10) starts the bomber's chase. Six seconds later it stands between
		// 3.4 and 3.5 units from the house.
		Run("wait 0.1", "click 100 10", "wait 6");
		Transform bomber = GameObject.Find("SuicideBomber").transform;
		Assert.InRange(Vector3.Distance(bomber.position, GameObject.Find("House").transform.position), 3.4f, 3.5f);
		Run("wait 1.2");
		Assert.False(Printed("BOOOOOM"));
		Run("wait 0.3");
		// The explosion comes between 1.2 and 1.5 seconds after that check, and the bomber's
		// object is destroyed.
		Assert.True(Printed("BOOOOOM"));
		Assert.Null(GameObject.Find("SuicideBomber"));
	}
}
