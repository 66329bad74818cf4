/*
 * Shows the signed-in user's profile: display name, country name and flag read from the Firebase
 * node newacusers/ plus UIdb.FBUSERID, and a chip count from PlayerPrefs. Awake builds the path
 * and runs RefreshData. Start clears the stored room keys and runs it again, so the node is read
 * twice on load.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;
using Firebase.Database;
using Firebase.Extensions;
using Firebase.Unity.Editor;

public class UserProfile : MonoBehaviour {
    public Text countryNameInDatabase;                      //Keep this to display the name only NOT FOR SAVING
    private string directReference = string.Empty;          //Path

    public Image countryFlagInDatabase;
    public InputField displayName;
    public Text txtChipsCount;
    // Use this for initialization
    void Start () {

        PlayerPrefs.SetString("roomkey", string.Empty);
        PlayerPrefs.SetString("playerplace", string.Empty);
        PlayerPrefs.SetString("roomname", string.Empty);
        RefreshData();
    }

    void Awake()
    {
        FirebaseEditorExtensions.SetEditorDatabaseUrl(
                      Firebase.FirebaseApp.DefaultInstance, "https://game-project.example/");
        directReference = "newacusers/" + UIdb.FBUSERID;

        try
        {
            // GameObject.Find returns null when no object is named DisplayName. The resulting
            // exception is swallowed, which leaves the field as set in the Inspector.
            displayName = GameObject.Find("DisplayName").GetComponent<InputField>();
        }
        catch
        {

        }
        RefreshData();
    }
    public void RefreshData()
    {
        // The read is asynchronous and its callback runs on the main thread, so the chip count
        // below is set before the profile fields arrive.
        FirebaseDatabase.DefaultInstance.GetReference(directReference).GetValueAsync().ContinueWithOnMainThread(task => {
            if (task.IsFaulted)
            {

            }
            else if (task.IsCompleted)
            {
                DataSnapshot snapshot = task.Result;
                PlayerPrefs.SetString("DisplayName", snapshot.Child("DisplayName").Value.ToString());
                displayName.text = snapshot.Child("DisplayName").Value.ToString();
                countryNameInDatabase.text = snapshot.Child("CountryCode").Value.ToString();
                // The CountryCode stored by Example is a flag asset name, so it loads the matching
                // sprite directly.
                countryFlagInDatabase.sprite = CountriesFlags.LoadFlag(countryNameInDatabase.text);
                
                PlayerPrefs.SetString("CountryCode", snapshot.Child("CountryCode").Value.ToString());

                PlayerPrefs.Save();

            }
        });

        long amount = long.Parse(PlayerPrefs.GetString("TotalChips", "0"));
        if (amount > 99999)
        {
            // Integer division truncates, so 123456 chips shows as "123 K", while 99999 is shown
            // in full.
            amount = amount / 1000;
            txtChipsCount.text = amount + " K";
        }
        else
        {
            txtChipsCount.text = amount.ToString();
        }
    }
}
