/*
 * UseCylinder hides the cylinder sprite, shows the time panel, spawns a gas cylinder 0.2 units
 * above the player and starts a countdown. StartTimer shows the remaining count and plays a tick
 * once per second. When the count runs out, it damages every enemy-tagged object, then hides the
 * panel, the spawned cylinder and this object. ShowLaserFences makes visible every fence within 10
 * units of the player.
 */
using UnityEngine;
using System.Collections;

public class gasCylinderScript : MonoBehaviour
{
	public GameObject CylinderSprite;
	public GameObject timePanel;
	public GameObject GasCylinder;
	private GameObject obj;
	public GameObject Player;
	public AudioClip ClockTick;
	public TextMesh Remtime;
	public int Timer = 10;

	void Start()
	{
	}

	void Update()
	{
	}

	void UseCylinder()
	{
		CylinderSprite.SetActive(false);
		timePanel.SetActive(true);
		StartCoroutine(StartTimer());
		obj = (GameObject)Instantiate(GasCylinder, new Vector3(Player.transform.position.x, Player.transform.position.y + 0.2f, Player.transform.position.z), Quaternion.identity);
	}

	public IEnumerator StartTimer()
	{
		// Counts down to 0 inclusive, so the default of 10 shows 11 values and takes about 11
		// seconds.
		while (Timer >= 0)
		{
			Remtime.text = Timer.ToString();
			Timer--;
			playSound(ClockTick);
			yield return new WaitForSeconds(1f);
		}
		KillAllEnimies();
		timePanel.SetActive(false);
		// obj is assigned only in UseCylinder, so the timer has to be started through that method.
		obj.SetActive(false);
		gameObject.SetActive(false);
	}

	void playSound(AudioClip sound)
	{
		gameObject.GetComponent<AudioSource>().PlayOneShot(sound);
	}

	void ShowLaserFences()
	{
		GameObject[] fences = GameObject.FindGameObjectsWithTag("LaserFence");
		foreach (GameObject fence in fences)
		{
			if (Vector3.Distance(Player.transform.position, fence.transform.position) < 10f)
			{
				fence.GetComponent<MeshRenderer>().enabled = true;
			}
		}
	}

	void KillAllEnimies()
	{
		GameObject[] enemies = GameObject.FindGameObjectsWithTag(Constants.TANK3D_TAG_ENEMY);
		foreach (GameObject enemy in enemies)
		{
			// Each enemy takes 100 damage through its HealthController.
			enemy.GetComponent<HealthController>().getHitWithDamage(100f, 1);
		}
	}
}
