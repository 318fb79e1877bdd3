/*
 * Switches the colliders of every object in weapons on or off together, through
 * enable_weapon_collider and disable_weapon_collider.
 */
using UnityEngine;

public class weaponColliderHandler : MonoBehaviour
{
	public GameObject[] weapons;

	void Start()
	{
	}

	void Update()
	{
	}

	void enable_weapon_collider()
	{
		foreach (GameObject weapon in weapons)
		{
			weapon.GetComponent<Collider>().enabled = true;
		}
	}

	void disable_weapon_collider()
	{
		foreach (GameObject weapon in weapons)
		{
			weapon.GetComponent<Collider>().enabled = false;
		}
	}
}
