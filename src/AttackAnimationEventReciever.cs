/*
 * Only holds a weapon object reference and has no behaviour.
 */
using UnityEngine;

public class AttackAnimationEventReciever : MonoBehaviour
{
	public GameObject weapon;
}
