/*
 * When the player enters this trigger, shows a message and a pulsing hand animation for five
 * seconds. This happens only on the level set in msgLevel, only while the message is hidden, and
 * only before the door-unlocked flag is set.
 */
using UnityEngine;

public class keyPopup : MonoBehaviour
{
	public TextMesh keymsg;
	public GameObject keyicon;
	public bool Destroyable;
	public int msgLevel;
	public string msg;
	public GameObject HandAnim;
	private bool firsttime = true;

	void Start()
	{
		keymsg.text = msg;
	}

	void Update()
	{
	}

	void OnTriggerEnter(Collider collision)
	{
		// The activeSelf check keeps a second entry from restarting the popup while it is still
		// showing.
		if (collision.gameObject.tag.Equals(Constants.TANK3D_TAG_PLAYER) && Constants.Selected_Level == msgLevel && !keymsg.gameObject.activeSelf && !Constants.firsttimedoorunlocked)
		{
			iTween.ScaleTo(HandAnim, iTween.Hash("scale", new Vector3(0.4f, 0.4f, 0.6f), "time", 0.6f, "islocal", true, "isloop", true, "looptype", iTween.LoopType.pingPong));
			keymsg.gameObject.SetActive(true);
			HandAnim.SetActive(true);
			Invoke("HideKeyAndGernadeMsg", 5f);
		}
	}

	void HideKeyAndGernadeMsg()
	{
		iTween.Stop(HandAnim);
		HandAnim.SetActive(false);
		keymsg.gameObject.SetActive(false);
	}
}
