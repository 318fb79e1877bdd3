/*
 * When the player enters, starts a fade with a sound, disables the player's NavMeshAgent and
 * shifts the player's parent by end_position_offset. After 0.3 seconds it restores the player's
 * saved local position and re-enables the agent. The fade object is hidden about eleven seconds
 * after entry, 1 s plus 10 s through tempfunction, and its colour is reset.
 */
using UnityEngine;
using System.Collections;

public class tunnelpassgae : MonoBehaviour
{
	public Vector3 end_position_offset;
	public GameObject fadeIn;
	private AudioSource fadeInSound;
	private Vector3 playerLocalPosition;

	void Start()
	{
		fadeInSound = GameObject.FindGameObjectWithTag("FadeSound").GetComponent<AudioSource>();
	}

	void Update()
	{
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == Constants.TANK3D_TAG_PLAYER)
		{
			playerLocalPosition = other.gameObject.transform.localPosition;
			fadeIn.SetActive(true);
			other.gameObject.GetComponent<NavMeshAgent>().enabled = false;
			fadeInSound.Play();
			Invoke("tempfunction", 1f);
			other.gameObject.transform.parent.position += end_position_offset;
			StartCoroutine(EnableNavMesh(other));
		}
	}

	IEnumerator EnableNavMesh(Collider obj)
	{
		yield return new WaitForSeconds(0.3f);
		// Restores the player's pre-entry offset, so the player lands at the same spot relative to
		// the shifted parent.
		obj.gameObject.transform.localPosition = playerLocalPosition;
		obj.gameObject.GetComponent<NavMeshAgent>().enabled = true;
	}

	void tempfunction()
	{
		Invoke("ResetFade", 10f);
	}

	void ResetFade()
	{
		fadeIn.SetActive(false);
		Color fadeColor = Color.black;
		fadeColor.a = 255f;
		fadeIn.GetComponent<tk2dSprite>().color = fadeColor;
	}
}
