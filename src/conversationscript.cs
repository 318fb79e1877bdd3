/*
 * Types a message into a TextMesh one character at a time while the joystick is disabled.
 * StartConversation waits one second, moves this object to position 0 and starts that typing.
 * ResumeGame frees the locked door's rigidbody, moves this object to position 1 and tweens the
 * player to local x 140, and enablePlayerMovement restores player and joystick control when that
 * tween completes. ResumeGame and enablePlayerMovement use the player found in Start, so Start
 * must run first.
 */
using UnityEngine;
using System.Collections;

public class conversationscript : MonoBehaviour
{
	public TextMesh textmesh;
	public shoutScript obj;
	public string Message;
	public GameObject Joystick;
	private GameObject player;

	void Start()
	{
		player = GameObject.FindGameObjectWithTag(Constants.TAG_PLAYER_POSITION);
	}

	public IEnumerator AnimateConversation()
	{
		Joystick.GetComponent<CNJoystick>().enabled = false;
		Joystick.GetComponent<CNJoystick>().Disable();
		if (Message.Length > 0)
		{
			int length = 1;
			// Spreads the whole message over about five seconds: a 10-character message waits 0.5
			// s per character, plus one more 0.5 s pause after the last character.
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

	public IEnumerator StartConversation()
	{
		yield return new WaitForSeconds(1f);
		gameObject.GetComponent<AnimateTweenUsingPositionArray>().MoveToPostion(0, false, 0f);
		StartCoroutine(AnimateConversation());
	}

	void ResumeGame()
	{
		GameObject lockedDoor = GameObject.FindGameObjectWithTag("LockedDoor");
		lockedDoor.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
		gameObject.GetComponent<AnimateTweenUsingPositionArray>().MoveToPostion(1, false, 0f);
		LeanTween.moveLocalX(player, 140f, 2f).setOnComplete(enablePlayerMovement);
		// The controller stays off and the Translate parameter drives the walk until the tween's
		// completion callback turns the controller back on.
		player.GetComponentInChildren<Controller3DExample>().enabled = false;
		player.GetComponentInChildren<Animator>().SetFloat("Translate", 3f);
	}

	public void enablePlayerMovement()
	{
		player.GetComponentInChildren<Controller3DExample>().enabled = true;
		Joystick.GetComponent<CNJoystick>().enabled = true;
		Joystick.GetComponent<CNJoystick>().Enable();
	}

	void Update()
	{
	}
}
