/*
 * A UI button that mutes or restores all game audio through AudioListener.volume. It stores its
 * state in the sound flag of the shared Sound component on "Sound Options", where true means
 * muted. Start caches components and runs CheckSound 0.05 seconds later to match sprite and volume
 * to that flag, and NoSound toggles all three together.
 */
using UnityEngine;
using UnityEngine.UI;

public class NoSoundButton : MonoBehaviour
{

    private Sound sound;
    private SpriteRenderer spriteRenderer;
    public Sprite NoSoundSprite;
    public Sprite SoundSprite;
    private Image myImageComponent;

    // Use this for initialization
    void Start()
    {
        sound = GameObject.Find("Sound Options").GetComponent<Sound>();
        Debug.Log(sound.sound);
        myImageComponent = GetComponent<Image>();
        Invoke("CheckSound", 0.05f);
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
            AudioListener.volume = 0;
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
