/*
 * An empty script with no fields or behaviour.
 */
using UnityEngine;

public class EnemyPetrol : MonoBehaviour
{
}
