/*
 * Activates every object in its enemies array at once.
 */
using UnityEngine;

public class StickManSpawnManager : MonoBehaviour
{
	public GameObject[] enemies;

	public void EnableEnemies()
	{
		foreach (GameObject enemy in enemies)
		{
			enemy.SetActive(true);
		}
	}
}
