// The start's scenes: creates the game's objects as Unity loads them from the game's scenes, with
// their serialized fields and assets set. Blank files under Resources stand in for the clips.
using System.Collections.Generic;
using System.Reflection;
using Core.Gameplay;
using Core.Services;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds the objects that Program drives; Boot must run before LoadMainMenu, since LoadMainMenu
/// points the rate button at VotePrefab.
/// </summary>
public static class GameScene
{
	public static GameObject VotePrefab, PopupButton, SoundButton;

	/// <summary>Sets a serialized field, private ones too, as a scene file does.</summary>
	public static void Set(object target, string field, object value)
	{
		// With these flags GetField finds the type's own fields of any access and public inherited
		// ones, not private fields of a base class; an unknown name yields null and SetValue then
		// throws NullReferenceException.
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
	}

	/// <summary>The first scene: the managers that keep themselves across scenes.</summary>
	public static void Boot()
	{
		var analytics = new GameObject("AnalyticsManager");
		var tracker = analytics.AddComponent<TrackerAnalyticsService>();
		Set(tracker, "_trackingId", "example-tracking-id");
		// The tracker goes into the manager's services here, but its Start, which sets
		// IsInitialized, runs only on the first frame after Boot.
		Set(analytics.AddComponent<AnalyticsManager>(), "_services", new List<AnalyticsService> { tracker });

		new GameObject("IAPController").AddComponent<IAPController>();
		var ads = new GameObject("AdsManager");
		var appodeal = ads.AddComponent<AppodealAdsService>();
		Set(appodeal, "_androidKey", "example-android-key");
		Set(ads.AddComponent<AdsManager>(), "_adsServices", new AdsService[] { appodeal });

		var sounds = new GameObject("SoundManager");
		var soundManager = sounds.AddComponent<SoundManager>();
		// Loader lives on the same GameObject, so keeping that object across scenes keeps the
		// loader too.
		soundManager.Loader = sounds.AddComponent<SoundLoader>();
		var mainMenuSounds = ScriptableObject.CreateInstance<SceneSoundInfo>();
		mainMenuSounds.sceneName = "MainMenu";
		// Click offers voice id 1 and sfx id 2 and no sfx-voice ids; PlayClip then tries the key 1
		// plus the current language code, then plain 1.
		mainMenuSounds.Actions = new[] { new SceneActionSounds { ActionName = "Click", VoiceIds = new[] { 1 }, SfxVoice = new int[0], Sfx = new[] { 2 } } };
		// sceneName must equal the active scene's name, MainMenu once LoadMainMenu runs, or
		// PlaySound finds no entry and stays silent.
		soundManager.ScenesSounds = new[] { mainMenuSounds };

		VotePrefab = CreateVotePrefab();
		var popups = new GameObject("PopupManager").AddComponent<PopupManager>();
		popups.PopupInfos = ScriptableObject.CreateInstance<PopupInfos>();
		// The cast holds because CreateVotePrefab adds a RectTransform, which takes the place of
		// the plain Transform.
		popups.PopupInfos.PopupDatas = new[] { new PopupInfos.PopupData { Type = PopupManager.TPopupType.Vote, PopupRect = (RectTransform)VotePrefab.transform } };
		// animals is already an empty list once the component is added, so Add needs no new list.
		new GameObject("FeedPlayerProgress").AddComponent<FeedPlayerProgress>().animals.Add(new FeedPlayerProgress.AnimalProgress());
	}

	/// <summary>Loads MainMenu and creates its objects.</summary>
	public static void LoadMainMenu()
	{
		// LoadScene destroys every root object not kept, so objects made before this call would be
		// lost, while Boot's kept managers survive.
		SceneManager.LoadScene("MainMenu");
		var container = new GameObject("PopupContainer");
		container.AddComponent<Button>();
		container.AddComponent<PopupContainer>();

		var info = ScriptableObject.CreateInstance<PopupInfo>();
		info.Popup = VotePrefab.transform;
		PopupButton = new GameObject("RateButton");
		Set(PopupButton.AddComponent<PopupNavigationButton>(), "_popupInfo", info);
		SoundButton = new GameObject("PlayButton");
		// Must match the Click action in Boot's MainMenu sounds.
		SoundButton.AddComponent<ButtonSounds>().ActionName = "Click";

		var notifications = new GameObject("NotificationController").AddComponent<NotificationController>();
		notifications.AllFedNotificationInfo = ScriptableObject.CreateInstance<LocalNotificationInfo>();
		notifications.AllFedNotificationInfo.Delay = 24;
		notifications.AllFedNotificationInfo.Text = "The animals are hungry again!";
		new GameObject("AllFedReminder").AddComponent<ScheduleAllFedNotification>();
		new GameObject("Gameplay").AddComponent<CookingGameplay>();
	}

	/// <summary>A prefab is an asset: it is kept inactive, and Show activates each copy.</summary>
	private static GameObject CreateVotePrefab()
	{
		var prefab = new GameObject("Vote");
		// Deactivating before any component is added keeps Awake from running on the prefab
		// itself.
		prefab.SetActive(false);
		prefab.AddComponent<RectTransform>();
		Object.DontDestroyOnLoad(prefab);
		var vote = prefab.AddComponent<VotingController>();
		vote.EnabledStarSprite = new Sprite { texture = new Texture { name = "StarEnabled" } };
		vote.DisabledStarSprite = new Sprite { texture = new Texture { name = "StarDisabled" } };
		vote.LikeGameUrlAndroid = "market://details?id=com.example.game";
		vote.VotePanel = Child(prefab, "VotePanel");
		vote.SendPanel = Child(prefab, "SendPanel");
		vote.SendPanel.SetActive(false);
		vote.InputText = Child(vote.SendPanel, "InputText").AddComponent<Text>();
		vote.OkEnabled = Child(prefab, "OkEnabled");
		vote.OkEnabled.SetActive(false);
		vote.OkDisabled = Child(prefab, "OkDisabled");
		vote.Stars = new RawImage[5];
		for (int i = 0; i < vote.Stars.Length; i++)
		{
			vote.Stars[i] = Child(vote.VotePanel, "Star" + i).AddComponent<RawImage>();
			vote.Stars[i].texture = vote.DisabledStarSprite.texture;
		}
		return prefab;
	}

	private static GameObject Child(GameObject parent, string name)
	{
		var child = new GameObject(name);
		// Children share the prefab's inactive state, so their components also wait until a copy
		// is activated.
		child.transform.SetParent(parent.transform, false);
		return child;
	}
}
