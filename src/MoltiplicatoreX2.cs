/*
 * A power-up tile that doubles Sequenza's score multiplier for the rest of the current round and
 * reports achievements on its first tap. Every tap plays the click sound and the touch animation
 * and shows the pressed sprite.
 */
using UnityEngine;
using GooglePlayGames;                    // To connect to the Google Play Game Services SDK
using UnityEngine.SocialPlatforms; 

public class MoltiplicatoreX2 : MonoBehaviour {

	private Sequenza sequenza;
	private bool activate;

	public Sprite pressed;
	private SpriteRenderer spriteRenderer;
	
	private Animator anim;
	private Animator animPalline;
	public AudioClip click;

	void Start () {
		sequenza = GameObject.Find("GameControl").GetComponent<Sequenza> ();
		spriteRenderer = GetComponent<SpriteRenderer>();
		anim = GetComponent<Animator> ();
		animPalline = GameObject.Find ("Pallini").GetComponent<Animator> ();
	}
	void OnMouseDown ()	{
		anim.SetTrigger ("Touch");
		Start2x ();
		spriteRenderer.sprite = pressed;
		// Doubles and reports achievements once per instance. doublemolt tells SpawnNumbers to undo
		// it, so both must change together.
		if (!activate) {
			Achievement ();
			animPalline.SetBool ("Moltip2X", true);
			activate = true;
			// Example: a multiplier of 3.5 becomes 7.0 here, and the next SpawnNumbers divides it
			// by 2.
			sequenza.Moltiplicatore *= 2;
			sequenza.doublemolt = true;
		}
	}

	/// <summary>
	/// Replaces the clip on this object's own AudioSource before playing, so that source only ever
	/// plays the click.
	/// </summary>
	public void Start2x(){
		AudioSource aud = GetComponent<AudioSource> ();
		aud.clip = click;
		aud.Play ();
	}
	/// <summary>
	/// Runs once per instance, guarded by activate. The success callbacks ignore their result.
	/// </summary>
	void Achievement ()	{
		Social.ReportProgress ("YOUR_ACHIEVEMENT_ID_01", 100.0f, (bool success) => {
		});
		GooglePlayGames.PlayGamesPlatform.Instance.IncrementAchievement ("YOUR_ACHIEVEMENT_ID_02", 1, (bool success) => {
		});
		GooglePlayGames.PlayGamesPlatform.Instance.IncrementAchievement ("YOUR_ACHIEVEMENT_ID_03", 1, (bool success) => {
		});
		GooglePlayGames.PlayGamesPlatform.Instance.IncrementAchievement ("YOUR_ACHIEVEMENT_ID_04", 1, (bool success) => {
		});
		GooglePlayGames.PlayGamesPlatform.Instance.IncrementAchievement ("YOUR_ACHIEVEMENT_ID_05", 1, (bool success) => {
		});
	}
}
