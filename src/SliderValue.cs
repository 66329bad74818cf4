/*
 * Restores the saved volume (key soundVolume, default 1) to the listener and the slider. Each
 * later slider change saves the value, applies it and plays a clip.
 */
using UnityEngine;
using UnityEngine.UI;

public class SliderValue : MonoBehaviour

{
    public Slider mainSlider;
    public AudioClip settingSound;

    public void Start()
    {
        try
        {
            AudioListener.volume = PlayerPrefs.GetFloat("soundVolume", 1);
            mainSlider.value = PlayerPrefs.GetFloat("soundVolume", 1);

        }
        catch { }


        // The listener is added after the slider value is set, so restoring the saved value does
        // not save it again or play the sound.
        mainSlider.onValueChanged.AddListener((float val) => ValueChangeCheck());
    }

    public void ValueChangeCheck()
    {
        PlayerPrefs.SetFloat("soundVolume", mainSlider.value);
        AudioListener.volume = mainSlider.value;
        GetComponent<AudioSource>().clip = settingSound;
        GetComponent<AudioSource>().Play();
        Debug.Log(mainSlider.value);
    }
}
