/*
 * Records the object's position at Start and sends its NavMeshAgent back there when asked. It also
 * resets the Animator's State to 0 when an attack ends.
 */
using UnityEngine;

public class AIController : MonoBehaviour
{
	public bool hudOverride;
	public bool isAlert;
	private Vector3 defaultLocation;

	void Start()
	{
		defaultLocation = transform.position;
	}

	public void MoveToDefaultLocation()
	{
		gameObject.GetComponent<NavMeshAgent>().destination = defaultLocation;
	}

	public void OnAttackEnd()
	{
		gameObject.GetComponent<Animator>().SetInteger("State", 0);
	}
}
