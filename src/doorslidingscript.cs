/*
 * Each frame, measures the distance to the player-tagged object and, while it is over 5 units,
 * tweens this object to local y 1 over one second.
 */
using UnityEngine;

public class doorslidingscript : MonoBehaviour
{
	public GameObject target;
	private float DistanceFromPlayer;

	void Start()
	{
		target = GameObject.FindGameObjectWithTag(Constants.TANK3D_TAG_PLAYER);
		DistanceFromPlayer = Vector3.Distance(gameObject.transform.position, target.transform.position);
	}

	void Update()
	{
		DistanceFromPlayer = Vector3.Distance(gameObject.transform.position, target.transform.position);
		if (DistanceFromPlayer > 5f)
		{
			// A new moveLocalY call is issued on every frame the distance stays above 5.
			LeanTween.moveLocalY(gameObject, 1f, 1f);
		}
	}
}
