/*
 * Runs the rounds of the sequence game. SpawnNumbers puts n number tiles, then any power-ups, then
 * empty tiles for the rest, each on a distinct random slot from SpawnPosition. numeri holds one
 * tapped flag per tile, and CheckNumber sets those flags. EndCheck, called on correct taps, spots
 * a finished round, grows n, may add a bonus for a fast finish, clears the board and schedules the
 * next spawn. InvokeSpawn clears and respawns after a wrong tap.
 */
using UnityEngine;
using System.Collections.Generic;
using GooglePlayGames;                    // To connect to the Google Play Game Services SDK
using UnityEngine.SocialPlatforms; 
using UnityEngine.UI; 
using System;

public class Sequenza : MonoBehaviour {

	/// <summary>
	/// One flag per tile of the current round, indexed by the tile's n. The last flag being true
	/// means the round is complete.
	/// </summary>
	public List <bool> numeri;
	public GameObject[] spriteNumeri;
	public GameObject[] spriteNumeriDiff;
	public List <Vector3> SpawnPosition;
	public GameObject vuoto;
	
	private float timeForClean;
	/// <summary>
	/// Tiles per round. It starts at 3, and EndCheck raises it by one per finished round while it
	/// is below 10.
	/// </summary>
	public int n = 3;
	
	public float Moltiplicatore = 1;
	private int nTurno;
	public int numeroWrong;
	public Text textMoltip;
	private bool oneTime;
	private bool partito;
	private bool timeCheck;
	public bool sbagliato;
	public bool orderOn;
	public GameObject OrderBoostUp;
	public List <GameObject> Vuoti =new List<GameObject>();
	public GameObject MoltiplicBoost;
	public bool doublemolt;
	public GameObject StopTime;
	public bool ThereIsStopTime;
	public AudioClip SuonoPiuMolt;
	private Animator anim;
	private Animator animPalline;
	private TimeControlSequence timeControlSequence;
	/// <summary>
	/// Number of power-ups placed by the current spawn, from 0 to 3.
	/// </summary>
	private int NPowerUp;

	void Start () {
		timeControlSequence = GetComponent<TimeControlSequence> ();
		Invoke ("SpawnNumbers", 1.7f);
		numeroWrong = 30;
		textMoltip.text = Moltiplicatore.ToString ("0.0");
		anim = GameObject.Find ("UI").GetComponent <Animator>();
		animPalline = GameObject.Find ("Pallini").GetComponent <Animator>();
	}

	void Update () {
		// Seconds since the last SpawnNumbers, which EndCheck uses for the fast-finish bonus.
		timeForClean += Time.deltaTime;
	}

	public void SpawnNumbers(){
		NPowerUp = 0;
		sbagliato = false;
		numeroWrong = 30;
		bool stop = false;
		orderOn = false;
		partito = true;
		oneTime = false;
		timeForClean = 0;
		timeCheck = false;
		int i = 0;
		if (doublemolt) {
			doublemolt = false;
			Moltiplicatore /= 2;
			textMoltip.text = Moltiplicatore.ToString ("0.0");
			animPalline.SetBool ("Moltip2X", false);
		}

		// A new all-false list of n flags, so its size follows the grown n.
		numeri = new List<bool> (new bool[n]);

		// Works on a copy so each placement removes its slot, keeping every object at a distinct
		// position while SpawnPosition itself stays intact.
		List <Vector3> copySpawnPosition = new List<Vector3> (SpawnPosition);

		for (; i < n && !stop; i++) {
			// If positions run out before n tiles are placed, this returns at once and places no
			// power-ups and no empty tiles.
			if (copySpawnPosition.Count == 0) {
				return;
			}
			int slot = UnityEngine.Random.Range (0, copySpawnPosition.Count);
			// Prefabs are picked by tile index, so both arrays need at least n entries. After
			// eight finished rounds, the second set is used.
			if (nTurno < 8) {
				Instantiate (spriteNumeri [i], copySpawnPosition [slot], transform.rotation);
			} else {
				Instantiate (spriteNumeriDiff [i], copySpawnPosition [slot], transform.rotation);
			}
			copySpawnPosition.RemoveAt (slot);
		}

		// True when every tile got a slot.
		if (i == n) {
			// Each power-up has its own independent roll, so up to three can appear at once. For
			// example, value > 0.9 is about a 10% chance. StopTime also needs no pause already
			// running and more than 5 seconds left.
			if(n > 6 && n < 11){
				if (UnityEngine.Random.value > 0.9) {
					NPowerUp ++;
					int slot = UnityEngine.Random.Range (0, copySpawnPosition.Count);
					Instantiate (OrderBoostUp, copySpawnPosition [slot], transform.rotation);
					copySpawnPosition.RemoveAt (slot);
				}
				if (UnityEngine.Random.value > 0.92) {
					NPowerUp ++;
					int slot = UnityEngine.Random.Range (0, copySpawnPosition.Count);
					Instantiate (MoltiplicBoost, copySpawnPosition [slot], transform.rotation);
					copySpawnPosition.RemoveAt (slot);
				}
				if (UnityEngine.Random.value > 0.94 && !ThereIsStopTime && timeControlSequence.time > 5) {
					NPowerUp ++;
					int slot = UnityEngine.Random.Range (0, copySpawnPosition.Count);
					Instantiate (StopTime, copySpawnPosition [slot], transform.rotation);
					copySpawnPosition.RemoveAt (slot);
				}
			}
			if(n >= 11){
				if (UnityEngine.Random.value > 0.86) {
					NPowerUp ++;
					int slot = UnityEngine.Random.Range (0, copySpawnPosition.Count);
					Instantiate (OrderBoostUp, copySpawnPosition [slot], transform.rotation);
					copySpawnPosition.RemoveAt (slot);
				}
				if (UnityEngine.Random.value > 0.88) {
					NPowerUp ++;
					int slot = UnityEngine.Random.Range (0, copySpawnPosition.Count);
					Instantiate (MoltiplicBoost, copySpawnPosition [slot], transform.rotation);
					copySpawnPosition.RemoveAt (slot);
				}
				if (UnityEngine.Random.value > 0.9 && !ThereIsStopTime && timeControlSequence.time > 5) {
					NPowerUp ++;
					int slot = UnityEngine.Random.Range (0, copySpawnPosition.Count);
					Instantiate (StopTime, copySpawnPosition [slot], transform.rotation);
					copySpawnPosition.RemoveAt (slot);
				}
			}
			if (NPowerUp == 2) {
				Social.ReportProgress ("YOUR_ACHIEVEMENT_ID_20", 100.0f, (bool success) => {
				});
			}

			if (NPowerUp == 3) {
				Social.ReportProgress ("YOUR_ACHIEVEMENT_ID_21", 100.0f, (bool success) => {
				});
			}
			Debug.Log ("Num power up : " + NPowerUp);
			stop = true;
		}

		// Every leftover slot gets an empty tile, so every position is filled.
		for (int k = 0; k < copySpawnPosition.Count; k ++) {
			Instantiate (vuoto, copySpawnPosition[k], transform.rotation);
		}
	}

	/// <summary>
	/// The board is cleared at 1.1 s and respawned at 1.2 s, so the old objects go before the new
	/// ones are placed.
	/// </summary>
	public void InvokeSpawn(){
		Invoke ("SpawnNumbers", 1.2f);
		Invoke ("DestroyNumeri", 1.1f);
	}

	public void EndCheck(){
		textMoltip.text = Moltiplicatore.ToString("0.0");
		// oneTime limits this to one run per round, and SpawnNumbers resets it.
		if (partito && numeri [numeri.Count - 1] == true && !oneTime) {
			nTurno ++;
			if (n < 10) {
				n ++;
			}
			oneTime = true;
			// The bonus uses n after the increment. Example: finishing a 3-tile round in 1.2 s
			// makes n 4, which is within 2 s with n ≤ 4, so the multiplier gains 2 − 1.2 = 0.8.
			// The limits are 2 s up to n 4, 3 s for n 5 to 7 and 5 s for n 8 to 10, and timeCheck
			// lets only one tier apply.
			if (timeForClean <= 2 && !timeCheck && n <= 4) {
				timeCheck = true;
				animPalline.SetTrigger ("PiuMolt");
				anim.SetTrigger ("PiuMolt");
				GetComponent<AudioSource> ().PlayOneShot (SuonoPiuMolt);
				Moltiplicatore += 2 - timeForClean;
			}
			if (timeForClean <= 3 && !timeCheck && n <= 7 && n > 4) {
				timeCheck = true;
				animPalline.SetTrigger ("PiuMolt");
				anim.SetTrigger ("PiuMolt");
				GetComponent<AudioSource>().PlayOneShot(SuonoPiuMolt);
				Moltiplicatore += 3 - timeForClean;
			}
			if (timeForClean <= 5 && !timeCheck && n <= 10 && n > 7) {
				timeCheck = true;
				animPalline.SetTrigger ("PiuMolt");
				anim.SetTrigger ("PiuMolt");
				GetComponent<AudioSource> ().PlayOneShot (SuonoPiuMolt);
				Moltiplicatore += 5 - timeForClean;
			}
			if (Moltiplicatore > 10 && timeControlSequence.time > 50 ) {
				Social.ReportProgress ("YOUR_ACHIEVEMENT_ID_22", 100.0f, (bool success) => {
				});
			}
			// Clears the board now and spawns the next round 0.2 s later.
			DestroyNumeri();
			Invoke("SpawnNumbers", 0.2f);
		}
	}

	void BlocchiVuoti(){
		for (int i = 0; i < SpawnPosition.Count; i ++) {
			Instantiate(vuoto, SpawnPosition[i], transform.rotation);
		}
	}

	/// <summary>
	/// Destroys every object tagged Numeri, Vuoto or Boost, and sets one numeri flag to false for
	/// each Numeri object found, up to the size of the list.
	/// </summary>
	void DestroyNumeri(){
		animPalline.SetBool ("OrderBoostUp", false);
		GameObject[] Number = GameObject.FindGameObjectsWithTag ("Numeri");
		GameObject[] BLocchiVuoti = GameObject.FindGameObjectsWithTag ("Vuoto");
		GameObject[] Boost = GameObject.FindGameObjectsWithTag ("Boost");
		for (int i = 0; i < Number.Length; i ++) {
			Destroy(Number[i]);
			if(i < numeri.Count){
				numeri [i] = false;
			}
		}

		for (int i = 0; i < BLocchiVuoti.Length; i ++) {
			Destroy(BLocchiVuoti[i]);
		}

		for (int i = 0; i < Boost.Length; i ++) {
			Destroy(Boost[i]);
		}
	}
}
