/*
 * Plays the sound named by ActionName through SoundManager on click.
 */
using UnityEngine;

public class ButtonSounds : MonoBehaviour {

	public string ActionName;

	void OnClick()
	{
		SoundManager.Instance.PlaySound (ActionName);
	}
}
