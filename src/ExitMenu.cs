using UnityEngine;

public class ExitMenu : MonoBehaviour 
{
	private Animator anim;
	private EndGamePanel endGamePanel;
	private TimeControlSequence timeControlSequence;
	private Animator animCamera;

	void Start () 
	{
		//Animator blur
		animCamera=GameObject.Find("Main Camera").GetComponent<Animator>();
		endGamePanel=GameObject.Find("UI").GetComponent<EndGamePanel>();
		anim = GetComponent<Animator>();
		timeControlSequence=GameObject.Find("GameControl").GetComponent<TimeControlSequence>();
	}


	public void ResumeGame()
	{
		// Looked up by name on every resume; a missing "Musica" object throws here, before
		// anything else is changed.
		AudioSource musica = GameObject.Find ("Musica").GetComponent<AudioSource> ();
		//Hide the exit menu
		endGamePanel.exit_menu.SetActive(false);
		//Time.time start to flow
		Time.timeScale=1;
		endGamePanel.paused=false;
		// The ending sound is unpaused only when time is 5 or less; above that it stays paused.
		if(timeControlSequence.time<=5)
		{
			//Unpause background sound when time is nearly to end
			AudioSource doomsound = GameObject.Find ("SuonoFine").GetComponent<AudioSource> ();
			doomsound.UnPause ();
		}
		//Unpause music, unless it is switched off
		if(!GameObject.Find ("Sound Options").GetComponent<Sound> ().music)
		{
			musica.UnPause();
		}

	}

	public void NoBlur()
	{
		//Remove blur
		animCamera.SetTrigger("NoBlur");
	}

	public void StartAnimResume()
	{
		//Start the animation of the exit menu
		anim.SetTrigger("ResumeExit");
	}


	public void Quit(){
		//Quit game
		Application.Quit();
	}
}
