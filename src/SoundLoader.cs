/*
 * Loads every AudioClip under Resources/Sounds at Awake into a dictionary keyed by a numeric id
 * plus an optional language code, keeps a list of those keys, and survives scene loads. GetIdLang
 * builds each key from the clip name and relies on LanguageManager's supported languages.
 */
using System.Collections.Generic;
using UnityEngine;
using SmartLocalization;

public class SoundLoader : MonoBehaviour
{
    public Dictionary<string, AudioClip> GameSounds;
	[SerializeField]
	public List<string> GameSoundsKeys;

	public void Awake()
	{
		LoadSounds();
		DontDestroyOnLoad(transform.gameObject);
	}

	public void LoadSounds()
	{

        GameSounds = new Dictionary<string, AudioClip>();
        AudioClip[] clips = Resources.LoadAll<AudioClip>("Sounds");
        // grouping by codes

        foreach (AudioClip cl in clips)
        {
                // Two clips that map to the same key make Add throw, for example 00123 and
                // 00123_xx when xx is unsupported.
                GameSounds.Add(GetIdLang(cl.name), cl);
                GameSoundsKeys.Add(GetIdLang(cl.name));
        }
	}

    /// <summary>
    /// Example: with "en" supported, "00123_en" gives "123en", while "00123_xx" with an unsupported
    /// code and "00123" both give "123".
    /// </summary>
    public string GetIdLang (string clipname)
    {


        string id_lang = string.Empty;
        string CodeAudio;
        int CodeAudioInt = 0;
        // This runs outside the try, so names under three characters throw before the custom
        // message.
        string langSuffix = clipname.Substring(clipname.Length - 3, 3).ToLower();

        try
        {
            // Names shorter than five characters, or whose first five are not numeric, end in the
            // exception below.
            CodeAudio = clipname.Substring(0, 5);
            CodeAudioInt = int.Parse(CodeAudio);
            var langs = LanguageManager.Instance.GetSupportedLanguages();
            if (langSuffix.StartsWith("_"))
            {
                foreach (var t in langs)
                {
                    // The code is compared exactly, so "_EN" becomes "en" through ToLower and
                    // matches only a lowercase "en" code.
                    if (langSuffix.Substring(1, 2).Equals(t.languageCode))
                    {
                        id_lang = t.languageCode;
                    }
                }
            }
        }
        catch (System.Exception)
        {
            throw new System.Exception("Файл с именем '" + clipname + "' не может быть добавлен в библиотеку звуков. Первые 5 символов в названии файла являются идентификатором и должны быть в числовом формате (00123_example).");

        }

        // Leading zeros are dropped because the id is printed as an int.
        return CodeAudioInt + id_lang;


    }

}
