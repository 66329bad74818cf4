/*
 * Reads the player's chip total from PlayerPrefs, shows it in a Text label, writes it and reward
 * flags under the user's Firebase Realtime Database node, then plays the MP3 coin sound. Any
 * exception along the way switches to the WAV clip instead.
 */
using UnityEngine;
using Firebase.Unity.Editor;
using Firebase;
using Firebase.Database;
using UnityEngine.UI;
public class CoinMove : MonoBehaviour
{

    public AudioClip coinsSoundMP3;

    public AudioClip coinsSoundWAV;

    string directReference = string.Empty;
    public Text Coins;
    public void PlaySoundeffects()
    {
        try
        {

            string ChipsPlayerPrefs = PlayerPrefs.GetString("TotalChips");
            // long.Parse throws on a missing or non-numeric value, which jumps straight to the
            // catch, so the label and database are left untouched.
            long ChipsPlayerPrefs_long = long.Parse(ChipsPlayerPrefs);
            PlayerPrefs.SetString("TotalChips", ChipsPlayerPrefs_long.ToString());
            if (ChipsPlayerPrefs_long > 99999)
            {
                // Integer division truncates, so 123456 shows as "123 K".
                ChipsPlayerPrefs_long = ChipsPlayerPrefs_long / 1000;
                Coins.text = ChipsPlayerPrefs_long + " K";
            }
            else
            {
                Coins.text = ChipsPlayerPrefs_long.ToString();
            }
            FirebaseEditorExtensions.SetEditorDatabaseUrl(FirebaseApp.DefaultInstance, "https://your-project-id.firebaseio.example/");
            directReference = "newacusers/" + UIdb.FBUSERID;
            DatabaseReference _rootRef = FirebaseDatabase.DefaultInstance.RootReference;


            // The writes are not awaited, so their failures never reach the catch below.
            _rootRef.Child(directReference).Child("Chips").SetValueAsync(PlayerPrefs.GetString("TotalChips"));
            PlayerPrefs.SetString("bonuseligible", "false");
            _rootRef.Child(directReference).Child("bonuseligible").SetValueAsync("false");
            PlayerPrefs.SetString("rewardvideoeligible", "true");
            GetComponent<AudioSource>().clip = coinsSoundMP3;
            GetComponent<AudioSource>().Play();
        }
        catch
        {
            try
            {
                // Also reached if a later step threw after the label was updated.
                GetComponent<AudioSource>().clip = coinsSoundWAV;
                GetComponent<AudioSource>().Play();
            }
            catch
            {

            }

        }
    }
}
