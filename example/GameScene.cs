// The start's scene: builds in code the objects one level of the game holds, every script on its
// object with its fields set, inactive while it is wired and then activated, as Unity loads a scene.
// The scripts' Start runs with the first frame, so values saved before (pref) are there for it.
using UnityEngine;

public static class GameScene
{
	static GameObject root;

	/// <summary>
	/// Objects are created under the scene root unless a parent is given, so all of them stay
	/// inactive until root.SetActive(true) at the end of Load. The local x is set after the parent
	/// because the parent setter keeps the world position; if it were set first, x would be shifted
	/// by the parent's position.
	/// </summary>
	static GameObject O(string name, GameObject parent = null, bool active = true, string tag = "Untagged", float x = 0)
	{
		var g = new GameObject(name) { tag = tag };
		g.transform.parent = (parent ?? root).transform;
		g.transform.localPosition = new Vector3(x, 0, 0);
		// While the root is inactive this sends no OnEnable, since activeInHierarchy does not
		// change. An object made with active false stays out of the frame loop even after the root
		// is shown.
		g.SetActive(active);
		return g;
	}

	/// <summary>
	/// Makes the object as O does and returns the added component, so a caller can keep either the
	/// component or its gameObject.
	/// </summary>
	static T C<T>(string name, GameObject parent = null, bool active = true, string tag = "Untagged", float x = 0) where T : Component, new()
	{
		return O(name, parent, active, tag, x).AddComponent<T>();
	}

	/// <summary>A panel that starts hidden: position 0 is on screen, 1 off it.</summary>
	static AnimateTweenUsingPositionArray Panel(string name, GameObject parent = null)
	{
		// Position 1 is ten units up. The panel is placed there at once, and MoveToPostion(0, ...)
		// tweens it down to show it.
		var panel = C<AnimateTweenUsingPositionArray>(name, parent);
		panel.positions = new[] { Vector3.zero, new Vector3(0, 10, 0) };
		panel.transform.localPosition = panel.positions[1];
		return panel;
	}

	static GameObject Guard(string name, float x, bool active = true)
	{
		// Each guard carries the enemy tag at the given x. The AIController's Start stores that
		// position as its default location, so Guard1 returns to (10, 0, 0).
		var guard = O(name, null, active, Constants.TANK3D_TAG_ENEMY, x);
		guard.AddComponent<HealthController>();
		guard.AddComponent<NavMeshAgent>();
		guard.AddComponent<Animator>();
		guard.AddComponent<AIController>();
		guard.AddComponent<EnemyPetrol>();
		// Disabled before the scene is shown, so this script gets neither OnEnable nor Start until
		// something enables it.
		guard.AddComponent<MoveToIdlePosition>().enabled = false;
		return guard;
	}

	public static void Load(int level, Constants.GAME_MODE mode)
	{
		// Reset reruns static initializers, which gives Engine a new empty object list and
		// restores the game's statics. It must therefore come before the level and mode are set,
		// or it would put Selected_Level back to 1. It also means a second Load starts from an
		// empty scene.
		Engine.Reset(typeof(Constants).Assembly);
		Constants.Selected_Level = level;
		Constants.SelectedGameMode = mode;
		root = new GameObject("Scene");
		// The root stays inactive while every field is wired, so no script gets OnEnable before
		// its references are set.
		root.SetActive(false);

		// Objects the scripts look up by tag.
		foreach (var tag in new[] { "BackGroundMusic", "FadeSound", "FileCutSound", "WrongPassword", "CorrectPassword", "JailDoorSound" })
			C<AudioSource>(tag, tag: tag);
		foreach (var tag in new[] { "LockedDoor", "MainControlDoors", "Level4Door" })
			C<Rigidbody>(tag, tag: tag).constraints = RigidbodyConstraints.FreezeAll;
		// Both fences share one tag, so a lookup of all objects with that tag returns both, at x 3
		// and 30. Their renderers start disabled.
		foreach (var x in new[] { 3, 30 })
			C<MeshRenderer>("LaserFence" + x, tag: "LaserFence", x: x).enabled = false;
		C<BoxCollider>("ComputerRoom", tag: "ComputerRoom");
		C<Bonus>("CashBonus", tag: "CashBonus").value = 10;

		// The inner call runs first, so the player is made as a child of PlayerPosition. Both are
		// tagged, so each can be found by its tag.
		var player = O("Player", O("PlayerPosition", tag: Constants.TAG_PLAYER_POSITION), tag: Constants.TANK3D_TAG_PLAYER);
		player.AddComponent<HealthController>();
		player.AddComponent<CharacterController>();
		player.AddComponent<Controller3DExample>();
		player.AddComponent<Animator>();
		player.AddComponent<NavMeshAgent>();
		player.AddComponent<PlayerScript>();
		// The weapon is a child of the player with a Rigidbody and a BoxCollider. The same object
		// goes to the attack receiver and into the collider handler's one-element array.
		var weapon = C<Rigidbody>("Weapon", player).gameObject;
		weapon.AddComponent<BoxCollider>();
		player.AddComponent<AttackAnimationEventReciever>().weapon = weapon;
		player.AddComponent<weaponColliderHandler>().weapons = new[] { weapon };

		var spawnManager = C<StickManSpawnManager>("SpawnManager");
		// The spawn guards start inactive at x 10 and 12, so they get no frames until
		// EnableEnemies activates them. Their scripts then get OnEnable at once and Start on the
		// next frame.
		spawnManager.enemies = new[] { Guard("Guard1", 10, false), Guard("Guard2", 12, false) };

		var hud = C<HudScript>("Hud");
		// Every control below shares HudItems as its parent, so deactivating that one object takes
		// all of them out of the hierarchy.
		var items = hud.hudItems = O("HudItems", hud.gameObject);
		hud.TimerSprite = C<tk2dClippedSprite>("TimerBar", items);
		hud.timerText = C<TextMesh>("TimerText", items);
		hud.timepanel = O("TimePanel", items);
		hud.healthBar = C<tk2dUIProgressBar>("HealthBar", items);
		hud.txtCash = C<TextMesh>("Cash", items);
		hud.KickButton = C<BoxCollider>("KickButton", items).gameObject;
		hud.fistbutton = C<BoxCollider>("PunchButton", items).gameObject;
		hud.SuperMove = O("SuperMove", items);
		hud.fireButtons = O("FireButtons", items);
		var joystick = C<CNJoystick>("Joystick", items);
		// The pause and result panels start inactive. The four tween panels, by contrast, stay
		// active but sit off screen at position 1.
		hud.pausePanel = O("PausePanel", hud.gameObject, false);
		hud.levelFailComplete = O("LevelFailComplete", hud.gameObject, false);
		hud.MissionScreen = Panel("MissionScreen", hud.gameObject);
		hud.missionDetail = C<TextMesh>("MissionText", hud.MissionScreen.gameObject);
		hud.missionDetail1 = C<TextMesh>("MissionNight", hud.MissionScreen.gameObject);
		hud.EquipPanel = Panel("EquipPanel", hud.gameObject);
		hud.LevelUp = Panel("LevelUp", hud.gameObject);
		hud.levelUpScreenVal = C<TextMesh>("LevelUpValue", hud.LevelUp.gameObject);
		hud.RateUs = Panel("RateUs", hud.gameObject);
		hud.FollowMe = C<AudioSource>("FollowMe", hud.gameObject);
		hud.playerWin = C<AudioSource>("PlayerWin", hud.gameObject);
		hud.playerLoose = C<AudioSource>("PlayerLoose", hud.gameObject);
		hud.levelUpSound = C<AudioSource>("LevelUpSound", hud.gameObject);
		hud.cameraEffect = O("CameraEffect", null, false);
		hud.cameraEffect2 = O("CameraEffect2", null, false);
		hud.person_body_mesh = C<SkinnedMeshRenderer>("PlayerBody", player);
		hud.player = player;
		hud.spawnManager = spawnManager;
		hud.zoneId = "rewardedVideo";

		// The keypad is a Panel with passwordpanel on the same object. Its entry, right and wrong
		// texts are its children, and the last two start inactive.
		var keypad = Panel("Keypad").gameObject.AddComponent<passwordpanel>();
		keypad.Password = C<TextMesh>("Entry", keypad.gameObject);
		keypad.Correct = C<TextMesh>("CorrectText", keypad.gameObject, false);
		keypad.Wrong = C<TextMesh>("WrongText", keypad.gameObject, false);
		keypad.currentHint = C<HintsSerialActivation>("Hints");
		keypad.hud = hud;
		// Ten buttons named 0 to 9 each receive the same entry TextMesh. Their names let a command
		// reach a button by its digit.
		for (int digit = 0; digit < 10; digit++)
			C<passwordButton>(digit.ToString(), keypad.gameObject).Password = keypad.Password;

		var bribe = C<shoutScript>("Bribe");
		// The bribe position is a separate object at x 20, not a child of the bribe.
		bribe.Position = O("BribePosition", x: 20).transform;
		bribe.ShoutSprite = O("ShoutSprite", bribe.gameObject);
		bribe.BribeText = O("BribeText", bribe.gameObject, false);

		var conversation = Panel("Conversation").gameObject.AddComponent<conversationscript>();
		conversation.textmesh = C<TextMesh>("ConversationText", conversation.gameObject);
		// The conversation holds the bribe script itself as obj, along with the joystick's object,
		// which the tutorial also uses.
		conversation.obj = bribe;
		conversation.Message = "Follow me, I know the way out.";
		conversation.Joystick = joystick.gameObject;

		var gas = C<gasCylinderScript>("GasCylinder");
		gas.gameObject.AddComponent<AudioSource>();
		gas.CylinderSprite = O("CylinderSprite", gas.gameObject);
		gas.timePanel = O("GasTimePanel", gas.gameObject, false);
		gas.Remtime = C<TextMesh>("GasTime", gas.timePanel);
		// Gas sits under an inactive Prefabs object, so it gets no frames and no tag lookup finds
		// it. A copy made with Instantiate has no parent and keeps Gas's own activeSelf, so the
		// copy is live.
		gas.GasCylinder = O("Gas", O("Prefabs", null, false));
		gas.Player = player;
		gas.ClockTick = new AudioClip { name = "ClockTick" };

		var key = C<keyPopup>("KeyPopup");
		key.keymsg = C<TextMesh>("KeyMessage", key.gameObject, false);
		key.keyicon = O("KeyIcon", key.gameObject);
		key.HandAnim = O("Hand", key.gameObject, false);
		key.msgLevel = 1;
		key.msg = "Find the key to open the door.";

		C<level1doorcut>("Door").gameObject.AddComponent<HingeJoint>();
		// The file is a collider at x 1 with the File tag, one unit from the player at the origin.
		C<BoxCollider>("File", tag: Constants.TANK3D_TAG_File, x: 1);

		var tunnel = C<tunnelpassgae>("Tunnel");
		tunnel.end_position_offset = new Vector3(50, 0, 0);
		tunnel.fadeIn = C<tk2dSprite>("Fade", null, false).gameObject;

		C<doorslidingscript>("SlidingDoor", x: 20);

		// The tutorial gets three guards of its own, active from the start at x 4, 6 and 8,
		// separate from the two spawn guards.
		var tutorial = C<tutorialScripts>("Tutorial");
		tutorial.button_tray = O("ButtonTray");
		tutorial.push_button = C<tk2dUIItem>("PushButton", tutorial.button_tray);
		C<tk2dUIItem>("TrayAttackButton", tutorial.button_tray);
		tutorial.AttackButton = O("AttackButton");
		tutorial.StranglingButton = O("StranglingButton");
		tutorial.CameraMovementTutorial1 = O("CameraMovementTutorial1", null, false);
		tutorial.TutorialMsg = C<TextMesh>("TutorialMsg", null, false).gameObject;
		tutorial.Joystick = joystick.gameObject;
		tutorial.FileTutorial = O("FileTutorial");
		tutorial.PushTutorial = O("PushTutorial", null, false);
		// This is the only CameraFollowExample in the scene, so GetInstance, which takes the first
		// active one, returns it.
		tutorial.CameraMovement = C<CameraFollowExample>("Camera");
		tutorial.playerArrow = O("PlayerArrow", player);
		tutorial.CameraForcedPath = O("CameraForcedPath", null, false);
		tutorial.Hud = hud;
		tutorial.Enemy1 = Guard("TutorialGuard1", 4);
		tutorial.Enemy2 = Guard("TutorialGuard2", 6);
		tutorial.Enemy3 = Guard("TutorialGuard3", 8);
		tutorial.KillBonusManger = C<KillBonusManager>("KillBonusManager");
		// The same object as the HUD's MissionScreen, not a copy, so both scripts move one panel.
		tutorial.MissionDetailScreen = hud.MissionScreen.gameObject;
		tutorial.CinematicScene = O("CinematicScene", null, false);
		tutorial.CinematicStartFade = O("CinematicStartFade", null, false);
		tutorial.CinematicEndFade = O("CinematicEndFade", null, false);
		tutorial.CineMaticsMsg = C<TextMesh>("CinematicText", null, false);

		var superMove = C<supermoveintroduction>("SuperMoveIntro");
		superMove.joystick = joystick;
		superMove.supermoveEnemies = O("SuperMoveGuards", null, false);
		// The intro gets the HUD's own kick, punch and super move objects, so anything it changes
		// on them shows on the HUD.
		superMove.KickButton = hud.KickButton;
		superMove.PunchButton = hud.fistbutton;
		superMove.SuperMoveButton = hud.SuperMove;

		var skull = C<skulleyeanimat>("Skull");
		skull.waittime = 1;
		skull.eye = O("SkullEye", skull.gameObject);
		C<level7EscapePoint>("EscapeTrigger").EscapePoint = O("EscapePoint", null, false);
		// The sign starts turned 45 degrees about the vertical axis.
		C<pointToCamera>("Sign").transform.rotation = Quaternion.Euler(new Vector3(0, 45, 0));

		// Showing the root sends OnEnable to each enabled script whose object becomes active,
		// parents before children; inactive objects and the disabled MoveToIdlePosition get none.
		// Start waits for the first frame of a wait command, so pref values given before then are
		// already there for it.
		root.SetActive(true);
	}
}
