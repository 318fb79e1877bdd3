/*
 * Only declares a static, parameterless OnGameOver event.
 */
using UnityEngine;
using System;

public class PlayerScript : MonoBehaviour {
	public static event Action OnGameOver;
}
