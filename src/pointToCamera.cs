/*
 * Resets this object's world rotation to identity every frame.
 */
using UnityEngine;

public class pointToCamera : MonoBehaviour
{
	void Start()
	{
	}

	void Update()
	{
		gameObject.transform.rotation = Quaternion.Euler(Vector3.zero);
	}
}
