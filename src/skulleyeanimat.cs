/*
 * Blinks the eye object on and off forever, switching every waittime seconds and starting with the
 * eye shown.
 */
using UnityEngine;
using System.Collections;

public class skulleyeanimat : MonoBehaviour
{
	public float waittime;
	public GameObject eye;
	private bool flag;

	void Start()
	{
		StartCoroutine(eyeAnimation());
	}

	void Update()
	{
	}

	IEnumerator eyeAnimation()
	{
		while (true)
		{
			eye.SetActive(!flag);
			flag = !flag;
			yield return new WaitForSeconds(waittime);
		}
	}
}
