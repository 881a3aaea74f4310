using UnityEngine;

/// <summary>
/// The scene's parent for popups; its Button is the backdrop that closes them.
/// </summary>
public class PopupContainer : MonoBehaviour
{
	public static PopupContainer Instance;

	void Awake()
	{
		Instance = this;
	}
}
