/*
 * Holds a rotation-follow flag and finds the first active instance in the scene.
 */
using UnityEngine;

public class CameraFollowExample : MonoBehaviour
{
	public bool FollowRotation = true;

	public static CameraFollowExample GetInstance()
	{
		return FindObjectOfType<CameraFollowExample>();
	}
}
