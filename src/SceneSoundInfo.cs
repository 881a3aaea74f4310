/*
 * Per-scene sound asset listing music ids, idle voice and sfx ids with the pause between idle
 * sounds, and the per-action sound sets. Its getters and random pickers return 0 for an empty id
 * list.
 */
using UnityEngine;
using System.Linq;

public class SceneSoundInfo : ScriptableObject
{
	[Header("Сцена")]
	[Tooltip("Сцена, содержащая игру")]
	public string sceneName;

    [Header("Музыка")]
    [Tooltip("ID музыки которая будет воспроизводиться на сцене")]
    public int[] MusicInScene;

	[Header("Idle")]
	[Tooltip("Пауза между idle звуками")]
	public float Timer;
	[Tooltip("ID voice звуков, которые будут воспроизводиться при отсутствии действий сцене")]
	public int[] voiceIdle;
	[Tooltip("ID sfx звуков, которые будут воспроизводиться при отсутствии действий сцене")]
	public int[] sfxIdle;

	[Header("Звуки")]
	public SceneActionSounds[] Actions;

	public enum TSoundType
	{
	
		VoiceIdle = 0,
        Music,
		SfxIdle

	}


    public int[] GetMusicIds { get { return MusicInScene; } }

	/// <summary>
	/// This is the asset's object name, which can differ from sceneName.
	/// </summary>
	public string GetName { get { return name; }	}
	public float GetTimer { get { return Timer; }	}
	/// <summary>
	/// About 70% voice and 30% sfx; with no ids of one kind it always picks the other, which gives 0 if
	/// that is empty too.
	/// </summary>
	public int GetIdleClipId() { return Random.value > 0.3f && voiceIdle.Length > 0 || sfxIdle.Length < 1 ? GetRandomClipId(TSoundType.VoiceIdle) : GetRandomClipId(TSoundType.SfxIdle); }
	public int[] GetIdleSfx { get { return sfxIdle;	}	}
	public int[] GetIdleVoice { get { return voiceIdle;	}	}
	public SceneActionSounds[] GetActions { get { return Actions;	}	}
	
	public bool HasIdleSounds()
	{
		return voiceIdle.Length>0 || sfxIdle.Length>0;
		
	}
	
	/// <summary>
	/// Each type draws from its own array, and an empty array returns 0.
	/// </summary>
	public int GetRandomClipId(TSoundType type)
	{
		switch (type) {
			


		case TSoundType.VoiceIdle:
			return voiceIdle.Length>0?voiceIdle[Random.Range(0,voiceIdle.Length)]:0;
		case TSoundType.Music:
				return MusicInScene.Length > 0 ? MusicInScene[Random.Range(0, MusicInScene.Length)] : 0;
			
		case TSoundType.SfxIdle:
			return sfxIdle.Length>0?sfxIdle[Random.Range(0,sfxIdle.Length)]:0;
			
		}

		return 0;
	}
	
	
	public bool MusicExist (string musicName)
	{
        // Ids are compared as strings, so "5" matches id 5 but "05" does not.
        return MusicInScene.Any(i => i.ToString() == musicName);
	}
	
	
	/// <summary>
	/// Both flags test length only, so a non-empty array counts even if its ids are 0.
	/// </summary>
	public bool HasActions {get {return Actions.Length > 0;	}}
    public bool HasMusic { get { return MusicInScene.Length > 0; } }
}
