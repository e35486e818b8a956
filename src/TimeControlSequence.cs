/*
 * Owns the round timer. time starts at 60, and DecreaseTime lowers it by one each second,
 * beginning 2.7 s after Start. Update shows the time and plays the end sound once at 5 seconds or
 * less. At zero or below, it plays the gong once, sets Finish, which makes CheckNumber ignore
 * taps, and ends the game through EndGamePanel and ScoreManager. StopTime freezes the countdown
 * and pauses the music for five seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class TimeControlSequence : MonoBehaviour {

	public Text TimeText;
	private EndGamePanel endGamePanel;
	private ScoreManager scoreManager;
	private Sequenza sequenza;
	public bool Finish;
	private GameObject[] Number;
	private AudioSource suonofine;
	public AudioClip GongFinale;
	private bool oneTime;
	private bool oneTimeGong;
	public AudioClip suonoPress;

	private Animator animPalline;
	private Sound sound;
	public int time = 60;

	void Start () {
		sound = GameObject.Find ("Sound Options").GetComponent<Sound> ();
		suonofine = GameObject.Find ("SuonoFine").GetComponent<AudioSource> ();
		endGamePanel = GameObject.Find ("UI").GetComponent<EndGamePanel> ();
		animPalline = GameObject.Find ("Pallini").GetComponent<Animator> ();
		sequenza = GetComponent<Sequenza> ();
		scoreManager = GetComponent <ScoreManager> ();
		InvokeRepeating ("DecreaseTime", 2.7f, 1f);
	}
	
	void Update () {
		
		// time can go below zero through the 3-second penalty. For example, 2 becomes -1, which is
		// shown as 0.
		if (time > 0) {
			TimeText.text = time + "''";
		} else {
			TimeText.text = "0 ''";
			if(!oneTimeGong){
				ChangeMusic ();
				oneTimeGong = true;
			}
			Finish = true;
			Number = GameObject.FindGameObjectsWithTag ("Numeri");
			Invoke ("DistruggiBlocchi", 1.5f);
			endGamePanel.EndGame ();
			scoreManager.EndGameText ();
		}
		if (time <= 5 && !oneTime) {
			suonofine.Play();
			oneTime = true;
		}
	}
	
	public void StartStop(){
		StartCoroutine (StopTime ());
	}
	
	void DistruggiBlocchi(){
		for (int i = 0; i < Number.Length; i ++) {
			Destroy(Number[i]);
		}
	}
	
	public IEnumerator StopTime(){
		var audioSource = GameObject.Find ("Musica").GetComponent<AudioSource>();
		audioSource.Pause ();
		boom ();
		sequenza.ThereIsStopTime = true;
		// Cancelling the repeat and restarting it after the wait freezes the clock, so the five
		// seconds are not counted.
		CancelInvoke ("DecreaseTime");
		yield return new WaitForSeconds (5f);
		animPalline.SetBool ("StopTime", false);
		// Music resumes only while the shared flag is false, which means music is on.
		if (!sound.music) {
			audioSource.UnPause();
		}
		sequenza.ThereIsStopTime = false;
		InvokeRepeating ("DecreaseTime", 1, 1);
	}
	
	public void DecreaseTime(){
		time--;
	}
	
	public void ChangeMusic(){
		suonofine.Pause ();
		suonofine.clip = GongFinale;
		suonofine.Play ();
	}

	public void boom(){
		AudioSource aud = GameObject.Find ("Pallini").GetComponent<AudioSource> ();
		aud.clip = suonoPress;
		aud.Play ();
	}
}
