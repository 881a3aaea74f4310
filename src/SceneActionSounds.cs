/*
 * Serializable sound set for one named action, holding voice, sfx-voice and sfx id arrays plus a
 * flag for playing voices in sequence.
 */
using UnityEngine;

[System.Serializable]
public class SceneActionSounds
{
	public enum TActionSoundType	{
		Voice = 0,
		SfxVoice,
		Sfx
	}

	//Название действия должно содержать только латиницу, начинаться не с цифры.
	public string ActionName;
	public int[] VoiceIds;
	public bool IsVoiceSequence;
	public int[] SfxVoice;
	public int[] Sfx;

	public string GetActionName { get { return ActionName;}	}
	public int[] getVoiceIds { get {  return VoiceIds;}	}
	/// <summary>
	/// Empty arrays read as null here, while getVoiceIds returns its array as is.
	/// </summary>
	public int[] getSfxVoice { get { return SfxVoice.Length<1?null:SfxVoice;}	} 
	public int[] getSfx { get { return Sfx.Length<1?null:Sfx; }	}
	public bool getIsVoiceSequence { get {	return IsVoiceSequence;	}	}



	/// <summary>
	/// Picks a random id from the array for the given type, and an empty array or unknown type
	/// gives 0. Integer Random.Range excludes its upper bound, so with three ids the index is 0, 1
	/// or 2.
	/// </summary>
	public int GetRandomActionId (TActionSoundType type)
	{
		switch (type) 
		{
		case TActionSoundType.Voice:
			return VoiceIds.Length>0?VoiceIds[Random.Range(0, VoiceIds.Length)]:0;

		case TActionSoundType.SfxVoice:
			return SfxVoice.Length>0?SfxVoice[Random.Range(0, SfxVoice.Length)]:0;

		case TActionSoundType.Sfx:
			return Sfx.Length>0?Sfx[Random.Range(0, Sfx.Length)]:0;

		default:
			return 0;
		}
	}
}
