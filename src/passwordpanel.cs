/*
 * Runs a keypad panel. OnBackPressed deletes the last character, and CheckPassword compares the
 * entry with Constants.Password, ignoring case. A match shows the correct text, disables the
 * computer room collider and every laser fence, closes the panel after one second and reports
 * level completion after two. A miss shows the wrong text and resumes play, then pauses again half
 * a second later. Start must run first so both feedback sounds are found.
 */
using UnityEngine;

public class passwordpanel : MonoBehaviour
{
	public TextMesh Password;
	public TextMesh Correct;
	public TextMesh Wrong;
	public HintsSerialActivation currentHint;
	private AudioSource WrongPassword;
	private AudioSource CorrectPassword;
	public HudScript hud;

	void Start()
	{
		WrongPassword = GameObject.FindGameObjectWithTag("WrongPassword").GetComponent<AudioSource>();
		CorrectPassword = GameObject.FindGameObjectWithTag("CorrectPassword").GetComponent<AudioSource>();
	}

	void Update()
	{
	}

	void PauseGame()
	{
		Methods.pauseGame();
	}

	void ResumeGame()
	{
		Methods.resumeGame();
	}

	void OnBackPressed()
	{
		if (Password.text.Length > 0)
		{
			Password.text = Password.text.Substring(0, Password.text.Length - 1);
		}
	}

	void CheckPassword()
	{
		if (string.Compare(Password.text, Constants.Password, true) == 0)
		{
			Correct.gameObject.SetActive(true);
			CorrectPassword.Play();
			Invoke("DisablePanel", 1f);
			GameObject.FindGameObjectWithTag("ComputerRoom").GetComponent<BoxCollider>().enabled = false;
			GameObject[] fences = GameObject.FindGameObjectsWithTag("LaserFence");
			foreach (GameObject fence in fences)
			{
				fence.SetActive(false);
			}
			ResumeGame();
			Invoke("LevelComplete", 2f);
		}
		else
		{
			Wrong.gameObject.SetActive(true);
			WrongPassword.Play();
			// Play runs only while the wrong text shows; DisableTexts pauses again and leaves the
			// panel open for another attempt.
			ResumeGame();
			Invoke("DisableTexts", 0.5f);
		}
	}

	void LevelComplete()
	{
		hud.lvlComplete(true);
	}

	void DisableTexts()
	{
		Wrong.gameObject.SetActive(false);
		PauseGame();
	}

	void DisablePanel()
	{
		gameObject.GetComponent<AnimateTweenUsingPositionArray>().MoveToPostion(1, false, 0f);
		Correct.gameObject.SetActive(false);
		ResumeGame();
		// The hint sequence advances once for each successful entry.
		currentHint.currentHintnumber++;
	}

	void BackFromPanel()
	{
		// A wrong entry's pending DisableTexts would pause the game after the panel has closed.
		CancelInvoke("DisableTexts");
		Wrong.gameObject.SetActive(false);
		ResumeGame();
		gameObject.GetComponent<AnimateTweenUsingPositionArray>().MoveToPostion(1, false, 0f);
		Password.text = string.Empty;
	}
}
