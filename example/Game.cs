/*
 * Builds every level of the game in code and hands them to the host. Start registers six builders
 * by name, and their registration order becomes their level index; it then asks for one level and
 * steps a frame so the host builds it. Register wraps each builder, so a load prints a banner,
 * builds the objects and then sends OnDrawGizmos to all objects tagged waypoint. The level
 * builders place objects with Obj and Box and share Player, Enemy and Waypoints. Some later steps
 * look objects up by name with GameObject.Find, so those objects must already be built.
 */
using UnityEngine;

/// <summary>
/// The host's part of the game, done in code: builds the player and the levels as the scenes would
/// hold them and registers the levels in build order. Art and sound are blank placeholders.
/// </summary>
public static class Game
{
	/// <summary>Registers the levels and loads the first one.</summary>
	public static void Start(string level)
	{
		// Registration order sets the build index: start is 0, Level00-cutscene 1, Level01 2,
		// Level05 3, LevelGameOver 4 and intro 5, and a load by number uses these.
		Register("start", () => Add<StartGame>(Obj("StartGame", 0, 0, 0)).startScreen = Tex("startScreen", 1280, 720));
		Register("Level00-cutscene", Cutscene);
		Register("Level01", Level01);
		Register("Level05", Level05);
		Register("LevelGameOver", () => Add<RestartGameScript>(Obj("GameOver", 0, 0, 0)).endTex = Tex("endScreen", 1280, 720));
		Register("intro", () => Add<intro>(Obj("Menu", 0, 0, 0)).back = Tex("menuBackground", 500, 500));
		// LoadLevel only marks the level as pending. Host.Step runs one frame and builds the level
		// at that frame's end, so the level's scripts get Start on the following step.
		Application.LoadLevel(level);
		Host.Step();
	}

	static void Register(string name, System.Action build)
	{
		Host.RegisterLevel(name, () =>
		{
			System.Console.WriteLine("== level " + name + " loaded ==");
			// The builder runs first, so every waypoint of the level exists before the pass below.
			build();
			// The editor's gizmo pass links the waypoints that see each other.
			foreach (GameObject waypoint in GameObject.FindGameObjectsWithTag("waypoint")) waypoint.SendMessage("OnDrawGizmos");
		});
	}

	static void Cutscene()
	{
		GameObject cutscene = Obj("Cutscene", 0, 0, 0);
		Source(cutscene, Clip("cutsceneSound", 5));
		Add<ShowCutscene>(cutscene).movie = new MovieTexture("cutsceneMovie", 1280, 720, 5);
	}

	/// <summary>The player as the scripts expect it.</summary>
	public static GameObject Player(float x, float y, float z)
	{
		// Positions are world coordinates of the player's root. Both levels pass a y 1.05 above
		// their floor's top: in Level01 that is 1.05 over a floor topped at 0.
		GameObject player = Obj("Player", x, y, z);
		player.tag = "Player";
		Add<CharacterController>(player);
		Add<MouseInput>(player);
		Add<Interaction>(player).maxDistanceToObject = 1.5f;
		GUIForInteractive icons = Add<GUIForInteractive>(player);
		icons.GUITexPushable = Tex("iconPush", 64, 64);
		icons.GUITextMovable = Tex("iconMove", 64, 64);
		icons.GUITexPickupable = Tex("iconPickup", 64, 64);
		icons.GUITexLevelExit = Tex("iconExit", 64, 64);
		Add<aim>(player).aimTex = Tex("crosshair", 16, 16);
		Add<Inventory>(player).sound = Clip("pickupSound", 1);
		inventory_screen batteries = Add<inventory_screen>(player);
		batteries.GUIbatteri0 = Tex("batteries0", 90, 90);
		batteries.GUIbatteri1 = Tex("batteries1", 90, 90);
		batteries.GUIbatteri2 = Tex("batteries2", 90, 90);
		batteries.GUIbatteri3 = Tex("batteries3", 90, 90);
		batteries.GUIbatteri4 = Tex("batteries4", 90, 90);
		DamageSystem damage = Add<DamageSystem>(player);
		damage.health = 100;
		damage.regainSpeed = 2;
		damage.attackImage = Tex("attackOverlay", 1280, 720);
		damage.deathMessage = Tex("deathMessage", 400, 200);
		Add<Sanity>(player).vortexSpinSpeed = 2;
		JournalInventory journal = Add<JournalInventory>(player);
		journal.backgroundTexture = Tex("journalBackground", 1280, 720);
		journal.mainBoxTexture = Tex("journalBox", 1000, 700);
		journal.scrollViewTexture = Tex("journalScroll", 900, 500);
		journal.AButton = Tex("buttonA", 32, 32);
		journal.BButton = Tex("buttonB", 32, 32);
		journal.guiSkin = new GUISkin();
		Source(player, null);
		Source(player, null);
		PlayerSounds sounds = Add<PlayerSounds>(player);
		sounds.footSteps = new[] { Clip("playerStep1", 0.3f), Clip("playerStep2", 0.3f) };
		sounds.landingSoundClip = Clip("playerLanding", 0.5f);
		Add<PlayerWalking>(player);
		tutorial tips = Add<tutorial>(player);
		tips.fadeTime = 1;
		tips.tip1 = Tex("tip1", 400, 80);
		tips.tip2 = Tex("tip2", 400, 80);
		tips.tip3 = Tex("tip3", 400, 80);
		tips.tip4 = Tex("tip4", 400, 80);
		tips.tip5 = Tex("tip5", 400, 80);

		// Obj sets the parent before the local position, so the camera stays 0.6 above the
		// player's origin: a player at (0, 1.05, 0) puts it at y 1.65.
		GameObject cam = Obj("Main Camera", 0, 0.6f, 0, player);
		cam.tag = "MainCamera";
		Add<Camera>(cam).enabled = false;
		Add<AudioListener>(cam).enabled = false;
		Add<GrayscaleEffect>(cam).enabled = false;
		Add<GlowEffect>(cam).enabled = false;
		Add<VortexEffect>(cam).angle = 30;
		Vignetting vignette = Add<Vignetting>(cam);
		vignette.vignetteIntensity = 5;
		vignette.blurVignette = 1;

		// The hand hangs off the camera, offset right, down and forward, so it turns with the
		// view. The light built below is the hand's child and follows it too.
		GameObject hand = Obj("Hand", 0.3f, -0.3f, 0.4f, cam);
		Animation animation = Add<Animation>(hand);
		// The event time equals the clip's 0.5 s length, so raise is sent when the clip ends. With
		// playAutomatically off, the clip runs only when something plays it.
		AnimationClip raise = new AnimationClip("raiseHand", 0.5f);
		raise.AddEvent(new AnimationEvent { time = 0.5f, functionName = "raise" });
		animation.AddClip(raise, "raiseHand");
		animation.clip = raise;
		animation.playAutomatically = false;
		flashLightScript flashlight = Add<flashLightScript>(hand);
		flashlight.BatteryLevel = 60;
		flashlight.maxBatteryLevel = 100;
		flashlight.decreaseSpeed = 20;
		flashlight.warning = Tex("batteryWarning", 128, 64);
		flashlight.sound = new[] { Clip("flicker1", 0.2f), Clip("flicker2", 0.2f) };
		Add<raiseHandSound>(hand).sound = Clip("handleSound", 0.5f);
		Light light = Add<Light>(Obj("light", 0, 0, 0.2f, hand));
		light.range = 8;

		// The camera under the view renders into look, and the root camera created at the end
		// renders into atPlayer; DetectLight receives both textures.
		RenderTexture look = new RenderTexture(16, 16, 0), atPlayer = new RenderTexture(16, 16, 0);
		Add<Camera>(Obj("LightDetectCameraPlayerLook", 0, 0, 0, cam)).targetTexture = look;
		DetectLight detect = Add<DetectLight>(Obj("LightDetection", 0, 0, 0, player));
		detect.lightPlayerLookTex = look;
		detect.lightAtPlayerPosTex = atPlayer;
		// FeetSound sits one unit below the player's origin and gets a reverb filter and two
		// clipless sources before FootSteps is added.
		GameObject feet = Obj("FeetSound", 0, -1, 0, player);
		Add<AudioReverbFilter>(feet);
		Source(feet, null);
		Source(feet, null);
		FootSteps steps = Add<FootSteps>(feet);
		steps.footSteps = new[] { Clip("step1", 0.3f), Clip("step2", 0.3f) };
		steps.landingSoundClip = Clip("landing", 0.5f);
		Source(Obj("JournalSound", 0, 0, 0, player), Clip("journalPage", 1));
		// This camera has no parent, so it stays at the spawn point one unit up, e.g. (0, 2.05, 0)
		// in Level01, instead of moving with the player.
		Add<Camera>(Obj("LightDetectCameraAtPlayer", x, y + 1, z)).targetTexture = atPlayer;
		return player;
	}

	static void Level01()
	{
		// Box centers the collider on the object, so this floor's top is at y 0 and it covers x
		// -30 to 30 and z -5 to 45.
		Box("Floor", 0, -0.5f, 20, 60, 1, 50);
		// South of the start the floor steps down half a unit: a ledge to fall from.
		Box("LowerFloor", 0, -1, -17.5f, 60, 1, 25);
		Add<LevelLoadController>(Obj("LevelLoadController", 0, 0, 0));
		Add<ChangingAmbientLightLevel1>(Obj("AmbientLight", 0, 0, 0));
		GameObject marker = Obj("Level01Start", 0, 0, 0);
		Source(marker, Clip("introSound", 3));
		// A 2 s clip with one event at its end, naming InitPlayerAndLevelLoadController. It plays
		// on the marker, which also carries the intro sound and Level01CutsceneAndInit.
		AnimationClip intro = new AnimationClip("Level01Intro", 2);
		intro.AddEvent(new AnimationEvent { time = 2, functionName = "InitPlayerAndLevelLoadController" });
		Add<Animation>(marker).clip = intro;
		Add<Level01CutsceneAndInit>(marker);
		Player(0, 1.05f, 0);

		Add<Key>(Box("Key", 0, 1.5f, 4, 0.4f, 0.4f, 0.4f));
		GameObject journal = Box("Journal", 3, 1.5f, 1.5f, 0.4f, 0.4f, 0.4f);
		JournalObject entry = Add<JournalObject>(journal);
		entry.textFile = new TextAsset("journal1", "They moved the patients to the east wing tonight.");
		entry.title = "Night nurse";
		Add<SoundWhenPickUp>(journal).sound = Clip("paperSound", 1);
		GameObject look = Obj("LookAround", 20, 3, 30);
		Add<MouseLook>(look);
		Obj("Main Camera", 0, 0, 0, look);
		// The exit is tagged Finish and starts locked. LevelToLoad must match a name registered in
		// Start, here Level05.
		GameObject exit = Box("Exit", 0, 1.5f, 12, 2, 3, 0.4f);
		exit.tag = "Finish";
		LevelExit levelExit = Add<LevelExit>(exit);
		levelExit.locked = true;
		levelExit.LevelToLoad = "Level05";
		levelExit.lockedText = Tex("lockedText", 256, 64);
		ChangePlayerSpeed speedZone = Add<ChangePlayerSpeed>(Box("SpeedZone", 5, 1, 0, 0.5f, 2, 2, true));
		speedZone.newMoveSpeed = 1.5f;
		speedZone.reverbPreset = AudioReverbPreset.Hallway;

		// The door to the dark room: hinged at its north edge, it swings open to the west.
		Box("DoorWallNorth", -8, 1.5f, 5.5f, 0.2f, 3, 9);
		// With depth 9 and centers at z 5.5 and -5.5, the two walls cover z 1 to 10 and -10 to -1,
		// which leaves a 2-unit gap from z -1 to 1.
		Box("DoorWallSouth", -8, 1.5f, -5.5f, 0.2f, 3, 9);
		// The door's origin is at z 1, the gap's north edge, where the hinge turns. The panel
		// collider is shifted 1 south, so it spans z -1 to 1 and fills the gap.
		GameObject door = Obj("Door", -8, 0, 1);
		door.layer = 10;
		BoxCollider panel = Add<BoxCollider>(door);
		panel.center = new Vector3(0, 1.5f, -1);
		panel.size = new Vector3(0.2f, 3, 2);
		Add<Rigidbody>(door);
		HingeJoint hinge = Add<HingeJoint>(door);
		hinge.useLimits = true;
		// The hinge allows 0 to 90 degrees of swing, and the joint breaks past a force of 100.
		hinge.limits = new JointLimits { min = 0, max = 90 };
		hinge.breakForce = 100;
		InteractiveOnHinges hinges = Add<InteractiveOnHinges>(door);
		Source(door, null);
		Source(door, null);
		DoorSounds doorSounds = Add<DoorSounds>(door);
		doorSounds.audioClips = new[] { Clip("doorClose", 1), Clip("doorOpen", 1) };
		doorSounds.creakingClip = Clip("doorCreak", 1.5f);
		DoorBreakSound breakSound = Add<DoorBreakSound>(door);
		breakSound.sound = Clip("doorBreak", 1);
		breakSound.volume = 1;
		// A small trigger at the gap's center, x -8, z 0.
		Box("ClosedTrigger", -8, 1.5f, 0, 0.1f, 0.5f, 0.5f, true);
		// CloseDoorZone and both pickups below get the same InteractiveOnHinges, so each of them
		// acts on this one door.
		Add<closeDoor>(Box("CloseDoorZone", -6.5f, 1, -2.5f, 1, 2, 1, true)).door = hinges;
		// Both pickups on the way to the door lock it at the start and either one unlocks it when
		// taken; a wall stands in front of the battery.
		GameObject flashlight = Box("Flashlight", -4, 1.5f, 1.5f, 0.4f, 0.4f, 0.4f);
		Add<Renderer>(flashlight);
		Add<FlashlightPickup>(flashlight).doorToOpen = hinges;
		GameObject battery = Box("Battery", -4, 1.5f, -1.5f, 0.4f, 0.4f, 0.4f);
		Add<Battery>(battery);
		Add<BatteryPickupTriggerHint>(battery).doorToOpen = hinges;
		// The wall at z -0.9 lies just north of the battery at z -1.5.
		Box("BatteryWall", -4, 1.5f, -0.9f, 1, 3, 0.2f);

		Add<TriggerInsanity>(Box("InsanityZone", 0, 1, -3, 2, 2, 0.5f, true));
		// Enemies looks up waypoints by name right after creating them, and DarkRoom takes the
		// door's hinge script built above.
		Enemies();
		DarkRoom(hinges);
		Atmosphere();

		// The security door stands at x 3 opposite the journal (z -1.5 against 1.5) and also names
		// Level05.
		GameObject security = Box("SecurityDoor", 3, 1.5f, -1.5f, 1, 2, 0.2f);
		Add<Hint>(security).HintTexture = Tex("keycardHint", 400, 100);
		Add<SecurityDoor>(security).levelToLoad = "Level05";
	}

	/// <summary>Past the door: the flashlight tutorial shuts it and puts out the room's lights.</summary>
	static void DarkRoom(InteractiveOnHinges door)
	{
		// The room's origin is at x -12, and the hints and the tutorial zone are its children. The
		// zone's local x of 2.25 therefore puts it at world x -9.75, just west of the door at x
		// -8.
		GameObject room = Obj("FlashlightTutorialRoom", -12, 0, 0);
		Add<Hint>(Obj("Hint1", 0, 0, 0, room)).HintTexture = Tex("flashlightHint1", 400, 100);
		Add<Hint>(Obj("Hint2", 0, 0, 0, room)).HintTexture = Tex("flashlightHint2", 400, 100);
		GameObject zone = Obj("FlashlightTutorial", 2.25f, 1, 0, room);
		BoxCollider box = Add<BoxCollider>(zone);
		box.size = new Vector3(0.5f, 2, 6);
		box.isTrigger = true;
		FlashlightTutorial tutorial = Add<FlashlightTutorial>(zone);
		tutorial.doorToShut = door;
		// The lights and their sounds are parallel arrays of three, filled by the same index in
		// the loop.
		tutorial.lights = new Light[3];
		tutorial.LightInceaseSounds = new AudioClip[3];
		for (int i = 0; i < 3; i++)
		{
			// The lamps are root objects in world coordinates: i = 0, 1, 2 give x -12, -13, -14
			// and z 2, -2, 2.
			GameObject lamp = Obj("TutorialLight" + (i + 1), -12 - i, 2.5f, i == 1 ? -2 : 2);
			Source(lamp, null);
			tutorial.lights[i] = Add<Light>(lamp);
			tutorial.lights[i].range = 6;
			tutorial.LightInceaseSounds[i] = Clip("lightSound" + (i + 1), 1);
		}
	}

	/// <summary>Tips, hints, sounds and lights along the way.</summary>
	static void Atmosphere()
	{
		// The zones number the tips 1 to 3 for the player's tutorial, which holds tip1 to tip5.
		Add<tutAdvance>(Box("TipZone1", 0, 1, 0, 2, 2, 2, true)).hintNumber = 1;
		Add<tutAdvance>(Box("TipZone2", 0, 1, 7, 2, 2, 0.5f, true)).hintNumber = 2;
		Add<tutAdvance>(Box("TipZone3", -2.5f, 1, 0, 0.5f, 2, 2, true)).hintNumber = 3;
		Add<Tutorial01_movement>(Obj("MovementMessage", 0, 0, 0));
		GameObject hintZone = Box("HintZone", 6.25f, 1, 0, 0.5f, 2, 2, true);
		Hint hint = Add<Hint>(hintZone);
		hint.HintTexture = Tex("walkHint", 400, 100);
		// The sign to remove is its own object at the zone's x, not part of the zone.
		hint.destroyOnActivate = Obj("HintSign", 6.25f, 2.5f, 2);
		Add<TriggerHint>(hintZone);

		GameObject background = Obj("BackgroundSounds", 0, 2, 0);
		// Three clipless audio sources are added before BackgroundSounds on the same object.
		for (int i = 0; i < 3; i++) Source(background, null);
		BackgroundSounds sounds = Add<BackgroundSounds>(background);
		sounds.darkAmbientClip = Clip("darkAmbient", 60);
		sounds.sweepSounds = new[] { Clip("sweep1", 10), Clip("sweep2", 10) };
		sounds.boomSound = Clip("boom", 2);
		sounds.sweepsEnabled = true;
		sounds.boomsEnabled = true;
		sounds.timeBetweenBooms = 15;
		GameObject audioZone = Box("AudioZone", 7.5f, 1, 0, 0.5f, 2, 2, true);
		AudioTriggerZone zone = Add<AudioTriggerZone>(audioZone);
		zone.triggerGameObj = AudioTriggerZone.WhoShouldTrigger.PlayerAndEnemy;
		// Source returns the new audio source, so the zone is wired to the one holding the scream
		// clip.
		zone.audioSource = Source(audioZone, Clip("scream", 2));
		zone.triggerDisableTime = 5;
		ChangeReverb reverb = Add<ChangeReverb>(Box("ReverbZone", 1.5f, 1, 0, 0.5f, 2, 2, true));
		reverb.usePreset = true;
		reverb.preset = AudioReverbPreset.Room;
		reverb.dryLevel = -500;

		GameObject blinking = Obj("BlinkingLight", 6, 3, 8);
		Add<Light>(blinking).range = 3;
		Add<BlinkingLight>(blinking);
		GameObject flickering = Obj("FlickeringLight", -4, 3, 8);
		Add<Light>(flickering).range = 3;
		FlickeringLightForEvents flicker = Add<FlickeringLightForEvents>(flickering);
		flicker.flickerSpeed = 0.05f;
		flicker.minAmountOfLight = 0.2f;
	}

	/// <summary>The enemy waits east of the start; its waypoints lead west through the door to the
	/// dark room, where the zones that steer it lie.</summary>
	static void Enemies()
	{
		// Yaw 270 turns the enemy's forward to -x, toward the start and the door to the west.
		GameObject enemy = Enemy("MainEnemy", 14, 1.05f, 0, 270);
		Source(enemy, null);
		Attack attack = Add<Attack>(enemy);
		attack.damage = 30;
		attack.interval = 1;
		attack.attackDistance = 2;
		// Waypoints are named by position in this list: Waypoint2 is (4, 1, -3) and Waypoint4 is
		// (-6, 1, 0), the two that the zones below look up.
		Waypoints(new Vector3(14, 1, 4), new Vector3(4, 1, -3), new Vector3(-4, 1, -3), new Vector3(-6, 1, 0), new Vector3(-11, 1, 0), new Vector3(-16, 1, 0));
		Add<Rigidbody>(Box("Crate", 9.5f, 0.4f, 0, 0.8f, 0.8f, 0.8f));
		Box("Step", 12, 0.15f, 0, 0.5f, 0.3f, 2);
		Add<EnemySound>(Box("EnemySoundZone", 10.75f, 1, 0, 0.5f, 2, 2, true)).audioClips = new[] { Clip("growl1", 2), Clip("growl2", 2) };
		enemyTriggerZone wake = Add<enemyTriggerZone>(Box("EnemyZone", -13.5f, 1, 0, 1, 2, 6, true));
		wake.WhatEnemy = enemy;
		// This Find depends on Waypoints having run above.
		wake.WhatWaypoint = GameObject.Find("Waypoint4");
		wake.TriggerRoaming = true;
		hideTrigger hide = Add<hideTrigger>(Box("HideZone", -16, 1, 4, 2, 2, 2, true));
		hide.enemy = enemy;
		hide.waypointToCheck = GameObject.Find("Waypoint2");
		Add<KillEnemy>(Box("KillZone", -18, 1, 0, 1, 2, 6, true));
	}

	/// <summary>
	/// Shared by both levels. It tags the object Enemy, sets its facing from yaw, and gives it a
	/// CharacterController before adding EnemyScript with speed 3 and a start cooldown of 5.
	/// </summary>
	static GameObject Enemy(string name, float x, float y, float z, float yaw)
	{
		GameObject enemy = Obj(name, x, y, z);
		enemy.tag = "Enemy";
		enemy.transform.eulerAngles = new Vector3(0, yaw, 0);
		Add<CharacterController>(enemy);
		EnemyScript script = Add<EnemyScript>(enemy);
		script.speed = 3;
		script.StartCooldown = 5;
		return enemy;
	}

	/// <summary>Waypoint1, Waypoint2, ... on the waypoint layer.</summary>
	static void Waypoints(params Vector3[] places)
	{
		// Names count from 1, so the first place is Waypoint1. The waypoint tag is what Register's
		// gizmo pass searches for.
		for (int i = 0; i < places.Length; i++)
		{
			GameObject waypoint = Obj("Waypoint" + (i + 1), places[i].x, places[i].y, places[i].z);
			waypoint.tag = "waypoint";
			waypoint.layer = 9;
			Add<nodeScript>(waypoint);
		}
	}

	static void Level05()
	{
		// This floor's top is at y 4.5, so spawn y 5.55 keeps the player 1.05 above it, as in
		// Level01.
		Box("Floor", 0, 4, 20, 80, 1, 80);
		Obj("Entrance", 0, 5.55f, 0).tag = "entrance";
		Player(0, 5.55f, 0);
		GameObject end = Box("EndGame", 4, 5.5f, 18, 1, 2, 1);
		Add<CutsceneCameraBlack>(end);
		Add<EndGame>(end);

		// Level 5 events: a trigger that throws the player back, one that moves it and a sign
		// when passed facing ahead, and one that pushes the wheelchair.
		GameObject back = Box("Level5Trigger1", 8, 5.5f, 0, 1, 2, 2, true);
		Add<Level5Trigger1>(back);
		// This trigger is handed the first trigger's object to move, so back must be built first.
		Level5Trigger2 ahead = Add<Level5Trigger2>(Box("Level5Trigger2", 0, 5.5f, 4, 4, 2, 0.5f, true));
		ahead.triggerToMove = back;
		ahead.signToMove = Obj("Sign", 3, 6, 8);
		GameObject chair = Box("WheelChair", -4, 5.5f, 14, 1, 1, 1);
		chair.tag = "WheelChair";
		Add<Rigidbody>(chair).mass = 10;
		Add<MovingWheelChairScript>(chair).speed = 0.5f;
		Level5Trigger3 push = Add<Level5Trigger3>(Box("Level5Trigger3", 0, 5.5f, 8, 4, 2, 0.5f, true));
		push.wheelChair = chair;
		push.force = -600;

		// The end sequence: crossing the trigger wakes the first enemy ahead and brings the second.
		Waypoints(new Vector3(0, 5.5f, 22), new Vector3(10, 5.5f, 11));
		// Both enemies face yaw 180, toward -z and the player's spawn at z 0.
		GameObject first = Enemy("EndEnemy1", 0, 5.55f, 26, 180), second = Enemy("EndEnemy2", 30, 5.55f, 30, 180);
		Add<EnemyClose>(first).otherEnemy = second.transform;
		GameObject trigger = Box("EndTrigger", 0, 5.5f, 16, 6, 2, 1, true);
		Source(trigger, Clip("endScream", 2));
		EndTrigger ending = Add<EndTrigger>(trigger);
		// GetComponent finds a script here because Enemy added EnemyScript.
		ending.enemy1 = first.GetComponent<EnemyScript>();
		ending.enemy2 = second.GetComponent<EnemyScript>();
		CutsceneEnemy figure = Add<CutsceneEnemy>(Obj("CutsceneFigure", 100, 5.55f, 100));
		figure.firstJump = 6;
		figure.lastJump = 6.5f;
		figure.jumpPosition = new Vector3(0, 5.55f, 30);

		Box("House", -20, 6, 40, 6, 3, 6);
		SuicideBomber bomber = Add<SuicideBomber>(Obj("SuicideBomber", -20, 5.55f, 10));
		bomber.speed = 5;
		bomber.armedTime = 2;
		// Find needs the House box built above; it searches active objects by name.
		bomber.targetToDestroy = GameObject.Find("House").transform;
	}

	/// <summary>
	/// The parent is set before the local position, so x, y, z are relative to the parent when one
	/// is given and world coordinates otherwise.
	/// </summary>
	public static GameObject Obj(string name, float x, float y, float z, GameObject parent = null)
	{
		GameObject g = new GameObject(name);
		if (parent != null) g.transform.parent = parent.transform;
		g.transform.localPosition = new Vector3(x, y, z);
		return g;
	}

	/// <summary>
	/// The collider is centered on the object's origin with the given extents. A trigger box
	/// detects contact but does not block.
	/// </summary>
	static GameObject Box(string name, float x, float y, float z, float width, float height, float depth, bool trigger = false)
	{
		GameObject g = Obj(name, x, y, z);
		BoxCollider box = Add<BoxCollider>(g);
		box.size = new Vector3(width, height, depth);
		box.isTrigger = trigger;
		return g;
	}

	static T Add<T>(GameObject g) where T : Component { return g.AddComponent<T>(); }
	static Texture2D Tex(string name, int width, int height) { return new Texture2D(width, height) { name = name }; }
	static AudioClip Clip(string name, float length) { return new AudioClip(name, length); }

	/// <summary>
	/// Each call adds another AudioSource, so calling it twice gives an object two sources. The
	/// clip may be null.
	/// </summary>
	static AudioSource Source(GameObject g, AudioClip clip)
	{
		AudioSource source = g.AddComponent<AudioSource>();
		source.clip = clip;
		return source;
	}
}
