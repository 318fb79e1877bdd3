/*
 * Only holds the index of the current hint.
 */
using UnityEngine;

public class HintsSerialActivation : MonoBehaviour
{
	public int currentHintnumber;
}
