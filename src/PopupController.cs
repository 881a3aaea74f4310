using UnityEngine;

/// <summary>
/// Base of every popup: Show makes it visible, a click on the container's backdrop closes it.
/// </summary>
public class PopupController : MonoBehaviour
{
	/// <summary>
	/// What a popup is opened with; PopupNavigationButton opens its popup without one.
	/// </summary>
	public class ShowInfo
	{
	}

	public ShowInfo Info { get; private set; }

	public virtual void Show(ShowInfo info)
	{
		Info = info;
		gameObject.SetActive(true);
	}

	public virtual void CloseFromContainer()
	{
		Destroy(gameObject);
	}
}
