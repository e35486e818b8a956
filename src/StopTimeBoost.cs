/*
 * A power-up tile that freezes the countdown for five seconds through
 * TimeControlSequence.StartStop. It also sets the StopTime animator flag and reports achievements.
 */
using UnityEngine;
using GooglePlayGames;                    // To connect to the Google Play Game Services SDK
using UnityEngine.SocialPlatforms; 

public class StopTimeBoost : MonoBehaviour {

	private TimeControlSequence timeControlSequence;
	private bool timeStopped;
	private Sequenza sequenza;

	public Sprite pressed;
	private SpriteRenderer spriteRenderer;
	
	private Animator anim;
	private Animator animPalline;

	void Start () {
		animPalline = GameObject.Find ("Pallini").GetComponent<Animator> ();
		anim = GetComponent<Animator> ();
		sequenza = GameObject.Find ("GameControl").GetComponent<Sequenza>();
		timeControlSequence = GameObject.Find("GameControl").GetComponent<TimeControlSequence>();
		spriteRenderer = GetComponent<SpriteRenderer>();
	}
	void OnMouseDown ()	{
		anim.SetTrigger ("Touch");
		spriteRenderer.sprite = pressed;
		// Only the first tap on this instance starts the pause and reports achievements. Later
		// taps only replay the touch animation.
		if (!timeStopped){
			Achievement ();
			timeStopped = true;
			animPalline.SetBool ("StopTime", true);
			// The coroutine runs on the TimeControlSequence component, so the pause carries on
			// even if this tile is destroyed when the board is cleared.
			timeControlSequence.StartStop ();
		}
	}
	/// <summary>
	/// Makes one progress report to 100 and four increments of 1, and the results are ignored.
	/// </summary>
	void Achievement ()	{
		Social.ReportProgress ("YOUR_ACHIEVEMENT_ID_11", 100.0f, (bool success) => {
		});
		GooglePlayGames.PlayGamesPlatform.Instance.IncrementAchievement ("YOUR_ACHIEVEMENT_ID_12", 1, (bool success) => {
		});
		GooglePlayGames.PlayGamesPlatform.Instance.IncrementAchievement ("YOUR_ACHIEVEMENT_ID_13", 1, (bool success) => {
		});
		GooglePlayGames.PlayGamesPlatform.Instance.IncrementAchievement ("YOUR_ACHIEVEMENT_ID_14", 1, (bool success) => {
		});
		GooglePlayGames.PlayGamesPlatform.Instance.IncrementAchievement ("YOUR_ACHIEVEMENT_ID_15", 1, (bool success) => {
		});
	}
}
