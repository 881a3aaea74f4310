using UnityEngine;

/// <summary>
/// Asset naming the popup prefab that a PopupNavigationButton opens.
/// </summary>
public class PopupInfo : ScriptableObject
{
	public Transform Popup;
}
