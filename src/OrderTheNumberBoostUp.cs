/*
 * A power-up tile that, once tapped, slides every tagged number, empty and boost object toward
 * fixed positions, every frame from then on. Number tiles take the first slots of
 * Sequenza.SpawnPosition in list order, boosts take the slots after them, and empty tiles use this
 * component's own SpawnPosition list.
 */
using UnityEngine;
using System.Collections.Generic;

public class OrderTheNumberBoostUp : MonoBehaviour {

	public List<GameObject> Vuoti = new List<GameObject>();
	public List<GameObject> Boost = new List<GameObject>();
	public List<GameObject> Numeri = new List<GameObject>();
	private Sequenza sequenza;

	public Sprite pressed;
	private bool press;
	private SpriteRenderer spriteRenderer;
	public List<Vector3> SpawnPosition;
	
	private Animator animPalline;
	private Animator anim;

	public AudioClip suonoPress;
	private bool onetime;
	
	void Start () {
		spriteRenderer = GetComponent<SpriteRenderer>();
		sequenza = GameObject.Find ("GameControl").GetComponent<Sequenza>();
		// The tag search runs 0.1 s after Start rather than in it. Objects tagged after that
		// search are not added to the lists.
		Invoke ("MettiOggetti", 0.1f);
		animPalline = GameObject.Find ("Pallini").GetComponent<Animator> ();
		anim = GetComponent<Animator> ();
	}
	void Update(){
		if(press){
			OrderTheNumber();
		}
	}
	void MettiOggetti(){
		Vuoti.AddRange(GameObject.FindGameObjectsWithTag("Vuoto"));
		Boost.AddRange(GameObject.FindGameObjectsWithTag("Boost"));
		Numeri.AddRange(GameObject.FindGameObjectsWithTag("Numeri"));
	}

	void OnMouseDown()
	{
		// Achievements are reported on the first tap only, while the sound, animation and sprite
		// change happen on every tap.
		if (!press) {
			Achievement ();
		}
		anim.SetTrigger ("Touch");
		ChangeMusic ();
		spriteRenderer.sprite = pressed;
		press = true;
	}
	
	void OrderTheNumber(){
		int nboost = Numeri.Count;

		if (!onetime) {
			animPalline.SetTrigger ("OrderBoostUp");
			onetime = true;
		}

		for(int i = 0; i < Numeri.Count; i++){
			Vector3 destination = sequenza.SpawnPosition [i];
			// Each frame moves 10 times deltaTime of the remaining gap, about a sixth at 60 fps,
			// so tiles ease in and slow near their target.
			Numeri[i].transform.Translate((destination - Numeri[i].transform.position) * 10 * Time.deltaTime);
		}
		
		for(int j = 0; j < Vuoti.Count; j++){
			// This SpawnPosition needs at least as many entries as Vuoti, or the index throws.
			Vector3 destination = SpawnPosition[j];
			Vuoti[j].transform.Translate((destination - Vuoti[j].transform.position) * 10 * Time.deltaTime);
		}
		
		for(int k = 0; k < Boost.Count; k++){
			// Example: with 5 number tiles, the first boost goes to Sequenza.SpawnPosition[5].
			Vector3 destination = sequenza.SpawnPosition[nboost + k];
			Boost[k].transform.Translate((destination - Boost[k].transform.position) * 10 * Time.deltaTime);
		}
	}

	public void ChangeMusic(){
		AudioSource aud = GetComponent<AudioSource> ();
		aud.clip = suonoPress;
		aud.Play ();
	}
	void Achievement ()	{
		Social.ReportProgress ("YOUR_ACHIEVEMENT_ID_06", 100.0f, (bool success) => {
		});
		GooglePlayGames.PlayGamesPlatform.Instance.IncrementAchievement ("YOUR_ACHIEVEMENT_ID_07", 1, (bool success) => {
		});
		GooglePlayGames.PlayGamesPlatform.Instance.IncrementAchievement ("YOUR_ACHIEVEMENT_ID_08", 1, (bool success) => {
		});
		GooglePlayGames.PlayGamesPlatform.Instance.IncrementAchievement ("YOUR_ACHIEVEMENT_ID_09", 1, (bool success) => {
		});
		GooglePlayGames.PlayGamesPlatform.Instance.IncrementAchievement ("YOUR_ACHIEVEMENT_ID_10", 1, (bool success) => {
		});
	}
}
