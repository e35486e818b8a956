/*
 * Handles a tap on one numbered tile of the sequence game. A tap on tile n counts only when slot
 * n-1 of Sequenza.numeri is already marked, so tiles must be tapped in order from 0. A correct tap
 * marks its own slot, adds score times the multiplier the first time the tile is tapped, and lets
 * Sequenza check for a finished round. A wrong tap costs three seconds, flags the round as failed,
 * records the first unmarked slot and has Sequenza clear and respawn the board.
 */
using UnityEngine;
using GooglePlayGames;                    // To connect to the Google Play Game Services SDK
using UnityEngine.SocialPlatforms; 

public class CheckNumber : MonoBehaviour {
	public int n;
	public int score;
	private Sequenza sequenza;
	private int i;
	private TimeControlSequence timeControlSequence;
	private ScoreManager scoreManager;
	public AudioClip SuonoTocco;
	private EndGamePanel endGamePanel;
	public AudioClip SuonoErrore;
	private bool toccato;
	private Animator anim;
	public GameObject lessSecond;
	private bool oneTime;
	private Animator animPallini;

	void Start () {
		animPallini = GameObject.Find ("Pallini").GetComponent<Animator> ();
		anim = GetComponent<Animator> ();
		endGamePanel = GameObject.Find ("UI").GetComponent<EndGamePanel> ();
		scoreManager = GameObject.Find ("GameControl").GetComponent<ScoreManager>();
		timeControlSequence = GameObject.Find ("GameControl").GetComponent<TimeControlSequence>();
		sequenza = GameObject.Find ("GameControl").GetComponent<Sequenza>();
		scoreManager.ScoreText.text = "" + scoreManager.score.ToString ("0");
	}

	void Update () {

		// Sequenza sets numeroWrong to 30 on each spawn, above any tile index, so only the tile
		// picked by DetectTheRightOne plays Wrong, and only once.
		if (n == sequenza.numeroWrong && !oneTime) {
			oneTime = true;
			anim.SetTrigger ("Wrong");
		}
	}

	void OnMouseDown()
	{
		if (!endGamePanel.paused) {
			// Tile 0 skips the order check and the sbagliato check, so it can still be tapped
			// after a mistake.
			if (n == 0 && !timeControlSequence.Finish) {
				anim.SetTrigger("Ok");
				AudioSource.PlayClipAtPoint(SuonoTocco, transform.position, 1);
				if (!toccato) {
					endGamePanel.NumeriPremuti ++;
					toccato = true;
					sequenza.numeri [n] = true;
					scoreManager.score += score * sequenza.Moltiplicatore;
				}
			}
			if (n > 0 && !sequenza.sbagliato && !timeControlSequence.Finish) {
				if (sequenza.numeri [n - 1] == true) {
					anim.SetTrigger("Ok");
					sequenza.numeri [n] = true;
					AudioSource.PlayClipAtPoint(SuonoTocco, transform.position, 1);
					if (!toccato) {
						endGamePanel.NumeriPremuti ++;
						sequenza.EndCheck ();
						toccato = true;
						scoreManager.score += score * sequenza.Moltiplicatore;
					}
					sequenza.EndCheck ();
				} else {
					AchievementErrori();
					endGamePanel.checkError = true;
					sequenza.sbagliato = true;
					GetComponent<AudioSource>().PlayOneShot (SuonoErrore);
					DetectTheRightOne ();
					timeControlSequence.time -= 3;
					sequenza.InvokeSpawn ();
				}
			}
			scoreManager.ScoreText.text = "" + scoreManager.score.ToString ("0");
		}
	}
	
	void DetectTheRightOne(){
		bool trovato = false;
		Animator animLess3 = GameObject.Find ("- 3").GetComponent<Animator> ();
		animPallini.SetTrigger ("Sbaglio");
		animLess3.SetTrigger ("wrong");
		// i is a field that is never reset here, so a later call resumes from where this scan
		// stopped. The scan stops at the first slot that is still false.
		while (i < sequenza.numeri.Count && !trovato) {
			if (sequenza.numeri [i] == true) {
				i ++;
			} else {
				sequenza.numeroWrong = i;
				trovato = true;
			}
		}
	}

	void EndGameTime(){
		timeControlSequence.time = 0;
		sequenza.numeri[n] = false;
	}

	void AchievementErrori (){
		GooglePlayGames.PlayGamesPlatform.Instance.IncrementAchievement ("YOUR_ACHIEVEMENT_ID_16", 1, (bool success) => {
		});
		GooglePlayGames.PlayGamesPlatform.Instance.IncrementAchievement ("YOUR_ACHIEVEMENT_ID_17", 1, (bool success) => {
		});
		GooglePlayGames.PlayGamesPlatform.Instance.IncrementAchievement ("YOUR_ACHIEVEMENT_ID_18", 1, (bool success) => {
		});
		// This runs before the three-second penalty, so it reads the time left at the moment of
		// the wrong tap.
		if(timeControlSequence.time < 3){
			Social.ReportProgress ("YOUR_ACHIEVEMENT_ID_19", 100.0f, (bool success) => {
			});
		}
	}
}
