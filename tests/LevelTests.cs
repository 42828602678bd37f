/*
 * These tests check the flow between screens and levels: the start screen, cutscene, menu,
 * game-over screen, level entry and exits. Each test boots a scene or a prepared Level01 through
 * Play and drives it with key presses, clicks and waits. It then checks the loaded level name,
 * what was drawn or printed, and which objects still exist. Clicks are given as screen coordinates
 * of the buttons.
 */
using UnityEngine;
using Xunit;
using static Play;

public class LevelTests
{
	[Fact]
	public void StartScreenShowsItsPictureAndJumpLoadsTheCutscene()
	{
		Boot("start");
		Run("wait 0.1");
		Assert.NotNull(Drawn("startScreen"));
		Run("press Jump", "wait 0.1");
		Assert.Equal("Level00-cutscene", Application.loadedLevelName);
	}

	[Fact]
	public void CutscenePlaysAndItsEndOrJumpLoadsLevel01()
	{
		Boot("Level00-cutscene");
		// The cutscene's sound and movie are under way at 4.9 seconds, and its end loads Level01
		// before 5.1 seconds.
		Run("wait 4.9");
		Assert.True(Printed("[audio] Cutscene plays cutsceneSound"));
		Assert.NotNull(Drawn("cutsceneMovie"));
		Run("wait 0.2");
		Assert.Equal("Level01", Application.loadedLevelName);
		Boot("Level00-cutscene");
		// Pressing Jump skips the cutscene and loads Level01 at once.
		Run("wait 0.1", "press Jump", "wait 0.1");
		Assert.Equal("Level01", Application.loadedLevelName);
	}

	[Fact]
	public void MenuQuitsAndPlayShowsLoadingThenLoadsLevel01()
	{
		Boot("intro");
		// The button at (690, 180) quits the game, and the one at (580, 180) plays it.
		Run("wait 0.1", "click 690 180");
		Assert.True(Host.QuitRequested);
		Boot("intro");
		Run("wait 0.1", "click 580 180", "wait 0.01");
		Assert.NotNull(Drawn("LOADING"));
		Assert.True(Printed("Starting game"));
		Assert.Equal("Level01", Application.loadedLevelName);
	}

	[Fact]
	public void GameOverJumpRemovesThePlayerAndLoadsTheMenu()
	{
		Level01();
		Application.LoadLevel("LevelGameOver");
		Run("wait 0.1");
		Assert.NotNull(Drawn("endScreen"));
		// The cursor is hidden first, so the final check shows that leaving the game-over screen
		// turns it back on.
		Screen.showCursor = false;
		Run("press Jump", "wait 0.1");
		Assert.Equal("intro", Application.loadedLevelName);
		Assert.Null(GameObject.Find("Player"));
		Assert.Null(GameObject.Find("LevelLoadController"));
		Assert.True(Screen.showCursor);
	}

	[Fact]
	public void Level01StartPlacesThePlayerOnTheMarkerKeepingOnlyTheYaw()
	{
		Boot("Level01");
		GameObject.Find("Level01Start").transform.position = new Vector3(5, 0, 3);
		// The marker is tilted on x and z, yet the player ends with eulerAngles (0, 90, 0),
		// keeping only the yaw.
		GameObject.Find("Level01Start").transform.eulerAngles = new Vector3(20, 90, 10);
		Run("wait 1.9");
		Assert.True(Printed("Hello world"));
		Assert.True(Printed("[audio] Level01Start plays introSound"));
		// During the opening the camera is off; it is on by 2.1 seconds, when the marker has also
		// been removed.
		Assert.False(Get<Camera>("Player/Main Camera").enabled);
		Run("wait 0.2");
		Transform player = GameObject.Find("Player").transform;
		// Replacing y with 0 makes this compare only x and z, since the player's height comes from
		// the level.
		Assert.Equal(new Vector3(5, 0, 3), new Vector3(player.position.x, 0, player.position.z));
		Assert.Equal(new Vector3(0, 90, 0), player.eulerAngles);
		Assert.True(Get<Camera>("Player/Main Camera").enabled);
		Assert.True(Get<AudioListener>("Player/Main Camera").enabled);
		Assert.Null(GameObject.Find("Level01Start"));
	}

	[Fact]
	public void OnePlayerSurvivesALoadAndStandsOnTheEntrance()
	{
		GameObject player = Level01();
		Application.LoadLevel("Level05");
		Run("wait 0.1");
		Assert.Equal("Level05", Application.loadedLevelName);
		// Exactly one object tagged Player exists after the load, and it is the one from Level01.
		Assert.Equal(new[] { player }, GameObject.FindGameObjectsWithTag("Player"));
		Assert.Equal(GameObject.Find("Entrance").transform.position.z, player.transform.position.z);
		Assert.Equal(5.5f, player.transform.position.y, 1);
		Assert.NotNull(GameObject.Find("LevelLoadController"));
	}

	[Fact]
	public void ExitShowsItsLockUntilTheKeyIsTakenThenLoadsItsLevel()
	{
		Level01();
		Place(0, 10.8f, 0);
		Run("press Interaction", "wait 0.1");
		// Without the key the exit only shows its lock and Level01 stays loaded.
		Assert.NotNull(Drawn("lockedText"));
		Assert.Equal("Level01", Application.loadedLevelName);
		Place(0, 2.8f, 0);
		Run("press Interaction", "wait 0.1");
		// Interacting at (0, 2.8) takes the key; afterwards the same exit loads Level05.
		Assert.Null(GameObject.Find("Key"));
		Place(0, 10.8f, 0);
		Run("press Interaction", "wait 0.1");
		Assert.Equal("Level05", Application.loadedLevelName);
	}

	[Fact]
	public void ExitWithNoLevelSaysSoAndLoadsNothing()
	{
		Boot("Level01");
		Get<LevelExit>("Exit").LevelToLoad = "undefined";
		Get<LevelExit>("Exit").locked = false;
		Run("wait 2.1");
		// The warning is printed during the level's first 2.1 seconds. The error comes on use, and
		// no level loads.
		Assert.True(Printed("[warning] LevelExit Exit do not know which level it should lead to"));
		Place(0, 10.8f, 0);
		Run("press Interaction", "wait 0.1");
		Assert.True(Printed("[error] LevelExit Exitstill don't know which level it should lead to"));
		Assert.Equal("Level01", Application.loadedLevelName);
	}

	[Fact]
	public void LockedSecurityDoorShowsItsHintAndOnceUnlockedLoadsItsLevel()
	{
		Level01();
		Place(3, 0, 180);
		Run("press Interaction", "wait 1.5");
		Assert.Equal(1, Drawn("keycardHint").Alpha);
		Run("wait 1.6");
		// The keycard hint is fully shown at 1.5 seconds and gone by 3.1 seconds.
		Assert.Equal(0, Drawn("keycardHint").Alpha);
		Get<SecurityDoor>("SecurityDoor").Unlock();
		Run("press Interaction", "wait 0.1");
		Assert.Equal("Level05", Application.loadedLevelName);
	}
}
