using UnityEngine;

public class TogglePanel : MonoBehaviour
{
    public AudioClip clicksound;

    /// <summary>
    /// Plays the click sound, sets TouchCheck.showplayerpath, and shows the given panel if it was
    /// hidden or hides it if it was shown.
    /// </summary>
    public void TogglePanelthis(GameObject panel)
    {
        this.GetComponent<AudioSource>().clip = clicksound;
        this.GetComponent<AudioSource>().Play();
        TouchCheck.showplayerpath = true;
        panel.SetActive(!panel.activeSelf);
    }
}
