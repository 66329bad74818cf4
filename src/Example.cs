/*
 * Lets the player pick a country from a dropdown whose entries are the CountriesNames members,
 * each with its flag sprite. Start fills the list and stores a placeholder CountryCode on first
 * run. Each later selection goes through OnCountriesListChange, which writes the flag's sprite
 * name both to the Firebase user node and to PlayerPrefs.
 */
using System.Collections.Generic;
using Firebase.Unity.Editor;

using UnityEngine;
using UnityEngine.UI;

public class Example : MonoBehaviour {

    public Text countryText;                      //Keep this to display the name only NOT FOR SAVING
    private string directReference = string.Empty;          //Path

    public Image Flag;
    public Dropdown CountryList;
    // Use this for initialization
    public void Start () {
        CountryList.options.Clear();
        CountryList.onValueChanged.AddListener(delegate
        {
            // The dropdown index is cast straight to the enum. This works because GetNames lists
            // members in value order and the values run from 0 to 249 with no gaps, so index 1 is
            // India.
            OnCountriesListChange(CountryList.value);
        });

        //fill the dropdown with names and images
        List<string> countryNames = new List<string> (System.Enum.GetNames(typeof(CountriesFlags.CountriesNames)));
        List<Dropdown.OptionData> options = new List<Dropdown.OptionData>();
        foreach (string name in countryNames)
        {
            // Each option's sprite is looked up by the member name, so a flag file with exactly
            // that name must exist under Resources for the entry to show an image.
            options.Add(new Dropdown.OptionData(name, CountriesFlags.LoadFlag(name)));
        }
        CountryList.AddOptions(options);



        // Only on first run, the placeholder sprite's asset name becomes the stored CountryCode.
        // Reading .name needs a SelectCountry sprite under Resources.
        if (!PlayerPrefs.HasKey("CountryCode"))
        {
            Flag.sprite = CountriesFlags.LoadFlag(CountriesFlags.CountriesNames.SelectCountry);
            countryText.text = CountriesFlags.LoadFlag(CountriesFlags.CountriesNames.SelectCountry).name; 
            PlayerPrefs.SetString("CountryCode", countryText.text);
            PlayerPrefs.Save();
        }
        
    }
    
    //update the flag and save the selected country online and locally
    public void OnCountriesListChange(int flagIndex)
    {
            Flag.sprite = CountriesFlags.LoadFlag((CountriesFlags.CountriesNames)flagIndex);
            countryText.text = CountriesFlags.LoadFlag((CountriesFlags.CountriesNames)flagIndex).name;
            FirebaseEditorExtensions.SetEditorDatabaseUrl(
                      Firebase.FirebaseApp.DefaultInstance, "https://game-project.example/");
            directReference = "newacusers/" + UIdb.FBUSERID;

            Firebase.Database.DatabaseReference dbRef = Firebase.Database.FirebaseDatabase.DefaultInstance.RootReference;
            // The stored value is the flag's asset name, for example "India" for index 1.
            // UserProfile reads it back and passes it to LoadFlag.
            dbRef.Child(directReference).Child("CountryCode").SetValueAsync(CountriesFlags.LoadFlag((CountriesFlags.CountriesNames)flagIndex).name);
            PlayerPrefs.SetString("CountryCode", countryText.text);
            PlayerPrefs.Save();
    }
}
