/*
 * Builds only the menu, since base(false) skips "play". It checks that the menu's switches still
 * hold in the game, that Play shows one ad interstitial and keeps the same Sound object, and that
 * the exit dialog closes with resume and ends the loop with quit.
 */
using ChartboostSDK;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTest : Partita {

	public MenuTest () : base (false) {
	}

	[Fact]
	public void GliInterruttoriDelMenuValgonoAncheNelGioco () {
		Gioco.Comando ("sound");
		Gioco.Comando ("music");
		Assert.Equal ("off", Su<Image> ("Sound").sprite.name);
		Assert.Equal ("off", Su<Image> ("Music").sprite.name);
		Assert.False (Su<AudioSource> ("Musica").isPlaying);
		Gioco.Comando ("play");
		Gioco.Comando ("wait 0.2");
		Assert.False (Su<AudioSource> ("Musica").isPlaying);
		Assert.Equal (0, AudioListener.volume);
	}

	[Fact]
	public void PlayMostraUnInterstitialETieneLeImpostazioni () {
		Sound impostazioni = Su<Sound> ("Sound Options");
		int mostrati = Chartboost.shown;
		Gioco.Comando ("play");
		Assert.Equal (mostrati + 1, Chartboost.shown);
		Assert.Same (impostazioni, Su<Sound> ("Sound Options"));
		Assert.NotNull (GameObject.Find ("GameControl"));
	}

	[Fact]
	public void IlDialogoDiUscitaSiChiudeConResumeEEsceConQuit () {
		Gioco.Comando ("exit");
		Assert.NotNull (GameObject.Find ("Exit Menu"));
		Gioco.Comando ("resume");
		Assert.Null (GameObject.Find ("Exit Menu"));
		Gioco.Comando ("exit");
		// Comando returns false for "quit", and the test expects the Quit button to have set
		// Engine.quit too.
		Assert.False (Gioco.Comando ("quit"));
		Assert.True (Engine.quit);
	}
}
