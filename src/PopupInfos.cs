/*
 * Asset mapping popup types to the prefab rectangles PopupManager instantiates.
 */
using UnityEngine;

public class PopupInfos : ScriptableObject 
{
    [System.Serializable]
    public class PopupData
    {
        public PopupManager.TPopupType Type;

        public RectTransform PopupRect;
    }

    public PopupData[] PopupDatas;
}
