using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using UnityEngine;
using UnityEngine.SceneManagement;

using DG.Tweening;
using UnityEngine.UI;

/// <summary>
/// Star rating popup: low ratings switch to a feedback form, high ones open the store.
/// </summary>
public class VotingController : PopupController 
{
    #region SerializeFields

    public Sprite EnabledStarSprite;
    public Sprite DisabledStarSprite;


    public string LikeGameUrlIOS;
    public string LikeGameUrlAndroid;


	public Text InputText;
    public RawImage[] Stars;

    public GameObject VotePanel, SendPanel;
    public GameObject OkEnabled;
    public GameObject OkDisabled;

    #endregion

  
    #region Methods
	

    public void EnableOk()
    {
        OkEnabled.SetActive(true);
        OkDisabled.SetActive(false);
    }

    public void Voting(int index)
    {
        // index is zero-based; stars 0 through index light up, so index 2 lights three.
        for (int i = 0; i <= index; i++)
        {
            Stars[i].texture = EnabledStarSprite.texture;
        }

        // Indexes 0 to 2 (one to three stars) lead to the form, 3 and above to the store.
        if (index < 3)
        {
            StartCoroutine(SwitchPanels());
        }
        else
        {
            OpenStore();
        }
    }

    /// <summary>
    /// Waits a second so the chosen stars stay visible, then swaps the panels; a second call swaps
    /// them back.
    /// </summary>
    private IEnumerator SwitchPanels()
    {
        yield return new WaitForSeconds(1.0f);
        VotePanel.SetActive(!VotePanel.activeSelf);
        SendPanel.SetActive(!SendPanel.activeSelf);
    }

    public void Confirm()
    {
        // Sends feedback while the form is showing, otherwise opens the store after a second.
        if (SendPanel.activeSelf)
        {
            StartCoroutine(SendLetter());
        }
        else
        {
            // Invoke finds OpenStore by name, so renaming that method breaks this call.
            Invoke("OpenStore", 1.0f);
        }
    }

    private IEnumerator SendLetter()
    {
        var subj = string.Format("[Отзыв] Masha Doctor, {0}, {1}", Application.version, Application.systemLanguage);
        var data = string.Concat("Apk version: ", Application.version, "<br>", "Device model: ", SystemInfo.deviceModel, "<br>", "Language: ", Application.systemLanguage, "<br>", "Operating system: ", SystemInfo.operatingSystem, "<br>", "Date: ", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss \"GMT\"zzz"), "<br>");

        var body = InputText.text + "<br><br><br>"+ data;

        // Texts under three characters are dropped without sending.
        if (InputText.text.Length < 3)
            yield break;

        WWWForm form = new WWWForm();

        form.AddField("subject", subj);
        form.AddField("body", body);

        var www = new WWW("http://feedback.example:8880/feedback", form);
        // The response is not inspected.
        yield return www;
    }

    private void OpenStore()
    {
        EnableOk();

#if UNITY_IOS
        var url = LikeGameUrlIOS;
#else
        var url = LikeGameUrlAndroid;
#endif
        Application.OpenURL(url);
    }

    #endregion
	
}
