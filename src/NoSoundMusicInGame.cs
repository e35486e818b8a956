/*
 * A music toggle button that shows and flips the shared music flag on the Sound Options object,
 * pausing or resuming the Musica audio source. A true sound.music means music is off, and that
 * state shows NoMusicSprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class NoSoundMusicInGame : MonoBehaviour {

	private Sound sound;
	private SpriteRenderer spriteRenderer;
	public Sprite NoMusicSprite;
	public Sprite MusicSprite;
	public GameObject Musica;
	private Image myImageComponent;
	private AudioSource audiosource;

	void OnEnable(){
		sound = GameObject.Find ("Sound Options").GetComponent<Sound> ();
		Debug.Log (sound.sound);
		myImageComponent = GetComponent<Image> ();
		CheckSound ();
	}
	
	void CheckSound(){
		if (!sound.music) {
			myImageComponent.sprite = MusicSprite;
		} else {
			myImageComponent.sprite = NoMusicSprite;
		}
	}
	
	public void NoSound(){
		// The audio source is looked up on the first toggle and kept. With no Musica set, only the
		// flag and the sprite change.
		if (audiosource == null && Musica != null) {
			audiosource = Musica.GetComponent<AudioSource> ();
		}
		if (!sound.music) {
			myImageComponent.sprite = NoMusicSprite; 
			sound.music = true;
			if (audiosource != null) {
				audiosource.Pause();
			}
		} else {
			myImageComponent.sprite = MusicSprite;
			sound.music = false;
			if (audiosource != null) {
				audiosource.Play();
			}
		}
	}
}
