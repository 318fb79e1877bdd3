/*
 * Appends this button's object name to the password text, stopping at four characters.
 */
using UnityEngine;

public class passwordButton : MonoBehaviour
{
	public TextMesh Password;
	private string temppasswword;

	void Start()
	{
	}

	void Update()
	{
	}

	void OnNumberPressed()
	{
		if (Password.text.Length < 4)
		{
			Password.text = Password.text + gameObject.name;
		}
	}
}
