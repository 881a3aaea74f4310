using System.Linq;
using SmartLocalization;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Plays the active scene's action sounds from SoundLoader's clips; kept across scenes.
/// </summary>
public class SoundManager : MonoBehaviour
{
	public static SoundManager Instance;

	public SoundLoader Loader;
	public SceneSoundInfo[] ScenesSounds;

	private AudioSource _audioSource;

	void Awake()
	{
		Instance = this;
		_audioSource = gameObject.AddComponent<AudioSource>();
		DontDestroyOnLoad(gameObject);
	}

	/// <summary>
	/// Plays one random voice, sfx-voice and sfx clip of the action; an unknown action or scene plays
	/// nothing.
	/// </summary>
	public void PlaySound(string actionName)
	{
		var sceneSounds = ScenesSounds.FirstOrDefault(o => o.sceneName == SceneManager.GetActiveScene().name);
		if (sceneSounds == null)
			return;
		var action = sceneSounds.GetActions.FirstOrDefault(o => o.GetActionName == actionName);
		if (action == null)
			return;

		PlayClip(action.GetRandomActionId(SceneActionSounds.TActionSoundType.Voice));
		PlayClip(action.GetRandomActionId(SceneActionSounds.TActionSoundType.SfxVoice));
		PlayClip(action.GetRandomActionId(SceneActionSounds.TActionSoundType.Sfx));
	}

	/// <summary>
	/// Takes the clip of the current language, else the one without a language; 0 is no sound.
	/// </summary>
	private void PlayClip(int id)
	{
		AudioClip clip;
		if (id == 0)
			return;
		if (Loader.GameSounds.TryGetValue(id + LanguageManager.Instance.CurrentLanguage.languageCode, out clip) || Loader.GameSounds.TryGetValue(id.ToString(), out clip))
			_audioSource.PlayOneShot(clip);
	}

	/// <summary>
	/// Silences the game while an ad shows.
	/// </summary>
	public void MuteOnAds(bool mute)
	{
		AudioListener.pause = mute;
	}
}
