/*
 * Queues popups by type and shows them one at a time. AddPopupToQueue appends a request, and
 * OpenNextPopup starts PopupInit. After 0.3 seconds PopupInit instantiates the PopupInfos prefab
 * for the head of the queue under PopupContainer, shows it with its info and dequeues it. The
 * manager survives scene loads and exposes the static Instance.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using System.Linq;


public class PopupManager : MonoBehaviour
{
    public enum TPopupType
    {
        Level = 0,
        Fedup,
        Noads,
        FullVersion,
        PremiumAnimal,
        LocalNotification,
        Vote,
        BonusAnimal
    }

    public static PopupManager Instance;

    public PopupInfos PopupInfos;

    private List<PopupQueueInfo> _popupOpenSequence;

    int _voteCounter;

    string _animalId;

    private void Awake()
    {
        _popupOpenSequence = new List<PopupQueueInfo>();
        DontDestroyOnLoad(gameObject);
        Instance = this;
    }

    /// <summary>
    /// In MainMenu this shows the next queued popup and counts visits where any animal is just
    /// opened. The third such visit queues a Vote popup and resets the count. That popup shows on
    /// this call only if the queue was already non-empty, since the coroutine reads the queue after
    /// its delay.
    /// </summary>
    public void OnLevelWasLoaded()
    {
        if (SceneManager.GetActiveScene().name == "MainMenu")
        {
            OpenNextPopup();
            if (FeedPlayerProgress.Instance.animals.Any(o => o.isJustOpened))
            {
                _voteCounter++;
            }
            if (_voteCounter > 2)
            {
                AddPopupToQueue(TPopupType.Vote, new PopupController.ShowInfo());
                _voteCounter = 0;
            }
        }
    }

    public void AddPopupToQueue(TPopupType type, PopupController.ShowInfo info, bool showInstantly = false)
    {
        PopupQueueInfo queueInfo = new PopupQueueInfo();
        // A null info becomes an empty ShowInfo, so every queued entry carries one.
        queueInfo.Info = info ?? new PopupController.ShowInfo();
        queueInfo.Type = type;
        _popupOpenSequence.Add(queueInfo);

        if (showInstantly)
            OpenNextPopup();
    }

    public void OpenNextPopup()
    {
        if (_popupOpenSequence.Count < 1)
            return;

        Debug.Log("Open next popup");
        StartCoroutine(PopupInit());
    }

    public IEnumerator PopupInit()
    {
        yield return new WaitForSeconds(0.3f);

        // This is checked again after the delay because an earlier PopupInit started within the
        // same 0.3 seconds may already have dequeued the last entry.
        if (_popupOpenSequence.Count < 1)
            yield break;

        // First throws when PopupInfos has no entry for the type, which ends the coroutine and
        // leaves the request queued.
        var info = PopupInfos.PopupDatas.First(o => o.Type == _popupOpenSequence.First().Type).PopupRect;


        if (PopupContainer.Instance == null)
        {
            Debug.LogError("Add PopupContainer to scene.");
            yield break;
        }

        var popupInstance = Instantiate(info);
        var popupController = popupInstance.GetComponent<PopupController>();
        popupController.transform.SetParent(PopupContainer.Instance.transform, false);

        popupController.Show(_popupOpenSequence.First().Info);

        // A click on the container closes this popup.
        PopupContainer.Instance.GetComponent<Button>().onClick.AddListener(popupController.CloseFromContainer);

        // The entry is removed only after showing, and each call shows one popup, so later entries
        // wait for another OpenNextPopup.
        _popupOpenSequence.Remove(_popupOpenSequence.First());
    }



    public class PopupQueueInfo
    {
        public TPopupType Type;
        public PopupController.ShowInfo Info;

    }
}
