/*
 * Opens the popup prefab from its PopupInfo under the scene's PopupContainer when the button is
 * clicked, without going through PopupManager's queue.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopupNavigationButton : MonoBehaviour
{
    PopupContainer _popupContainer;

    [SerializeField]
    PopupInfo _popupInfo;

    void Start()
    {
        // A Button is added when missing, so the click listener can always be attached.
        var button = GetComponent<Button>();
        if (button == null)
        {
            button = gameObject.AddComponent<Button>();
        }
        button.onClick.AddListener(OpenPopup);

        // The container is read once at Start, so one that appears later is not seen.
        _popupContainer = PopupContainer.Instance;
    }

    void OpenPopup()
    {
		Debug.Log ("Open Popup");
        if (_popupContainer == null)
        {
            Debug.LogError("Add PopupContainer to scene.");
            return;
        }

        Transform popupInstance = Instantiate(_popupInfo.Popup);
        PopupController popupController = popupInstance.GetComponent<PopupController>();
        popupController.transform.SetParent(_popupContainer.transform, false);

        // Show receives null, whereas queued popups always receive a ShowInfo.
        popupController.Show(null);

        _popupContainer.GetComponent<Button>().onClick.AddListener(popupController.CloseFromContainer);
    }
}
