/*
 * Stores the two given tutorial enemies as a new two-element array.
 */
using UnityEngine;

public class KillBonusManager : MonoBehaviour
{
	public GameObject[] tutorialEnemies;

	public void TutorialEnemies(GameObject enemy1, GameObject enemy2)
	{
		tutorialEnemies = new GameObject[] { enemy1, enemy2 };
	}
}
