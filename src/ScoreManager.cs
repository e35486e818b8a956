/*
 * Holds the running score and its label. EndGameText ends the panel, hands it the rounded score
 * and hides the label.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;

public class ScoreManager : MonoBehaviour {

	public float score;
	public Text ScoreText;
	private EndGamePanel endGamePanel;

	void Start () {
		endGamePanel = GameObject.Find ("UI").GetComponent<EndGamePanel> ();
	}

	public void EndGameText(){
		endGamePanel.EndGame ();
		endGamePanel.currentScore = Mathf.RoundToInt (score);
		ScoreText.enabled = false;
	}
}
