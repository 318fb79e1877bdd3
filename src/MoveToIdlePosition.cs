/*
 * An empty script with no fields or behaviour.
 */
using UnityEngine;

public class MoveToIdlePosition : MonoBehaviour
{
}
