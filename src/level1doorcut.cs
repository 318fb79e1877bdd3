/*
 * When this object collides with a file-tagged object, it spawns a fire effect at the first
 * contact point, plays the cut sound and decrements the remaining-cuts counter. It then removes
 * its hinge joint and hides the file two seconds later.
 */
using UnityEngine;
using System.Collections;

public class level1doorcut : MonoBehaviour
{
	private GameObject Effect;
	private AudioSource FileCutSound;
	private bool is_sound_played;

	void Start()
	{
		Effect = Resources.Load("particleEffects/Fire_01", typeof(GameObject)) as GameObject;
		FileCutSound = GameObject.FindGameObjectWithTag("FileCutSound").GetComponent<AudioSource>();
	}

	void Update()
	{
	}

	void OnCollisionEnter(Collision col)
	{
		if (col.collider.gameObject.tag == Constants.TANK3D_TAG_File)
		{
			GameObject effect = (GameObject)Instantiate(Effect);
			effect.transform.position = col.contacts[0].point;
			// is_sound_played stays set until the coroutine clears it, so repeated contacts within
			// those two seconds count as one cut.
			if (!is_sound_played)
			{
				FileCutSound.Play();
				is_sound_played = true;
				Constants.FileCutRemains--;
			}
			// Only the hit that still finds the joint starts the coroutine; later hits only spawn
			// effects.
			if (gameObject.GetComponent<HingeJoint>())
			{
				Destroy(gameObject.GetComponent<HingeJoint>());
				StartCoroutine(unFreezeAllConstrains(col.gameObject));
			}
		}
	}

	IEnumerator unFreezeAllConstrains(GameObject File)
	{
		yield return new WaitForSeconds(2f);
		File.SetActive(false);
		is_sound_played = false;
	}
}
