using UnityEngine;

public class CheckMusica : MonoBehaviour 
{
	private Sound sound;
	public GameObject Musica;
	private AudioSource audiosource;
	

	void Start () 
	{
		sound=GameObject.Find ("Sound Options").GetComponent<Sound>();
		audiosource=Musica.GetComponent<AudioSource>();
		// Runs once, 0.11 seconds after Start; later changes to sound.music are not rechecked
		// here.
		Invoke ("CheckSound",0.11f);
	}


	void CheckSound ()
	{
		Debug.Log (sound.music);
		//Controls if the sound is activated
		if (sound.music==true)
		{
			//If the sound is activated pause the song
			audiosource.Pause();
		}
	}
}
