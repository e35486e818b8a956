// The engine's part of the example: it builds the scenes in code, as the editor would, and turns
// the typed commands into clicks and frames.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// A button: what its click calls.
/// </summary>
public class Pulsante : MonoBehaviour {
	/// <summary>
	/// Set by Gioco.Pulsante and called by Gioco.Comando with this button's own object, when a
	/// typed word, first letter raised, matches the object's name.
	/// </summary>
	public Action<GameObject> premuto;
}

/// <summary>
/// Builds the two scenes in code for the stub engine, turns each typed line into a click, a button
/// call or frames, and renders what is active as text lines for Program and the tests.
/// </summary>
public static class Gioco {

	// 16 slots, 4 rows of 4, slot 0 at the top left.
	public static readonly List<Vector3> Caselle = Enumerable.Range (0, 16).Select (k => new Vector3 (k % 4 * 2 - 3, 3 - k / 4 * 2, 0)).ToList ();

	/// <summary>
	/// Reset comes first because Engine's lists are static and each test calls this again. The
	/// order of Add makes Menu scene 0 and Partita scene 1, the indexes LoadScene uses here and in
	/// the Play button. Start runs only on the next Engine.Frame.
	/// </summary>
	public static void Avvia () {
		Engine.Reset ();
		Engine.Scenes.Add (Menu);
		Engine.Scenes.Add (Partita);
		SceneManager.LoadScene (0);
	}

	/// <summary>
	/// Builds the main menu: the settings object, music and sound switches, the exit dialog with
	/// its own Resume and Quit, the Exit and Play buttons, number decorations and the ad object.
	/// </summary>
	static void Menu () {
		Oggetto ("Sound Options").AddComponent<Sound> ();
		// A click sends NoMusic to every script on this object; the sprite fields set next are
		// what the switch can show.
		NoSounButton interruttoreMusica = Interruttore<NoSounButton> ("Music", null, "NoMusic");
		interruttoreMusica.MusicSprite = Immagine ("on");
		interruttoreMusica.NoMusicSprite = Immagine ("off");
		interruttoreMusica.Musica = Musica ();
		NoSoundButton suono = Interruttore<NoSoundButton> ("Sound", null, "NoSound");
		suono.SoundSprite = Immagine ("on");
		suono.NoSoundSprite = Immagine ("off");

		GameObject dialogo = Oggetto ("ExitMainMenu");
		ExitMainMenu esci = dialogo.AddComponent<ExitMainMenu> ();
		dialogo.AddComponent<Animator> ();
		// The panel is a root object of its own, not a child of dialogo; the buttons below are its
		// children, so they show and hide with it.
		esci.exit_menu = Oggetto ("Exit Menu");
		Pulsante ("Resume", esci.exit_menu.transform, b => {
			esci.StartAnimResume ();
			// The end of the "ResumeExit" animation.
			esci.ResumeGameMainMenu ();
		});
		Pulsante ("Quit", esci.exit_menu.transform, b => esci.Quit ());
		// Hidden only after its buttons are attached: GameObject.Find skips inactive objects, so a
		// typed "resume" or "quit" finds nothing here until Exit shows the panel.
		esci.exit_menu.SetActive (false);
		Pulsante ("Exit", null, b => esci.exit_menu.SetActive (true));
		// LoadScene drops every object not marked kept, and Sound marks its own in Awake.
		Pulsante ("Play", null, b => SceneManager.LoadScene (1));

		// Ten out-of-scene prefabs named "1" to "10", each with a sprite of the same name, handed
		// to each RandomNumberDiff.
		GameObject[] numeri = Enumerable.Range (1, 10).Select (Numero).ToArray ();
		// k is 0, 5, 10 and 15, the diagonal: Caselle[5] is (-1, 1, 0) and Caselle[15] is (3, -3,
		// 0).
		for (int k = 0; k < 16; k += 5) {
			GameObject posto = Oggetto ("RandomNumberDiff");
			posto.transform.position = Caselle [k];
			posto.AddComponent<RandomNumberDiff> ().spriteNumeri = numeri;
		}
		Oggetto ("Chartboost").AddComponent<Chartboostpersistent> ();
	}

	/// <summary>
	/// A number for the menu's decorations.
	/// </summary>
	static GameObject Numero (int n) {
		// Not added to Engine.Objects, so it gets no frames and Schermo doesn't list it.
		GameObject g = Engine.Prefab ("" + n);
		g.AddComponent<SpriteRenderer> ().sprite = Immagine ("" + n);
		return g;
	}

	/// <summary>
	/// Builds the game scene around GameControl, which holds the sequence, timer and score scripts
	/// with their texts, sounds and prefabs, then adds the three boost prefabs, the end panel, the
	/// pause menu and the objects other scripts look up by name.
	/// </summary>
	static void Partita () {
		GameObject control = Oggetto ("GameControl");
		Sequenza sequenza = control.AddComponent<Sequenza> ();
		TimeControlSequence tempo = control.AddComponent<TimeControlSequence> ();
		ScoreManager punteggio = control.AddComponent<ScoreManager> ();
		control.AddComponent<AudioSource> ();
		tempo.TimeText = Testo ("Time", "", null);
		tempo.GongFinale = Clip ("gong");
		tempo.suonoPress = Clip ("stop");
		punteggio.ScoreText = Testo ("Score", "0", null);
		sequenza.textMoltip = Testo ("Multiplier", "", null);
		sequenza.SuonoPiuMolt = Clip ("piu molt");
		// A copy, so a change made through Sequenza leaves the shared Caselle that Su measures
		// against as it is.
		sequenza.SpawnPosition = new List<Vector3> (Caselle);
		// Index n holds the tile with CheckNumber.n = n, named and labelled n + 1: index 0 is
		// "Numero 1".
		sequenza.spriteNumeri = Enumerable.Range (0, 10).Select (n => Tessera (n, "Numero ")).ToArray ();
		sequenza.spriteNumeriDiff = Enumerable.Range (0, 10).Select (n => Tessera (n, "NumeroDiff ")).ToArray ();
		sequenza.vuoto = Engine.Prefab ("Vuoto");
		// The tag lets Su find its copies and Etichetta print them as ".".
		sequenza.vuoto.tag = "Vuoto";

		OrderTheNumberBoostUp order = Boost ("OrderBoostUp").AddComponent<OrderTheNumberBoostUp> ();
		order.pressed = Immagine ("order pressed");
		order.suonoPress = Clip ("order");
		// Enumerable.Reverse is called by name because List's own Reverse would turn Caselle round
		// in place and return nothing; this list starts at slot 15, (3, -3, 0).
		order.SpawnPosition = Enumerable.Reverse (Caselle).ToList ();
		sequenza.OrderBoostUp = order.gameObject;
		MoltiplicatoreX2 x2 = Boost ("MoltiplicBoost").AddComponent<MoltiplicatoreX2> ();
		x2.pressed = Immagine ("x2 pressed");
		x2.click = Clip ("x2");
		sequenza.MoltiplicBoost = x2.gameObject;
		StopTimeBoost stop = Boost ("StopTime").AddComponent<StopTimeBoost> ();
		stop.pressed = Immagine ("stop pressed");
		sequenza.StopTime = stop.gameObject;

		GameObject ui = Oggetto ("UI");
		EndGamePanel fine = ui.AddComponent<EndGamePanel> ();
		ui.AddComponent<Animator> ();
		fine.end_panel = Oggetto ("End Panel");
		fine.ScoreText = Testo ("Final Score", "", fine.end_panel.transform);
		fine.NumeriText = Testo ("Numbers Pressed", "", fine.end_panel.transform);
		// Hidden after its texts are added, so they hide with it and Schermo lists none of them
		// until it is shown.
		fine.end_panel.SetActive (false);
		Pulsante ("Pause", null, b => fine.PauseGame ());
		fine.exit_menu = Oggetto ("Pause Menu");
		ExitMenu esci = fine.exit_menu.AddComponent<ExitMenu> ();
		fine.exit_menu.AddComponent<Animator> ();
		Transform menu = fine.exit_menu.transform;
		Pulsante ("Resume", menu, b => {
			esci.StartAnimResume ();
			// The end of the "ResumeExit" animation.
			esci.NoBlur ();
			esci.ResumeGame ();
		});
		Pulsante ("Quit", menu, b => esci.Quit ());
		// Both in-game switches send NoSound, but SendMessage reaches only the scripts on the
		// clicked object, so each message goes to its own switch's script.
		NoSoundInGame suono = Interruttore<NoSoundInGame> ("Sound", menu, "NoSound");
		suono.SoundSprite = Immagine ("on");
		suono.NoSoundSprite = Immagine ("off");
		NoSoundMusicInGame interruttoreMusica = Interruttore<NoSoundMusicInGame> ("Music", menu, "NoSound");
		interruttoreMusica.MusicSprite = Immagine ("on");
		interruttoreMusica.NoMusicSprite = Immagine ("off");
		interruttoreMusica.Musica = Musica ();
		Oggetto ("CheckMusica").AddComponent<CheckMusica> ().Musica = interruttoreMusica.Musica;
		// Hidden last, so its Resume, Quit and switches are out of reach of typed commands until
		// Pause shows it.
		fine.exit_menu.SetActive (false);

		GameObject pallini = Oggetto ("Pallini");
		pallini.AddComponent<Animator> ();
		pallini.AddComponent<AudioSource> ();
		// EndGamePanel looks up Main Camera in Start and Musica and SuonoFine in PauseGame by
		// name, then calls GetComponent on the result, so these must exist by then.
		Oggetto ("SuonoFine").AddComponent<AudioSource> ().clip = Clip ("suono fine");
		Oggetto ("Main Camera").AddComponent<Animator> ();
		Oggetto ("- 3").AddComponent<Animator> ();
	}

	/// <summary>
	/// Each scene makes its own Musica, already playing; the menu's goes at the scene change
	/// because it isn't kept.
	/// </summary>
	static GameObject Musica () {
		AudioSource musica = Oggetto ("Musica").AddComponent<AudioSource> ();
		musica.clip = Clip ("musica");
		musica.Play ();
		return musica.gameObject;
	}

	static GameObject Tessera (int n, string nome) {
		// Tiles of both kinds share the "Numeri" tag, so Su and Etichetta treat them alike.
		GameObject g = Prefab (nome + (n + 1), "Numeri");
		CheckNumber numero = g.AddComponent<CheckNumber> ();
		numero.n = n;
		numero.score = 10;
		numero.SuonoTocco = Clip ("tocco");
		numero.SuonoErrore = Clip ("errore");
		return g;
	}

	static GameObject Boost (string nome) {
		GameObject g = Prefab (nome, "Boost");
		g.AddComponent<SpriteRenderer> ().sprite = Immagine (nome);
		return g;
	}

	/// <summary>
	/// Out of the scene, with the tag that Su filters on; Instantiate carries the tag and these
	/// components over to each copy.
	/// </summary>
	static GameObject Prefab (string nome, string tag) {
		GameObject g = Engine.Prefab (nome);
		g.tag = tag;
		g.AddComponent<Animator> ();
		g.AddComponent<AudioSource> ();
		return g;
	}

	static GameObject Pulsante (string nome, Transform padre, Action<GameObject> premuto) {
		GameObject g = Oggetto (nome, padre);
		g.AddComponent<Pulsante> ().premuto = premuto;
		return g;
	}

	/// <summary>
	/// A switch: an image, shown "on", whose click sends the message to its own script.
	/// </summary>
	static T Interruttore<T> (string nome, Transform padre, string messaggio) where T : MonoBehaviour, new () {
		// b is the clicked object, g itself, so SendMessage reaches T and any other script on it.
		GameObject g = Pulsante (nome, padre, b => b.SendMessage (messaggio));
		// Set to "on" before T exists, so Schermo prints "on" until a script changes the sprite.
		g.AddComponent<Image> ().sprite = Immagine ("on");
		return g.AddComponent<T> ();
	}

	static GameObject Oggetto (string nome, Transform padre = null) {
		GameObject g = new GameObject (nome);
		// Stays null for root objects; activeInHierarchy and Schermo's "open" test both follow
		// this link.
		g.transform.parent = padre;
		return g;
	}

	static Text Testo (string nome, string testo, Transform padre) {
		Text t = Oggetto (nome, padre).AddComponent<Text> ();
		t.text = testo;
		return t;
	}

	static AudioClip Clip (string nome) {
		// Each call makes a new object with only a name, so two "on" sprites match only by name.
		return new AudioClip { name = nome };
	}

	static Sprite Immagine (string nome) {
		return new Sprite { name = nome };
	}

	/// <summary>
	/// What stands at slot k: the nearest tile, empty block or boost, or null.
	/// </summary>
	public static GameObject Su (int k) {
		// Only active objects with one of the three tags count, within a distance under 1 of the
		// slot centre. Centres are 2 apart, so an object counts for at most one slot: a tile at
		// (-3, 2.5, 0) is 0.5 from slot 0 and belongs to it.
		return Engine.Objects.Where (g => g.activeInHierarchy && (g.tag == "Numeri" || g.tag == "Vuoto" || g.tag == "Boost"))
			.Where (g => (g.transform.position - Caselle [k]).magnitude < 1).OrderBy (g => (g.transform.position - Caselle [k]).magnitude).FirstOrDefault ();
	}

	public static string Etichetta (int k) {
		GameObject g = Su (k);
		if (g == null) {
			return "_";
		}
		CheckNumber numero = g.GetComponent<CheckNumber> ();
		// Checked in order: a tile gives n + 1 (n = 4 gives "5"), an empty block gives ".", then
		// order and x2, and any other tagged object gives "stop".
		return numero != null ? "" + (numero.n + 1) : g.tag == "Vuoto" ? "." : g.GetComponent<OrderTheNumberBoostUp> () != null ? "order"
			: g.GetComponent<MoltiplicatoreX2> () != null ? "x2" : "stop";
	}

	/// <summary>
	/// Runs one typed command; false once the game is to end.
	/// </summary>
	public static bool Comando (string riga) {
		// Appending "" gives every line a second word: "wait" alone parses to 0 and runs no frame,
		// and an empty line becomes [""], which only runs one frame.
		string[] parole = riga.Split (' ', StringSplitOptions.RemoveEmptyEntries).Append ("").ToArray ();
		if (parole [0] == "wait") {
			// Invariant culture, so "0.2" reads as 0.2 whatever the machine's locale; a failed
			// parse leaves 0.
			float.TryParse (parole [1], NumberStyles.Float, CultureInfo.InvariantCulture, out float secondi);
			// At 60 frames a second, "wait 2" runs 120 frames and no extra one.
			Engine.Run (secondi);
		} else {
			// A tap on an empty or out-of-range slot, such as -1 from a label not on the board,
			// falls to the next branch, which looks for an object named "Tap".
			if (parole [0] == "tap" && int.TryParse (parole [1], out int k) && k >= 0 && k < 16 && Su (k) is GameObject cella) {
				Engine.Click (cella);
			} else if (parole [0].Length > 0) {
				// "resume" finds the first active "Resume", so a button on a hidden panel can't be
				// pressed, and an object without Pulsante is left alone.
				GameObject b = GameObject.Find (char.ToUpper (parole [0] [0]) + parole [0].Substring (1));
				b?.GetComponent<Pulsante> ()?.premuto (b);
			}
			// Every command but wait ends with one frame, so Start and Update run after the click.
			Engine.Frame ();
		}
		// "quit" first presses an active Quit button, if there is one, then ends the loop whatever
		// that did.
		return parole [0] != "quit" && !Engine.quit;
	}

	public static string Schermo () {
		List<string> righe = new List<string> ();
		// In creation order: one line per enabled Text and per Image's sprite, plus "open" for any
		// object that is the parent of some object in Engine.Objects, shown or hidden.
		foreach (GameObject g in Engine.Objects.Where (g => g.activeInHierarchy)) {
			Text t = g.GetComponent<Text> ();
			if (t != null && t.enabled) {
				righe.Add (g.name + ": " + t.text);
			}
			Image i = g.GetComponent<Image> ();
			if (i != null) {
				righe.Add (g.name + ": " + i.sprite.name);
			}
			// A panel, such as a menu, is what has things on it.
			if (Engine.Objects.Any (c => c.transform.parent == g.transform)) {
				righe.Add (g.name + ": open");
			}
		}
		AudioSource musica = GameObject.Find ("Musica")?.GetComponent<AudioSource> ();
		if (musica != null) {
			righe.Add ("Musica: " + (musica.isPlaying ? "playing" : "paused"));
		}
		// In the game scene the board prints as four rows, each led by its first slot, such as "4:
		// " and the labels of slots 4 to 7. In the menu a Numbers line lists every sprite name in
		// Engine.Objects.
		if (GameObject.Find ("GameControl") != null) {
			for (int k = 0; k < 16; k += 4) {
				righe.Add (k + ": " + string.Join (" ", Enumerable.Range (k, 4).Select (Etichetta)));
			}
		} else {
			righe.Add ("Numbers: " + string.Join (" ", Engine.Objects.Select (g => g.GetComponent<SpriteRenderer> ()?.sprite.name).Where (n => n != null)));
		}
		return string.Join ("\n", righe) + "\n";
	}
}
