/*
 * Pulses the shout sprite's scale when it starts. When pressed, it spends BribeMoney if the player
 * has enough cash: it hides this object and switches one enemy-tagged object from patrol and AI to
 * walking toward Position. Without enough cash, it shows the bribe text for two seconds.
 */
using UnityEngine;

public class shoutScript : MonoBehaviour
{
	public Transform Position;
	public GameObject BribedSoldier;
	public GameObject ShoutSprite;
	public GameObject BribeText;
	public int BribeMoney = 50;

	void Start()
	{
		iTween.ScaleTo(ShoutSprite, iTween.Hash("scale", new Vector3(1.1f, 1.1f, 1.1f), "time", 0.5f, "islocal", true, "isloop", true, "looptype", iTween.LoopType.pingPong));
	}

	void Update()
	{
	}

	public void OnShoutPressed()
	{
		if (PreferenceManager.getPlayerCash() >= BribeMoney)
		{
			gameObject.SetActive(false);
			// FindGameObjectWithTag returns one match, so only one soldier is redirected, and the
			// cash is deducted even when no soldier is found.
			BribedSoldier = GameObject.FindGameObjectWithTag(Constants.TANK3D_TAG_ENEMY);
			if (BribedSoldier != null)
			{
				BribedSoldier.GetComponent<EnemyPetrol>().enabled = false;
				BribedSoldier.GetComponent<MoveToIdlePosition>().enabled = true;
				BribedSoldier.GetComponent<NavMeshAgent>().destination = Position.position;
				BribedSoldier.GetComponent<AIController>().enabled = false;
				BribedSoldier.GetComponent<Animator>().SetFloat("Translate", 0.01f);
			}
			PreferenceManager.setPlayerCash(PreferenceManager.getPlayerCash() - BribeMoney);
		}
		else
		{
			BribeText.SetActive(true);
			Invoke("DisableText", 2f);
		}
	}

	public void DisableText()
	{
		BribeText.SetActive(false);
	}
}
