/*
 * Checks SoundManager's loader, which keys clips from the Resources Sounds folder, and playback
 * through the scene's sound button and PlaySound, counting the "Playing sound" lines.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class SoundTests : GameTest
{
	[Fact]
	public void LoaderKeysClipsByIdAndSupportedLanguage()
	{
		// The clip 00001_hello_en is keyed by its id 1 plus the language en, while 00002_click has
		// no language suffix and is keyed as 2.
		Assert.Equal(new[] { "1en", "2" }, SoundManager.Instance.Loader.GameSoundsKeys);
		Assert.Equal("00001_hello_en", SoundManager.Instance.Loader.GameSounds["1en"].name);
	}

	[Fact]
	public void BadlyNamedClipStopsTheLoad()
	{
		// UNITY_RESOURCES_DIR points at a fresh temporary folder that holds one bad clip at a
		// time. The variable is cleared in finally, so later tests read the default folder.
		var resources = Directory.CreateTempSubdirectory().FullName;
		Directory.CreateDirectory(Path.Combine(resources, "Sounds"));
		Environment.SetEnvironmentVariable("UNITY_RESOURCES_DIR", resources);
		try
		{
			File.WriteAllText(Path.Combine(resources, "Sounds", "abcde_x.wav"), "");
			// An id part that is not a number fails with a message quoting the name, and a name
			// too short for the id part throws ArgumentOutOfRangeException.
			var e = Assert.Throws<Exception>(() => SoundManager.Instance.Loader.LoadSounds());
			Assert.Contains("'abcde_x'", e.Message);
			File.Delete(Path.Combine(resources, "Sounds", "abcde_x.wav"));
			File.WriteAllText(Path.Combine(resources, "Sounds", "ab.wav"), "");
			Assert.Throws<ArgumentOutOfRangeException>(() => SoundManager.Instance.Loader.LoadSounds());
		}
		finally
		{
			Environment.SetEnvironmentVariable("UNITY_RESOURCES_DIR", null);
		}
	}

	[Fact]
	public void ButtonClickPlaysTheActionOfTheActiveSceneUnlessMutedForAds()
	{
		// One click plays two clips for the active scene: the greeting, then the click.
		GameScene.SoundButton.SendMessage("OnClick");
		Assert.Equal(new[] { "Playing sound 00001_hello_en", "Playing sound 00002_click" }, Lines("Playing"));

		// While muted for ads, Click is silent. An unknown name plays nothing, and after the
		// switch to the Level scene Click plays nothing either, so only the first two lines
		// remain.
		SoundManager.Instance.MuteOnAds(true);
		SoundManager.Instance.PlaySound("Click");
		SoundManager.Instance.MuteOnAds(false);
		SoundManager.Instance.PlaySound("Unknown");
		SceneManager.LoadScene("Level");
		SoundManager.Instance.PlaySound("Click");
		Assert.Equal(2, Lines("Playing").Length);
	}
}
