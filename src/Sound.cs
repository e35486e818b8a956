using UnityEngine;

/// <summary>
/// The player's audio settings: music and sound true mean switched off.
/// </summary>
public class Sound : MonoBehaviour {

	public bool music;
	public bool sound;

	void Awake () {
		// Kept across the scene change, so what the main menu sets holds in the game.
		DontDestroyOnLoad (gameObject);
	}
}
