/*
 * An in-game version of the sound toggle that shares the same sound flag on "Sound Options", where
 * true means muted. OnEnable re-reads the flag each time the object is enabled and updates only
 * the sprite, so AudioListener.volume is not changed. NoSound flips the flag, the volume and the
 * sprite together.
 */
using UnityEngine;
using UnityEngine.UI;

public class NoSoundInGame : MonoBehaviour
{

    private Sound sound;
    private SpriteRenderer spriteRenderer;
    public Sprite NoSoundSprite;
    public Sprite SoundSprite;
    private Image myImageComponent;

    // Use this for initialization
    void OnEnable()
    {
        sound = GameObject.Find("Sound Options").GetComponent<Sound>();
        Debug.Log(sound.sound);
        myImageComponent = GetComponent<Image>();
        CheckSound();
    }

    private void CheckSound()
    {
        if (sound.sound == false)
        {
            myImageComponent.sprite = SoundSprite;
        }
        else
        {
            myImageComponent.sprite = NoSoundSprite;
        }
    }


    public void NoSound()
    {
        if (sound.sound == false)
        {
            AudioListener.volume = 0;
            myImageComponent.sprite = NoSoundSprite;
            sound.sound = true;
        }
        else
        {
            AudioListener.volume = 1;
            myImageComponent.sprite = SoundSprite;
            sound.sound = false;
        }
    }

}
