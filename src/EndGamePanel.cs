using UnityEngine;
using UnityEngine.UI;

public class EndGamePanel : MonoBehaviour {

	public bool paused;
	public int NumeriPremuti;
	public bool checkError;
	public int currentScore;
	public GameObject exit_menu;
	public GameObject end_panel;
	public Text ScoreText;
	public Text NumeriText;

	/// <summary>
	/// Called every frame once the time is out, so it only shows the panel and writes its texts.
	/// </summary>
	public void EndGame(){
		end_panel.SetActive (true);
		ScoreText.text = "" + currentScore;
		NumeriText.text = "" + NumeriPremuti;
	}
}
