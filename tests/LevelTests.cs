/*
 * Checks the level objects around the HUD: keypad, conversation, bribe, gas cylinder, key popup,
 * file, tunnel, doors, the first two levels' tutorials and small animated props. Each test loads a
 * level, sends commands, then asserts on object state, saved values and printed sounds. Deadlines
 * are checked on both sides. Splitting the printed text on a line and counting the parts shows how
 * often it was printed.
 */
using UnityEngine;
using Xunit;

public class LevelTests : SceneTest
{
	[Fact]
	public void KeypadTakesFourDigitsAndChecksThePassword()
	{
		Load(3);
		O("Keypad").transform.localPosition = Vector3.zero;
		// Only four digits are kept, so the fifth press is dropped, and the pause stops time at 0.
		Do("Keypad PauseGame", "2 OnNumberPressed", "5 OnNumberPressed", "8 OnNumberPressed", "1 OnNumberPressed", "0 OnNumberPressed");
		Assert.Equal("2581", Text("Entry"));
		Assert.Equal(0, Time.timeScale);
		// A wrong code shows its text for under 0.6 s while time stays stopped.
		Do("Keypad CheckPassword");
		Assert.True(Shown("WrongText"));
		Assert.Contains("sound: WrongPassword", Printed);
		Do("wait 0.6");
		Assert.False(Shown("WrongText"));
		Assert.Equal(0, Time.timeScale);
		// Back and then 0 change the entry so the check passes.
		Do("Keypad OnBackPressed", "0 OnNumberPressed", "Keypad CheckPassword");
		Assert.True(Shown("CorrectText"));
		Assert.Contains("sound: CorrectPassword", Printed);
		// A correct code disables the room collider and hides the laser fence. The keypad leaves
		// by 1.6 s, the hint moves on, and the win sound plays between 1.6 and 2.1 s.
		Assert.False(C<BoxCollider>("ComputerRoom").enabled);
		Assert.False(Shown("LaserFence3"));
		Do("wait 1.6");
		Assert.Equal(Hidden, At("Keypad"));
		Assert.Equal(1, C<HintsSerialActivation>("Hints").currentHintnumber);
		Assert.DoesNotContain("sound: PlayerWin", Printed);
		Do("wait 0.5");
		Assert.Contains("sound: PlayerWin", Printed);
		// Checking an empty entry shows no wrong text, and leaving the panel restores time to 1.
		Do("Keypad PauseGame", "Keypad OnBackPressed", "Keypad CheckPassword", "Keypad BackFromPanel", "wait 0.6");
		Assert.Equal("", Text("Entry"));
		Assert.Equal(1, Time.timeScale);
		Assert.False(Shown("WrongText"));
	}

	[Fact]
	public void ConversationTypesTheMessageThenWalksThePlayerOut()
	{
		Load(3);
		// During the conversation the joystick is off, and by 6.6 s the whole message has been
		// typed.
		Do("Conversation StartConversation", "wait 1.1");
		Assert.False(C<CNJoystick>("Joystick").enabled);
		Do("wait 5.5");
		Assert.Equal(Vector3.zero, At("Conversation"));
		Assert.Equal("Follow me, I know the way out.", Text("ConversationText"));
		// Resuming unlocks the door and walks the player out without control. Within another 1.1 s
		// the player reaches x = 140 and control returns.
		Do("Conversation ResumeGame", "wait 1");
		Assert.Equal(RigidbodyConstraints.None, C<Rigidbody>("LockedDoor").constraints);
		Assert.False(C<Controller3DExample>("Player").enabled);
		Do("wait 1.1");
		Assert.Equal(140, At("PlayerPosition").x, 3);
		Assert.Equal(Hidden, At("Conversation"));
		Assert.True(C<Controller3DExample>("Player").enabled);
		Assert.True(C<CNJoystick>("Joystick").enabled);
	}

	[Fact]
	public void BribeSendsTheFirstGuardAwayForFiftyCash()
	{
		Load(3, Constants.GAME_MODE.ESCAPE, "pref PlayerCash 40");
		// With 40 cash, below the price, the bribe text shows for about 2 s and nothing is spent.
		Do("Hud onMissionContinuePressed", "Bribe OnShoutPressed");
		Assert.True(Shown("BribeText"));
		Assert.Equal(40, Saved("PlayerCash"));
		Do("wait 2.1");
		Assert.False(Shown("BribeText"));
		// At 60 cash, 50 is taken, leaving 10. The first guard drops patrol and AI and walks to
		// (20, 0, 0).
		Do("pref PlayerCash 60", "Bribe OnShoutPressed");
		Assert.False(Shown("Bribe"));
		Assert.Equal(10, Saved("PlayerCash"));
		Assert.False(C<EnemyPetrol>("Guard1").enabled || C<AIController>("Guard1").enabled);
		Assert.True(C<MoveToIdlePosition>("Guard1").enabled);
		Assert.Equal(new Vector3(20, 0, 0), C<NavMeshAgent>("Guard1").destination);
	}

	[Fact]
	public void GasCylinderCountsDownThenKnocksOutEveryGuard()
	{
		Load(3);
		// The cylinder is replaced by a 10 s countdown with a ticking sound and a gas cloud at (0,
		// 0.2, 0).
		Do("Hud onMissionContinuePressed", "GasCylinder UseCylinder");
		Assert.False(Shown("CylinderSprite"));
		Assert.True(Shown("GasTimePanel"));
		Assert.Equal("10", Text("GasTime"));
		Assert.Contains("sound: GasCylinder ClockTick", Printed);
		Assert.Equal(new Vector3(0, 0.2f, 0), O("Gas(Clone)").transform.position);
		// At 0 the guards still have full health, and within one more second every guard is at 0
		// and the gas objects are gone.
		Do("wait 10.1");
		Assert.Equal("0", Text("GasTime"));
		Assert.Equal(100, C<HealthController>("Guard2").health);
		Do("wait 1");
		Assert.Equal(0, C<HealthController>("Guard1").health);
		Assert.Equal(0, C<HealthController>("Guard2").health);
		Assert.False(Shown("Gas(Clone)") || Shown("GasTimePanel") || Shown("GasCylinder"));
		Do("GasCylinder ShowLaserFences");
		Assert.True(C<MeshRenderer>("LaserFence3").enabled);
		Assert.False(C<MeshRenderer>("LaserFence30").enabled);
	}

	[Fact]
	public void KeyPopupShowsOnlyForThePlayerOnItsLevel()
	{
		Load(1);
		// A file entering the trigger is ignored. Only the player brings up the message and the
		// hand, which is scaled away from 1 while shown and hidden after 5 s.
		Do("KeyPopup OnTriggerEnter File");
		Assert.False(Shown("KeyMessage"));
		Do("KeyPopup OnTriggerEnter Player", "wait 0.3");
		Assert.True(Shown("KeyMessage") && Shown("Hand"));
		Assert.Equal("Find the key to open the door.", Text("KeyMessage"));
		Assert.NotEqual(new Vector3(1, 1, 1), O("Hand").transform.localScale);
		Do("wait 5");
		Assert.False(Shown("KeyMessage") || Shown("Hand"));
		Load(2);
		// On level 2 the popup never shows.
		Do("KeyPopup OnTriggerEnter Player");
		Assert.False(Shown("KeyMessage"));
	}

	[Fact]
	public void FileCutsTheDoorHingeOnce()
	{
		Load(1);
		int files = Constants.FileCutRemains;
		// Two hits cut the hinge only once: one fire, one sound (two parts), one file spent and no
		// HingeJoint left.
		Do("Door OnCollisionEnter File", "Door OnCollisionEnter File");
		Assert.Equal(new Vector3(1, 0, 0), O("Fire_01(Clone)").transform.position);
		Assert.Equal(2, Printed.Split("sound: FileCutSound").Length);
		Assert.Equal(files - 1, Constants.FileCutRemains);
		Assert.Null(O("Door").GetComponent<HingeJoint>());
		Do("wait 2.1");
		Assert.False(Shown("File"));
	}

	[Fact]
	public void TunnelCarriesThePlayerThroughBehindAFade()
	{
		Load(3);
		// The tunnel fades the screen and turns the player's agent off while moving them to (50,
		// 0, 0); the agent is back by 0.4 s.
		Do("Tunnel OnTriggerEnter Player");
		Assert.True(Shown("Fade"));
		Assert.Contains("sound: FadeSound", Printed);
		Assert.False(C<NavMeshAgent>("Player").enabled);
		Assert.Equal(new Vector3(50, 0, 0), At("PlayerPosition"));
		Do("wait 0.4");
		Assert.True(C<NavMeshAgent>("Player").enabled);
		Do("wait 11");
		Assert.False(Shown("Fade"));
		Assert.Equal(255, C<tk2dSprite>("Fade").color.a);
	}

	[Fact]
	public void SlidingDoorRisesWhileThePlayerIsFar()
	{
		Load(3);
		// A new tween starts each frame from where the door is, so it eases towards 1.
		Do("wait 5");
		Assert.InRange(At("SlidingDoor").y, 0.99f, 1f);
	}

	[Fact]
	public void FirstLevelTutorialTeachesMovingAndKilling()
	{
		// Level 1 starts with sideways movement blocked, the camera not turning, and the mission
		// screen held back until the cinematic ends by 22 s.
		Load(1);
		Assert.True(Controller3DExample.BlockHorizontalAxis);
		Assert.False(C<CameraFollowExample>("Camera").FollowRotation);
		Assert.Equal("Use JoyStick to move forward.", Text("TutorialMsg"));
		Assert.False(Shown("MissionScreen"));
		Do("wait 22");
		Assert.True(Shown("MissionScreen") && Shown("CinematicEndFade"));
		Assert.False(Shown("CinematicText"));
		// The first kill lesson faces the player to 90°, freezes input and blocks forward movement
		// until the guard dies. Within 1.6 s the move message returns.
		Do("Tutorial EnemyKillTutorial1");
		Assert.Equal(90, O("Player").transform.rotation.eulerAngles.y, 3);
		Assert.False(C<CNJoystick>("Joystick").enabled);
		Assert.True(Shown("PushTutorial") && Controller3DExample.BlockVerticalAxis);
		C<HealthController>("TutorialGuard1").health = 0;
		Do("wait 1.6");
		Assert.False(Controller3DExample.BlockVerticalAxis);
		Assert.True(C<CNJoystick>("Joystick").enabled);
		Assert.Equal("Use JoyStick to move forward.", Text("TutorialMsg"));
		// The second kill unblocks sideways movement and camera turning; the win sound follows
		// within 5 s.
		Do("Tutorial EnemyKillTutorial2");
		C<HealthController>("TutorialGuard2").health = 0;
		Do("wait 0.1");
		Assert.False(Controller3DExample.BlockHorizontalAxis);
		Assert.True(C<CameraFollowExample>("Camera").FollowRotation);
		Assert.DoesNotContain("sound: PlayerWin", Printed);
		Do("wait 5");
		Assert.Contains("sound: PlayerWin", Printed);
	}

	[Fact]
	public void SecondLevelTutorialBlinksTheArrowThenAlertsAGuard()
	{
		// Level 2 hides the guards and attack buttons, then after 3.6 s shows the attack button
		// and arrow and frees the joystick.
		Load(2);
		Assert.False(Shown("TutorialGuard1") || Shown("TutorialGuard2") || Shown("AttackButton") || Shown("StranglingButton"));
		Assert.False(C<CNJoystick>("Joystick").enabled);
		Do("wait 3.6");
		Assert.True(Shown("AttackButton") && Shown("PlayerArrow"));
		Assert.True(C<CNJoystick>("Joystick").enabled);
		// The alert lesson freezes input and shows a guard for about 12 s.
		Do("Tutorial EnemyAlertTutorial");
		Assert.False(C<CNJoystick>("Joystick").enabled);
		Assert.True(Shown("TutorialMsg") && Shown("TutorialGuard3"));
		Do("wait 12.1");
		Assert.True(C<CNJoystick>("Joystick").enabled);
		Assert.False(Shown("TutorialGuard3"));
		Do("Tutorial DisableButtons");
		Assert.False(C<tk2dUIItem>("PushButton").enabled || C<tk2dUIItem>("TrayAttackButton").enabled);
		Do("Tutorial EnableButtons");
		Assert.True(C<tk2dUIItem>("PushButton").enabled);
		Load(3);
		Assert.False(Shown("TutorialGuard1") || Shown("TutorialGuard2") || Shown("TutorialGuard3"));
	}

	[Fact]
	public void SuperMoveIntroductionOnlyOnLevelFourFirstReached()
	{
		// The super move intro runs only when level 4 is the highest saved. It freezes the
		// joystick and buttons and saves that it was seen.
		Load(4, Constants.GAME_MODE.ESCAPE, "pref EscapeLevel 4");
		Assert.True(Shown("SuperMoveGuards") && Shown("SuperMove"));
		Assert.False(C<CNJoystick>("Joystick").enabled);
		Assert.False(C<BoxCollider>("KickButton").enabled || C<BoxCollider>("PunchButton").enabled);
		Assert.Equal(1, Saved("SuperMoveTutorial"));
		Load(4, Constants.GAME_MODE.ESCAPE, "pref EscapeLevel 5");
		Assert.False(Shown("SuperMoveGuards"));
		Assert.True(C<CNJoystick>("Joystick").enabled);
	}

	[Fact]
	public void SkullEyeTogglesEverySecond()
	{
		// The skull eye starts shown and flips each second.
		Load(3);
		Assert.True(Shown("SkullEye"));
		Do("wait 1");
		Assert.False(Shown("SkullEye"));
		Do("wait 1");
		Assert.True(Shown("SkullEye"));
	}

	[Fact]
	public void AnimationEventsSwitchTheWeaponColliders()
	{
		Load(3);
		Do("Player disable_weapon_collider");
		Assert.False(C<BoxCollider>("Weapon").enabled);
		Do("Player enable_weapon_collider");
		Assert.True(C<BoxCollider>("Weapon").enabled);
	}

	[Fact]
	public void EscapePointIsShownWhenEnabled()
	{
		Load(7);
		Assert.False(Shown("EscapePoint"));
		Do("EscapeTrigger EnableEscapePoint");
		Assert.True(Shown("EscapePoint"));
	}

	[Fact]
	public void SignStaysUpright()
	{
		Load(3);
		Assert.Equal(Vector3.zero, O("Sign").transform.rotation.eulerAngles);
	}
}
