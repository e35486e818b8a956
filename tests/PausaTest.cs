/*
 * Checks the pause menu in a running game. While paused, waits and taps are expected to change
 * neither the time nor the count of pressed tiles, and the music pauses, until resume brings them
 * back. The end sound resumes only with five seconds or less left, and the in-game switches set
 * the listener volume and the music and can be turned back.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PausaTest : Partita {

	[Fact]
	public void LaPausaFermaTempoTocchiEMusicaEResumeLiRiporta () {
		Gioco.Comando ("wait 3");
		Gioco.Comando ("pause");
		Gioco.Comando ("wait 5");
		// The tap reaches the tile while paused; the test expects nothing to be counted.
		Tocca ("1");
		Assert.Equal (59, tempo.time);
		Assert.Equal (0, Su<EndGamePanel> ("UI").NumeriPremuti);
		Assert.False (Su<AudioSource> ("Musica").isPlaying);
		Gioco.Comando ("resume");
		Gioco.Comando ("wait 2");
		Tocca ("1");
		Assert.Equal (57, tempo.time);
		Assert.Equal (1, Su<EndGamePanel> ("UI").NumeriPremuti);
		Assert.True (Su<AudioSource> ("Musica").isPlaying);
		Assert.Null (GameObject.Find ("Pause Menu"));
	}

	[Theory]
	[InlineData (5, true)]
	[InlineData (6, false)]
	public void IlSuonoFinaleRiprendeSoloNegliUltimiCinqueSecondi (int secondi, bool suona) {
		tempo.time = 5;
		Gioco.Comando ("");
		Gioco.Comando ("pause");
		Assert.False (Su<AudioSource> ("SuonoFine").isPlaying);
		tempo.time = secondi;
		Gioco.Comando ("resume");
		Assert.Equal (suona, Su<AudioSource> ("SuonoFine").isPlaying);
	}

	[Fact]
	public void GliInterruttoriCambianoVolumeEMusica () {
		Gioco.Comando ("pause");
		Gioco.Comando ("sound");
		Gioco.Comando ("music");
		Gioco.Comando ("resume");
		Assert.Equal (0, AudioListener.volume);
		Assert.False (Su<AudioSource> ("Musica").isPlaying);
		Gioco.Comando ("pause");
		Assert.Equal ("off", Su<Image> ("Sound").sprite.name);
		Assert.Equal ("off", Su<Image> ("Music").sprite.name);
		Gioco.Comando ("sound");
		Gioco.Comando ("music");
		Assert.Equal (1, AudioListener.volume);
		Assert.True (Su<AudioSource> ("Musica").isPlaying);
		Assert.False (Su<Sound> ("Sound Options").music);
	}
}
