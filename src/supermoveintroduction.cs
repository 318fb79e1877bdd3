/*
 * When it starts, this script runs only if escape progress, game mode and selected level all point
 * to escape level 4. It then shows the super move button and its enemies, disables the joystick
 * and the kick and punch colliders, and records the tutorial in preferences.
 */
using UnityEngine;

public class supermoveintroduction : MonoBehaviour
{
	public CNJoystick joystick;
	public GameObject supermoveEnemies;
	public GameObject KickButton;
	public GameObject PunchButton;
	public GameObject SuperMoveButton;

	void Start()
	{
		if (PreferenceManager.getEscapeLevel() == 4 && Constants.SelectedGameMode == Constants.GAME_MODE.ESCAPE && Constants.Selected_Level == 4)
		{
			SuperMoveButton.SetActive(true);
			supermoveEnemies.SetActive(true);
			joystick.enabled = false;
			KickButton.GetComponentInChildren<BoxCollider>().enabled = false;
			PunchButton.GetComponentInChildren<BoxCollider>().enabled = false;
			PreferenceManager.SetSuperMoveTutorial();
		}
	}

	void Update()
	{
	}
}
