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
	private Animator animCamera;

	void Start () {
		animCamera = GameObject.Find ("Main Camera").GetComponent<Animator> ();
	}

	/// <summary>
	/// Called every frame once the time is out, so it only shows the panel and writes its texts.
	/// </summary>
	public void EndGame(){
		end_panel.SetActive (true);
		ScoreText.text = "" + currentScore;
		NumeriText.text = "" + NumeriPremuti;
	}

	/// <summary>
	/// The pause button: the reverse of ExitMenu.ResumeGame and NoBlur.
	/// </summary>
	public void PauseGame(){
		exit_menu.SetActive (true);
		Time.timeScale = 0;
		paused = true;
		GameObject.Find ("Musica").GetComponent<AudioSource> ().Pause ();
		GameObject.Find ("SuonoFine").GetComponent<AudioSource> ().Pause ();
		animCamera.SetTrigger ("Blur");
	}
}
