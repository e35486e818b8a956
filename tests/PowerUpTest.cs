/*
 * Exercises four power-ups (order, x2, stop) against the running game inherited from Partita, plus
 * the conditions under which a stop power-up appears. Each fact plays until the power-up is
 * present, taps it, advances time with "wait" commands and checks labels, multiplier, timer or
 * music. The theory sets tile count, time and the stop flag directly before spawning.
 */
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using Xunit;

public class PowerUpTest : Partita {

	[Fact]
	public void OrderMetteLeTessereInOrdineDallaPrimaCasella () {
		GiocaFinoA ("order");
		Tocca ("order");
		Gioco.Comando ("wait 1");
		// After ordering, cells 0 to n-1 must read "1" to "n".
		Assert.Equal (Enumerable.Range (1, sequenza.n).Select (i => "" + i), Enumerable.Range (0, sequenza.n).Select (Gioco.Etichetta));
		Assert.Equal (".", Gioco.Etichetta (15));
		Assert.True (PlayGamesPlatform.Instance.steps.ContainsKey ("YOUR_ACHIEVEMENT_ID_10"));
	}

	[Fact]
	public void X2RaddoppiaIlMoltiplicatoreFinoAlRoundDopo () {
		GiocaFinoA ("x2");
		float moltiplicatore = sequenza.Moltiplicatore;
		Tocca ("x2");
		Tocca ("1");
		Tocca ("2");
		Assert.Equal (2 * moltiplicatore, sequenza.Moltiplicatore);
		Assert.Equal (sequenza.Moltiplicatore.ToString ("0.0"), Su<UnityEngine.UI.Text> ("Multiplier").text);
		Gioca ();
		float fineRound = sequenza.Moltiplicatore;
		Gioco.Comando ("wait 0.2");
		// Once the round after activation ends, the doubling is undone: the multiplier halves.
		Assert.Equal (fineRound / 2, sequenza.Moltiplicatore);
	}

	[Fact]
	public void StopFermaIlTempoEPoiLoRiavvia () {
		GiocaFinoA ("stop");
		int secondi = tempo.time;
		Tocca ("stop");
		Gioco.Comando ("wait 4");
		Assert.Equal (secondi, tempo.time);
		Assert.False (Su<AudioSource> ("Musica").isPlaying);
		Gioco.Comando ("wait 3");
		// The freeze ends between 4 and 7 seconds, and the countdown resumes.
		Assert.True (tempo.time < secondi);
		Assert.True (Su<AudioSource> ("Musica").isPlaying);
	}

	[Theory]
	[InlineData (6, 60, false, false)]
	[InlineData (10, 5, false, false)]
	[InlineData (10, 60, true, false)]
	[InlineData (10, 60, false, true)]
	public void RegoleDelloStop (int tessere, int secondi, bool fermo, bool atteso) {
		sequenza.n = tessere;
		tempo.time = secondi;
		sequenza.ThereIsStopTime = fermo;
		for (int i = 0; i < 100; i ++) {
			sequenza.SpawnNumbers ();
		}
		Assert.Equal (atteso, Engine.Objects.Any (g => g.GetComponent<StopTimeBoost> () != null));
	}
}
