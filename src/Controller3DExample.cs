/*
 * Turns the object to face a target, and holds axis-block and death flags.
 */
using UnityEngine;

public class Controller3DExample : MonoBehaviour
{
	public static bool BlockVerticalAxis;
	public static bool BlockHorizontalAxis;
	public bool isDead;

	public void LookAtTarget(Transform target)
	{
		transform.LookAt(target);
	}
}
