/*
 * Keeps one global sound on/off choice in PlayerPrefs and shows it on two buttons. Start reads the
 * saved value, and each click handler writes it. Both set the AudioListener's pause and volume and
 * swap sprites so the selected button shows its pressed image.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameAudio : MonoBehaviour
{
    private int mute;

    public Sprite on;
    public Sprite onPress;
    public Sprite off;
    public Sprite offPress;
    public Button sound;
    public Button sound2;
    // Use this for initialization
    void Start()
    {
        // A missing key reads as 0, so sound starts on the first time the game runs.
        mute = PlayerPrefs.GetInt("mute");
        // 0 means sound on; any other saved value mutes.
        if (mute == 0)
        {
            sound2.image.sprite = onPress;
            sound.image.sprite = off;
            AudioListener.pause = false;
            AudioListener.volume = 1.0f;
        }
        else
        {
            sound2.image.sprite = on;
            sound.image.sprite = offPress;
            AudioListener.pause = true;
            AudioListener.volume = 0.0f;
        }

    }

    public void OnClick()
    {
        sound2.image.sprite = onPress;
        sound.image.sprite = off;
        AudioListener.pause = false;
        AudioListener.volume = 1.0f;
        mute = 0;
        PlayerPrefs.SetInt("mute", mute);
    }

    public void OnClick2()
    {
        sound2.image.sprite = on;
        sound.image.sprite = offPress;
        AudioListener.pause = true;
        AudioListener.volume = 0.0f;
        mute = 1;
        PlayerPrefs.SetInt("mute", mute);
    }
}
