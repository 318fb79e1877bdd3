/*
 * Starts health at 100 and lowers it by each hit's damage, never below zero.
 */
using UnityEngine;

public class HealthController : MonoBehaviour
{
	public float TotalHealth = 100f;
	public float health = 100f;

	public void getHitWithDamage(float damage, int attackType)
	{
		health = Mathf.Max(health - damage, 0f);
	}
}
