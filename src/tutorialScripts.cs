/*
 * Runs the level tutorials, chosen in OnEnable by the selected level. Level 1 limits movement,
 * plays a cinematic with typed captions and leads the player to two guards. EnemyKillTutorial1 and
 * EnemyKillTutorial2 each wait for a guard's health to reach zero, and Enemy2's death completes
 * the level. Level 2 hides the first two guards, blinks the player arrow and then gives control
 * back, and EnemyAlertTutorial locks the joystick for twelve seconds while Enemy3 patrols. All
 * other levels lift the movement blocks and hide all three guards.
 */
using UnityEngine;
using System.Collections;

public class tutorialScripts : MonoBehaviour
{
	public tk2dUIItem push_button;
	public GameObject button_tray;
	/// <summary>
	/// Filled in OnEnable from button_tray's children, so EnableButtons and DisableButtons work
	/// only after OnEnable has run.
	/// </summary>
	private tk2dUIItem[] button_tray_colliders;
	public GameObject AttackButton;
	public GameObject StranglingButton;
	public GameObject CameraMovementTutorial1;
	public GameObject CameraMovementTutorial2;
	public GameObject TutorialMsg;
	public GameObject Joystick;
	public GameObject Camera;
	public GameObject FileTutorial;
	public GameObject PushTutorial;
	public GameObject ToiletTutorial;
	public bool tutorialCompleted;
	public CameraFollowExample CameraMovement;
	private bool ispushtutorialCompleted;
	public GameObject playerArrow;
	public GameObject CameraForcedPath;
	public HudScript Hud;
	public GameObject Enemy1;
	public GameObject Enemy2;
	public GameObject Enemy3;
	public KillBonusManager KillBonusManger;
	public GameObject MissionDetailScreen;
	public GameObject CinematicScene;
	public GameObject CinematicStartFade;
	public GameObject CinematicEndFade;
	public TextMesh CineMaticsMsg;

	IEnumerator Cinematics()
	{
		// ShowText runs alongside this timeline: the start fade shows at once, the scene at 0.5 s
		// and the end fade at 20.5 s, and the mission screen returns at 22.5 s.
		StartCoroutine(ShowText());
		MissionDetailScreen.SetActive(false);
		CinematicStartFade.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		CinematicScene.SetActive(true);
		yield return new WaitForSeconds(20f);
		CinematicEndFade.SetActive(true);
		yield return new WaitForSeconds(2f);
		CineMaticsMsg.gameObject.SetActive(false);
		MissionDetailScreen.SetActive(true);
	}

	IEnumerator Wait_Blinker()
	{
		TutorialMsg.GetComponent<TextMesh>().text = "Follow Arrow on your head to move forward.";
		// Four cycles of 0.5 s off and 0.5 s on give about four seconds of blinking before the
		// joystick and attack button return.
		int counter = 4;
		while (counter > 0)
		{
			Debug.Log("Wait");
			playerArrow.SetActive(false);
			yield return new WaitForSeconds(0.5f);
			playerArrow.SetActive(true);
			yield return new WaitForSeconds(0.5f);
			counter--;
		}
		TutorialMsg.SetActive(false);
		Joystick.GetComponent<CNJoystick>().Enable();
		AttackButton.SetActive(true);
		yield return null;
	}

	IEnumerator Enemy1Death()
	{
		// Vertical input stays blocked while the guard's health is checked once per frame, until
		// it drops to zero.
		Controller3DExample.BlockVerticalAxis = true;
		while (Enemy1.GetComponent<HealthController>().health > 0f)
		{
			yield return new WaitForEndOfFrame();
		}
		Controller3DExample.BlockVerticalAxis = false;
		yield return new WaitForSeconds(1.5f);
		PushTutorial.SetActive(false);
		AttackButton.SetActive(false);
		StranglingButton.SetActive(false);
		CameraMovementTutorial1.SetActive(true);
		TutorialMsg.SetActive(true);
		CameraForcedPath.SetActive(true);
		TutorialMsg.GetComponent<TextMesh>().text = "Use JoyStick to move forward.";
		// Restarts the bouncing camera hint the same way OnEnable does, for the next stretch after
		// the first guard.
		LeanTween.moveLocalY(CameraMovementTutorial1, -100f, 1f).setLoopClamp().setUseEstimatedTime(true);
		Joystick.GetComponent<CNJoystick>().Enable();
	}

	IEnumerator Enemy2Death()
	{
		Controller3DExample.BlockVerticalAxis = true;
		while (Enemy2.GetComponent<HealthController>().health > 0f)
		{
			yield return new WaitForEndOfFrame();
		}
		// Both axes and camera rotation following are released here, undoing the level 1 setup
		// from OnEnable.
		Controller3DExample.BlockHorizontalAxis = false;
		Controller3DExample.BlockVerticalAxis = false;
		CameraFollowExample.GetInstance().FollowRotation = true;
		PushTutorial.SetActive(false);
		AttackButton.SetActive(false);
		yield return new WaitForSeconds(5f);
		// Level 1 is reported complete five seconds after the second guard's health reaches zero.
		Hud.lvlComplete(true);
	}

	void EnableButtons()
	{
		// Switches the component on every tk2dUIItem found under button_tray when OnEnable last
		// ran.
		foreach (tk2dUIItem item in button_tray_colliders)
		{
			item.enabled = true;
		}
	}

	void DisableButtons()
	{
		foreach (tk2dUIItem item in button_tray_colliders)
		{
			item.enabled = false;
		}
	}

	void OnEnable()
	{
		// Refreshed each time this component is enabled.
		button_tray_colliders = button_tray.GetComponentsInChildren<tk2dUIItem>();
		if (Constants.Selected_Level == 1)
		{
			// Level 1 starts with horizontal input blocked and the camera not following rotation;
			// Enemy2Death lifts both.
			Controller3DExample.BlockHorizontalAxis = true;
			Controller3DExample.BlockVerticalAxis = false;
			CameraFollowExample.GetInstance().FollowRotation = false;
			StartCoroutine(Cinematics());
			KillBonusManger.TutorialEnemies(Enemy1, Enemy2);
			AttackButton.SetActive(false);
			CameraMovementTutorial1.SetActive(true);
			TutorialMsg.SetActive(true);
			CameraForcedPath.SetActive(true);
			TutorialMsg.GetComponent<TextMesh>().text = "Use JoyStick to move forward.";
			LeanTween.moveLocalY(CameraMovementTutorial1, -100f, 1f).setLoopClamp().setUseEstimatedTime(true);
			LeanTween.rotateZ(FileTutorial, 5f, 1f).setLoopClamp().setUseEstimatedTime(true);
			LeanTween.rotateZ(PushTutorial, 5f, 1f).setLoopClamp().setUseEstimatedTime(true);
			Enemy3.SetActive(false);
		}
		else if (Constants.Selected_Level == 2)
		{
			Enemy1.SetActive(false);
			Enemy2.SetActive(false);
			AttackButton.SetActive(false);
			StranglingButton.SetActive(false);
			// The joystick stays disabled until Wait_Blinker finishes blinking the arrow.
			Joystick.GetComponent<CNJoystick>().Disable();
			TutorialMsg.SetActive(true);
			StartCoroutine(SecondRotation());
			Enemy3.SetActive(true);
		}
		else
		{
			// The block flags are static on Controller3DExample, so other levels clear any blocks
			// a level 1 tutorial left set.
			Controller3DExample.BlockHorizontalAxis = false;
			Controller3DExample.BlockVerticalAxis = false;
			Enemy1.SetActive(false);
			Enemy2.SetActive(false);
			Enemy3.SetActive(false);
		}
	}

	void Update()
	{
	}

	public IEnumerator SecondRotation()
	{
		// Starts the blinking as its own coroutine and returns on the next frame without waiting
		// for it.
		StartCoroutine(Wait_Blinker());
		yield return null;
	}

	IEnumerator EnemyAlertEnd()
	{
		// After twelve seconds, the joystick and attack button return and Enemy3 is hidden,
		// whatever the guard has done in the meantime.
		yield return new WaitForSeconds(12f);
		Joystick.GetComponent<CNJoystick>().Enable();
		TutorialMsg.SetActive(false);
		AttackButton.SetActive(true);
		Enemy3.SetActive(false);
	}

	public void EnemyAlertTutorial()
	{
		Enemy3.GetComponent<EnemyPetrol>().enabled = true;
		AttackButton.SetActive(false);
		TutorialMsg.SetActive(true);
		TutorialMsg.GetComponent<TextMesh>().text = "There is a guard infront of you \n Stop and let him move to the room.";
		Joystick.GetComponent<CNJoystick>().Disable();
		StartCoroutine(EnemyAlertEnd());
	}

	public void EnemyKillTutorial2()
	{
		// Turns the player toward the second guard before the attack prompt, and Enemy2Death then
		// waits for that guard's health to reach zero.
		FindObjectOfType<Controller3DExample>().LookAtTarget(Enemy2.transform);
		AttackButton.SetActive(true);
		PushTutorial.SetActive(true);
		TutorialMsg.GetComponent<TextMesh>().text = "Tap on attack button to kill \n the guard.";
		CameraMovementTutorial1.SetActive(false);
		Joystick.GetComponent<CNJoystick>().Disable();
		StartCoroutine(Enemy2Death());
	}

	public void EnemyKillTutorial1()
	{
		// Turns the player toward the first guard and shows the attack prompt, and Enemy1Death
		// then waits for that guard's health to reach zero.
		FindObjectOfType<Controller3DExample>().LookAtTarget(Enemy1.transform);
		TutorialMsg.SetActive(false);
		CameraMovementTutorial1.SetActive(false);
		Joystick.GetComponent<CNJoystick>().Disable();
		AttackButton.SetActive(true);
		PushTutorial.SetActive(true);
		TutorialMsg.SetActive(true);
		TutorialMsg.GetComponent<TextMesh>().text = "Tap on attack button to kill \n the guard.";
		StartCoroutine(Enemy1Death());
	}

	IEnumerator ShowText()
	{
		// Captions start at 1, 8 and 15 seconds; each types out in about five seconds, so one
		// finishes before the next begins.
		yield return new WaitForSeconds(1f);
		CineMaticsMsg.gameObject.SetActive(true);
		StartCoroutine(AnimateConversation("The foreign army has attacked your country.", CineMaticsMsg));
		yield return new WaitForSeconds(7f);
		StartCoroutine(AnimateConversation("They have captured your friend and commander \n of the army.", CineMaticsMsg));
		yield return new WaitForSeconds(7f);
		StartCoroutine(AnimateConversation("You are the only hope left.\n Free commander or your country is doomed.", CineMaticsMsg));
	}

	/// <summary>
	/// Same typing routine as conversationscript, but the message and target TextMesh are passed
	/// in.
	/// </summary>
	public IEnumerator AnimateConversation(string Message, TextMesh textmesh)
	{
		if (Message.Length > 0)
		{
			int length = 1;
			// Example: the first caption has 43 characters, so each character waits 5/43, about
			// 0.116 s, for roughly 5.1 s including the final pause.
			float deltaForText = 5f / Message.Length;
			while (length <= Message.Length)
			{
				textmesh.text = Message.Substring(0, length++);
				yield return new WaitForSeconds(deltaForText);
			}
			yield return new WaitForSeconds(deltaForText);
		}
		else
		{
			textmesh.text = string.Empty;
		}
	}
}
