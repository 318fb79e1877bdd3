/*
 * Component with empty Start and Update and one private flag.
 */
using UnityEngine;

public class riotModeWeaponHiding : MonoBehaviour
{
	private bool firsttime = true;

	void Start()
	{
	}

	void Update()
	{
	}
}
