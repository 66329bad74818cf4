/*
 * Sets the pawn colour shown on targetMaterial. Start takes four materials from sample pawn
 * renderers, then applies the one named by the PlayerPrefs key pawnColor. A missing or unknown
 * value falls back to red and saves "red", so later starts take the red branch. Each ChangeColorto
 * method applies its colour, plays settingSound and saves the choice.
 */
using UnityEngine;

public class SetMyPreference : MonoBehaviour
{

    public AudioClip settingSound;
    public GameObject redpawn;
    public GameObject bluepawn;
    public GameObject purplepawn;
    public GameObject greenpawn;

    public GameObject targetMaterial;

    Material RedMaterial;
    Material BlueMaterial;
    Material PurpleMaterial;
    Material GreenMaterial;


    /// <summary>
    /// Needs an AudioSource on this object; GetComponent returns null without one, and the call
    /// then throws.
    /// </summary>
    private void playsound()
    {
        GetComponent<AudioSource>().clip = settingSound;
        GetComponent<AudioSource>().Play();
    }

    // Start is called before the first frame update
    void Start()
    {
        // Reading Renderer.material gives each pawn's own material instance, which is then
        // assigned to the target.
        RedMaterial = redpawn.GetComponent<Renderer>().material;
        BlueMaterial = bluepawn.GetComponent<Renderer>().material;
        PurpleMaterial = purplepawn.GetComponent<Renderer>().material;
        GreenMaterial = greenpawn.GetComponent<Renderer>().material;



        string savedColor = PlayerPrefs.GetString("pawnColor", string.Empty);

        if (savedColor.Equals("red"))
        {
            targetMaterial.GetComponent<Renderer>().material = RedMaterial;
        }
        else if (savedColor.Equals("blue"))
        {
            targetMaterial.GetComponent<Renderer>().material = BlueMaterial;
        }
        else if (savedColor.Equals("purple"))
        {
            targetMaterial.GetComponent<Renderer>().material = PurpleMaterial;
        }
        else if (savedColor.Equals("green"))
        {
            targetMaterial.GetComponent<Renderer>().material = GreenMaterial;
        }
        else
        {
            // The fallback is the only start-up branch that plays the sound.
            playsound();
            targetMaterial.GetComponent<Renderer>().material = RedMaterial;
            PlayerPrefs.SetString("pawnColor", "red");   /* Default */
        }
    }


    public void ChangeColortoRed()
    {
        playsound();
        targetMaterial.GetComponent<Renderer>().material = RedMaterial;
        PlayerPrefs.SetString("pawnColor", "red");
    }
    public void ChangeColortoBlue()
    {
        playsound();
        targetMaterial.GetComponent<Renderer>().material = BlueMaterial;
        PlayerPrefs.SetString("pawnColor", "blue");
    }
    public void ChangeColortoPurple()
    {
        playsound();
        targetMaterial.GetComponent<Renderer>().material = PurpleMaterial;
        PlayerPrefs.SetString("pawnColor", "purple");
    }
    public void ChangeColortoGreen()
    {
        playsound();
        targetMaterial.GetComponent<Renderer>().material = GreenMaterial;
        PlayerPrefs.SetString("pawnColor", "green");
    }
}
