/*
 * Holds one integer value for a bonus object and has no behaviour.
 */
using UnityEngine;

public class Bonus : MonoBehaviour
{
	public int value;
}
