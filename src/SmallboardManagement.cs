/*
 * Runs one client's side of a two-seat pawn race whose shared state lives under
 * smallboardrooms/<roomkey> in the Firebase Realtime Database. Start reads the room key and seat
 * from PlayerPrefs, resets the static state and colours both sides' pawns, then attaches
 * HandleValueChanged. Each error-free room change is handed to getBox1Ready, which copies turn,
 * pot, positions and status into static fields, lists and UI, and loads GameOver when the game
 * ends. A local roll goes Box1DiceClick, then GetRandomNumber, then the diceMoveOff coroutine,
 * which publishes the roll and passes the turn when no pawn can use it. Update watches the
 * hourglass slider and static request flags that other scripts can set, and ChangeTurn writes the
 * hand-over of the dice.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Firebase;
using Firebase.Database;
using Firebase.Unity.Editor;
using System;
using UnityEngine.SceneManagement;
using System.ComponentModel;
using System.Linq;

public class SmallboardManagement : MonoBehaviour
{
    /// <summary>
    /// Ten percent of the room's bet size, recomputed on every snapshot; a bet size of "500" gives
    /// 500 * 0.10 = 50.0. Being static, it outlives this object and is put back to 0 by
    /// Setdefaultvalues.
    /// </summary>
    public static double percent10onbet = 0;

    public Text Txtpotvalue;
    /// <summary>
    /// Missed-roll counts for this client's seat and for the opponent, copied from
    /// "nodicea"/"nodiceb" according to PLAYERPLACE. Only the values 0, 2, 4 and 6 repaint the
    /// three indicator images. Any other value leaves the images as the last matching value set
    /// them.
    /// </summary>
    int b1chances = 0;
    int b3chances = 0;
    /// <summary>
    /// Indicator sprites: green marks a chance still open, grey a used one, as getBox1Ready assigns
    /// them.
    /// </summary>
    public Sprite greensprite;
    public Sprite greysprite;
    /// <summary>
    /// Board overlays looked up by name in Setdefaultvalues. showpath, showpathforBox3 and hidepath
    /// keep exactly one of the three Image components enabled. GameObject.Find only returns active
    /// objects, so all three must be active at start or the toggles hit a null reference.
    /// </summary>
    GameObject routemap;
    GameObject normalmap;

    GameObject board3map;
    public GameObject b1chance1;
    public GameObject b1chance2;
    public GameObject b1chance3;
    public GameObject b3chance1;
    public GameObject b3chance2;
    public GameObject b3chance3;
    /// <summary>
    /// One-shot latches. A side's pawns are made visible, and for this side clickable, the first
    /// time that side's first-move eligibility is seen; later snapshots skip this. Setdefaultvalues
    /// clears them for a new game.
    /// </summary>
    bool firstVisibleb1 = false;
    bool firstVisibleb3 = false;
    /// <summary>
    /// Update copies errormessage into this label every frame. Anything written straight to the
    /// label is therefore replaced on the next frame unless errormessage changes too.
    /// </summary>
    public Text  txtbottommessage;
    /// <summary>
    /// Static message text that any script can set; an empty string clears the bottom label within
    /// one frame.
    /// </summary>
    public static string errormessage;
    /// <summary>
    /// Finishing position on the track. A pawn at or beyond it is treated as finished and dropped
    /// from its on-board list. A roll is only playable when position plus roll stays at or below
    /// it, so a pawn at 20 can use a 4 (24) but not an 8 (28).
    /// </summary>
    public static int FinalTargetValue = 24;
   
    /// <summary>
    /// Raised by diceMoveOff after the first eight. Update then clears the pending roll, writes
    /// dicevalue "0" for this seat and re-enables the dice, so the same player rolls again.
    /// </summary>
    public static bool repeatDice = false;
   /// <summary>
   /// Face of the latest roll as GetRandomNumber produces it: 1, 2, 3, 4 or 8. It is reset to 0
   /// once the roll is used or the turn passes.
   /// </summary>
   public static int ActualValue;
   /// <summary>
   /// The roll still waiting to be played. While it is above zero, Box1DiceClick ignores clicks and
   /// Update keeps looking for pawns to shake. The panel helpers also enable the pawn buttons
   /// instead of the dice.
   /// </summary>
   public static int TempActualValue = 0;
   public static int B3TempActualValue = 0;
   /// <summary>
   /// When set, Update detaches the room listener once on the next frame and clears the flag.
   /// </summary>
   public static bool stoplisten = false;
   /// <summary>
   /// Set to request a turn change. Update reacts on the next frame exactly as it does when the
   /// hourglass slider fills.
   /// </summary>
   public static bool changeTurn = false;
   /// <summary>
   /// Scratch dictionaries for multi-path UpdateChildrenAsync writes. Each is cleared before being
   /// filled, so keys from an earlier write, such as the other seat's counter, are not sent again.
   /// </summary>
   Dictionary<string, object> DicChangeDice = new Dictionary<string, object>();
   Dictionary<string, object> DicPlayerLeft = new Dictionary<string, object>();
   Dictionary<string, object> DicFmd = new Dictionary<string, object>();
   Dictionary<string, object> DicBetUpdate = new Dictionary<string, object>();

   /// <summary>
   /// Room pot as read from "totalpotvalue". It stays a string and is parsed with long.Parse when
   /// chips are paid out or the bet is added, so a non-numeric value throws at that point.
   /// </summary>
   public static string PotValue = "0";
   private int faceIndex;
   /// <summary>
   /// Limits the turn sound to one play per turn. getBox1Ready plays it only while this is false,
   /// and resets it whenever the turn belongs to another seat.
   /// </summary>
   public static bool dicesoundplayed = false;
   private bool CR_running = true;
   /// <summary>
   /// Seconds handed to the timeline each time the hourglass is prepared or started.
   /// </summary>
   public float timeout = 8.0f;
    /// <summary>
    /// Counts rolls handled while this side is released and the bet is still uncharged. The bet is
    /// taken on the first such roll that pushes the count past 5 while both sides are eligible.
    /// </summary>
    private int diceClickcount = 0;
    public static string CrownJustAdded = string.Empty;
    public static string betsize;
    /// <summary>
    /// Guards the bet charge so chips are deducted and the pot raised at most once per game;
    /// Setdefaultvalues clears it.
    /// </summary>
    private bool BetCharged = false;
    /// <summary>
    /// Room key and seat name, both read from PlayerPrefs in Start. Every database path for this
    /// room is built under smallboardrooms/ROOMKEY. The counter and turn logic below handles the
    /// seats "PlayerA" and "PlayerB".
    /// </summary>
    string ROOMKEY = string.Empty;
    string PLAYERPLACE = string.Empty;
    DependencyStatus dependencyStatus = Firebase.DependencyStatus.UnavailableOther;
    /// <summary>
    /// Counts rolls, capped at 6 by GetRandomNumber. Before this side's first eight, diceMoveOff
    /// turns every roll into an eight once the count passes 3, so the fourth roll always releases
    /// the pawns.
    /// </summary>
    private int initialclicks = 0;
    public static DatabaseReference MyDatabasereference;
    /// <summary>
    /// Number of pawns that can use the current roll, rebuilt by diceMoveOff. When it ends at zero,
    /// the hourglass stops and the turn passes.
    /// </summary>
    int verifyActive = 0;
    /// <summary>
    /// While true, Update calls VerifyandShakePawns every frame during this seat's turn with a roll
    /// pending. diceMoveOff sets it after a positive roll, and turn changes clear it.
    /// </summary>
    public static bool ShakeObjects = false;
    string shakeplayerplace;
    /// <summary>
    /// Dice face sprites for the rolls 1, 2, 3, 4 and 8. sptaphere is the face shown while a roll
    /// is awaited.
    /// </summary>
    public Sprite spone;
    public Sprite sptwo;
    public Sprite spthree;
    public Sprite spfour;
    public Sprite speight;
    public Sprite sptaphere;
    /// <summary>
    /// Last dicevalue read for PlayerA and PlayerB while that seat was shown in the opponent panel.
    /// ChangeTurn treats a value of zero or less as a turn that ended without a roll.
    /// </summary>
    int opponentAdice;
    int opponentBdice;
    // movement variables
    public static bool Afirstmoveeligible = false;
    public static bool Bfirstmoveeligible = false;
    /// <summary>
    /// Number of missed rolls at which ChangeTurn deletes that seat's player node and marks the
    /// room "left".
    /// </summary>
    public static int nodiceLimit = 6;
    /// <summary>
    /// Local copies of "nodicea" and "nodiceb". They are refreshed from every snapshot, falling
    /// back to 0 when missing or unparsable, and ChangeTurn increments them before writing them
    /// back.
    /// </summary>
    int opponentAdiceCount = 0;
    int opponentBdiceCount = 0;
    public Timeline timeline;
    public Fireplace fireplace;
    /// <summary>
    /// "membersinroom" kept as a string; turn controls are only driven when it equals "2".
    /// </summary>
    string opponentthere;
    /// <summary>
    /// Anchors the timer panel jumps to when a turn starts: over this player's box or over the
    /// opponent's.
    /// </summary>
    public Transform bx1;
    public Transform bx3;
    public GameObject timerPanel;
        public static Transform box1dice;
    public static Transform box3dice;

    /// <summary>
    /// This player's clickable dice; p3dice only displays the opponent's latest roll.
    /// </summary>
    public GameObject p1dice;

    public GameObject p3dice;

    /// <summary>
    /// Own name, country and flag widgets. getBox1Ready fills them from PlayerPrefs, and the
    /// pnlBox1 panel call may then overwrite them from the database.
    /// </summary>
    public Text mycountryNameInDatabase;

    public Image mycountryFlagInDatabase;

    public Text myDisplayname;

    public Text box3CountryNameinDatabase;

    public Image box3Flagindb;

    public Text box3displayname;
    /// <summary>
    /// Seat of the opponent, derived from this player's seat on each snapshot. It keeps its
    /// previous value when the seat is neither PlayerA nor PlayerB.
    /// </summary>
    string box3opponent;
        /// <summary>
        /// Latest room snapshot, replaced by HandleValueChanged and read by the panel helpers and
        /// ChangeTurn between updates.
        /// </summary>
        DataSnapshot snapshot;
    // box1 played players crownlist
    public static List<string> box1PlayersCrownlist = new List<string>();
    public static List<string> box3PlayersCrownlist = new List<string>();
    /// <summary>
    /// Names of pawns neither captured nor finished: "b1pa" to "b1pd" for this side and "b3pa" to
    /// "b3pd" for the opponent. Setdefaultvalues refills both with all four names. An empty own
    /// list with nothing captured means all four finished, which Update reports as a win.
    /// </summary>
    public static List<string> Box1PlayersonBoard = new List<string>();
    public static List<string> Box3PlayersonBoard = new List<string>();
    public static int MasterScorep1 = 0;
    public static int FinalMasterScorep1 = 0;
    public static int MasterScorep3 = 0;
    public static int FinalMasterScorep3 = 0;
    public AudioClip birdrelease;
    public AudioClip GameOver;
    public AudioClip diceTurnSound;
    public AudioClip dicethrow;
    public AudioClip settingSound;

    /// <summary>
    /// Captured pawns, grouped by the side holding them. Box1Captured collects opponent "b3p" pawns
    /// and Box3Captured collects this side's "b1p" pawns. A pawn enters its list when its position
    /// reads -8 and leaves when it reads 0 or a position on the track.
    /// </summary>
    public static List<string> Box1Captured = new List<string>();
    public static List<string> Box3Captured = new List<string>();
    public static List<string> MyPawnsOnboard = new List<string>();
    /// <summary>
    /// Pool that gives the two sides different colours. Start removes this player's colour, then
    /// hands the first remaining entry to the opponent. For "blue" the list becomes green, purple,
    /// red, so the opponent is green.
    /// </summary>
    public List<string> PawnsColor = new List<string>(new string[] { "blue", "green", "purple", "red" });
    /// <summary>
    /// Materials borrowed from the four template pawns; Targetmaterial holds whichever one is being
    /// applied to a side.
    /// </summary>
    Material RedMaterial;
    Material BlueMaterial;
    Material PurpleMaterial;
    Material GreenMaterial;
    Material Targetmaterial;
    // Bottomplayer pawns
    // variables
    // player moves and crown managment
    public GameObject p1a;
    public GameObject p1b;
    public GameObject p1c;
    public GameObject p1d;
    public GameObject p3a;
    public GameObject p3b;
    public GameObject p3c;
    public GameObject p3d;
    /// <summary>
    /// Off-board resting spots; parkpawns moves each pawn onto its own spot.
    /// </summary>
    public GameObject p1apark;
    public GameObject p1bpark;
    public GameObject p1cpark;
    public GameObject p1dpark;
    public GameObject p3apark;
    public GameObject p3bpark;
    public GameObject p3cpark;
    public GameObject p3dpark;
    /// <summary>
    /// Template pawns whose renderer materials supply the four colours.
    /// </summary>
    public GameObject redpawn;
    public GameObject bluepawn;
    public GameObject purplepawn;
    public GameObject greenpawn;

    /// <summary>
    /// This side's pawn positions from the database. -1 means not yet released by a first eight, 0
    /// is the start, -8 marks a captured pawn, and FinalTargetValue or more marks a finished one.
    /// </summary>
    public static int b1a = -1;
    public static int b1b = -1;
    public static int b1c = -1;
    public static int b1d = -1;

    /// <summary>
    /// Opponent positions with the same encoding. They start at 0 and are only read from the
    /// database once the opponent's firstmoveeligible is "yes".
    /// </summary>
    public static int b3a = 0;
    public static int b3b = 0;
    public static int b3c = 0;
    public static int b3d = 0;
    /// <summary>
    /// True once a side has rolled its first eight; until then a roll only matters if it is an
    /// eight. box1firstmoveEligible is set locally by diceMoveOff, box3firstmoveEligible from the
    /// opponent's firstmoveeligible. Only Setdefaultvalues clears either.
    /// </summary>
    public static bool box1firstmoveEligible = false;
    public static bool box3firstmoveEligible = false;
    /// <summary>
    /// Mirror each side's "innergrideligible" flag and drive the matching box1igimage/box3igimage
    /// indicator, which is hidden while the flag is set.
    /// </summary>
    public static bool box1InnerGridEligible = false;
    public static bool box3InnerGridEligible = false;
    public static string moveopponentPawn;
    /// <summary>
    /// Seat whose turn it is, taken from "diceturn".
    /// </summary>
    public static string DiceTurn;
    /// <summary>
    /// Room status from "gamestatus". "started" enables turn handling, and "left" ends the game
    /// with the pot going to the seat that remains. A seat name announces that seat as the winner.
    /// </summary>
    public static string gameStatus;
    /// <summary>
    /// Static gates for dice and pawn input, switched here as turns and rolls change.
    /// </summary>
    public static bool AllowDiceClick = false;
    public static bool AllowPawnClick = false;

  
    // other board players variables
    public Text txtb1as;

    public Text txtb1bs;

    public Text txtb1cs;

    public Text txtb1ds;

    /// <summary>
    /// Position labels for the opponent's pawns; the txtb1 labels above serve this side. Finished
    /// pawns show an empty label.
    /// </summary>
    public Text txtb3as;

    public Text txtb3bs;

    public Text txtb3cs;

    public Text txtb3ds;
    /// <summary>
    /// Switches to the given scene at once through SceneManager.LoadScene.
    /// </summary>
    private void askPermissiontoexit(string sceneName)
    {
        SceneManager.LoadScene(sceneName);
    }

    /// <summary>
    /// Swaps the shared AudioSource to the turn clip and marks the sound as played, so later
    /// snapshots in the same turn stay silent.
    /// </summary>
    private void playdiceSound()
    {
        gameObject.GetComponent<AudioSource>().clip = diceTurnSound;
        gameObject.GetComponent<AudioSource>().Play();
        dicesoundplayed = true;
    }
    /// <summary>
    /// Snaps all eight pawns to their parking spots, so a new game begins with every pawn off the
    /// board.
    /// </summary>
    private void parkpawns()
    {
        p1a.transform.position = p1apark.transform.position;
        p1b.transform.position  = p1bpark.transform.position;
        p1c.transform.position = p1cpark.transform.position;
        p1d.transform.position = p1dpark.transform.position;
        p3a.transform.position = p3apark.transform.position;
        p3b.transform.position = p3bpark.transform.position;
        p3c.transform.position = p3cpark.transform.position;
        p3d.transform.position = p3dpark.transform.position;
    }
    /// <summary>
    /// Puts every field back to its starting value. Static fields keep their values across scene
    /// loads, so without this a second game in the same session would begin with the last game's
    /// positions, lists and flags. Start calls it before the listener is attached, so the first
    /// snapshot is reconciled against fresh state.
    /// </summary>
    public void Setdefaultvalues()
    {
        percent10onbet = 0;
        firstVisibleb1 = false;
        firstVisibleb3 = false;
    FinalTargetValue = 24;
    repeatDice = false;
    stoplisten = false;
    changeTurn = false;
   PotValue = "0";
   dicesoundplayed = false;
   diceClickcount = 0;
    BetCharged = false;
    initialclicks = 0;
    verifyActive = 0;
    ShakeObjects = false;
    Afirstmoveeligible = false;
    Bfirstmoveeligible = false;
    nodiceLimit = 6;
    opponentAdiceCount = 0;
    opponentBdiceCount = 0;
    timeout = 8.0f;
    dependencyStatus = Firebase.DependencyStatus.UnavailableOther;
     b1a = -1;
     b1b = -1;
     b1c = -1;
     b1d = -1;

     b3a = 0;
     b3b = 0;
     b3c = 0;
     b3d = 0;
     box1firstmoveEligible = false;
     box3firstmoveEligible = false;
     box1InnerGridEligible = false;
     box3InnerGridEligible = false;
    
        // The lists are emptied before the four names are added back, so repeated calls never
        // leave duplicate entries.
        Box1PlayersonBoard.Clear();
        Box3PlayersonBoard.Clear();
        Box1Captured.Clear();
        Box3Captured.Clear();
        // Overlays are found by object name, so renaming them in the scene breaks the path
        // toggles.
        routemap = GameObject.Find("boardpath");
        normalmap = GameObject.Find("boardimage");
        board3map = GameObject.Find("board3path");
        Box1PlayersonBoard.Add("b1pa");
        Box1PlayersonBoard.Add("b1pb");
        Box1PlayersonBoard.Add("b1pc");
        Box1PlayersonBoard.Add("b1pd");
        Box3PlayersonBoard.Add("b3pa");
        Box3PlayersonBoard.Add("b3pb");
        Box3PlayersonBoard.Add("b3pc");
        Box3PlayersonBoard.Add("b3pd");


        TempActualValue = 0;
        parkpawns();
        AllowDiceClick = false;
        AllowPawnClick = false;
        // Sets the editor database URL and takes the root reference that every write in this class
        // starts from.
        FirebaseEditorExtensions.SetEditorDatabaseUrl(FirebaseApp.DefaultInstance, "https://YOUR_PROJECT_ID.firebaseio.com/");
        MyDatabasereference = FirebaseDatabase.DefaultInstance.RootReference;
        // Prepares the hourglass with the timeout and every TimelineEvent on this object or its
        // children.
        timeline.PrepareTimer(timeout, GetComponentsInChildren<TimelineEvent>());
    }

    // Start is called before the first frame update
    void Start()
    {
        // Seat and room come from PlayerPrefs, which returns an empty string when a key is unset.
        // Firebase is then started in the background. The listener is attached only once the
        // dependency check completes, so room data arrives some time after Start has begun.
        ROOMKEY = PlayerPrefs.GetString("roomkey");
        PLAYERPLACE = PlayerPrefs.GetString("playerplace");
       Setdefaultvalues();
        FirebaseEditorExtensions.SetEditorDatabaseUrl(FirebaseApp.DefaultInstance, "https://YOUR_PROJECT_ID.firebaseio.com/");
       MyDatabasereference = FirebaseDatabase.DefaultInstance.RootReference;
        FirebaseApp.CheckAndFixDependenciesAsync().ContinueWith(task =>
          {
            // A failed check only logs the status. No listener is attached in that case, so the
            // board never receives room data.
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
        RedMaterial = redpawn.GetComponent<Renderer>().material;
        BlueMaterial = bluepawn.GetComponent<Renderer>().material;
        PurpleMaterial = purplepawn.GetComponent<Renderer>().material;
        GreenMaterial = greenpawn.GetComponent<Renderer>().material;
        // This player's colour chooses the material for the p1 pawns and is removed from the pool.
        // An unknown or missing colour matches no branch: Targetmaterial stays unset, nothing is
        // removed, and the opponent then gets "blue", the first entry.
        string myPawncolor = PlayerPrefs.GetString("pawnColor");
        if (myPawncolor.Equals("red"))
        {
            Targetmaterial = RedMaterial;
            PawnsColor.Remove("red");
        }else if (myPawncolor.Equals("blue"))
        {
            Targetmaterial = BlueMaterial;
            PawnsColor.Remove("blue");
        }
        else if (myPawncolor.Equals("purple"))
        {
            Targetmaterial = PurpleMaterial;
            PawnsColor.Remove("purple");
        }
        else if (myPawncolor.Equals("green"))
        {
            Targetmaterial = GreenMaterial;
            PawnsColor.Remove("green");
        }
        p1a.GetComponent<Renderer>().material = Targetmaterial;
        p1b.GetComponent<Renderer>().material = Targetmaterial;
        p1c.GetComponent<Renderer>().material = Targetmaterial;
        p1d.GetComponent<Renderer>().material = Targetmaterial;
          // The opponent takes the first colour left in the pool. When this player's colour was
          // one of the four, that colour has already been removed, so the two sides always differ.
          myPawncolor =  PawnsColor[0];
        if (myPawncolor.Equals("red"))
        {
            Targetmaterial = RedMaterial;
            PawnsColor.Remove("red");
        }
        else if (myPawncolor.Equals("blue"))
        {
            Targetmaterial = BlueMaterial;
            PawnsColor.Remove("blue");
        }
        else if (myPawncolor.Equals("purple"))
        {
            Targetmaterial = PurpleMaterial;
            PawnsColor.Remove("purple");
        }
        else if (myPawncolor.Equals("green"))
        {
            Targetmaterial = GreenMaterial;
            PawnsColor.Remove("green");
        }
        p3a.GetComponent<Renderer>().material = Targetmaterial;
        p3b.GetComponent<Renderer>().material = Targetmaterial;
        p3c.GetComponent<Renderer>().material = Targetmaterial;
        p3d.GetComponent<Renderer>().material = Targetmaterial;
    }

    // Setup the Firebase
    protected virtual void InitializeFirebase()
    {
        // Sets the editor database URL, replaced by the URL from the app options when those carry
        // one, then attaches the room listener.
        var app = FirebaseApp.DefaultInstance;
        FirebaseEditorExtensions.SetEditorDatabaseUrl(app, "https://YOUR_PROJECT_ID.firebaseio.com/");
        if (app.Options.DatabaseUrl != null)
            FirebaseEditorExtensions.SetEditorDatabaseUrl(app,
              app.Options.DatabaseUrl);
        StartListener();
    }
    // Stop Listener function
    protected void StopListener()
    {
        // Detaches HandleValueChanged from the same room path it was attached to. Any exception is
        // swallowed, so callers go on to their scene change regardless.
        try
        {
            FirebaseDatabase.DefaultInstance
                   .GetReference("smallboardrooms")
                   .Child(ROOMKEY).ValueChanged -= HandleValueChanged;
        }
        catch
        {

        }
    }
    // Handle the listener method
    void HandleValueChanged(object sender, ValueChangedEventArgs args)
    {
        // A database error is logged and the previous snapshot is kept. Otherwise the new snapshot
        // replaces the stored one and the whole board is rebuilt from it.
        if (args.DatabaseError != null)
        {
            Debug.LogError(args.DatabaseError.Message);
            return;
        }
        snapshot = args.Snapshot;
        getBox1Ready();
    }
    // Attach a listened method
    protected void StartListener()
    {
        // Subscribes to ValueChanged on the whole room node, so a change anywhere under the room
        // delivers a full snapshot. The event also fires once with the current data right after
        // subscribing.
        try
        {
            FirebaseDatabase.DefaultInstance
                   .GetReference("smallboardrooms")
                   .Child(ROOMKEY).ValueChanged += HandleValueChanged;
        }
        catch
        {

        }

    }
    // update the box1 users
    void getBox1Ready()
    {
        // Rebuilds client state from the stored snapshot in a fixed order: room header, own
        // positions and chance indicators, own pawn lists, then the opponent's eligibility,
        // positions and lists. End-of-game handling, the player panels and the visibility latches
        // follow. The header reads sit outside any try, so a room missing betsize, diceturn,
        // gamestatus, membersinroom or totalpotvalue throws here and nothing after it updates.
        betsize = snapshot.Child("betsize").Value.ToString();
        // Convert.ToInt32 accepts only whole numbers. A bet size like "500" gives 50.0, while a
        // decimal string throws before the rest of the snapshot is handled.
        percent10onbet = Convert.ToInt32(betsize)*0.10;
        DiceTurn = snapshot.Child("diceturn").Value.ToString();
        gameStatus = snapshot.Child("gamestatus").Value.ToString();
        opponentthere = snapshot.Child("membersinroom").Value.ToString();
        PotValue = snapshot.Child("totalpotvalue").Value.ToString();
        Txtpotvalue.text = PotValue.ToString();
         // The turn sound plays only on the first snapshot of this seat's turn; any snapshot where
         // another seat holds the turn re-arms it.
         if (DiceTurn.Equals(PLAYERPLACE))
            {
                    if(!dicesoundplayed)
                    {
                        playdiceSound();
                    }
               
            }
        else
           {
                dicesoundplayed = false;
            }
        try
        {
            // Own positions are read under the seat stored in PlayerPrefs. If any of them is
            // missing or not an integer, the rest of this block is skipped by the catch below. The
            // later positions and the chance indicators then keep their earlier values.
            b1a = Convert.ToInt32(snapshot.Child("Players").Child(PlayerPrefs.GetString("playerplace")).Child("pa").Value.ToString());
            b1b = Convert.ToInt32(snapshot.Child("Players").Child(PlayerPrefs.GetString("playerplace")).Child("pb").Value.ToString());
            b1c = Convert.ToInt32(snapshot.Child("Players").Child(PlayerPrefs.GetString("playerplace")).Child("pc").Value.ToString());
            b1d = Convert.ToInt32(snapshot.Child("Players").Child(PlayerPrefs.GetString("playerplace")).Child("pd").Value.ToString());
            // Counters are swapped by seat: PlayerA's misses live in "nodicea" and PlayerB's in
            // "nodiceb". For PlayerB with nodicea 2 and nodiceb 4, b1chances is 4 and b3chances is
            // 2.
            if (PLAYERPLACE.Equals("PlayerA"))
            {
                b1chances = Convert.ToInt32(snapshot.Child("nodicea").Value.ToString());
                b3chances = Convert.ToInt32(snapshot.Child("nodiceb").Value.ToString());
            }
            else if (PLAYERPLACE.Equals("PlayerB"))
            {
                b1chances = Convert.ToInt32(snapshot.Child("nodiceb").Value.ToString());
                b3chances = Convert.ToInt32(snapshot.Child("nodicea").Value.ToString());
            }
            // Own indicators grey out from chance1 upward: 2 greys chance1, 4 greys chance1 and
            // chance2, and 6 greys all three. 0 turns all three green again.
            if (b1chances == 0)
            {
                b1chance3.GetComponent<Image>().sprite = greensprite;
                b1chance2.GetComponent<Image>().sprite = greensprite;
                b1chance1.GetComponent<Image>().sprite = greensprite;
            }
            if (b1chances == 2)
            {
                b1chance1.GetComponent<Image>().sprite = greysprite;
            }
            if (b1chances == 4)
            {
                b1chance1.GetComponent<Image>().sprite = greysprite;
                b1chance2.GetComponent<Image>().sprite = greysprite;
            }
            if (b1chances == 6)
            {
                b1chance3.GetComponent<Image>().sprite = greysprite;
                b1chance2.GetComponent<Image>().sprite = greysprite;
                b1chance1.GetComponent<Image>().sprite = greysprite;
            }
            // Opponent indicators grey out from the other end: 2 greys chance3, 4 greys chance3
            // and chance2, and 6 greys all three.
            if (b3chances == 0)
            {
                b3chance3.GetComponent<Image>().sprite = greensprite;
                b3chance2.GetComponent<Image>().sprite = greensprite;
                b3chance1.GetComponent<Image>().sprite = greensprite;
            }
            if (b3chances == 2)
            {
                b3chance3.GetComponent<Image>().sprite = greysprite;
            }
            if (b3chances == 4)
            {
                b3chance3.GetComponent<Image>().sprite = greysprite;
                b3chance2.GetComponent<Image>().sprite = greysprite;
            }
            if (b3chances == 6)
            {
                b3chance3.GetComponent<Image>().sprite = greysprite;
                b3chance2.GetComponent<Image>().sprite = greysprite;
                b3chance1.GetComponent<Image>().sprite = greysprite;
            }
        }
        catch
        {
        }

        try
        {
            // Labels show positions only after this side's first eight and are blanked before it.
            // A position still at -1 keeps whatever the label showed.
            if (box1firstmoveEligible)
            {
                if (b1a != -1)
                {
                    txtb1as.text = b1a.ToString();
                }
                if (b1b != -1)
                {
                    txtb1bs.text = b1b.ToString();
                }
                if (b1c != -1)
                {
                    txtb1cs.text = b1c.ToString();
                }
                if (b1d != -1)
                {
                    txtb1ds.text = b1d.ToString();
                }

            }
            else
            {
                txtb1as.text = string.Empty;
                txtb1bs.text = string.Empty;
                txtb1cs.text = string.Empty;
                txtb1ds.text = string.Empty;
            }
             
        }
        catch
        {

        }
        // An own pawn at or past the target is finished: its label is cleared and it leaves the
        // on-board list. Removing a name that is already gone does nothing, so repeating this on
        // every snapshot changes nothing further.
        if (b1a >= FinalTargetValue)
        {
            txtb1as.text = string.Empty;
            Box1PlayersonBoard.Remove("b1pa");
        }
        if (b1b >=FinalTargetValue)
        {
            txtb1bs.text = string.Empty;
            Box1PlayersonBoard.Remove("b1pb");
        }
        if (b1c >= FinalTargetValue)
        {
            txtb1cs.text = string.Empty;
            Box1PlayersonBoard.Remove("b1pc");
        }
        if (b1d >=FinalTargetValue)
        {
            txtb1ds.text = string.Empty;
            Box1PlayersonBoard.Remove("b1pd");
        }
        // only player box1
        if ("yes".Equals(snapshot.Child("Players").Child(PLAYERPLACE).Child("innergrideligible").Value))
        {
            // string.Equals(object) is only true when the stored value is the string "yes". A
            // value that is neither "yes" nor "no", or a missing one, leaves the flag and
            // indicator as they were.
            box1InnerGridEligible = true;
            GameObject.Find("box1igimage").GetComponent<Image>().enabled = false;
        }
        else
        {
            if ("no".Equals(snapshot.Child("Players").Child(PLAYERPLACE).Child("innergrideligible").Value))
            {
                box1InnerGridEligible = false;
                GameObject.Find("box1igimage").GetComponent<Image>().enabled = true;
            }
           
        }

        // values from the opponetn
        if (b1a == 0)
        {
            // Each own pawn is reconciled with the lists by its position. 0 puts it on the board
            // and out of Box3Captured, -8 moves it from the board into Box3Captured, and 1 up to
            // one below the target keeps it on the board. The Exists checks stop a name being
            // added twice when the same position repeats across snapshots. -1 and finished
            // positions match no branch and leave the lists alone.
            txtb1as.text = "0";
            if (Box1PlayersonBoard.Exists(x => x.Equals("b1pa", StringComparison.OrdinalIgnoreCase)))
            {

            }
            else
            {
                Box3Captured.Remove("b1pa");
                Box1PlayersonBoard.Add("b1pa");
            }

        }
        else
        {
            // Example: b1a going from 5 to -8 removes "b1pa" from Box1PlayersonBoard and adds it
            // to Box3Captured. A later snapshot with b1a at 0 moves it back onto the board.
            if (b1a == -8)
            {
                if (Box3Captured.Exists(x => x.Equals("b1pa", StringComparison.OrdinalIgnoreCase)))
                {

                }
                else
                {
                    Box1PlayersonBoard.Remove("b1pa");
                    Box3Captured.Add("b1pa");
                }

            }
            else
            {
                if (b1a > 0 && b1a < FinalTargetValue)
                {
                    if (Box1PlayersonBoard.Exists(x => x.Equals("b1pa", StringComparison.OrdinalIgnoreCase)))
                    {

                    }
                    else
                    {
                        Box1PlayersonBoard.Add("b1pa");
                        Box3Captured.Remove("b1pa");
                    }
                }
               
            }
        }

        // now for b1pb
        if (b1b == 0)
        {
            // The second pawn follows the same rules, and the third and fourth below do too.
            txtb1bs.text = "0";
            if (Box1PlayersonBoard.Exists(x => x.Equals("b1pb", StringComparison.OrdinalIgnoreCase)))
            {

            }
            else
            {
                Box3Captured.Remove("b1pb");
                Box1PlayersonBoard.Add("b1pb");
            }
        }
        else
        {
            if (b1b == -8)
            {
                if (Box3Captured.Exists(x => x.Equals("b1pb", StringComparison.OrdinalIgnoreCase)))
                {

                }
                else
                {
                    Box1PlayersonBoard.Remove("b1pb");
                    Box3Captured.Add("b1pb");
                }

            }
            else
            {
                if(b1b>0 &&b1b<FinalTargetValue)
                {
                    if (Box1PlayersonBoard.Exists(x => x.Equals("b1pb", StringComparison.OrdinalIgnoreCase)))
                    {

                    }
                    else
                    {
                        Box1PlayersonBoard.Add("b1pb");
                        Box3Captured.Remove("b1pb");
                    }
                }
            
            }
        }

        // now to b1pc
        if (b1c == 0)
        {
            txtb1cs.text = "0";
            if (Box1PlayersonBoard.Exists(x => x.Equals("b1pc", StringComparison.OrdinalIgnoreCase)))
            {

            }
            else
            {

                Box1PlayersonBoard.Add("b1pc");
                Box3Captured.Remove("b1pc");
            }
        }
        else
        {
            if (b1c == -8)
            {
                if (Box3Captured.Exists(x => x.Equals("b1pc", StringComparison.OrdinalIgnoreCase)))
                {

                }
                else
                {
                    Box1PlayersonBoard.Remove("b1pc");
                    Box3Captured.Add("b1pc");
                }

            }
            else
            {
                if (b1c > 0 && b1c < FinalTargetValue)
                {
                    if (Box1PlayersonBoard.Exists(x => x.Equals("b1pc", StringComparison.OrdinalIgnoreCase)))
                    {

                    }
                    else
                    {
                        Box1PlayersonBoard.Add("b1pc");
                        Box3Captured.Remove("b1pc");
                    }
                }

            }
        }
        // finally for b1pd
        if (b1d == 0)
        {
            txtb1ds.text = "0";
            if (Box1PlayersonBoard.Exists(x => x.Equals("b1pd", StringComparison.OrdinalIgnoreCase)))
            {

            }
            else
            {
                Box3Captured.Remove("b1pd");
                Box1PlayersonBoard.Add("b1pd");
            }
        }
        else
        {
            if (b1d == -8)
            {
                if (Box3Captured.Exists(x => x.Equals("b1pd", StringComparison.OrdinalIgnoreCase)))
                {

                }
                else
                {
                    Box1PlayersonBoard.Remove("b1pd");
                    Box3Captured.Add("b1pd");

                }
            }
            else
            {
                if (b1d > 0 && b1d < FinalTargetValue)
                {
                    if (Box1PlayersonBoard.Exists(x => x.Equals("b1pd", StringComparison.OrdinalIgnoreCase)))
                    {

                    }
                    else
                    {
                        Box1PlayersonBoard.Add("b1pd");
                        Box3Captured.Remove("b1pd");
                    }
                }
                    
                    
            }
        }

        // part 2 
        // for board 3
        try
        {
            // The opponent is the other of the two seats. Any failure in this block, such as a
            // missing player node, lands in its closing catch. The opponent side then keeps its
            // previous state while the game-end and panel code below still runs.
            if (PlayerPrefs.GetString("playerplace").Equals("PlayerB"))
            {
                box3opponent = "PlayerA";

            }
            else
            {
                if (PlayerPrefs.GetString("playerplace").Equals("PlayerA"))
                {
                    box3opponent = "PlayerB";
                }
            }
            // for box3 also check the firest eligibilty
            if (snapshot.Child("Players").Child(box3opponent).Child("firstmoveeligible").Value.ToString().Equals("yes"))
            {
                // The opponent's firstmoveeligible "yes" sets box3firstmoveEligible and activates
                // the four opponent pawn objects. Nothing here clears it again, and a missing key
                // throws into the enclosing catch.
                box3firstmoveEligible = true;
                p3a.SetActive(true);
                p3b.SetActive(true);
                p3c.SetActive(true);
                p3d.SetActive(true);
            }
                

            // catch the values
            try
            {
                if (box3firstmoveEligible)
                {
                    // Opponent positions are read only once that side is eligible; before that
                    // they stay at their reset value of 0.
                    b3a = Convert.ToInt32(snapshot.Child("Players").Child(box3opponent).Child("pa").Value.ToString());
                    b3b = Convert.ToInt32(snapshot.Child("Players").Child(box3opponent).Child("pb").Value.ToString());
                    b3c = Convert.ToInt32(snapshot.Child("Players").Child(box3opponent).Child("pc").Value.ToString());
                    b3d = Convert.ToInt32(snapshot.Child("Players").Child(box3opponent).Child("pd").Value.ToString());
                }
                // Box3path node values take the fresh position only for pawns already flagged as
                // moved, and the flags are raised only afterwards. So on the snapshot where b3a
                // first turns positive, say from 0 to 3, b3paCnode is set to 0 and b3movedoneA
                // becomes true. The next snapshot sets b3paCnode to 3.
                if (Box3path.b3movedoneA)
                {
                    Box3path.b3paCnode = b3a;

                }
                else
                {
                    Box3path.b3paCnode = 0;
                }

                if (Box3path.b3movedoneB)
                {
                    Box3path.b3pbCnode = b3b;

                }else
                {
                    Box3path.b3pbCnode = 0;
                }
                if (Box3path.b3movedoneC)
                {
                    Box3path.b3pcCnode = b3c;
                }
                else
                {
                    Box3path.b3pcCnode = 0;
                }
                if (Box3path.b3movedoneD)
                {
                    Box3path.b3pdCnode = b3d;
                }
                else
                {
                    Box3path.b3pdCnode = 0;
                }
                if (b3a > 0)
                {
                    Box3path.b3movedoneA = true;
                }
                if (b3b > 0)
                {
                    Box3path.b3movedoneB = true;
                }
                if (b3c > 0)
                {
                    Box3path.b3movedoneC = true;
                }
                if (b3d > 0)
                {
                    Box3path.b3movedoneD = true;
                }
            }
            catch { }
            // txt 3values

            try
            {
                // Opponent labels show the raw positions, including -8 for a captured pawn, before
                // finished pawns are blanked below.
                txtb3as.text = b3a.ToString();
                txtb3bs.text = b3b.ToString();
                txtb3cs.text = b3c.ToString();
                txtb3ds.text = b3d.ToString();
            }
            catch { }
            // Finished opponent pawns lose their label and leave Box3PlayersonBoard.
            if (b3a >= FinalTargetValue)
            {
                txtb3as.text = string.Empty;
                Box3PlayersonBoard.Remove("b3pa");
            }
            if (b3b >= FinalTargetValue)
            {
                txtb3bs.text= string.Empty;
                Box3PlayersonBoard.Remove("b3pb");
            }    
            if (b3c >= FinalTargetValue)
            {
                txtb3cs.text= string.Empty;
                Box3PlayersonBoard.Remove("b3pc");
            }
            if (b3d >= FinalTargetValue)
            {
                txtb3ds.text = string.Empty;
                Box3PlayersonBoard.Remove("b3pd");
            }
            if (b3a == 0)
            {
               // A pawn at 0 is placed directly: at the scene object "a0" if it has moved before,
               // otherwise at its parking spot. Both lookups use GameObject.Find, so "a0" and
               // "b3pa" must exist and be active. The pawn rejoins Box3PlayersonBoard only if it
               // was in Box1Captured, which covers a position returning to 0 after a capture.
               txtb3as. text = "0";
                Vector3 p1apos;
                if(Box3path.b3movedoneA)
                {
                    p1apos = GameObject.Find("a0").transform.position;
                }
                else
                {
                    p1apos = p3apark.transform.position;

                }
                GameObject.Find("b3pa").transform.position = p1apos;
                if (Box1Captured.Exists(x => x.Equals("b3pa", StringComparison.OrdinalIgnoreCase)))
                {
                    Box1Captured.Remove("b3pa");
                    Box3PlayersonBoard.Add("b3pa");
                }
            }
            else { if (b3a == -8)
                {

                    // At -8 the opponent pawn is recorded as captured by this side; the Exists
                    // check makes the move between lists happen once.
                    if (Box1Captured.Exists(x => x.Equals("b3pa", StringComparison.OrdinalIgnoreCase)))
                    {

                    }
                    else
                    {
                        Box1Captured.Add("b3pa");
                        Box3PlayersonBoard.Remove("b3pa");
                    }
                }
                else {
                    // Any on-track position puts the pawn back in the board list if a capture had
                    // removed it.
                    if (b3a > 0 && b3a < FinalTargetValue)
                    {
                        if (Box3PlayersonBoard.Exists(x => x.Equals("b3pa", StringComparison.OrdinalIgnoreCase)))
                        {


                        }
                        else
                        {
                            Box3PlayersonBoard.Add("b3pa");
                            Box1Captured.Remove("b3pa");
                        }
                    }
                       
                }
            } 
            // now for p1b
            if (b3b == 0)
            {
                // The other three opponent pawns follow the same placement and list rules.
                txtb3bs.text = "0";
                Vector3 p1bpos;
                if (Box3path.b3movedoneB)
                {
                    p1bpos = GameObject.Find("a0").transform.position;
                }
                else
                {
                    p1bpos = p3bpark.transform.position;

                }
                GameObject.Find("b3pb").transform.position = p1bpos;
                if (Box1Captured.Exists(x => x.Equals("b3pb", StringComparison.OrdinalIgnoreCase)))
                {

                    Box1Captured.Remove("b3pb");
                    Box3PlayersonBoard.Add("b3pb");

                }
            }
            else
            {
                if (b3b == -8)
                {
                    if (Box1Captured.Exists(x => x.Equals("b3pb", StringComparison.OrdinalIgnoreCase)))
                    {

                    }
                    else
                    {
                        Box1Captured.Add("b3pb");
                        Box3PlayersonBoard.Remove("b3pb");
                    }
                }
                else
                {
                    if (b3b > 0 && b3b < FinalTargetValue)
                    {
                        if (Box3PlayersonBoard.Exists(x => x.Equals("b3pb", StringComparison.OrdinalIgnoreCase)))
                        {


                        }
                        else
                        {
                            Box3PlayersonBoard.Add("b3pb");
                            Box1Captured.Remove("b3pb");
                        }
                    }
                }
            } 
            // now to b1pc
            if (b3c == 0)
            {
                txtb3cs.text = "0";
                Vector3 p1cpos;
                if (Box3path.b3movedoneC)
                {
                    p1cpos = GameObject.Find("a0").transform.position;
                }
                else
                {
                    p1cpos = p3cpark.transform.position;

                }
                GameObject.Find("b3pc").transform.position = p1cpos;
                if (Box1Captured.Exists(x => x.Equals("b3pc", StringComparison.OrdinalIgnoreCase)))
                {
                    Box1Captured.Remove("b3pc");
                    Box3PlayersonBoard.Add("b3pc");
                }
            }
            else
            {
                if (b3c == -8)
                {
                    if (Box1Captured.Exists(x => x.Equals("b3pc", StringComparison.OrdinalIgnoreCase)))
                    {

                    }
                    else
                    {
                        Box1Captured.Add("b3pc");
                        Box3PlayersonBoard.Remove("b3pc");
                    }
                }
                else
                {
                    if (b3c > 0 && b3c < FinalTargetValue)
                    {
                        if (Box3PlayersonBoard.Exists(x => x.Equals("b3pc", StringComparison.OrdinalIgnoreCase)))
                        {


                        }
                        else
                        {
                            Box3PlayersonBoard.Add("b3pc");
                            Box1Captured.Remove("b3pc");
                        }
                    }
                }
            }
            // finally for b1pd
            if (b3d == 0)
            {
                txtb3ds.text = "0";
                Vector3 p1dpos;
                if (Box3path.b3movedoneD)
                {
                    p1dpos = GameObject.Find("a0").transform.position;
                }
                else
                {
                    p1dpos = p3dpark.transform.position;
                }
                GameObject.Find("b3pd").transform.position = p1dpos;
                if (Box1Captured.Exists(x => x.Equals("b3pd", StringComparison.OrdinalIgnoreCase)))
                {
                    Box1Captured.Remove("b3pd");
                    Box3PlayersonBoard.Add("b3pd");
                }
            }
            else
            {
                if (b3d == -8)
                {
                    if (Box1Captured.Exists(x => x.Equals("b3pd", StringComparison.OrdinalIgnoreCase)))
                    {

                    }
                    else
                    {

                        Box1Captured.Add("b3pd");
                        Box3PlayersonBoard.Remove("b3pd");
                    }
                }
                else
                {
                    if (b3d > 0 && b3d < FinalTargetValue)
                    {
                        if (Box3PlayersonBoard.Exists(x => x.Equals("b3pd", StringComparison.OrdinalIgnoreCase)))
                        {


                        }
                        else
                        {
                            Box3PlayersonBoard.Add("b3pd");
                            Box1Captured.Remove("b3pd");
                        }
                    }
                        
                }
            }
            // Unlike this side's flag, anything other than "yes" counts as not eligible here, so
            // the box3 indicator shows whenever the value differs. A missing node throws into the
            // catch instead and leaves the flag unchanged.
            if (snapshot.Child("Players").Child(box3opponent).Child("innergrideligible").Value.ToString().Equals("yes"))
            {
                box3InnerGridEligible = true;
                GameObject.Find("box3igimage").GetComponent<Image>().enabled = false;
            }
            else
            {
                box3InnerGridEligible = false;
                GameObject.Find("box3igimage").GetComponent<Image>().enabled = true;
            }
           
        }
        catch
        {

        }
        // CHECK THE PLAYERS LEFT THE GAME OR NOT
        if (snapshot.Child("gamestatus").Value.ToString().Equals("left"))
        {

            // Status "left" ends the game. The pot goes to whichever seat still has a uid: when
            // PlayerA's node exists only PlayerA's client is paid, otherwise PlayerB's client is.
            // ChangeTurn deletes the node of a seat that missed too many rolls, so after PlayerA
            // times out PlayerB's client finds no PlayerA uid and credits itself. The message
            // claims a win only when the pot is not "0".
            StopHourglass();
            if(snapshot.Child("Players").Child("PlayerA").Child("uid").Value != null)
            {
                if(snapshot.Child("gamestatus").Value.Equals("left") && PLAYERPLACE.Equals("PlayerA"))
                {
                    // Chips are added to the PlayerPrefs total, and the sum is written both to
                    // this user's "chips" entry and back to PlayerPrefs. TotalChips "900" plus a
                    // pot of "200" gives 1100.
                    long ReturnedChips = long.Parse(PlayerPrefs.GetString("TotalChips", "0"));
                    ReturnedChips += long.Parse(PotValue);
                    MyDatabasereference.Child("acusers").Child(UIdb.FBUSERID).Child("chips").SetValueAsync(ReturnedChips.ToString());
                    PlayerPrefs.SetString("TotalChips", ReturnedChips.ToString());
                    if (PlayerPrefs.GetString("playerplace").Equals("PlayerA"))
                    {
                        if (PotValue != "0")
                        {
                            PlayerPrefs.SetString("winnermessage", "You've Won the Game! ");
                        }
                        else
                        {
                            PlayerPrefs.SetString("winnermessage", "Opponent left the Game.. ");

                        }

                    }
                }
                
            }
            else
            {
                if (snapshot.Child("Players").Child("PlayerB").Child("uid").Value != null)
                {
                    if(snapshot.Child("gamestatus").Value.Equals("left") && PLAYERPLACE.Equals("PlayerB"))
                    {
                        long ReturnedChips = long.Parse(PlayerPrefs.GetString("TotalChips", "0"));
                        ReturnedChips += long.Parse(PotValue);
                        MyDatabasereference.Child("acusers").Child(UIdb.FBUSERID).Child("chips").SetValueAsync(ReturnedChips.ToString());
                        PlayerPrefs.SetString("TotalChips", ReturnedChips.ToString());
                        {
                            if (PlayerPrefs.GetString("playerplace").Equals("PlayerB"))
                            {
                                if (PotValue != "0")
                                {
                                    PlayerPrefs.SetString("winnermessage", " You've Won the Game! ");
                                }
                                else
                                {
                                    PlayerPrefs.SetString("winnermessage", "Opponent left the Game.. ");

                                }
                            }
                        }
                    }
                   
                    PlayerPrefs.Save();
                }
            }
                // The listener is detached before the scene changes, so later room changes stop
                // reaching getBox1Ready once its UI is unloaded.
                StopListener();
                SceneManager.LoadScene("GameOver");

        }
        // #choose the winner
        else
        {
             // Otherwise, a gamestatus containing "Player" names the winning seat. The named
             // client adds the pot to its chips and shows the win, and the other client shows the
             // loss. Both stop the hourglass and the listener before loading GameOver.
             if(snapshot.Child("Players").Child(PlayerPrefs.GetString("playerplace")).Child("uid").Value != null)
                 {
                     if( snapshot.Child("gamestatus").Value.ToString().Contains("Player"))
                        {
                                 if(PlayerPrefs.GetString("playerplace").Equals(snapshot.Child("gamestatus").Value.ToString()))
                                    {
                                         // my player placed won the game
                                                StopHourglass();
                                                long WinnerCurrentChips = long.Parse(PlayerPrefs.GetString("TotalChips", "0"));
                                                WinnerCurrentChips += long.Parse(PotValue);
                                                MyDatabasereference.Child("acusers").Child(UIdb.FBUSERID).Child("chips").SetValueAsync(WinnerCurrentChips.ToString());
                                                 PlayerPrefs.SetString("TotalChips", WinnerCurrentChips.ToString());
                                                 PlayerPrefs.SetString("winnermessage", "Congratulations, You've Won the Game!");
                                                StopListener();
                                                SceneManager.LoadScene("GameOver");

                                        }
                                    else
                                    {
                                    // another player has won the game
                                    if(snapshot.Child("gamestatus").Value.ToString()!="Open")
                                        {
                                                 // Any other seat name in the status means the
                                                 // opponent won.
                                                 StopHourglass();
                                                 PlayerPrefs.SetString("winnermessage", "You Lost the Game..");
                                                 StopListener();
                                                 SceneManager.LoadScene("GameOver");
                                        }
                                  }
                       }   
                }
        }

        // update played players details

        myDisplayname.text = PlayerPrefs.GetString("DisplayName");
        // Own name and country come from PlayerPrefs first; the pnlBox1 panel call below
        // overwrites them from the database when this seat's node has a uid. The country code is
        // lowercased for the flag lookup.
        mycountryNameInDatabase.text = PlayerPrefs.GetString("CountryCode");
        Sprite Loadedflag = CountriesFlags.LoadFlag(mycountryNameInDatabase.text.ToLower());
        mycountryFlagInDatabase.sprite = Loadedflag;
      
        // Seats are rotated so this player always fills pnlBox1, and in the two-seat game the
        // other of PlayerA/PlayerB lands in pnlBox3. myboxturn is stored for ChangeTurn, which
        // checks it to decide whether this client gets the dice after a hand-over.
        if (PlayerPrefs.GetString("playerplace").Equals("PlayerA"))
        {
            // allow dice fucntionality for boxmearla only
            PlayerPrefs.SetString("myboxturn", "PlayerA");


            getPlayerAready("pnlBox1");
            GetPlayerDready("pnlBox2");
            getPlayerBready("pnlBox3");
            getPlayerCready("pnlBox4");

        }
        else if (PlayerPrefs.GetString("playerplace").Equals("PlayerB"))
        {
            getPlayerBready("pnlBox1");
            // allow dice fucntionality for boxmearla only
            PlayerPrefs.SetString("myboxturn", "PlayerB");

            getPlayerCready("pnlBox2");
            getPlayerAready("pnlBox3");
            GetPlayerDready("pnlBox4");

        }
        else if (PlayerPrefs.GetString("playerplace").Equals("PlayerC"))
        {
            getPlayerCready("pnlBox1");
            // allow dice fucntionality for boxmearla only
            PlayerPrefs.SetString("myboxturn", "PlayerC");

            getPlayerAready("pnlBox2");
            GetPlayerDready("pnlBox3");
            getPlayerBready("pnlBox4");

        }
        else if (PlayerPrefs.GetString("playerplace").Equals("PlayerD"))
        {
            GetPlayerDready("pnlBox1");
            // allow dice fucntionality for boxmearla only
            PlayerPrefs.SetString("myboxturn", "PlayerD");

            getPlayerBready("pnlBox2");
            getPlayerCready("pnlBox3");
            getPlayerAready("pnlBox4");

        }
        //  for 4 players
        // verfy pawns and choices
        try
        {
            // The missed-roll counters are refreshed from the room; a missing or unparsable value
            // resets the local copy to 0.
            opponentAdiceCount = Convert.ToInt32(snapshot.Child("nodicea").Value.ToString());
        }
        catch
        {
            opponentAdiceCount = 0;
        }
        try
        {
            opponentBdiceCount = Convert.ToInt32(snapshot.Child("nodiceb").Value.ToString());
        }
        catch
        {
            opponentBdiceCount = 0;
        }
        // The first snapshot after this side is released makes its pawns clickable and visible;
        // the latch keeps this from repeating.
        if (firstVisibleb1==false)
        {
            if(box1firstmoveEligible)
            {
                p1a.GetComponent<Button>().interactable = true;
                p1b.GetComponent<Button>().interactable = true;
                p1c.GetComponent<Button>().interactable = true;
                p1d.GetComponent<Button>().interactable = true;
                p1a.GetComponent<MeshRenderer>().enabled = true;
                p1b.GetComponent<MeshRenderer>().enabled = true;
                p1c.GetComponent<MeshRenderer>().enabled = true;
                p1d.GetComponent<MeshRenderer>().enabled = true;
                firstVisibleb1 = true;
            }
                
        }
        // Likewise for the opponent's pawn meshes, which are only shown, not made clickable.
        if(firstVisibleb3 == false)
        {
            if(box3firstmoveEligible)
            {
                p3a.GetComponent<MeshRenderer>().enabled = true;
                p3b.GetComponent<MeshRenderer>().enabled = true;
                p3c.GetComponent<MeshRenderer>().enabled = true;
                p3d.GetComponent<MeshRenderer>().enabled = true;
                firstVisibleb3 = true;
            }
                
        }
        
        

    }
    /// <summary>
    /// Refreshes only the other seats' panels with the same rotation getBox1Ready uses, leaving
    /// this player's own panel untouched.
    /// </summary>
    void refreshBoard()       
    {
        if (PlayerPrefs.GetString("playerplace").Equals("PlayerA"))
        {
            GetPlayerDready("pnlBox2");
            getPlayerBready("pnlBox3");
            getPlayerCready("pnlBox4");
        }
        else if (PlayerPrefs.GetString("playerplace").Equals("PlayerB"))
        {
            getPlayerCready("pnlBox2");
            getPlayerAready("pnlBox3");
            GetPlayerDready("pnlBox4");
        }
        else if (PlayerPrefs.GetString("playerplace").Equals("PlayerC"))
        {
            getPlayerAready("pnlBox2");
            GetPlayerDready("pnlBox3");
            getPlayerBready("pnlBox4");
        }
        else if (PlayerPrefs.GetString("playerplace").Equals("PlayerD"))
        {
            getPlayerBready("pnlBox2");
            getPlayerCready("pnlBox3");
            getPlayerAready("pnlBox4");
        }
    }
   
    // Update is called once per frame call per frame
    void Update()
    {
        // Runs every frame: mirrors the bottom message, reports a finished game, honours the
        // static request flags and drives pawn shaking. A turn change comes from either the
        // hourglass slider reaching 0.99 or the changeTurn flag.
        txtbottommessage.text = errormessage;
        // No own pawn on the board and none captured means all four finished, so this seat is
        // written as the winner. The write repeats every frame while this holds, until the
        // resulting snapshot moves the game to GameOver.
        if (Box1PlayersonBoard.Count == 0 && Box3Captured.Count == 0)
        {
            MyDatabasereference.Child("smallboardrooms").Child(ROOMKEY).
                              Child("gamestatus").SetValueAsync(PLAYERPLACE);
            
        }
        if (stoplisten)
        {
            stoplisten = false;
            StopListener();
        }
        // A full hourglass or a turn request clears any unplayed roll, stops the shaking and hands
        // the turn over.
        if(timeline.slider.value>=0.99f || changeTurn)
        {
            TempActualValue = 0;
            ActualValue = 0;
            changeTurn = false;
            // stop the shaking pawns
            ShakeObjects = false;
            VerifyandStopShaking();
            ChangeTurn();

        }
        if (repeatDice)
        {
            TempActualValue = 0;
            ActualValue = 0;
            AllowPawnClick = true;
            repeatDice = false;
            changeTurn = false;
            // The seat's stored roll goes back to "0", so the opponent's view shows no face until
            // the extra roll arrives.
            MyDatabasereference.Child("smallboardrooms").
                              Child(PlayerPrefs.GetString("roomkey")).
                              Child("Players").Child(PLAYERPLACE).
                              Child("dicevalue").SetValueAsync("0");
           
            p1dice.GetComponent<Button>().interactable = true;
            p1dice.GetComponent<Image>().sprite = sptaphere;

        }
        // shake pawns and verify shaking completed
        if (TempActualValue> 0 && ShakeObjects && DiceTurn.Equals(PlayerPrefs.GetString("playerplace")))
        {
            // Shaking is re-evaluated every frame while a roll is pending, it is this seat's turn
            // and ShakeObjects is still set.
            VerifyandShakePawns();
           
        }
        if(TempActualValue < 1)
        {
            // With no roll pending, the pawns are stopped every frame.
            VerifyandStopShaking();
        }
    }
    // verfiy that any player has finished the game
    void VerifyPawnsStatus()
    {
        // Reports this seat as winner when all four own positions exceed 15 while the opponent is
        // not inner-grid eligible. Positions 16, 18, 20 and 24 pass; any one at 15 or below does
        // not.
        if(!box3InnerGridEligible)
        {
            if (b1a > 15 && b1b > 15 && b1c > 15 && b1d > 15)
            {
                // now our player finished the game
                MyDatabasereference.Child("smallboardrooms").Child(PlayerPrefs.GetString("roomkey")).
                    Child("gamestatus").SetValueAsync(PlayerPrefs.GetString("playerplace"));
                
            }

        }
        
    }
    /// <summary>
    /// Change the Turns.
    /// </summary>
    void ChangeTurn()
    {
        // Passes the dice from the seat whose turn is ending to the other one, only while
        // gamestatus is "started". A turn that ends with no pending roll, and no roll seen from
        // that seat, counts as a miss. Only the other client counts it. Reaching nodiceLimit
        // deletes the missing seat's node and marks the room "left" with one member.
        changeTurn = false;
        // stop shaking pawns
        VerifyandStopShaking();
        // All own pawns finished is checked here as well, reporting this seat as winner.
        if (Box1PlayersonBoard.Count == 0 && Box3Captured.Count == 0)
        {
            MyDatabasereference.Child("smallboardrooms").Child(ROOMKEY).
                              Child("gamestatus").SetValueAsync(PLAYERPLACE);

        }
        VerifyPawnsStatus();
        if (DiceTurn.Equals("PlayerA")&&gameStatus.Equals("started"))
        {
            // A pending roll is simply dropped. With none pending, a PlayerA roll of 0 or less
            // seen by the other client counts as a miss: nodicea goes up by one and is written
            // back. Five earlier misses become 6, which reaches nodiceLimit below.
            if (TempActualValue > 0 || ActualValue > 0)
            {
                ActualValue = 0;
                TempActualValue = 0;
            }
            else
            {
                ActualValue = 0;
                TempActualValue = 0;
                if (opponentAdice <= 0)
                {
                    if (!PlayerPrefs.GetString("playerplace").Equals("PlayerA"))
                    {
                        opponentAdiceCount = opponentAdiceCount + 1;
                        MyDatabasereference.Child("smallboardrooms").
                          Child(PlayerPrefs.GetString("roomkey")).
                          Child("nodicea").
                          SetValueAsync(opponentAdiceCount);
                    }
                       
                }
            }
           
            // A single multi-path update hands the turn to PlayerB and clears that seat's
            // dicevalue and activemove.
            DicChangeDice.Clear();
            DicChangeDice["diceturn"] = "PlayerB";
            DicChangeDice["Players/PlayerB/dicevalue"] = "0";
            DicChangeDice["Players/PlayerB/activemove"] = string.Empty;

            MyDatabasereference.Child("smallboardrooms").
                              Child(PlayerPrefs.GetString("roomkey")).
                              UpdateChildrenAsync(DicChangeDice);
                // check max nodice turn is this player  ?
            if (opponentAdiceCount >= nodiceLimit)
            {
                // At the limit PlayerA's node is removed and the room marked left with one member.
                // When that status arrives, getBox1Ready pays the pot on PlayerB's client.
                MyDatabasereference.Child("smallboardrooms").
                Child(PlayerPrefs.GetString("roomkey")).
                Child("Players").Child("PlayerA").RemoveValueAsync();
                DicPlayerLeft.Clear();
                DicPlayerLeft["gamestatus"] = "left";
                DicPlayerLeft["membersinroom"] = "1";

                MyDatabasereference.Child("smallboardrooms").
                                  Child(PlayerPrefs.GetString("roomkey")).
                                  UpdateChildrenAsync(DicPlayerLeft);
              

            }
            // Only the client whose seat now holds the turn gets an active dice; the other stops
            // shaking and locks its dice.
            if (PlayerPrefs.GetString("myboxturn").Equals("PlayerB"))
            {
                AllowDiceClick = true;
                p1dice.GetComponent<Button>().interactable = true;
                

            }
            else
            {
                ShakeObjects = false;
                AllowDiceClick = false;
                p1dice.GetComponent<Button>().interactable = false;

            }
        }
        else
        {
            // The mirror case: PlayerB's turn ends, misses count into nodiceb, the dice goes to
            // PlayerA, and at the limit PlayerB's node is removed.
            if (DiceTurn.Equals("PlayerB") && gameStatus.Equals("started"))
            {
                if (TempActualValue > 0 || ActualValue > 0)
                {
                    ActualValue = 0;
                    TempActualValue = 0;
                }
                else
                {
                    ActualValue = 0;
                    TempActualValue = 0;
                    if (opponentBdice <= 0)
                    {
                        if (!PlayerPrefs.GetString("playerplace").Equals("PlayerB"))
                        {
                            opponentBdiceCount = opponentBdiceCount + 1;
                            MyDatabasereference.Child("smallboardrooms").
                              Child(PlayerPrefs.GetString("roomkey")).
                              Child("nodiceb").
                              SetValueAsync(opponentBdiceCount);
                        }

                    }
                }

                DicChangeDice.Clear();
                DicChangeDice["diceturn"] = "PlayerA";
                DicChangeDice["Players/PlayerA/dicevalue"] = "0";
                DicChangeDice["Players/PlayerA/activemove"] = string.Empty;

                MyDatabasereference.Child("smallboardrooms").
                                  Child(PlayerPrefs.GetString("roomkey")).
                                  UpdateChildrenAsync(DicChangeDice);

                // check max nodice turn is this player  ?
                if (opponentBdiceCount >= nodiceLimit)
                {
                    MyDatabasereference.Child("smallboardrooms").
                    Child(PlayerPrefs.GetString("roomkey")).
                    Child("Players").Child("PlayerB").RemoveValueAsync();

                    DicPlayerLeft.Clear();
                    DicPlayerLeft["gamestatus"] = "left";
                    DicPlayerLeft["membersinroom"] = "1";

                    MyDatabasereference.Child("smallboardrooms").
                                      Child(PlayerPrefs.GetString("roomkey")).
                                      UpdateChildrenAsync(DicPlayerLeft);


                }
                if (PlayerPrefs.GetString("myboxturn").Equals("PlayerA"))
                {
                    AllowDiceClick = true;
                    p1dice.GetComponent<Button>().interactable = true;
                    

                }
                else
                {
                    ShakeObjects = false;
                    AllowDiceClick = false;
                    p1dice.GetComponent<Button>().interactable = false;
                   

                }
            }
            else
            {
                // With the room already marked left, the seat that still has a uid credits the pot
                // to itself when the status is "left" or its own seat name. GameOver then loads.
                if (gameStatus.Equals("left"))
                {
                    if (snapshot.Child("Players").Child("PlayerA").Child("uid").Value != null)
                    {
                        if (PlayerPrefs.GetString("playerplace").Equals("PlayerA"))
                        {
                            if (snapshot.Child("gamestatus").Value.Equals("left") || snapshot.Child("gamestatus").Value.Equals("PlayerA"))
                            {
                                long ReturnedChips = long.Parse(PlayerPrefs.GetString("TotalChips", "0"));
                                ReturnedChips += long.Parse(PotValue);
                                MyDatabasereference.Child("acusers").Child(UIdb.FBUSERID).Child("chips").SetValueAsync(ReturnedChips.ToString());
                                PlayerPrefs.SetString("TotalChips", ReturnedChips.ToString());
                            }
                        }

                    }
                    if (snapshot.Child("Players").Child("PlayerB").Child("uid").Value != null)
                    {
                        if (PlayerPrefs.GetString("playerplace").Equals("PlayerB"))
                        {
                            if (snapshot.Child("gamestatus").Value.Equals("left") || snapshot.Child("gamestatus").Value.Equals("PlayerB"))
                            {
                                long ReturnedChips = long.Parse(PlayerPrefs.GetString("TotalChips", "0"));
                                ReturnedChips += long.Parse(PotValue);
                                MyDatabasereference.Child("acusers").Child(UIdb.FBUSERID).Child("chips").SetValueAsync(ReturnedChips.ToString());
                                PlayerPrefs.SetString("TotalChips", ReturnedChips.ToString());
                            }
                        }
                    }
                    SceneManager.LoadScene("GameOver");
                }
            }

        }

       
    }
   
    /// <summary>
    /// Shows the face for a stored roll of 1, 2, 3, 4 or 8 on the given image. Other numbers,
    /// including 0, leave the sprite untouched, and a non-numeric string throws from
    /// Convert.ToInt32.
    /// </summary>
    void DiceBoximage(string dicevalue, GameObject dicebox)
    {
        if (Convert.ToInt32(dicevalue) == 1)
        {
            dicebox.GetComponent<Image>().sprite = spone;
        }
        if (Convert.ToInt32(dicevalue) == 2)
        {
            dicebox.GetComponent<Image>().sprite = sptwo;
        }
        if (Convert.ToInt32(dicevalue) == 3)
        {
            dicebox.GetComponent<Image>().sprite = spthree;
        }
        if (Convert.ToInt32(dicevalue) == 4)
        {
            dicebox.GetComponent<Image>().sprite = spfour;
        }
        if (Convert.ToInt32(dicevalue) == 8)
        {
            dicebox.GetComponent<Image>().sprite = speight;
        }


    }
    
    // Get Players and their moves
    // get first Players
    void getPlayerAready(string Boxlocation)
    {
        // Fills one panel from PlayerA's node. As pnlBox3 it shows the opponent's name, flag and
        // latest roll and moves the hourglass over the opponent's box. As pnlBox1 it drives this
        // player's own dice and pawn controls. Turn handling only happens while the game is
        // "started", the turn is PlayerA's and two members are present. A missing uid stops both
        // dice animations and clears the opponent labels.
        if (snapshot.Child("Players").Child("PlayerA").Child("uid").Value != null)
        {
            if (Boxlocation.ToString().Equals("pnlBox3"))
            {
                box3displayname.text = snapshot.Child("Players").Child("PlayerA").Child("DisplayName").Value.ToString();
                box3CountryNameinDatabase.text = snapshot.Child("Players").Child("PlayerA").Child("CountryCode").Value.ToString();
                Sprite Loadedflag = CountriesFlags.LoadFlag(box3CountryNameinDatabase.text.ToLower());
                box3Flagindb.sprite = Loadedflag;
                // check dicetrun which player .. 
                if (DiceTurn.Equals("PlayerA") && gameStatus.Equals("started")&& opponentthere.Equals("2"))
                {
                    // During the opponent's turn both dice are locked. The opponent dice is
                    // blanked before its face is set, so a stored 0 shows nothing. The hourglass
                    // restarts on every snapshot received during the turn.
                    p1dice.GetComponent<Button>().interactable = false;
                    p3dice.GetComponent<Button>().interactable = false;
                    timerPanel.transform.position = bx3.transform.position;
                    StartHourglass();
                    p3dice.GetComponent<Image>().sprite = null;
                    p1dice.GetComponent<AnimationScript>().isAnimated = false;
                    DiceBoximage(snapshot.Child("Players").Child("PlayerA").Child("dicevalue").Value.ToString(), p3dice);
                    try
                    {
                        // The opponent's roll is kept for ChangeTurn's miss check; an unparsable
                        // value leaves the previous one in place.
                        opponentAdice = Convert.ToInt32(snapshot.Child("Players").Child("PlayerA").Child("dicevalue").Value.ToString());
                    }
                    catch
                    {

                    }
                    
                }

            }
            else
            {
                if (Boxlocation.ToString().Equals("pnlBox1"))
                {
                    myDisplayname.text = snapshot.Child("Players").Child("PlayerA").Child("DisplayName").Value.ToString();
                    mycountryNameInDatabase.text = snapshot.Child("Players").Child("PlayerA").Child("CountryCode").Value.ToString();
                    Sprite Loadedflag = CountriesFlags.LoadFlag(mycountryNameInDatabase.text.ToLower());
                    mycountryFlagInDatabase.sprite = Loadedflag;
                    // check dicetrun which player .. and allow click for due plarywe
                    if (DiceTurn.Equals("PlayerA") && gameStatus.Equals("started") && opponentthere.Equals("2"))
                    {
                         // On this player's own turn the dice animates, and the tap face shows
                         // while the stored roll is "0".
                         p1dice.GetComponent<Button>().interactable = true;
                        p1dice.GetComponent<AnimationScript>().isAnimated = true;
                        timerPanel.transform.position = bx1.transform.position;
                        StartHourglass();
                        AllowDiceClick = true;
                        AllowPawnClick = true;
                        p3dice.GetComponent<AnimationScript>().isAnimated = false;
                        if (snapshot.Child("Players").Child("PlayerA").Child("dicevalue").Value.ToString().Equals("0"))
                        {
                           
                            p1dice.GetComponent<Image>().sprite = sptaphere;

                        }

                        // A pending roll switches input from the dice to the pawns; without one
                        // the pawns are locked and the dice is offered.
                        if (TempActualValue > 0)
                        {
                            
                            AllowPawnClick = true;
                            p1a.GetComponent<Button>().interactable = true;
                            p1b.GetComponent<Button>().interactable = true;
                            p1c.GetComponent<Button>().interactable = true;
                            p1d.GetComponent<Button>().interactable = true;
                            p1dice.GetComponent<AnimationScript>().isAnimated = false;
                            p1dice.GetComponent<Button>().interactable = false;
                            AllowDiceClick = false;
                        }
                        else
                        {
                            ShakeObjects = false;
                            AllowPawnClick = false;
                            p1a.GetComponent<Button>().interactable = false;
                            p1b.GetComponent<Button>().interactable = false;
                            p1c.GetComponent<Button>().interactable = false;
                            p1d.GetComponent<Button>().interactable = false;
                            // allow user to click dice for bottom player
                            AllowDiceClick = true;
                            p1dice.GetComponent<AnimationScript>().isAnimated = true;
                            p1dice.GetComponent<Button>().interactable = true;
                        }
                    }

                }

            }
        }
        else
        {
            // empty user
            p1dice.GetComponent<AnimationScript>().isAnimated = false;
            p3dice.GetComponent<AnimationScript>().isAnimated = false;
            if (Boxlocation.ToString().Equals("pnlBox3"))
            {
                {
                    box3displayname.text = string.Empty;
                    box3CountryNameinDatabase.text = string.Empty;
                    box3Flagindb.sprite = null;
                }

            }
        }
    }
    // Get second player
    void getPlayerBready(string Boxlocation)
    {
        // Mirrors getPlayerAready for PlayerB's node, with one difference when the uid is missing.
        // No dice animation is stopped then, and an empty pnlBox4 also clears the opponent labels.
        if (snapshot.Child("Players").Child("PlayerB").Child("uid").Value != null)
        {
            if (Boxlocation.ToString().Equals("pnlBox3"))
            {
                box3displayname.text = snapshot.Child("Players").Child("PlayerB").Child("DisplayName").Value.ToString();
                box3CountryNameinDatabase.text = snapshot.Child("Players").Child("PlayerB").Child("CountryCode").Value.ToString();
                Sprite Loadedflag = CountriesFlags.LoadFlag(box3CountryNameinDatabase.text.ToLower());
                box3Flagindb.sprite = Loadedflag;
                // check dicetrun which player .. 
                if (DiceTurn.Equals("PlayerB") && gameStatus.Equals("started") && opponentthere.Equals("2"))
                {
                    p1dice.GetComponent<Button>().interactable = false;
                    p3dice.GetComponent<Button>().interactable = false;
                    timerPanel.transform.position = bx3.transform.position;
                    StartHourglass();
                    p3dice.GetComponent<Image>().sprite = null;
                    p1dice.GetComponent<AnimationScript>().isAnimated = false;
                    DiceBoximage(snapshot.Child("Players").Child("PlayerB").Child("dicevalue").Value.ToString(), p3dice);
                    try
                    {
                        opponentBdice = Convert.ToInt32(snapshot.Child("Players").Child("PlayerB").Child("dicevalue").Value.ToString());
                    }
                    catch
                    {

                    }
                    
                }

            }
            else
            {
                if (Boxlocation.ToString().Equals("pnlBox1"))
                {
                    myDisplayname.text = snapshot.Child("Players").Child("PlayerB").Child("DisplayName").Value.ToString();
                    mycountryNameInDatabase.text = snapshot.Child("Players").Child("PlayerB").Child("CountryCode").Value.ToString();
                    Sprite Loadedflag = CountriesFlags.LoadFlag(mycountryNameInDatabase.text.ToLower());
                    mycountryFlagInDatabase.sprite = Loadedflag;
                    if (DiceTurn.Equals("PlayerB") && gameStatus.Equals("started") && opponentthere.Equals("2"))
                    {
                        timerPanel.transform.position = bx1.transform.position;
                        StartHourglass();
                        p3dice.GetComponent<AnimationScript>().isAnimated = false;
                        p1dice.GetComponent<Button>().interactable = true;
                        p1dice.GetComponent<AnimationScript>().isAnimated = true;
                        AllowDiceClick = true;
                        AllowPawnClick = true;
                        if (snapshot.Child("Players").Child("PlayerB").Child("dicevalue").Value.ToString().Equals("0"))
                        {
                           
                            p1dice.GetComponent<Image>().sprite = sptaphere;

                        }
                        if (TempActualValue > 0)
                        {
                            AllowPawnClick = true;
                            p1a.GetComponent<Button>().interactable = true;
                            p1b.GetComponent<Button>().interactable = true;
                            p1c.GetComponent<Button>().interactable = true;
                            p1d.GetComponent<Button>().interactable = true;
                            AllowDiceClick = false;
                            p1dice.GetComponent<AnimationScript>().isAnimated = false;
                            p1dice.GetComponent<Button>().interactable = false;
                        }
                        else
                        {
                            ShakeObjects = false;
                            AllowPawnClick = false;
                            p1a.GetComponent<Button>().interactable = false;
                            p1b.GetComponent<Button>().interactable = false;
                            p1c.GetComponent<Button>().interactable = false;
                            p1d.GetComponent<Button>().interactable = false;
                            // allow user to click dice for bottom player
                            AllowDiceClick = true;
                            p1dice.GetComponent<AnimationScript>().isAnimated = true;
                            p1dice.GetComponent<Button>().interactable = true;
                        }
                    }

                }

            }
           
        }
        else
        {
            if (Boxlocation.ToString().Equals("pnlBox3"))
            {
                box3displayname.text = string.Empty;
                box3CountryNameinDatabase.text = string.Empty;
                box3Flagindb.sprite = null;

            }
            else
            {
                if (Boxlocation.ToString().Equals("pnlBox4"))
                {
                    box3displayname.text = string.Empty;
                    box3CountryNameinDatabase.text = string.Empty;
                    box3Flagindb.sprite = null;
                }
            }
        }
    }
    void VerifyDiceValue()
    {

    }
    /// <summary>
    /// Finishes a roll after a 0.08 second pause: it shows the face, records the pending roll and
    /// decides what the roll allows. Before this side's first eight only an eight matters, which
    /// releases the pawns and grants another roll. After that the outcome depends on whether own
    /// pawns are on the board and whether any are captured. A roll no pawn can use stops the
    /// hourglass and passes the turn, and several branches also charge the bet once.
    /// </summary>
    private IEnumerator diceMoveOff()
    {
        CR_running = true;

        yield return new WaitForSeconds(0.08f);

        CR_running = false;

        if (!CR_running)
        {
            AllowDiceClick = false;
            // Before the first eight, any roll after the third becomes an eight, so release takes
            // at most four rolls.
            if (box1firstmoveEligible == false && initialclicks > 3)
            {
                ActualValue = 8;
                TempActualValue = 8;
            }
            // The roll becomes both the shown face and the pending value.
            if (ActualValue == 1)
            {
                p1dice.GetComponent<Image>().sprite = spone;
                TempActualValue = 1;
            }
            else { if (ActualValue == 2)
                {
                    p1dice.GetComponent<Image>().sprite = sptwo;
                    TempActualValue = 2;
                }
                else {
                    if (ActualValue == 3)
                    {
                        p1dice.GetComponent<Image>().sprite = spthree;
                        TempActualValue = 3;
                    }
                    else {
                        if (ActualValue == 4)
                        {
                            p1dice.GetComponent<Image>().sprite = spfour;
                            TempActualValue = 4;
                        }
                        else {
                            if (ActualValue == 8)
                            {
                                p1dice.GetComponent<Image>().sprite = speight;
                                TempActualValue = 8;
                            }
                        }
                    }
                }
            }

            AllowPawnClick = true;
            shakeplayerplace = PlayerPrefs.GetString("playerplace");
            // play the dice throw sound
            gameObject.GetComponent<AudioSource>().clip = dicethrow;
            gameObject.GetComponent<AudioSource>().Play();
            // Only a positive pending roll starts the shaking that Update drives.
            if (TempActualValue > 0)
            {
                ShakeObjects = true;
              
            }
            // Any open route overlay is closed before the pawns are checked.
            hidepath();
            // verify the pawns if no one path is avaialble
            verifyActive = 0;
            // Release: every own position still at -1 becomes 0 and the four pawns are activated.
            // One write sets this seat's firstmoveeligible to "yes", its dicevalue to "0" and its
            // missed-roll counter to "0". The roll is then cleared, repeatDice grants a fresh
            // roll, and the coroutine ends without any move check.
            if (box1firstmoveEligible == false)
            {
              
                if (ActualValue == 8 || TempActualValue == 8)
                {
                    box1firstmoveEligible = true;
                    txtbottommessage.GetComponent<Text>().text = string.Empty;
                    errormessage = string.Empty;
                    if (b1a == -1)
                    {
                        b1a = 0;
                    }
                    if (b1b == -1)
                    {
                        b1b = 0;
                    }
                    if (b1c == -1)
                    {
                        b1c = 0;
                    }
                    if (b1d == -1)
                    {
                        b1d = 0;
                    }
                    p1a.SetActive(true);
                    p1b.SetActive(true);
                    p1c.SetActive(true);
                    p1d.SetActive(true);
                    if (PLAYERPLACE.Equals("PlayerA"))
                    {
                        DicFmd.Clear();
                        DicFmd["nodicea"] = "0";
                        DicFmd["Players/"+shakeplayerplace+"/firstmoveeligible"] = "yes";
                        DicFmd["Players/"+shakeplayerplace+"/dicevalue"] = "0";

                        MyDatabasereference.Child("smallboardrooms").
                                          Child(ROOMKEY).
                                          UpdateChildrenAsync(DicFmd);
                    }
                    else
                    {
                        if (PLAYERPLACE.Equals("PlayerB"))
                        {
                            DicFmd.Clear();
                            DicFmd["nodiceb"] = "0";
                            DicFmd["Players/" + shakeplayerplace + "/firstmoveeligible"] = "yes";
                            DicFmd["Players/" + shakeplayerplace + "/dicevalue"] = "0";

                            MyDatabasereference.Child("smallboardrooms").
                                              Child(ROOMKEY).
                                              UpdateChildrenAsync(DicFmd);

                        }
                    }
                    TempActualValue = 0;
                    ActualValue = 0;
                    repeatDice = true;
                    yield break;
                  

                }

            }
            if (box1firstmoveEligible)
            {
                // No own pawn on the board but some captured: only an eight can bring one back, so
                // any other roll passes the turn at once.
                if (Box1PlayersonBoard.Count == 0 && Box3Captured.Count > 0)
                {
                    // box 1 is completely empty unable to play
                    if (ActualValue == 8 || TempActualValue == 8)
                    {
                        // The roll is published under this seat and the seat's missed-roll counter
                        // reset, so a completed roll never counts as a miss.
                        if (PLAYERPLACE.Equals("PlayerA"))
                        {
                            DicFmd.Clear();
                            DicFmd["nodicea"] = "0";
                            DicFmd["Players/" + shakeplayerplace + "/firstmoveeligible"] = "yes";
                            DicFmd["Players/" + shakeplayerplace + "/dicevalue"] = ActualValue.ToString();

                            MyDatabasereference.Child("smallboardrooms").
                                              Child(ROOMKEY).
                                              UpdateChildrenAsync(DicFmd);
                        }
                        else
                        {
                            if (PLAYERPLACE.Equals("PlayerB"))
                            {
                                DicFmd.Clear();
                                DicFmd["nodiceb"] = "0";
                                DicFmd["Players/" + shakeplayerplace + "/firstmoveeligible"] = "yes";
                                DicFmd["Players/" + shakeplayerplace + "/dicevalue"] = ActualValue.ToString();

                                MyDatabasereference.Child("smallboardrooms").
                                                  Child(ROOMKEY).
                                                  UpdateChildrenAsync(DicFmd);

                            }
                        }
                        // charge the bet one time and add it to the pot value
                        if (BetCharged == false)
                        {
                            // The bet is charged on the sixth counted roll once both sides are
                            // eligible. Chips drop by betchips both locally and in the database,
                            // and the pot rises by the same amount. TotalChips 1000, betchips 100
                            // and pot "100" become 900 chips and a pot of 200. This branch also
                            // sets rewardvideoeligible.
                            diceClickcount = diceClickcount + 1;
                            if (box1firstmoveEligible == true && box3firstmoveEligible == true && diceClickcount > 5)
                            {
                                PlayerPrefs.SetString("rewardvideoeligible", "true");
                                long CurrentChips = long.Parse(PlayerPrefs.GetString("TotalChips", "0"));
                                CurrentChips -= long.Parse(PlayerPrefs.GetString("betchips", "0"));
                                MyDatabasereference.Child("acusers").Child(UIdb.FBUSERID).Child("chips").SetValueAsync(CurrentChips.ToString());
                                PlayerPrefs.SetString("TotalChips", CurrentChips.ToString());
                                long currentPot = long.Parse(PotValue);
                                currentPot += long.Parse(PlayerPrefs.GetString("betchips", "0"));
                                MyDatabasereference.Child("smallboardrooms").Child(PlayerPrefs.GetString("roomkey")).Child("totalpotvalue").SetValueAsync(currentPot.ToString());
                                BetCharged = true;
                                Box1Path.playbonusSound = true;

                            }
                        }
                        // allow only my pawns to play
                        // verfiy no pawns remaining
                        
                        if (Box1PlayersonBoard.Count == 0 && Box3Captured.Count == 1)
                        {
                            // A captured pawn sits at -8, so an eight lands it on 0, well inside
                            // the target. A captured pawn counts whenever position plus the
                            // pending roll stays at or below FinalTargetValue. No candidate passes
                            // the turn.
                            verifyActive = 0;

                            foreach (string i in Box3Captured)
                            {
                                if (i.Equals("b1pa"))
                                {
                                    if (b1a + TempActualValue <= FinalTargetValue)
                                    {
                                        verifyActive = verifyActive + 1;
                                    }
                                }
                                else
                                {
                                    if (i.Equals("b1pb"))
                                    {
                                        if (b1b + TempActualValue <= FinalTargetValue)
                                        {
                                            verifyActive = verifyActive + 1;
                                        }
                                    }
                                    else
                                    {
                                        if (i.Equals("b1pc"))
                                        {
                                            if (b1c + TempActualValue <= FinalTargetValue)
                                            {
                                                verifyActive = verifyActive + 1;
                                            }
                                        }
                                        else
                                        {
                                            if (i.Equals("b1pd"))
                                            {
                                                if (b1d + TempActualValue <= FinalTargetValue)
                                                {
                                                    verifyActive = verifyActive + 1;
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            if (verifyActive == 0)
                            {
                                // no pawn is available then change the turn
                                StopHourglass();
                                ChangeTurn();
                            }
                        }
                        if( Box1PlayersonBoard.Count >= 0 && Box3Captured.Count > 0)
                        {
                            verifyActive = 0;

                            foreach (string i in Box3Captured)
                            {
                                if (i.Equals("b1pa"))
                                {
                                    if (b1a + TempActualValue <= FinalTargetValue)
                                    {
                                        verifyActive = verifyActive + 1;
                                    }
                                }
                                else
                                {
                                    if (i.Equals("b1pb"))
                                    {
                                        if (b1b + TempActualValue <= FinalTargetValue)
                                        {
                                            verifyActive = verifyActive + 1;
                                        }
                                    }
                                    else
                                    {
                                        if (i.Equals("b1pc"))
                                        {
                                            if (b1c + TempActualValue <= FinalTargetValue)
                                            {
                                                verifyActive = verifyActive + 1;
                                            }
                                        }
                                        else
                                        {
                                            if (i.Equals("b1pd"))
                                            {
                                                if (b1d + TempActualValue <= FinalTargetValue)
                                                {
                                                    verifyActive = verifyActive + 1;
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            if (verifyActive == 0)
                            {
                                // no pawn is available then change the turn
                                StopHourglass();
                                ChangeTurn();
                            }
                        }
                    }
                    else
                    {
                        
                        StopHourglass();
                        ChangeTurn();
                    }
                }
                else
                {
                    // Pawns on the board and none captured: every pawn at 0 or beyond counts if
                    // position plus roll stays within the target. With a 4, a pawn at 20 counts
                    // (24) but one at 21 does not (25), and a finished pawn at 24 never counts.
                    if (Box1PlayersonBoard.Count > 0 && Box3Captured.Count == 0)
                    {
                        if (PLAYERPLACE.Equals("PlayerA"))
                        {
                            DicFmd.Clear();
                            DicFmd["nodicea"] = "0";
                            DicFmd["Players/" + shakeplayerplace + "/firstmoveeligible"] = "yes";
                            DicFmd["Players/" + shakeplayerplace + "/dicevalue"] = ActualValue.ToString();

                            MyDatabasereference.Child("smallboardrooms").
                                              Child(ROOMKEY).
                                              UpdateChildrenAsync(DicFmd);
                        }
                        else
                        {
                            if (PLAYERPLACE.Equals("PlayerB"))
                            {
                                DicFmd.Clear();
                                DicFmd["nodiceb"] = "0";
                                DicFmd["Players/" + shakeplayerplace + "/firstmoveeligible"] = "yes";
                                DicFmd["Players/" + shakeplayerplace + "/dicevalue"] = ActualValue.ToString();

                                MyDatabasereference.Child("smallboardrooms").
                                                  Child(ROOMKEY).
                                                  UpdateChildrenAsync(DicFmd);

                            }
                        }
                        // charge the bet one time and add it to the pot value
                        if (BetCharged == false)
                        {
                            diceClickcount = diceClickcount + 1;
                            if (box1firstmoveEligible == true && box3firstmoveEligible == true && diceClickcount > 5)
                            {
                                long CurrentChips = long.Parse(PlayerPrefs.GetString("TotalChips", "0"));
                                CurrentChips -= long.Parse(PlayerPrefs.GetString("betchips", "0"));
                                MyDatabasereference.Child("acusers").Child(UIdb.FBUSERID).Child("chips").SetValueAsync(CurrentChips.ToString());
                                PlayerPrefs.SetString("TotalChips", CurrentChips.ToString());
                                long currentPot = long.Parse(PotValue);
                                currentPot += long.Parse(PlayerPrefs.GetString("betchips"));
                                MyDatabasereference.Child("smallboardrooms").Child(ROOMKEY).Child("totalpotvalue").SetValueAsync(currentPot.ToString());
                                BetCharged = true;
                                Box1Path.playbonusSound = true;

                            }
                        }
                        verifyActive = 0;
                        if (b1a >= 0)
                        {
                            if (b1a + ActualValue <= FinalTargetValue)
                            {
                                verifyActive = verifyActive + 1;
                            }
                        }
                        if (b1b >= 0)
                        {
                            if (b1b + ActualValue <= FinalTargetValue)
                            {
                                verifyActive = verifyActive + 1;
                            }
                        }
                        if (b1c >= 0)
                        {
                            if (b1c + ActualValue <= FinalTargetValue)
                            {
                                verifyActive = verifyActive + 1;
                            }
                        }
                        if (b1d >= 0)
                        {
                            if (b1d + ActualValue <= FinalTargetValue)
                            {
                                verifyActive = verifyActive + 1;
                            }
                        }
                        if (verifyActive == 0)
                        {
                            // no pawn is available then change the turn
                            StopHourglass();
                            ChangeTurn();
                        }
                    }
                    else
                    {
                        // Pawns both on the board and captured: the same on-board count, plus one
                        // on an eight because a captured pawn can then re-enter.
                        if (Box1PlayersonBoard.Count > 0 && Box3Captured.Count > 0)
                        {
                            if (PLAYERPLACE.Equals("PlayerA"))
                            {
                                DicFmd.Clear();
                                DicFmd["nodicea"] = "0";
                                DicFmd["Players/" + shakeplayerplace + "/firstmoveeligible"] = "yes";
                                DicFmd["Players/" + shakeplayerplace + "/dicevalue"] = ActualValue.ToString();

                                MyDatabasereference.Child("smallboardrooms").
                                                  Child(ROOMKEY).
                                                  UpdateChildrenAsync(DicFmd);
                            }
                            else
                            {
                                if (PLAYERPLACE.Equals("PlayerB"))
                                {
                                    DicFmd.Clear();
                                    DicFmd["nodiceb"] = "0";
                                    DicFmd["Players/" + shakeplayerplace + "/firstmoveeligible"] = "yes";
                                    DicFmd["Players/" + shakeplayerplace + "/dicevalue"] = ActualValue.ToString();

                                    MyDatabasereference.Child("smallboardrooms").
                                                      Child(ROOMKEY).
                                                      UpdateChildrenAsync(DicFmd);

                                }
                            }
                            // charge the bet one time and add it to the pot value
                            if (BetCharged == false)
                            {
                                diceClickcount = diceClickcount + 1;
                                if (box1firstmoveEligible == true && box3firstmoveEligible == true && diceClickcount > 5)
                                {
                                    long CurrentChips = long.Parse(PlayerPrefs.GetString("TotalChips", "0"));
                                    CurrentChips -= long.Parse(PlayerPrefs.GetString("betchips", "0"));
                                    MyDatabasereference.Child("acusers").Child(UIdb.FBUSERID).Child("chips").SetValueAsync(CurrentChips.ToString());
                                    PlayerPrefs.SetString("TotalChips", CurrentChips.ToString());
                                    long currentPot = long.Parse(PotValue);
                                    currentPot += long.Parse(PlayerPrefs.GetString("betchips", "0"));
                                    MyDatabasereference.Child("smallboardrooms").Child(ROOMKEY).Child("totalpotvalue").SetValueAsync(currentPot.ToString());
                                    BetCharged = true;
                                }
                            }
                            verifyActive = 0;
                            if (b1a >= 0)
                            {
                                if (b1a + ActualValue <= FinalTargetValue)
                                {
                                    verifyActive = verifyActive + 1;
                                }
                            }
                            if (b1b >= 0)
                            {
                                if (b1b + ActualValue <= FinalTargetValue)
                                {
                                    verifyActive = verifyActive + 1;
                                }
                            }
                            if (b1c >= 0)
                            {
                                if (b1c + ActualValue <= FinalTargetValue)
                                {
                                    verifyActive = verifyActive + 1;
                                }
                            }
                            if (b1d >= 0)
                            {
                                if (b1d + ActualValue <= FinalTargetValue)
                                {
                                    verifyActive = verifyActive + 1;
                                }
                            }

                            if (ActualValue == 8 || TempActualValue == 8)
                            {
                                verifyActive = verifyActive + 1;
                            }
                            if (verifyActive == 0)
                            {
                                // no pawn is available then change the turn
                                StopHourglass();
                                ChangeTurn();
                            }
                        }
                    }
                }
            }
            else
            {
                
                // Not yet released and the roll was not an eight: the turn passes at once.
                StopHourglass();
                ChangeTurn();
            }
            
        }
    }
    // random number generator
    public void GetRandomNumber()
    {
        // Rolls the dice. The click counter rises up to 6, then Random.Range with integer bounds
        // returns 0 to 4 with the upper bound excluded, each equally likely. The index maps to 1,
        // 2, 3, 4 or 8, so an eight comes up one time in five. The coroutine then finishes the
        // roll.
        if (initialclicks < 6)
        {
            initialclicks = initialclicks + 1;
        }
        faceIndex = UnityEngine.Random.Range(0, 5);

        if (faceIndex > 4)
        {
            faceIndex = 0;
            ActualValue = 0;
        }
        if (faceIndex == 0)
        {
            ActualValue = 1;
        }
        else
        {
            if (faceIndex == 1)
            {
                ActualValue = 2;
            }
            else
            {
                if (faceIndex == 2)
                {
                    ActualValue = 3;
                }
                else
                {
                    if (faceIndex == 3)
                    {
                        ActualValue = 4;
                    }
                    else
                    {
                        if (faceIndex == 4)
                        {
                            ActualValue = 8;
                        }
                        
                    }
                }
            }
        }
        StartCoroutine(diceMoveOff());
    }
    public void Box1DiceClick()
    {
        // A click is ignored while a roll is still waiting to be played, so one turn cannot roll
        // twice.
        if (TempActualValue > 0)
        {
            return;
        }
        p1dice.GetComponent<AnimationScript>().isAnimated = false;
        GetRandomNumber();
    }
    void getPlayerCready(string Boxlocation)
    {
    }
    void GetPlayerDready(string Boxlocation)
    {
       
       
    }
    void getBox3Ready(string opponentplayer)
    {
       
        
    }
    void getBox4Ready(string opponentplayer)
    {
        
    }
   
    public void StartHourglass()
    {
        // Stops the fire effect and restarts the hourglass from the full timeout with all
        // TimelineEvent children. When its slider fills, Update passes the turn.
        fireplace.StopFire();
        timeline.StartTimer(timeout, GetComponentsInChildren<TimelineEvent>());
    }
    public void PauseHourglass()
    {
        // Flips the timeline between paused and running.
        timeline.TogglePause();
    }
    public void StopHourglass()
    {
        // Stops the fire effect and the hourglass; called before every early turn change and at
        // game end.
        fireplace.StopFire();
        timeline.StopTimer();
    }
    public void TimelineEventStart(GameObject eventObj)
    {

    }
    public void TimelineEventEnd(GameObject eventObj)
    {
       
    }
    private void TimelineTimeoutOccur()
    {
        
    }
    void VerifyandStopShaking()
    {
        // Stops all four own pawns shaking; a missing AnimationScript is ignored.
        try
        {
            p1a.GetComponent<AnimationScript>().isAnimated = false;
            p1b.GetComponent<AnimationScript>().isAnimated = false;
            p1c.GetComponent<AnimationScript>().isAnimated = false;
            p1d.GetComponent<AnimationScript>().isAnimated = false;
        }
        catch
        {

        }
    }
    /// <summary>
    /// Marks every own pawn that can use the pending roll by making it shake. On-board pawns from 0
    /// to one below the target qualify when position plus roll stays within it, and captured pawns
    /// at -8 qualify on an eight. Exactly one candidate is moved automatically through the matching
    /// Movebox1 static flag; none passes the turn. With a 3 and pawns at 22 and 5, only the pawn at
    /// 5 qualifies and moves by itself.
    /// </summary>
    void VerifyandShakePawns()
    {
        int pawns = 0;
        string selectedpawn = string.Empty;
        if (TempActualValue > 0)
        {
            try
            {
                foreach (string i in Box1PlayersonBoard)
                {
                    if (i.Equals("b1pa"))
                    {
                        if (b1a >= 0 && b1a < FinalTargetValue)
                        {
                            if (b1a + TempActualValue <= FinalTargetValue)
                            {
                                p1a.GetComponent<AnimationScript>().isAnimated = true;
                                pawns = pawns + 1;
                                selectedpawn = "pa";
                            }
                                 
                        }
                            
                    }
                    else
                    {
                        if (i.Equals("b1pb"))
                        {
                            if (b1b >= 0 && b1b < FinalTargetValue)
                            {
                                if (b1b + TempActualValue <= FinalTargetValue)
                                {
                                    p1b.GetComponent<AnimationScript>().isAnimated = true;
                                    pawns = pawns + 1;
                                    selectedpawn = "pb";
                                }
                                      
                            }
                               
                        }
                        else
                        {
                            if (i.Equals("b1pc"))
                            {
                                if (b1c >= 0 && b1c < FinalTargetValue)
                                {
                                    if (b1c + TempActualValue <= FinalTargetValue)
                                    {
                                        p1c.GetComponent<AnimationScript>().isAnimated = true;
                                        pawns = pawns + 1;
                                        selectedpawn = "pc";
                                    }
                                       
                                }
                                    
                            }
                            else
                            {
                                if (i.Equals("b1pd"))
                                {
                                    if (b1d >= 0 && b1d < FinalTargetValue)
                                    {
                                        if (b1d + TempActualValue <= FinalTargetValue)
                                        {
                                            p1d.GetComponent<AnimationScript>().isAnimated = true;
                                            pawns = pawns + 1;
                                            selectedpawn = "pd";
                                        }
                                           
                                    }
                                        
                                }
                            }
                        }
                    }
                }
                // On an eight, captured pawns join the candidates as well.
                if (TempActualValue == 8 || ActualValue == 8)
                {
                    // captured pawns can come back on an eight
                    if (Box3Captured.Count > 0)
                    {
                        foreach (string i in Box3Captured)
                        {
                            if (i.Equals("b1pa"))
                            {
                                if (b1a == -8)
                                {
                                    p1a.GetComponent<AnimationScript>().isAnimated = true;
                                    pawns = pawns + 1;
                                    selectedpawn = "pa";
                                }
                            }
                            else
                            {
                                if (i.Equals("b1pb"))
                                {

                                    if (b1b == -8)
                                    {
                                        p1b.GetComponent<AnimationScript>().isAnimated = true;
                                        pawns = pawns + 1;
                                        selectedpawn = "pb";
                                    }

                                }
                                else
                                {
                                    if (i.Equals("b1pc"))
                                    {
                                        if (b1c == -8)
                                        {
                                            p1c.GetComponent<AnimationScript>().isAnimated = true;
                                            pawns = pawns + 1;
                                            selectedpawn = "pc";
                                        }

                                    }
                                    else
                                    {
                                        if (i.Equals("b1pd"))
                                        {
                                            if (b1d == -8)
                                            {
                                                p1d.GetComponent<AnimationScript>().isAnimated = true;
                                                pawns = pawns + 1;
                                                selectedpawn = "pd";
                                            }

                                        }
                                    }
                                }
                            }

                        }
                    }

                }
                // selectedpawn ends as the last candidate found, which only matters when there is
                // exactly one.
                if (pawns == 1)
                {
                    // select the matchin pawns and deselect the shake
                    if (selectedpawn.Equals("pa"))
                    {
                        Movebox1pa.automovep1a = true;
                        selectedpawn = string.Empty;

                    }
                    else
                    {
                        if (selectedpawn.Equals("pb"))
                        {
                            Movebox1pb.automovep1b = true;
                            selectedpawn = string.Empty;
                        }
                        else
                        {
                            if (selectedpawn.Equals("pc"))
                            {
                                Movebox1pc.automovep1c = true;
                                selectedpawn = string.Empty;
                            }
                            else
                            {
                                if (selectedpawn.Equals("pd"))
                                {
                                    Movebox1pd.automovep1d = true;
                                    selectedpawn = string.Empty;

                                }
                            }
                        }
                    }
                }
                else
                {
                    if (pawns == 0)
                    {
                       
                        // No pawn can move, so the hourglass stops and the turn passes.
                        StopHourglass();
                        ChangeTurn();
                    }
                }
            }
            catch
            {

            }




        }
        else
        { if (TempActualValue < 1)
            {
                // With no roll pending, the pawns are stopped.
                p1a.GetComponent<AnimationScript>().isAnimated = false;
                p1b.GetComponent<AnimationScript>().isAnimated = false;
                p1c.GetComponent<AnimationScript>().isAnimated = false;
                p1d.GetComponent<AnimationScript>().isAnimated = false;
            }
           
        }
    }
    /// <summary>
    /// Toggles this side's route overlay: turning it on hides the plain board, and turning it off
    /// restores the plain board. The box3 overlay is always switched off.
    /// </summary>
    public void showpath()
    {


        if (routemap.GetComponent<Image>().enabled)
        {
            routemap.GetComponent<Image>().enabled = false;
            normalmap.GetComponent<Image>().enabled = true;
            board3map.GetComponent<Image>().enabled = false;

        }
        else
        {
            routemap.GetComponent<Image>().enabled = true;
            normalmap.GetComponent<Image>().enabled = false;
            board3map.GetComponent<Image>().enabled = false;
        }
    }
    /// <summary>
    /// The same toggle for the opponent's route overlay, always switching this side's overlay off.
    /// </summary>
    public void showpathforBox3()
    {
        // for board 3

        if (board3map.GetComponent<Image>().enabled)
        {
            board3map.GetComponent<Image>().enabled = false;
            normalmap.GetComponent<Image>().enabled = true;
            routemap.GetComponent<Image>().enabled = false;

        }
        else
        {
            board3map.GetComponent<Image>().enabled = true;
            normalmap.GetComponent<Image>().enabled = false;
            routemap.GetComponent<Image>().enabled = false;
        }
    }

    /// <summary>
    /// Returns to the plain board with both route overlays off; diceMoveOff calls it after every
    /// roll.
    /// </summary>
    public void hidepath()
    {
        normalmap.GetComponent<Image>().enabled = true;
        routemap.GetComponent<Image>().enabled = false;
        board3map.GetComponent<Image>().enabled = false;

    }
   
}
