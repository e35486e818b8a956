using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// A game as the example starts it, from the menu; the engine's state is static, so the tests run one at a time.
/// </summary>
public abstract class Partita {

	protected readonly Sequenza sequenza;
	protected readonly TimeControlSequence tempo;
	protected readonly ScoreManager punteggio;

	protected Partita (bool gioca = true) {
		Gioco.Avvia ();
		Random.InitState (3);
		Gioco.Comando ("");
		if (!gioca) {
			return;
		}
		Gioco.Comando ("play");
		sequenza = Su<Sequenza> ("GameControl");
		tempo = Su<TimeControlSequence> ("GameControl");
		punteggio = Su<ScoreManager> ("GameControl");
	}

	protected static T Su<T> (string nome) {
		return GameObject.Find (nome).GetComponent<T> ();
	}

	protected static int Casella (string etichetta) {
		return Enumerable.Range (0, 16).FirstOrDefault (k => Gioco.Etichetta (k) == etichetta, -1);
	}

	protected static void Tocca (string etichetta) {
		Gioco.Comando ("tap " + Casella (etichetta));
	}

	/// <summary>
	/// Taps the round's tiles in order.
	/// </summary>
	protected void Gioca () {
		for (int i = 1, n = sequenza.n; i <= n; i ++) {
			Tocca ("" + i);
		}
	}

	/// <summary>
	/// Plays rounds in order until the board shows the label.
	/// </summary>
	protected void GiocaFinoA (string etichetta) {
		Gioco.Comando ("wait 2");
		for (int i = 0; i < 100 && Casella (etichetta) == -1; i ++) {
			Gioca ();
			Gioco.Comando ("wait 0.2");
		}
	}
}
