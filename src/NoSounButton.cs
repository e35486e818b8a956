/*
 * A UI button that toggles background music. It reads the music flag of the shared Sound component
 * on the "Sound Options" object, shows the matching sprite, and pauses or plays the AudioSource on
 * the Musica object. Start caches these components, then checkMusic matches the sprite to the
 * stored flag a moment later, and NoMusic flips the flag on each press.
 */
using UnityEngine;
using UnityEngine.UI;

public class NoSounButton : MonoBehaviour
{

    private Sound sound;
    private SpriteRenderer spriteRenderer;
    public Sprite NoMusicSprite;
    public Sprite MusicSprite;
    public GameObject Musica;
    private Image myImageComponent;
    private AudioSource audiosource;

    // Use this for initialization
    void Start()
    {
        audiosource = Musica.GetComponent<AudioSource>();
        sound = GameObject.Find("Sound Options").GetComponent<Sound>();
        myImageComponent = GetComponent<Image>();
        // checkMusic runs 0.05 seconds after Start, once the fields above are set.
        Invoke("checkMusic", 0.05f);
    }

    private void checkMusic()
    {
        Debug.Log("sound bool " + sound.music);
        // A true music flag means music is off, so the button shows NoMusicSprite and the track is
        // paused.
        if (sound.music == false)
        {
            myImageComponent.sprite = MusicSprite;
        }
        else
        {
            myImageComponent.sprite = NoMusicSprite;
            audiosource.Pause();
        }
    }


    public void NoMusic()
    {
        if (sound.music == false)
        {
            myImageComponent.sprite = NoMusicSprite;
            sound.music = true;
            audiosource.Pause();
        }
        else
        {
            myImageComponent.sprite = MusicSprite;
            sound.music = false;
            audiosource.Play();
        }
    }
}
