/*
 * Activates the assigned escape point object when EnableEscapePoint is called.
 */
using UnityEngine;

public class level7EscapePoint : MonoBehaviour
{
	public GameObject EscapePoint;

	void Start()
	{
	}

	void Update()
	{
	}

	public void EnableEscapePoint()
	{
		EscapePoint.SetActive(true);
	}
}
