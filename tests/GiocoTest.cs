/*
 * Plays rounds by typed commands on a fresh, seeded game and checks the multiplier, the score and
 * its text, the cost of a wrong tap, the end panel's rounded score and the multiplier bonus for
 * each timing window. Each test starts from the Partita constructor, which has already run "play".
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GiocoTest : Partita {

	[Fact]
	public void UnRoundInOrdineAlzaIlMoltiplicatoreEAggiungeUnaTessera () {
		Gioco.Comando ("wait 2");
		Gioca ();
		Assert.True (sequenza.Moltiplicatore > 2.5f);
		Assert.Equal (20 + 10 * sequenza.Moltiplicatore, punteggio.score, 3);
		Assert.Equal ("" + punteggio.score.ToString ("0"), Su<UnityEngine.UI.Text> ("Score").text);
		Assert.Equal (-1, Casella ("1"));
		Gioco.Comando ("wait 0.2");
		// Counts the slots with a numbered label: the next round is expected to show four tiles.
		Assert.Equal (4, Enumerable.Range (0, 16).Count (k => int.TryParse (Gioco.Etichetta (k), out _)));
	}

	[Fact]
	public void UnErroreCostaTreSecondiEBloccaIlRound () {
		Gioco.Comando ("wait 2");
		GameObject uno = Gioco.Su (Casella ("1"));
		Tocca ("2");
		Assert.Equal (57, tempo.time);
		Assert.Contains ("Wrong", uno.GetComponent<Animator> ().triggers);
		Tocca ("3");
		Assert.False (sequenza.numeri [2]);
		Gioco.Comando ("wait 1.1");
		Assert.Equal (-1, Casella ("1"));
		Gioco.Comando ("wait 0.1");
		Assert.NotEqual (-1, Casella ("3"));
		Assert.Equal (-1, Casella ("4"));
	}

	[Fact]
	public void AFineTempoIlPannelloMostraIlPunteggioArrotondato () {
		Gioco.Comando ("wait 2");
		Gioca ();
		Gioco.Comando ("wait 0.2");
		// Time set to 0, then one empty command runs a frame before the tap on "1".
		tempo.time = 0;
		Gioco.Comando ("");
		Tocca ("1");
		Assert.Equal (3, Su<EndGamePanel> ("UI").NumeriPremuti);
		Gioco.Comando ("wait 1.5");
		Assert.Equal (-1, Casella ("1"));
		Assert.Equal ("" + Mathf.RoundToInt (punteggio.score), Su<UnityEngine.UI.Text> ("Final Score").text);
		Assert.False (Su<UnityEngine.UI.Text> ("Score").enabled);
	}

	[Theory]
	[InlineData (3, 2.5f, 0f)]
	[InlineData (4, 2.5f, 0.5f)]
	[InlineData (7, 4.5f, 0.5f)]
	public void IlBonusDelMoltiplicatoreDipendeDallaFinestra (int tessere, float secondi, float bonus) {
		// Sets the round's tile count before the round's tiles are tapped.
		sequenza.n = tessere;
		Gioco.Comando ("wait 1.7");
		Gioco.Comando ("wait " + secondi);
		Gioca ();
		Assert.Equal (1 + bonus, sequenza.Moltiplicatore, 0.15f);
	}
}
