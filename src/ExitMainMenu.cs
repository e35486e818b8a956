using UnityEngine;
using UnityEngine.SceneManagement;

public class ExitMainMenu : MonoBehaviour 
{
	//Animator
	private Animator anim;
	//Panel
	public GameObject exit_menu;


	void Start () 
	{
		anim = GetComponent<Animator>();
	}

	public void ResumeGameMainMenu()
	{
		//Unpause time
		Time.timeScale=1;
		//Set off the exit menu
		exit_menu.SetActive(false);
	}


	public void StartAnimResume()
	{
		//Start animation
		anim.SetTrigger("ResumeExit");
	}

	public void Quit()
	{
		Application.Quit();
	}
}
