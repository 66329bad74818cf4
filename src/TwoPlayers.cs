/*
 * Drives a two-player lobby screen that shows six stake rooms (3K, 5K, 10K, 25K, 50K and 100K
 * chips) and lets the player create or join a room in the Firebase Realtime Database. Start loads
 * the chip total from PlayerPrefs, checks Firebase dependencies and then subscribes
 * HandleValueChanged to matchmaker/twoplayers. Each change is stored in the shared snapshot field,
 * and RefereshBodes redraws every room box from it, fetching the waiting player's details from
 * smallboardrooms/<roomkey>/Players. CreatetwoPlayerRoom either pushes a new room or fills the
 * empty PlayerA or PlayerB slot of the listed one, saves the seat in PlayerPrefs and loads the
 * SmallBoardGame scene.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using System.Text;

using Firebase;
using Firebase.Auth;
using Firebase.Database;
using Firebase.Extensions;
using Firebase.Unity.Editor;

public class TwoPlayers : MonoBehaviour
{
    /// <summary>
    /// Shows the player's chip total, which Start shortens to thousands with a " K" suffix above
    /// 99999.
    /// </summary>
    public Text scoretext;

    /// <summary>
    /// Each frame must carry a Button component; the box methods enable it only when the player can
    /// afford that room's stake.
    /// </summary>
    public GameObject room3kframe;
    public GameObject room5kframe;
    public GameObject room10kframe;
    public GameObject room25kframe;
    public GameObject room50kframe;
    public GameObject room100kframe;

    /// <summary>
    /// Widgets of the 3K box. The unsuffixed playerwaitingmsg belongs to this box; the other boxes
    /// use a size suffix.
    /// </summary>
    public Text player3kname;
    public Text playerwaitingmsg;
    public Text btn3kmessage;
    public Text countryname3k;

    public Image flag3k;

    public Text player5kname;
    public Text playerwaitingmsg5k;
    public Text btn5kmessage;
    public Text countryname5k;

    public Image flag5k;


    public Text player10kname;
    public Text playerwaitingmsg10k;
    public Text btn10kmessage;
    public Text countryname10k;

    public Image flag10k;


    public Text player25kname;
    public Text playerwaitingmsg25k;
    public Text btn25kmessage;
    public Text countryname25k;

    public Image flag25k;

    public Text player50kname;
    public Text playerwaitingmsg50k;
    public Text btn50kmessage;
    public Text countryname50k;

    public Image flag50k;

    public Text player100kname;
    public Text playerwaitingmsg100k;
    public Text btn100kmessage;
    public Text countryname100k;

    public Image flag100k;


    /// <summary>
    /// Filled from PlayerPrefs when a room is created or joined, and written into the player's slot
    /// in the room record.
    /// </summary>
    string Pname = string.Empty;
    string PCountrycode = string.Empty;

    /// <summary>
    /// The room keys last read from matchmaker/twoplayers/&lt;size&gt;/roomkey by the matching box
    /// method, naming a record under smallboardrooms.
    /// </summary>
    private string roomkey3k;
    private string roomkey5k;
    private string roomkey10k;
    private string roomkey25k;
    private string roomkey50k;
    private string roomkey100k;
    /// <summary>
    /// Chip total read once in Start; every affordability check compares against it, so later
    /// changes to PlayerPrefs only take effect on the next Start.
    /// </summary>
    private long usertotalchips;
    /// <summary>
    /// Working copy used only to build the shortened score text, leaving usertotalchips unscaled.
    /// </summary>
    private long usertotalchipstemp;


    /// <summary>
    /// Stays UnavailableOther until the dependency check in Start completes.
    /// </summary>
    private Firebase.DependencyStatus dependencyStatus = Firebase.DependencyStatus.UnavailableOther;


    /// <summary>
    /// Root of the database, taken in Start; room creation and joins write through it.
    /// </summary>
    DatabaseReference MyDatabasereference;

    /// <summary>
    /// Reused batch for closing a room after a join, cleared before each use so keys from an
    /// earlier join do not carry over.
    /// </summary>
    Dictionary<string, object> DicClosedRoom = new Dictionary<string, object>();
    public AudioClip settingSound;
    /// <summary>
    /// Reset to true in Start and set to false once this client pushes a new room.
    /// </summary>
    public bool allowcreateroom = true;

    /// <summary>
    /// Latest contents of matchmaker/twoplayers, written by the initial fetch in Start and by every
    /// ValueChanged event; every box method reads it.
    /// </summary>
    DataSnapshot snapshot;

    /// <summary>
    /// Needs an AudioSource on the same GameObject; GetComponent is called twice but returns the
    /// same component.
    /// </summary>
    void playsound()
    {
        GetComponent<AudioSource>().clip = settingSound;
        GetComponent<AudioSource>().Play();
    }
    /// <summary>
    /// Order matters here: the chip total must be read before any refresh uses it, and the listener
    /// is attached only after the dependency check succeeds.
    /// </summary>
    void Start()
    {
        allowcreateroom = true;
        // Convert.ToInt64 returns 0 when the preference is missing and GetString yields null; any
        // non-numeric text throws and stops the rest of Start.
        usertotalchips = System.Convert.ToInt64(PlayerPrefs.GetString("TotalChips"));

        usertotalchipstemp = usertotalchips;
        // Integer division drops the remainder: 123456 chips show as "123 K", while 99999 is shown
        // in full.
        if (usertotalchipstemp > 99999)
        {
            usertotalchipstemp = usertotalchipstemp / 1000;
            scoretext.text = usertotalchipstemp + " K";

        }
        else
        {
            scoretext.text = usertotalchipstemp.ToString();

        }



        // Sets the database address the editor uses before the root reference is taken on the next
        // line.
        Firebase.Unity.Editor.FirebaseEditorExtensions.SetEditorDatabaseUrl(FirebaseApp.DefaultInstance, "https://board-rooms-db.example/");

        MyDatabasereference = FirebaseDatabase.DefaultInstance.RootReference;

        // InitializeFirebase, and through it the ValueChanged subscription, runs only when the
        // check reports Available; otherwise the error is logged and the boxes are not refreshed
        // by this path.
        Firebase.FirebaseApp.CheckAndFixDependenciesAsync().ContinueWith(task => {
            dependencyStatus = task.Result;
            if (dependencyStatus == Firebase.DependencyStatus.Available)
            {
                InitializeFirebase();
            }
            else
            {
                Debug.LogError(
                  "Could not resolve all Firebase dependencies: " + dependencyStatus);
            }
        });

        // One-time read that seeds the snapshot field; it does not redraw the boxes, so the screen
        // fills on the first ValueChanged event.
        FirebaseDatabase.DefaultInstance.RootReference.Child("matchmaker").Child("twoplayers")
   .GetValueAsync().ContinueWith(task =>
   {
       if (task.IsFaulted)
       {
       }
       else if (task.IsCompleted)
       {

           snapshot = task.Result;

       }
   });
    }

    /// <summary>
    /// Detaches HandleValueChanged, so further matchmaker changes no longer redraw the boxes.
    /// </summary>
    protected void StopListener()
    {
        FirebaseDatabase.DefaultInstance
 .GetReference("matchmaker").Child("twoplayers").ValueChanged -= HandleValueChanged;
    }

    /// <summary>
    /// Sets the editor database address, then replaces it with the app's configured URL when one
    /// exists, before starting the listener.
    /// </summary>
    protected virtual void InitializeFirebase()
    {
        var app = Firebase.FirebaseApp.DefaultInstance;
        app.SetEditorDatabaseUrl("https://board-rooms-db.example/");
        if (app.Options.DatabaseUrl != null)
            app.SetEditorDatabaseUrl(app.Options.DatabaseUrl);

        StartListener();

    }








    /// <summary>
    /// Resets all six boxes to their empty state: no name, message, country or flag, and the button
    /// reads "Enter".
    /// </summary>
    public void ClearAllBoxes()
    {
        player3kname.text = string.Empty;
        playerwaitingmsg.text = string.Empty;
        countryname3k.text = string.Empty;
        flag3k.sprite = null;
        btn3kmessage.text = "Enter";


        player5kname.text = string.Empty;
        playerwaitingmsg5k.text = string.Empty;
        countryname5k.text = string.Empty;
        flag5k.sprite = null;
        btn5kmessage.text = "Enter";

        player10kname.text = string.Empty;
        playerwaitingmsg10k.text = string.Empty;
        countryname10k.text = string.Empty;
        flag10k.sprite = null;
        btn10kmessage.text = "Enter";


        player25kname.text = string.Empty;
        playerwaitingmsg25k.text = string.Empty;
        countryname25k.text = string.Empty;
        flag25k.sprite = null;
        btn25kmessage.text = "Enter";

        player50kname.text = string.Empty;
        playerwaitingmsg50k.text = string.Empty;
        countryname50k.text = string.Empty;
        flag50k.sprite = null;
        btn50kmessage.text = "Enter";

        player100kname.text = string.Empty;
        playerwaitingmsg100k.text = string.Empty;
        countryname100k.text = string.Empty;
        flag100k.sprite = null;
        btn100kmessage.text = "Enter";
    }

    /// <summary>
    /// ValueChanged delivers the current contents on subscription and again after each change, so
    /// the boxes are redrawn from every new snapshot.
    /// </summary>
    void HandleValueChanged(object sender, ValueChangedEventArgs args)
    {
        // On a database error, the old snapshot stays and the boxes keep their last contents.
        if (args.DatabaseError != null)
        {
            Debug.LogError(args.DatabaseError.Message);
            return;
        }
        snapshot = args.Snapshot;
        RefereshBodes();

    }

    /// <summary>
    /// Any exception thrown while subscribing is swallowed, leaving the lobby without live updates.
    /// </summary>
    protected void StartListener()
    {
        try
        {
            FirebaseDatabase.DefaultInstance
 .GetReference("matchmaker").Child("twoplayers").ValueChanged += HandleValueChanged;
        }
        catch
        {

        }

    }
    /// <summary>
    /// Each box is refreshed in its own try block so that a failure in one, such as missing data,
    /// blanks only that box and the rest still update. The try covers only the synchronous part of
    /// each method; the fetch callbacks run later, outside it.
    /// </summary>
    public void RefereshBodes()
    {
        try
        {
            get3kboxready();
        }
        catch
        {
            player3kname.text = string.Empty;
            playerwaitingmsg.text = string.Empty;
            countryname3k.text = string.Empty;
            flag3k.sprite = null;
            btn3kmessage.text = "Enter";
        }
        try
        {
            get5kboxready();
        }
        catch
        {
            player5kname.text = string.Empty;
            playerwaitingmsg5k.text = string.Empty;
            countryname5k.text = string.Empty;
            flag5k.sprite = null;
            btn5kmessage.text = "Enter";
        }
        try
        {
            get10kboxready();
        }
        catch
        {
            player10kname.text = string.Empty;
            playerwaitingmsg10k.text = string.Empty;
            countryname10k.text = string.Empty;
            flag10k.sprite = null;
            btn10kmessage.text = "Enter";
        }
        try
        {
            get25kboxready();
        }
        catch
        {
            player25kname.text = string.Empty;
            playerwaitingmsg25k.text = string.Empty;
            countryname25k.text = string.Empty;
            flag25k.sprite = null;
            btn25kmessage.text = "Enter";
        }
        try
        {
            get50kboxready();
        }
        catch
        {
            player50kname.text = string.Empty;
            playerwaitingmsg50k.text = string.Empty;
            countryname50k.text = string.Empty;
            flag50k.sprite = null;
            btn50kmessage.text = "Enter";
        }
        try
        {
            get100kboxready();
        }
        catch
        {
            player100kname.text = string.Empty;
            playerwaitingmsg100k.text = string.Empty;
            countryname100k.text = string.Empty;
            flag100k.sprite = null;
            btn100kmessage.text = "Enter";
        }
    }

    /// <summary>
    /// Sets the 100K button's interactable state from the chip total, and when a matchmaker entry
    /// exists, fetches that room's Players node to show the waiting player.
    /// </summary>
    void get100kboxready()
    {
        // Example: with 99999 chips the button is disabled; with 100000 it is enabled.
        if (usertotalchips < 100000)
        {
            room100kframe.GetComponent<Button>().interactable = false;
        }
        else
        {
            room100kframe.GetComponent<Button>().interactable = true;

        }

        // HasChildren is false when there is no 100K entry under matchmaker/twoplayers, which the
        // final branch shows as an empty box.
        if (snapshot.Child("100K").HasChildren)
        {

            DataSnapshot finaldata = null;
            // Missing roomkey makes Value null and this throws, which RefereshBodes catches and
            // turns into an empty box.
            roomkey100k = snapshot.Child("100K").Child("roomkey").Value.ToString();
            string finalpath = string.Empty;
            finalpath = "smallboardrooms/" + roomkey100k.ToString() + "/Players";
            // The callback runs on Unity's main thread, so it can change UI components directly.
            FirebaseDatabase.DefaultInstance
       .GetReference(finalpath).GetValueAsync().ContinueWithOnMainThread(task =>
       {
           if (task.IsFaulted)
           {
               player100kname.text = string.Empty;
               playerwaitingmsg100k.text = string.Empty;
               countryname100k.text = string.Empty;
               flag100k.sprite = null;
               btn100kmessage.text = "Enter";
           }
           else if (task.IsCompleted)
           {
               finaldata = task.Result;

               // Reads the snapshot field when the callback runs, not when the fetch started, so a
               // newer ValueChanged event may already have replaced it. The PlayerA flag wins;
               // PlayerB is shown only when PlayerA is not "yes".
               if (snapshot.Child("100K").Child("PlayerA").Value.ToString().Equals("yes"))
               {
                   // Example: with PlayerA flagged "yes" in matchmaker, this slot's DisplayName
                   // and CountryCode fill the box, the flag sprite is looked up from the code and
                   // the button becomes "Join In".
                   player100kname.text = finaldata.Child("PlayerA").Child("DisplayName").Value.ToString();
                   playerwaitingmsg100k.text = "waiting...";
                   countryname100k.text = finaldata.Child("PlayerA").Child("CountryCode").Value.ToString();
                   Sprite tempsprite15 = CountriesFlags.LoadFlag(countryname100k.text);
                   flag100k.sprite = tempsprite15;
                   btn100kmessage.text = "Join In";
               }
               else if (snapshot.Child("100K").Child("PlayerB").Value.ToString().Equals("yes"))
               {
                   player100kname.text = finaldata.Child("PlayerB").Child("DisplayName").Value.ToString();
                   countryname100k.text = finaldata.Child("PlayerB").Child("CountryCode").Value.ToString();
                   playerwaitingmsg100k.text = "waiting...";
                   Sprite tempsprite15 = CountriesFlags.LoadFlag(countryname100k.text);
                   flag100k.sprite = tempsprite15;
                   btn100kmessage.text = "Join In";
               }

           }
       });


        }
        else
        {
            player100kname.text = string.Empty;
            playerwaitingmsg100k.text = string.Empty;
            countryname100k.text = string.Empty;
            flag100k.sprite = null;
            btn100kmessage.text = "Enter";
        }


    }
    /// <summary>
    /// Same flow as the 100K box, using the 25K key and a threshold of 25000 chips, so a total of
    /// 24999 disables the button.
    /// </summary>
    void get25kboxready()
    {
        if (usertotalchips < 25000)
        {
            room25kframe.GetComponent<Button>().interactable = false;
        }
        else
        {
            room25kframe.GetComponent<Button>().interactable = true;

        }
        // Either no 25K entry exists and the box is cleared below, or its roomkey leads to the
        // Players fetch.
        if (snapshot.Child("25K").HasChildren)
        {

            DataSnapshot finaldata = null;
            roomkey25k = snapshot.Child("25K").Child("roomkey").Value.ToString();
            string finalpath = string.Empty;
            finalpath = "smallboardrooms/" + roomkey25k.ToString() + "/Players";
            FirebaseDatabase.DefaultInstance
       .GetReference(finalpath).GetValueAsync().ContinueWithOnMainThread(task =>
       {
           if (task.IsFaulted)
           {
               player25kname.text = string.Empty;
               playerwaitingmsg25k.text = string.Empty;
               countryname25k.text = string.Empty;
               flag25k.sprite = null;
               btn25kmessage.text = "Enter";
           }
           else if (task.IsCompleted)
           {
               finaldata = task.Result;

               // Checks the slot flags in the current snapshot field, PlayerA first.
               if (snapshot.Child("25K").Child("PlayerA").Value.ToString().Equals("yes"))
               {
                   player25kname.text = finaldata.Child("PlayerA").Child("DisplayName").Value.ToString();
                   playerwaitingmsg25k.text = "waiting...";
                   countryname25k.text = finaldata.Child("PlayerA").Child("CountryCode").Value.ToString();
                   Sprite tempsprite10 = CountriesFlags.LoadFlag(countryname25k.text);
                   flag25k.sprite = tempsprite10;
                   btn25kmessage.text = "Join In";
               }
               else if (snapshot.Child("25K").Child("PlayerB").Value.ToString().Equals("yes"))
               {
                   player25kname.text = finaldata.Child("PlayerB").Child("DisplayName").Value.ToString();
                   countryname25k.text = finaldata.Child("PlayerB").Child("CountryCode").Value.ToString();
                   playerwaitingmsg25k.text = "waiting...";
                   Sprite tempsprite10 = CountriesFlags.LoadFlag(countryname25k.text);
                   flag25k.sprite = tempsprite10;
                   btn25kmessage.text = "Join In";
               }

           }
       });


        }
        else
        {
            player25kname.text = string.Empty;
            playerwaitingmsg25k.text = string.Empty;
            countryname25k.text = string.Empty;
            flag25k.sprite = null;
            btn25kmessage.text = "Enter";
        }


    }

    /// <summary>
    /// Same flow for the 50K key with a threshold of 50000 chips.
    /// </summary>
    void get50kboxready()
    {
        if (usertotalchips < 50000)
        {
            room50kframe.GetComponent<Button>().interactable = false;
        }
        else
        {
            room50kframe.GetComponent<Button>().interactable = true;

        }
        // Either no 50K entry exists and the box is cleared below, or its roomkey leads to the
        // Players fetch.
        if (snapshot.Child("50K").HasChildren)
        {

            DataSnapshot finaldata = null;
            roomkey50k = snapshot.Child("50K").Child("roomkey").Value.ToString();
            string finalpath = string.Empty;
            finalpath = "smallboardrooms/" + roomkey50k.ToString() + "/Players";
            FirebaseDatabase.DefaultInstance
       .GetReference(finalpath).GetValueAsync().ContinueWithOnMainThread(task =>
       {
           if (task.IsFaulted)
           {
               player50kname.text = string.Empty;
               playerwaitingmsg50k.text = string.Empty;
               countryname50k.text = string.Empty;
               flag50k.sprite = null;
               btn50kmessage.text = "Enter";
           }
           else if (task.IsCompleted)
           {
               finaldata = task.Result;

               // The PlayerA flag is checked first; PlayerB is shown only if PlayerA is not "yes".
               if (snapshot.Child("50K").Child("PlayerA").Value.ToString().Equals("yes"))
               {
                   player50kname.text = finaldata.Child("PlayerA").Child("DisplayName").Value.ToString();
                   playerwaitingmsg50k.text = "waiting...";
                   countryname50k.text = finaldata.Child("PlayerA").Child("CountryCode").Value.ToString();
                   Sprite tempsprite5 = CountriesFlags.LoadFlag(countryname50k.text);
                   flag50k.sprite = tempsprite5;
                   btn50kmessage.text = "Join In";
               }
               else if (snapshot.Child("50K").Child("PlayerB").Value.ToString().Equals("yes"))
               {
                   player50kname.text = finaldata.Child("PlayerB").Child("DisplayName").Value.ToString();
                   countryname50k.text = finaldata.Child("PlayerB").Child("CountryCode").Value.ToString();
                   playerwaitingmsg50k.text = "waiting...";
                   Sprite tempsprite5 = CountriesFlags.LoadFlag(countryname50k.text);
                   flag50k.sprite = tempsprite5;
                   btn50kmessage.text = "Join In";
               }

           }
       });


        }
        else
        {
            player50kname.text = string.Empty;
            playerwaitingmsg50k.text = string.Empty;
            countryname50k.text = string.Empty;
            flag50k.sprite = null;
            btn50kmessage.text = "Enter";
        }


    }


    /// <summary>
    /// Same flow for the 10K key with a threshold of 10000 chips.
    /// </summary>
    void get10kboxready()
    {
        if (usertotalchips < 10000)
        {
            room10kframe.GetComponent<Button>().interactable = false;
        }
        else
        {
            room10kframe.GetComponent<Button>().interactable = true;

        }
        // Either no 10K entry exists and the box is cleared below, or its roomkey leads to the
        // Players fetch.
        if (snapshot.Child("10K").HasChildren)
        {

            DataSnapshot finaldata = null;
            roomkey10k = snapshot.Child("10K").Child("roomkey").Value.ToString();
            string finalpath = string.Empty;
            finalpath = "smallboardrooms/" + roomkey10k.ToString() + "/Players";
            FirebaseDatabase.DefaultInstance
       .GetReference(finalpath).GetValueAsync().ContinueWithOnMainThread(task =>
       {
           if (task.IsFaulted)
           {
               player10kname.text = string.Empty;
               playerwaitingmsg10k.text = string.Empty;
               countryname10k.text = string.Empty;
               flag10k.sprite = null;
               btn10kmessage.text = "Enter";
           }
           else if (task.IsCompleted)
           {
               finaldata = task.Result;

               // The PlayerA flag is checked first, then the PlayerB flag.
               if (snapshot.Child("10K").Child("PlayerA").Value.ToString().Equals("yes"))
               {
                   player10kname.text = finaldata.Child("PlayerA").Child("DisplayName").Value.ToString();
                   playerwaitingmsg10k.text = "waiting...";
                   countryname10k.text = finaldata.Child("PlayerA").Child("CountryCode").Value.ToString();
                   Sprite tempsprite3 = CountriesFlags.LoadFlag(countryname10k.text);
                   flag10k.sprite = tempsprite3;
                   btn10kmessage.text = "Join In";
               }
               else if (snapshot.Child("10K").Child("PlayerB").Value.ToString().Equals("yes"))
               {
                   player10kname.text = finaldata.Child("PlayerB").Child("DisplayName").Value.ToString();
                   countryname10k.text = finaldata.Child("PlayerB").Child("CountryCode").Value.ToString();
                   playerwaitingmsg10k.text = "waiting...";
                   Sprite tempsprite3 = CountriesFlags.LoadFlag(countryname10k.text);
                   flag10k.sprite = tempsprite3;
                   btn10kmessage.text = "Join In";
               }

           }
       });


        }
        else
        {
            player10kname.text = string.Empty;
            playerwaitingmsg10k.text = string.Empty;
            countryname10k.text = string.Empty;
            flag10k.sprite = null;
            btn10kmessage.text = "Enter";
        }


    }


    /// <summary>
    /// Same flow for the 5K key with a threshold of 5000 chips.
    /// </summary>
    void get5kboxready()
    {
        if (usertotalchips < 5000)
        {
            room5kframe.GetComponent<Button>().interactable = false;
        }
        else
        {
            room5kframe.GetComponent<Button>().interactable = true;

        }
        // Either no 5K entry exists and the box is cleared below, or its roomkey leads to the
        // Players fetch.
        if (snapshot.Child("5K").HasChildren)
        {

            DataSnapshot finaldata = null;
            roomkey5k = snapshot.Child("5K").Child("roomkey").Value.ToString();
            string finalpath = string.Empty;
            finalpath = "smallboardrooms/" + roomkey5k.ToString() + "/Players";
            FirebaseDatabase.DefaultInstance
       .GetReference(finalpath).GetValueAsync().ContinueWithOnMainThread(task =>
       {
           if (task.IsFaulted)
           {
               player5kname.text = string.Empty;
               playerwaitingmsg5k.text = string.Empty;
               countryname5k.text = string.Empty;
               flag5k.sprite = null;
               btn5kmessage.text = "Enter";
           }
           else if (task.IsCompleted)
           {
               finaldata = task.Result;

               // The PlayerA flag is checked first, then the PlayerB flag.
               if (snapshot.Child("5K").Child("PlayerA").Value.ToString().Equals("yes"))
               {
                   player5kname.text = finaldata.Child("PlayerA").Child("DisplayName").Value.ToString();
                   playerwaitingmsg5k.text = "waiting...";
                   countryname5k.text = finaldata.Child("PlayerA").Child("CountryCode").Value.ToString();
                   Sprite tempsprite2 = CountriesFlags.LoadFlag(countryname5k.text);
                   flag5k.sprite = tempsprite2;
                   btn5kmessage.text = "Join In";
               }
               else if (snapshot.Child("5K").Child("PlayerB").Value.ToString().Equals("yes"))
               {
                   player5kname.text = finaldata.Child("PlayerB").Child("DisplayName").Value.ToString();
                   countryname5k.text = finaldata.Child("PlayerB").Child("CountryCode").Value.ToString();
                   playerwaitingmsg5k.text = "waiting...";
                   Sprite tempsprite2 = CountriesFlags.LoadFlag(countryname5k.text);
                   flag5k.sprite = tempsprite2;
                   btn5kmessage.text = "Join In";
               }

           }
       });


        }
        else
        {
            player5kname.text = string.Empty;
            playerwaitingmsg5k.text = string.Empty;
            countryname5k.text = string.Empty;
            flag5k.sprite = null;
            btn5kmessage.text = "Enter";
        }


    }
    /// <summary>
    /// Same flow for the 3K key with a threshold of 3000 chips; this box uses the unsuffixed
    /// playerwaitingmsg field.
    /// </summary>
    void get3kboxready()
    {
        if (usertotalchips < 3000)
        {
            room3kframe.GetComponent<Button>().interactable = false;
        }
        else
        {
            room3kframe.GetComponent<Button>().interactable = true;

        }

        // Either no 3K entry exists and the box is cleared below, or its roomkey leads to the
        // Players fetch.
        if (snapshot.Child("3K").HasChildren)
        {

            DataSnapshot finaldata = null;
            roomkey3k = snapshot.Child("3K").Child("roomkey").Value.ToString();
            string finalpath = string.Empty;
            finalpath = "smallboardrooms/" + roomkey3k.ToString() + "/Players";
            FirebaseDatabase.DefaultInstance
       .GetReference(finalpath).GetValueAsync().ContinueWithOnMainThread(task =>
       {
           if (task.IsFaulted)
           {
               player3kname.text = string.Empty;
               playerwaitingmsg.text = string.Empty;
               countryname3k.text = string.Empty;
               flag3k.sprite = null;
               btn3kmessage.text = "Enter";
           }
           else if (task.IsCompleted)
           {
               finaldata = task.Result;

               // The PlayerA flag is checked first, then the PlayerB flag.
               if (snapshot.Child("3K").Child("PlayerA").Value.ToString().Equals("yes"))
               {
                   player3kname.text = finaldata.Child("PlayerA").Child("DisplayName").Value.ToString();
                   playerwaitingmsg.text = "waiting...";
                   countryname3k.text = finaldata.Child("PlayerA").Child("CountryCode").Value.ToString();
                   Sprite tempsprite = CountriesFlags.LoadFlag(countryname3k.text);
                   flag3k.sprite = tempsprite;
                   btn3kmessage.text = "Join In";
               }
               else if (snapshot.Child("3K").Child("PlayerB").Value.ToString().Equals("yes"))
               {
                   player3kname.text = finaldata.Child("PlayerB").Child("DisplayName").Value.ToString();
                   countryname3k.text = finaldata.Child("PlayerB").Child("CountryCode").Value.ToString();
                   playerwaitingmsg.text = "waiting...";
                   Sprite tempsprite = CountriesFlags.LoadFlag(countryname3k.text);
                   flag3k.sprite = tempsprite;
                   btn3kmessage.text = "Join In";
               }

           }
       });


        }
        else
        {
            player3kname.text = string.Empty;
            playerwaitingmsg.text = string.Empty;
            countryname3k.text = string.Empty;
            flag3k.sprite = null;
            btn3kmessage.text = "Enter";
        }


    }
    /// <summary>
    /// Creates a room for the given stake, or takes a free seat in the one already listed under
    /// matchmaker/twoplayers/&lt;betamount&gt;. The argument is both parsed for the stake and used
    /// unchanged as the matchmaker key, while the boxes read keys such as "3K". Every path that
    /// takes a seat saves roomkey, playerplace and roomname in PlayerPrefs before loading
    /// SmallBoardGame.
    /// </summary>
    public void CreatetwoPlayerRoom(string betamount)
    {
        playsound();
        string roomname;

        long betinthousands = 0;

        string betdigits = string.Empty;
        betdigits = betamount;
        // Example: "5K" becomes "5" after the replacements, which gives 5 × 1000 = 5000 chips.
        // Text left with other letters makes Convert.ToInt64 throw.
        betdigits = betdigits.Replace("CHIPS", string.Empty);
        betdigits = betdigits.Replace("k", string.Empty);
        betdigits = betdigits.Replace("K", string.Empty);
        Debug.Log(betdigits);

        betinthousands = System.Convert.ToInt64(betdigits);
        long finalbetchips = betinthousands * 1000;
        // Stored before the affordability check, so betchips is updated even when the player
        // cannot afford the stake.
        PlayerPrefs.SetString("betchips", finalbetchips.ToString());
        PlayerPrefs.Save();


        // Compares against a fresh PlayerPrefs read, not the usertotalchips cached in Start; with
        // too few chips nothing else happens.
        if (System.Convert.ToInt64(PlayerPrefs.GetString("TotalChips")) >= finalbetchips)
        {
            {
                roomname = betamount;
                

                Pname = PlayerPrefs.GetString("DisplayName");
                PCountrycode = PlayerPrefs.GetString("CountryCode");
                DataSnapshot matchmakerSnapshot = null;
                string Roomkey = string.Empty;
                // Reads the whole matchmaker node so that the existence check and the room key
                // come from one snapshot.
                FirebaseDatabase.DefaultInstance.RootReference.Child("matchmaker").GetValueAsync().ContinueWithOnMainThread(task =>
                {
                    if (task.IsFaulted)
                    {
                    }
                    else if (task.IsCompleted)
                    {

                        matchmakerSnapshot = task.Result;
                        // A new room is created only when no entry with children exists for this
                        // stake; otherwise the existing room is joined.
                        if (!(matchmakerSnapshot != null && matchmakerSnapshot.Child("twoplayers").Child(roomname).HasChildren))
                        {
                            allowcreateroom = false;
                            // Push generates a new unique child key on the client; the room record
                            // itself is written further down.
                            Roomkey = MyDatabasereference.Child("smallboardrooms").Push().Key;
                            Dictionary<string, object> childUpdates = new Dictionary<string, object>();
                            childUpdates.Clear();
                            childUpdates["roomkey"] = Roomkey;
                            childUpdates["PlayerA"] = "yes";
                            // Lists the new room for the boxes: its key plus PlayerA marked as
                            // seated. The write is not awaited.
                            MyDatabasereference.Child("matchmaker").Child("twoplayers").Child(roomname).UpdateChildrenAsync(childUpdates);

                            try
                            {
                                PlayerPrefs.SetString("roomkey", Roomkey);
                                PlayerPrefs.SetString("playerplace", "PlayerA");
                                PlayerPrefs.SetString("roomname", roomname);

                                PlayerPrefs.Save();
                            }
                            catch { }
                            // Keys containing "/" make UpdateChildrenAsync write those deep paths
                            // while leaving other children of the room untouched. This seeds the
                            // creator's PlayerA slot and the room settings.
                            Dictionary<string, object> childUpdates2 = new Dictionary<string, object>();
                            childUpdates2.Clear();
                            childUpdates2["Players/PlayerA/uid"] = UIdb.FBUSERID;
                            childUpdates2["Players/PlayerA/DisplayName"] = Pname;
                            childUpdates2["Players/PlayerA/CountryCode"] = PCountrycode;
                            childUpdates2["Players/PlayerA/firstmoveeligible"] = "no";
                            childUpdates2["Players/PlayerA/innergrideligible"] = "no";
                            childUpdates2["Players/PlayerA/pa"] = "0";
                            childUpdates2["Players/PlayerA/pb"] = "0";
                            childUpdates2["Players/PlayerA/pc"] = "0";
                            childUpdates2["Players/PlayerA/pd"] = "0";
                            childUpdates2["Players/PlayerA/activemove"] = string.Empty;
                            childUpdates2["Players/PlayerA/dicevalue"] = "0";

                            // The stake name is stored in upper case in the room record, while
                            // matchmaker and PlayerPrefs keep it as passed.
                            childUpdates2["roomname"] = roomname.ToUpper();
                            childUpdates2["maxplayers"] = "2";
                            childUpdates2["roomstatus"] = "Open";
                            childUpdates2["membersinroom"] = "1";
                            childUpdates2["betsize"] = finalbetchips.ToString();

                            childUpdates2["gamestatus"] = "Open";
                            childUpdates2["totalpotvalue"] = "0";


                            childUpdates2["betsize"] = finalbetchips.ToString();
                            // The creator, always seated as PlayerA, gets the first dice turn.
                            childUpdates2["diceturn"] = "PlayerA";
                            childUpdates2["nodicea"] = "0";
                            childUpdates2["nodiceb"] = "0";






                            FirebaseDatabase.DefaultInstance.RootReference.Child("smallboardrooms").Child(Roomkey).UpdateChildrenAsync(childUpdates2);



                            // Loads the game scene right after issuing the writes without waiting
                            // for them, and the listener stays attached.
                            UnityEngine.SceneManagement.SceneManager.LoadScene("SmallBoardGame");
                        }
                        else
                        {
                            DataSnapshot roomSnapshot = null;
                            // The room key comes from the matchmaker entry; a missing roomkey
                            // makes Value null and the call throws inside this callback.
                            FirebaseDatabase.DefaultInstance
       .GetReference("smallboardrooms").Child(matchmakerSnapshot.Child("twoplayers").Child(roomname).Child("roomkey").Value.ToString()).GetValueAsync().ContinueWithOnMainThread(roomTask =>
       {
           if (roomTask.IsFaulted)
           {
           }
           else if (roomTask.IsCompleted)
           {

               roomSnapshot = roomTask.Result;
               // Seat choice: PlayerA is taken if its slot has no children and gamestatus is
               // "Open"; otherwise PlayerB under the same condition. If neither matches, nothing
               // is written and the scene does not change.
               if (!roomSnapshot.Child("Players").Child("PlayerA").HasChildren && roomSnapshot.Child("gamestatus").Value.Equals("Open"))
               {
                   try
                   {
                       PlayerPrefs.SetString("roomkey", matchmakerSnapshot.Child("twoplayers").Child(roomname).Child("roomkey").Value.ToString());
                       PlayerPrefs.SetString("playerplace", "PlayerA");
                       PlayerPrefs.SetString("roomname", roomname);

                       PlayerPrefs.Save();
                   }
                   catch { }
                   // Same fields as the creator's slot, written relative to Players/PlayerA.
                   Dictionary<string, object> childUpdates = new Dictionary<string, object>();
                   childUpdates.Clear();
                   childUpdates["uid"] = UIdb.FBUSERID;
                   childUpdates["DisplayName"] = Pname;

                   childUpdates["CountryCode"] = PCountrycode;


                   childUpdates["firstmoveeligible"] = "no";
                   childUpdates["innergrideligible"] = "no";
                   childUpdates["pa"] = "0";
                   childUpdates["pb"] = "0";
                   childUpdates["pc"] = "0";
                   childUpdates["pd"] = "0";
                   childUpdates["activemove"] = string.Empty;
                   childUpdates["dicevalue"] = "0";

                   MyDatabasereference.Child("smallboardrooms").Child(matchmakerSnapshot.Child("twoplayers").Child(roomname).Child("roomkey").Value.ToString()).Child("Players").Child("PlayerA").UpdateChildrenAsync(childUpdates);
                   // Sets the seat flag in matchmaker so the lobby boxes show this player as
                   // waiting.
                   MyDatabasereference.Child("matchmaker").Child("twoplayers").Child(roomname).Child("PlayerA").SetValueAsync("yes");
                   DicClosedRoom.Clear();
                   // Marks the room as closed with two members but keeps gamestatus and the
                   // matchmaker entry, unlike the PlayerB branch.
                   DicClosedRoom["membersinroom"] = "2";
                   DicClosedRoom["roomstatus"] = "closed";
                   DicClosedRoom["Players/PlayerA/dicevalue"] = "0";


                   MyDatabasereference.Child("smallboardrooms").Child(matchmakerSnapshot.Child("twoplayers").Child(roomname).Child("roomkey").Value.ToString()).UpdateChildrenAsync(DicClosedRoom);

                   // Only this branch detaches the lobby listener before leaving the scene.
                   StopListener();

                   UnityEngine.SceneManagement.SceneManager.LoadScene("SmallBoardGame");
               }
               else if (!roomSnapshot.Child("Players").Child("PlayerB").HasChildren && roomSnapshot.Child("gamestatus").Value.Equals("Open"))
               {
                   try
                   {
                       PlayerPrefs.SetString("roomkey", matchmakerSnapshot.Child("twoplayers").Child(roomname).Child("roomkey").Value.ToString());
                       PlayerPrefs.SetString("playerplace", "PlayerB");
                       PlayerPrefs.SetString("roomname", roomname);
                       PlayerPrefs.Save();
                   }
                   catch { }
                   // Fills the PlayerB slot with the same starting values as the creator's slot.
                   Dictionary<string, object> childUpdates = new Dictionary<string, object>();
                   childUpdates.Clear();
                   childUpdates["uid"] = UIdb.FBUSERID;
                   childUpdates["DisplayName"] = Pname;

                   childUpdates["CountryCode"] = PCountrycode;


                   childUpdates["firstmoveeligible"] = "no";
                   childUpdates["innergrideligible"] = "no";
                   childUpdates["pa"] = "0";
                   childUpdates["pb"] = "0";
                   childUpdates["pc"] = "0";
                   childUpdates["pd"] = "0";
                   childUpdates["activemove"] = string.Empty;
                   childUpdates["dicevalue"] = "0";

                   MyDatabasereference.Child("smallboardrooms").Child(matchmakerSnapshot.Child("twoplayers").Child(roomname).Child("roomkey").Value.ToString()).Child("Players").Child("PlayerB").UpdateChildrenAsync(childUpdates);
                   MyDatabasereference.Child("matchmaker").Child("twoplayers").Child(roomname).Child("PlayerB").SetValueAsync("yes");
                   // Besides closing the room, this branch sets gamestatus to "started", so later
                   // joins fail the "Open" check.
                   DicClosedRoom.Clear();
                   DicClosedRoom["membersinroom"] = "2";
                   DicClosedRoom["roomstatus"] = "closed";
                   DicClosedRoom["Players/PlayerA/dicevalue"] = "0";
                   DicClosedRoom["gamestatus"] = "started";

                   MyDatabasereference.Child("smallboardrooms").Child(matchmakerSnapshot.Child("twoplayers").Child(roomname).Child("roomkey").Value.ToString()).UpdateChildrenAsync(DicClosedRoom);
                   // Removing the matchmaker entry empties this stake's lobby box, so the next
                   // player to pick it creates a new room.
                   MyDatabasereference.Child("matchmaker").Child("twoplayers").Child(roomname).RemoveValueAsync();
                   UnityEngine.SceneManagement.SceneManager.LoadScene("SmallBoardGame");
               }


           }
       });
                        }
                    }
                });
            }
        }
        else
        {
        }

    }


}
