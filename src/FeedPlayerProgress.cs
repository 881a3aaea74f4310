using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player's progress with the animals; kept across scenes.
/// </summary>
public class FeedPlayerProgress : MonoBehaviour
{
	[System.Serializable]
	public class AnimalProgress
	{
		public bool isJustOpened;
	}

	public static FeedPlayerProgress Instance;

	public List<AnimalProgress> animals;

	void Awake()
	{
		Instance = this;
		DontDestroyOnLoad(gameObject);
	}
}
