/*
 * Runs the turn logic of a two-sided race game. Each side moves two to four birds, as set by
 * PlayerSettings.NumberofBirdstoMove, along numbered boxes by its dice roll, captures opposing
 * birds that sit on paired boxes, and can bring its own captured birds back with a roll of 8. Each
 * frame, Update checks the first-move rule and, once a bird is named in WhoDoIMove, keeps calling
 * MoveBird; its first call runs that bird's move method to apply the roll and pick a target box,
 * then a coroutine steps the bird there. When the bird arrives, MoveBird retires crowned birds,
 * runs UpdateCapture and GameOverScript, and either keeps the dice with the same side or passes
 * them on. Dice values, click flags and the per-side lists of birds on board, captured and crowned
 * are public statics shared with other scripts, and scene objects are looked up by name on each
 * use.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Firebase;
using Firebase.Database;
using Firebase.Unity.Editor;

/// <summary>
/// Every sound is played through GetComponent&lt;AudioSource&gt;() on this object, so the object
/// carrying this script needs an AudioSource. Scene objects are found by name, and GameObject.Find
/// only returns active objects, so a bird, button or box that has been deactivated can no longer be
/// reached by its name.
/// </summary>
public class TouchCheck : MonoBehaviour {
	/// <summary>
	/// Set true when waitforaMoment starts and false one second later. Update restarts that
	/// coroutine on every frame with a pending roll, so several copies can be running, and the last
	/// one to finish decides the value.
	/// </summary>
	private bool CR_running = true;
	
	
	/// <summary>
	/// Cleared in Start and set by GameOverscenefordevice at the end of a game, whether or not the
	/// chip credit inside it succeeded.
	/// </summary>
	public static bool DeviceGAMEOVER = false;
	public static bool p1Sound = true;
	public static bool p2Sound = true;
	public static bool greencrossstatuschange= false;
	public static bool redcrossstatuschange= false;
	public static bool p1Won = false;
	public static bool p2Won = false;
	/// <summary>
	/// Update resets bird scale and hides the player path on every frame while either of these is
	/// true. p2DiceClicked starts true, and resetDiceP1 and side 2's keep-the-turn branch in
	/// MoveBird set it true again.
	/// </summary>
	public static bool p1DiceClicked = false;
	public static bool p2DiceClicked = true;
	/// <summary>
	/// Pending roll for each side; 0 means no roll. Update only runs move logic while a value is
	/// above 0, and a roll of exactly 8 both allows a captured bird to be released and keeps the
	/// turn after the move.
	/// </summary>
	public static int P1CurrentDiceValue = 0;
	public static int P2CurrentDiceValue = 0;
	/// <summary>
	/// A side may move birds only once this is true. Start sets both when
	/// PlayerSettings.initialMovevalue is 0; otherwise Update sets it when a roll equals that value
	/// and throws away every other roll.
	/// </summary>
	public static bool p1firstmoveEligible = false;
	public static bool p2firstmoveEligible = false;
    /// <summary>
    /// Set by UpdateCapture the first time the side captures an opposing bird, and never cleared
    /// here. While false, a bird's box wraps through diffCalculator once it passes 23. Once true, a
    /// move that would pass finalTargetLargeboard leaves the bird where it is, and GameOverScript
    /// switches its win test.
    /// </summary>
    public static bool p1InnerGridEligible = false;
    public static bool p2InnerGridEligible = false;
    public static bool automoveObjectSelected = true;
	public static bool p1Turn= false;
	public static bool p2turn= false;
	/// <summary>
	/// Written by this file's turn logic: cleared while a bird is travelling to its box, and set
	/// again when the move finishes or a roll is thrown away.
	/// </summary>
	public static bool AcceptClicks= true;
	public static bool AcceptDiceClicks= true;
	/// <summary>
	/// A bird whose box reaches or passes this value is clamped to it and added to its side's crown
	/// list by the per-bird move methods.
	/// </summary>
	public static int FinalTargetValue= 48;
	 public static bool showplayerpath= false;
    public static bool restartgame = false;
    public static bool exitgame = false;
    /// <summary>
    /// Name of the bird selected for the current roll; empty means nothing is selected. Update
    /// resolves it to plyItem each frame, and every path that ends a move or resets the dice clears
    /// it.
    /// </summary>
    public static string WhoDoIMove = string.Empty;
    /// <summary>
    /// Guards the per-bird move methods. MoveBird calls them on every frame until the bird arrives,
    /// and this flag makes sure the roll is added to the bird's box only on the first of those
    /// calls. It is cleared when the move ends.
    /// </summary>
    public static bool dicevalueapplied = false;
    /// <summary>
    /// Names of birds that reached FinalTargetValue. Once the opposing side has captured,
    /// GameOverScript compares this count with PlayerSettings.NumberofBirdstoMove to decide a win.
    /// </summary>
    public static List<string> p1CrownList = new List<string>();
    public static List<string> p2CrownList = new List<string>();
    /// <summary>
    /// Names of birds currently in play for each side, filled in Start from NumberofBirdstoMove.
    /// Birds leave when captured or crowned and come back when released with a roll of 8.
    /// </summary>
    public static List<string> p1PlayListOnboard = new List<string>();
    public static List<string> p2PlayListOnboard = new List<string>();
    /// <summary>
    /// p1Captured holds side 2 bird names captured by side 1, and p2Captured holds side 1 bird
    /// names captured by side 2, so a side's own captured birds are found in the other side's list.
    /// For example, UpdateCapture adds "p2a" to p1Captured, and P2aMove later takes it out and
    /// returns it to p2PlayListOnboard.
    /// </summary>
    public static List<string> p1Captured = new List<string>();
    public static List<string> p2Captured = new List<string>();
    public static List<string> P1nearestFoodbirds = new List<string>();
    public static List<string> P2nearestFoodbirds = new List<string>();
    public static bool showtopadd;
	
	
	/// <summary>
	/// True while TranslateThisBird (side 1) or TranslateThisBird2 (side 2) is stepping a bird.
	/// MoveBird uses them to avoid starting a second coroutine, and to stop re-reading the start
	/// box after the move method has already changed CurrentCheckBox.
	/// </summary>
	private bool isMoving= false;
	private bool isMovingb2 = false;
	private static Vector3 targetHolder;
	private GameObject moveThispawn;
	private Vector3 currentPosition;
	/// <summary>
	/// Start and end box of the current move. newCurrentValue is read from the bird's
	/// CurrentCheckBox before the move method runs, and newtargetValue is the value that method
	/// leaves there, so for a bird on box 5 with a roll of 3 they are 5 and 8.
	/// </summary>
	private int newCurrentValue= 0;
	private int newtargetValue= 0;
    /// <summary>
    /// Boxes still to travel for each side, computed in MoveBird as newtargetValue minus
    /// newCurrentValue and zeroed when the stepping coroutine ends.
    /// </summary>
    private int tempdicevalue = 0;
	private int tempdicevalue2 = 0;
    private float Timer = 0.00f;
    private bool chipscredited = false;
    private int p1moveFrom, p2moveFrom, p3moveFrom, p4moveFrom;
    private int p1moveTo, p2moveto, p3moveto, p4moveto;
    private int Diffamount;
	/// <summary>
	/// Bird crowned during the current move, set by its move method. MoveBird consumes it on
	/// arrival by showing the victory image, deactivating the bird and its score button, and
	/// removing it from the on-board list; it then clears the name.
	/// </summary>
	private String CrownJustAdded = string.Empty;
	/// <summary>
	/// Name of the scene object the bird is heading for: "a" plus the box index for side 1 and "b"
	/// plus the index for side 2, for example "b17".
	/// </summary>
	private String targetCheckBox = string.Empty;
	public float MoveSpeed = 10f;
	public float MoveSpeed2 = 6f;
    /// <summary>
    /// Bird moved this turn, set by the move methods and passed to UpdateCapture together with
    /// Lastmovedpawnvalue when the bird arrives; both are cleared when the move ends.
    /// </summary>
    private String LastMovedPawn = string.Empty;
    /// <summary>
    /// Facings for side 2 birds, chosen by GetfaceDirectionPlayer2: the first pair when playing
    /// against the device, and the second pair, turned 180 degrees about X, when two humans share
    /// the screen.
    /// </summary>
    private Quaternion playerPathdirection = Quaternion.Euler(0f, 360f, 0f);
    private Quaternion playerTargetDirection = Quaternion.Euler(0f, 180f, 0f);
    private Quaternion playerPathdirectionhuman = Quaternion.Euler(180f, 0f, 0f);
    private Quaternion playerTargetDirectionhuman = Quaternion.Euler(180f, 180f, 0f);

    /// <summary>
    /// Facings for side 1 birds, used by GetfaceDirectionPlayer1 in both play modes.
    /// </summary>
    private Quaternion playerPathdirection1 = Quaternion.Euler(0f,0f,0f);
    private Quaternion playerTargetDirection1 = Quaternion.Euler(0f,180f,0f);

    /// <summary>
    /// In human play, Start applies BirdDirection to side 2 victory images and ScoreHuman to side 2
    /// score buttons and dice. Against the device, it applies diceDirection to the side 2 dice.
    /// </summary>
    private Quaternion BirdDirection = Quaternion.Euler(-180,0f,0f);
    private Quaternion ScoreHuman = Quaternion.Euler(180, 180, 0);
    private Quaternion diceDirection = Quaternion.Euler(0, 0, 360);

    public AudioClip birdrelease;
	public AudioClip p1Birdcaptured;
	public AudioClip p2Birdcaptured;
	public AudioClip GameOver;

    /// <summary>
    /// MasterScore counts captures per side, with UpdateCapture adding 1 each time.
    /// UpdateScoreBoard stores it plus the sum of that side's four bird boxes in FinalMasterScore.
    /// </summary>
    public static int MasterScorep1, FinalMasterScorep1, MasterScorep2, FinalMasterScorep2;

    public Renderer greencross;
    public Renderer redcross;
    /// <summary>
    /// First-move markers per side: 0 means the side has not moved a bird yet. The first move
    /// method to run for the side stores the roll here and resets that bird's box, so only one bird
    /// per side is affected. Start sets both to 1 when initialMovevalue is 0, which skips that
    /// reset.
    /// </summary>
    int masterCountA = 0;
    int masterCountB = 0;
    public Text p1ascore;
	public Text p1bscore;
	public Text p1cscore;
	public Text p1dscore;
	public Text p2ascore;
	public Text p2bscore;
	public Text p2cscore;
	public Text p2dscore;
	public Text p1Grandtotal;
	public Text p2Grandtotal;

    /// <summary>
    /// Set once a bird's score button has been enabled, so the lookup happens only until then. For
    /// side 2 the flag is set only when the move stays within finalTargetLargeboard.
    /// </summary>
    private bool p1aclicked = false;
    private bool p1bclicked = false;
    private bool p1cclicked = false;
    private bool p1dclicked = false;
    private bool p2aclicked = false;
    private bool p2bclicked = false;
    private bool p2cclicked = false;
    private bool p2dclicked = false;
    /// <summary>
    /// Set by FoundFood when the bird just moved lands on a box paired with an opposing bird's box;
    /// UpdateCapture consumes and clears it for each bird checked.
    /// </summary>
    private bool birdcapture = false;
    /// <summary>
    /// Also set by FoundFood on a capture, but cleared only when a move ends. While true, the side
    /// that captured keeps the dice, just as after a roll of 8.
    /// </summary>
    bool birdcaptureRedice= false;
    /// <summary>
    /// Scene object named by WhoDoIMove, refreshed by Update. The move methods read plyItem.name to
    /// release captured birds and to test the crown list.
    /// </summary>
    GameObject plyItem;
    bool gameBirdisMoving= false;
    public Transform TargetMovePosition;
    /// <summary>
    /// Units per second for the direct slide used when a move leaves the box number unchanged.
    /// </summary>
    public float speed;
    /// <summary>
    /// Box the moved bird ended on; UpdateCapture compares it with the opposing birds' boxes.
    /// </summary>
    private int Lastmovedpawnvalue;
    /// <summary>
    /// Highest box a side may move to once it has captured, and the limit Update uses when deciding
    /// which birds to animate as movable.
    /// </summary>
    public int finalTargetLargeboard = 48;
    /// <summary>
    /// Dice object of side 2, found and rotated in Start; a different object is found for device
    /// play than for human play.
    /// </summary>
    private GameObject Oppositedice;

    // Use this for initialization
    void Awake () {
	}
	/// <summary>
	/// Resets scores and the game-over flag, hides victory images and score buttons, orients side
	/// 2's UI for the play mode, sets the first-move state from initialMovevalue, and fills the
	/// on-board lists for the configured number of birds.
	/// </summary>
	void Start () {
        DeviceGAMEOVER = false;
        // Renderers of the two cross markers; Update hides each one once its side becomes
        // inner-grid eligible.
        greencross = GameObject.Find("greenclose").GetComponent<Renderer>();
		redcross = GameObject.Find("redclose").GetComponent<Renderer>();

		MasterScorep1=0;
		MasterScorep2 = 0;
		FinalMasterScorep1 = 0;
		FinalMasterScorep2 = 0;

        GameObject.Find("p1avictory").GetComponent<Image>().enabled = false;
        GameObject.Find("p1bvictory").GetComponent<Image>().enabled = false;
        GameObject.Find("p1cvictory").GetComponent<Image>().enabled = false;
        GameObject.Find("p1dvictory").GetComponent<Image>().enabled = false;

        GameObject.Find("p2avictory").GetComponent<Image>().enabled = false;
        GameObject.Find("p2bvictory").GetComponent<Image>().enabled = false;
        GameObject.Find("p2cvictory").GetComponent<Image>().enabled = false;
        GameObject.Find("p2dvictory").GetComponent<Image>().enabled = false;

        // Each score button is hidden in its own try. A missing object makes Find return null and
        // GetComponent throw, so only that button is skipped. MoveBird shows each button on the
        // bird's first move.
        try
        {
            GameObject.Find("btnp1ascore").GetComponent<Image>().enabled = false;
        }
        catch { }
        try
        {
            GameObject.Find("btnp1bscore").GetComponent<Image>().enabled = false;
        }
        catch { }
        try
        {
            GameObject.Find("btnp1cscore").GetComponent<Image>().enabled = false;
        }
        catch { }
        try
        {
            GameObject.Find("btnp1dscore").GetComponent<Image>().enabled = false;
        }
        catch { }
        try
        {
            GameObject.Find("btnp2ascore").GetComponent<Image>().enabled = false;
        }
        catch { }
        try
        {
            GameObject.Find("btnp2bscore").GetComponent<Image>().enabled = false;
        }
        catch { }
        try
        {
            GameObject.Find("btnp2cscore").GetComponent<Image>().enabled = false;
        }
        catch { }
        try
        {
            GameObject.Find("btnp2dscore").GetComponent<Image>().enabled = false;
        }
        catch { }
        

        // With initialMovevalue 0, any roll counts as a first move, so both sides start eligible.
        // The first-move markers are set to 1 so the move methods never reset a bird's box on its
        // first move.
        if (PlayerSettings.initialMovevalue == 0)
        {
            p1firstmoveEligible = true;
            p2firstmoveEligible = true;

            masterCountA = 1;
            masterCountB = 1;

        }

        // Against the device, side 2's dice is "p2Dice". In human play, side 2's score buttons,
        // victory images and the "enemybirddice" object are rotated to face the player across the
        // board.
        if (PlayerSettings.playingwith.Equals("Device"))
        {
            Oppositedice = GameObject.Find("p2Dice");
            Oppositedice.transform.rotation = diceDirection;
        }
        else
        {
            GameObject.Find("btnp2ascore").transform.rotation = ScoreHuman;
            GameObject.Find("btnp2bscore").transform.rotation = ScoreHuman;
            GameObject.Find("btnp2cscore").transform.rotation = ScoreHuman;
            GameObject.Find("btnp2dscore").transform.rotation = ScoreHuman;

            GameObject.Find("p2avictory").transform.rotation = BirdDirection;
            GameObject.Find("p2bvictory").transform.rotation = BirdDirection;
            GameObject.Find("p2cvictory").transform.rotation = BirdDirection;
            GameObject.Find("p2dvictory").transform.rotation = BirdDirection;

            Oppositedice = GameObject.Find("enemybirddice");
            Oppositedice.transform.rotation = ScoreHuman;
        }
         


        //set birds onboard to play
        if (PlayerSettings.NumberofBirdstoMove == 2)
        {
            // Two-bird game: only a and b play. The c and d birds, score buttons and victory
            // images are deactivated, so later Find calls by those names return null.
            p1PlayListOnboard.Add("p1a");
            p1PlayListOnboard.Add("p1b");

            p2PlayListOnboard.Add("p2a");
            p2PlayListOnboard.Add("p2b");


            GameObject.Find("p1c").SetActive(false);
            GameObject.Find("p2c").SetActive(false);
            GameObject.Find("p1d").SetActive(false);
            GameObject.Find("p2d").SetActive(false);

            GameObject.Find("btnp1cscore").SetActive(false);
            GameObject.Find("btnp1dscore").SetActive(false);
            GameObject.Find("btnp2cscore").SetActive(false);
            GameObject.Find("btnp2dscore").SetActive(false);

            GameObject.Find("p1cvictory").SetActive(false);
            GameObject.Find("p1dvictory").SetActive(false);
            GameObject.Find("p2cvictory").SetActive(false);
            GameObject.Find("p2dvictory").SetActive(false);
        }
        else if (PlayerSettings.NumberofBirdstoMove == 3)
        {

            // Three-bird game: a, b and c play; only the d birds and the "p1dscore" and "p2dscore"
            // objects are deactivated.
            p1PlayListOnboard.Add("p1a");
            p1PlayListOnboard.Add("p1b");
            p1PlayListOnboard.Add("p1c");

            p2PlayListOnboard.Add("p2a");
            p2PlayListOnboard.Add("p2b");
            p2PlayListOnboard.Add("p2c");

            GameObject.Find("p1d").SetActive(false);
            GameObject.Find("p2d").SetActive(false);

            GameObject.Find("p1dscore").SetActive(false);
            GameObject.Find("p2dscore").SetActive(false);

        }
        else
        {
            //setup 4 birds
            p1PlayListOnboard.Add("p1a");
            p1PlayListOnboard.Add("p1b");
            p1PlayListOnboard.Add("p1c");
            p1PlayListOnboard.Add("p1d");
            p2PlayListOnboard.Add("p2a");
            p2PlayListOnboard.Add("p2b");
            p2PlayListOnboard.Add("p2c");
            p2PlayListOnboard.Add("p2d");
        }
    }

    /// <summary>
    /// Restores every on-board bird to one fixed scale. Update calls it on each frame while a dice
    /// flag is set; captured birds are not in these lists and keep their scale.
    /// </summary>
    void SetNormalSize()
    {
        foreach (String birdId in p1PlayListOnboard)
        {
            GameObject.Find(birdId).transform.localScale = new Vector3(1.45f, 1.20f, 1);
        }
        foreach (String birdId in p2PlayListOnboard)
        {
            GameObject.Find(birdId).transform.localScale = new Vector3(1.45f, 1.20f, 1);
        }
    }

    /// <summary>
    /// Ends a game against the device: credits 5000 chips once per script instance, then raises
    /// DeviceGAMEOVER. GameOverScript calls it for both a win and a loss.
    /// </summary>
    public void GameOverscenefordevice()
    {
        try
        {
            // chipscredited is set before the write, so later calls skip the credit even if the
            // code below throws.
            if (!chipscredited)
            {
                chipscredited = true;
                FirebaseApp.DefaultInstance.SetEditorDatabaseUrl("https://game-database.example/");
                DatabaseReference coinrefCoins = FirebaseDatabase.DefaultInstance.RootReference;
                // The balance is kept as a string in PlayerPrefs under "TotalChips", with "0" if
                // absent. long.Parse throws on anything not numeric; the empty catch absorbs that,
                // and no credit is made.
                long newCharCoins = long.Parse(PlayerPrefs.GetString("TotalChips", "0"));
                newCharCoins += 5000;
                // The new total is written as a string under newacusers/<UIdb.FBUSERID>/Chips.
                // SetValueAsync is not awaited, so the local PlayerPrefs update on the next line
                // happens whatever the remote write turns out to do.
                coinrefCoins.Child("newacusers").Child(UIdb.FBUSERID).Child("Chips").SetValueAsync(newCharCoins.ToString());
                PlayerPrefs.SetString("TotalChips", newCharCoins.ToString());
			}
        }
        catch
        {
        }
        DeviceGAMEOVER = true;
    }


    /// <summary>
    /// Checks both sides for a win after a move. On a win it plays the game-over clip, disables
    /// "btnClosedevice", stores the result text in PlayerPrefs and calls GameOverscenefordevice.
    /// Side 1 is tested first, then side 2, and each test applies only while none of that side's
    /// birds sit in the opponent's captured list. While the opponent's InnerGridEligible flag is
    /// false, a side wins when every on-board bird is past box 23; once it is true, a side wins
    /// when its crown list holds NumberofBirdstoMove names.
    /// </summary>
    void GameOverScript()
    {
        //gameover
        if (!p2InnerGridEligible)
        {
            //player 2 not captured anything 
            if (p2Captured.Count == 0)
            {
                // Counts side 1 on-board birds whose box is above 23. For example, three birds on
                // boxes 24, 30 and 12 give x = 2, which is not 3, so no win. An empty on-board
                // list gives 0 == 0 and counts as a win.
                int x = 0;
                int p1aboard, p1bboard, p1cboard, p1dboard;
                foreach (string bird in p1PlayListOnboard)
                {
                    if (bird.Equals("p1a"))
                    {
                        p1aboard = Movep1a.CurrentCheckBox;
                        if (p1aboard > 23)
                        {
                            x += 1;
                        }
                    }
                    else if(bird.Equals("p1b"))
                    {
                        p1bboard = Movep1b.CurrentCheckBox;
                        if (p1bboard > 23)
                        {
                            x += 1;
                        }
                    }
                    else if (bird.Equals("p1c"))
                    {
                        p1cboard = Movep1c.CurrentCheckBox;
                        if (p1cboard > 23)
                        {
                            x += 1;
                        }
                    }
                    else if (bird.Equals("p1d"))
                    {
                        p1dboard = Movep1d.CurrentCheckBox;
                        if (p1dboard > 23)
                        {
                            x += 1;
                        }
                    }
                }

                // Setting p1Won stops Update's move logic from the next frame on, since that logic
                // only runs while neither side has won.
                if (p1PlayListOnboard.Count == x)
                {
                    p1Won = true;
                    this.GetComponent<AudioSource>().clip = GameOver;
                    this.GetComponent<AudioSource>().Play();

                    GameObject.Find("btnClosedevice").GetComponent<Button>().interactable = false;
                    PlayerPrefs.SetString("devicegamemessage", "Congratulations! You've won the Game!");

                    GameOverscenefordevice();
                    Debug.Log("Player 1 : Won the game");
                }
            }     
        }
        else
        {

            if (p2Captured.Count == 0)
            {
                int count = 0;
                int p1aboard, p1bboard, p1cboard, p1dboard;
                foreach (string bird in p1PlayListOnboard)
                {
                    if (bird.Equals("p1a"))
                    {
                        p1aboard = Movep1a.CurrentCheckBox;
                        if (p1aboard > 47)
                        {
                            count += 1;
                        }
                    }
                    else if (bird.Equals("p1b"))
                    {
                        p1bboard = Movep1b.CurrentCheckBox;
                        if (p1bboard > 47)
                        {
                            count += 1;
                        }
                    }
                    else if (bird.Equals("p1c"))
                    {
                        p1cboard = Movep1c.CurrentCheckBox;
                        if (p1cboard > 47)
                        {
                            count += 1;
                        }
                    }
                    else if (bird.Equals("p1d"))
                    {
                        p1dboard = Movep1d.CurrentCheckBox;
                        if (p1dboard > 47)
                        {
                            count += 1;
                        }
                    }
                }

                // Win once every configured bird has been crowned. Crowned birds have already left
                // p1PlayListOnboard, so this test relies on the crown list rather than the
                // on-board list.
                if (p1CrownList.Count == PlayerSettings.NumberofBirdstoMove)
                {
                    this.GetComponent<AudioSource>().clip = GameOver;
                    this.GetComponent<AudioSource>().Play();
                    p1Won = true;
                    GameObject.Find("btnClosedevice").GetComponent<Button>().interactable = false;

                    PlayerPrefs.SetString("devicegamemessage", "Congratulations! You've won the Game!");

                    GameOverscenefordevice();
                    Debug.Log("Congratulations.. You have won the game");
                }
            }          
        }
        //gameover
        if (!p1InnerGridEligible)
        {
            //player 1 not captured anything 
            if (p1Captured.Count == 0)
            {
                // Same test for side 2. It is guarded by side 1's inner-grid flag and by
                // p1Captured, where captured side 2 birds are kept.
                int count = 0;
                int p2aboard, p2bboard, p2cboard, p2dboard;
                foreach (string bird in p2PlayListOnboard)
                {
                    if (bird.Equals("p2a"))
                    {
                        p2aboard = Movep2a.CurrentCheckBox;
                        if (p2aboard > 23)
                        {
                            count += 1;
                        }
                    }
                    else if (bird.Equals("p2b"))
                    {
                        p2bboard = Movep2b.CurrentCheckBox;
                        if (p2bboard > 23)
                        {
                            count += 1;
                        }
                    }
                    else if (bird.Equals("p2c"))
                    {
                        p2cboard = Movep2c.CurrentCheckBox;
                        if (p2cboard > 23)
                        {
                            count += 1;
                        }
                    }
                    else if (bird.Equals("p2d"))
                    {
                        p2dboard = Movep2d.CurrentCheckBox;
                        if (p2dboard > 23)
                        {
                            count += 1;
                        }
                    }
                }

                // Sets p2Won, which Update checks; the stored message tells the side 1 player that
                // they have lost.
                if (p2PlayListOnboard.Count == count)
                {
                    this.GetComponent<AudioSource>().clip = GameOver;
                    this.GetComponent<AudioSource>().Play();
                    p2Won = true;
                    GameObject.Find("btnClosedevice").GetComponent<Button>().interactable = false;
                    p2Won = true;
                    PlayerPrefs.SetString("devicegamemessage", "You've lost the Game!");

                    GameOverscenefordevice();
                    Debug.Log("Device : Won the game");
                }
            }         
        }
        else
        {
            //player 1 not captured anything 
            if (p1Captured.Count == 0)
            {
                int count = 0;
                int p2aboard, p2bboard, p2cboard, p2dboard;
                foreach (string bird in p2PlayListOnboard)
                {
                    if (bird.Equals("p2a"))
                    {
                        p2aboard = Movep2a.CurrentCheckBox;
                        if (p2aboard > 47)
                        {
                            count += 1;
                        }
                    }
                    else if (bird.Equals("p2b"))
                    {
                        p2bboard = Movep2b.CurrentCheckBox;
                        if (p2bboard > 47)
                        {
                            count += 1;
                        }
                    }
                    else if (bird.Equals("p2c"))
                    {
                        p2cboard = Movep2c.CurrentCheckBox;
                        if (p2cboard > 47)
                        {
                            count += 1;
                        }
                    }
                    else if (bird.Equals("p2d"))
                    {
                        p2dboard = Movep2d.CurrentCheckBox;
                        if (p2dboard > 47)
                        {
                            count += 1;
                        }
                    }
                }

                // Side 2 crown-count win, mirroring the side 1 test above.
                if (p2CrownList.Count == PlayerSettings.NumberofBirdstoMove)
                {
                    this.GetComponent<AudioSource>().clip = GameOver;
                    this.GetComponent<AudioSource>().Play();
                    p2Won = true;
                    p2Won = true;
                    GameObject.Find("btnClosedevice").GetComponent<Button>().interactable = false;

                    PlayerPrefs.SetString("devicegamemessage", "You've lost the Game!");

                    GameOverscenefordevice();
                    Debug.Log("Device : Won the game");
                }
            }           
        }

        
    }

    /// <summary>
    /// Ends side 1's turn without a move: clears its roll and selection, reopens clicks, shows only
    /// side 2's dice and raises p2DiceClicked. Update calls it when a roll fails the first-move
    /// test, or when side 1 has only captured birds and rolled under 8.
    /// </summary>
    void resetDiceP1() {
        P1CurrentDiceValue = 0;
        p1DiceClicked = false;
        AcceptDiceClicks= true;
		AcceptClicks = true;
		WhoDoIMove = string.Empty;
        GameObject.Find("p2Dice").GetComponent<Renderer>().enabled = true;
        GameObject.Find("p1Dice").GetComponent<Renderer>().enabled = false;
        p2DiceClicked = true;
    }

    /// <summary>
    /// Mirror of resetDiceP1 for side 2: shows only side 1's dice and leaves p1DiceClicked
    /// unchanged.
    /// </summary>
    void resetDiceP2()
    {
        P2CurrentDiceValue = 0;
        p2DiceClicked = false;
        AcceptDiceClicks = true;
        AcceptClicks = true;
        WhoDoIMove = string.Empty;
        GameObject.Find("p2Dice").GetComponent<Renderer>().enabled = false;
        GameObject.Find("p1Dice").GetComponent<Renderer>().enabled = true;
    }


    /// <summary>
    /// Marks CR_running for one second; started through Getfewsecondsdelay.
    /// </summary>
    IEnumerator waitforaMoment()
    {
        CR_running = true;
       
        yield return new WaitForSeconds(1);
        CR_running = false;
    }

    /// <summary>
    /// Update calls this on every frame while either side has a pending roll, so a new coroutine
    /// starts each frame.
    /// </summary>
    public void Getfewsecondsdelay()
    {
        StartCoroutine(waitforaMoment());
    }



    // Update is called once per frame
    void Update () {
        // Each frame, flags the birds that could use a pending roll for animation. Then, while
        // nobody has won, it applies the first-move rule and runs the turn for whichever side has
        // a roll. A side 1 bird is flagged when its box plus the roll stays within
        // finalTargetLargeboard; with the default 48, a bird on 44 is flagged for a roll of 4 but
        // not for 5.
        if (P1CurrentDiceValue > 0)
        {
            Getfewsecondsdelay();
            foreach (String playgroup in p1PlayListOnboard)
            {
                if (playgroup.ToString().Equals("p1a"))
                {
                    if ((Movep1a.CurrentCheckBox+P1CurrentDiceValue) <= finalTargetLargeboard)
                    {
                        GameObject.Find("p1a").GetComponent<AnimationScript>().isAnimated = true;
                    }
                }
                else if (playgroup.ToString().Equals("p1b"))
                {
                    if ((Movep1b.CurrentCheckBox + P1CurrentDiceValue) <= finalTargetLargeboard)
                    {
                        GameObject.Find("p1b").GetComponent<AnimationScript>().isAnimated = true;
                    }
                }
                else if (playgroup.ToString().Equals("p1c"))
                {
                    if ((Movep1c.CurrentCheckBox + P1CurrentDiceValue) <= finalTargetLargeboard)
                    {
                        GameObject.Find("p1c").GetComponent<AnimationScript>().isAnimated = true;
                    }
                }
                else if (playgroup.ToString().Equals("p1d"))
                {
                    if ((Movep1d.CurrentCheckBox + P1CurrentDiceValue) <= finalTargetLargeboard)
                    {
                        GameObject.Find("p1d").GetComponent<AnimationScript>().isAnimated = true;
                    }
                }
            }
        }

        //p2 Shake logic for any birds onboard
        if (P2CurrentDiceValue > 0)
        {
            Getfewsecondsdelay();
            // Side 2 birds are flagged by the same rule.
            foreach (String playgroup in p2PlayListOnboard)
            {
                if (playgroup.ToString().Equals("p2a"))
                {
                    if ((Movep2a.CurrentCheckBox + P2CurrentDiceValue) <= finalTargetLargeboard)
                    {
                        GameObject.Find("p2a").GetComponent<AnimationScript>().isAnimated = true;
                    }
                }
                else if (playgroup.ToString().Equals("p2b"))
                {
                    if ((Movep2b.CurrentCheckBox + P2CurrentDiceValue) <= finalTargetLargeboard)
                    {
                        GameObject.Find("p2b").GetComponent<AnimationScript>().isAnimated = true;
                    }
                }
                else if (playgroup.ToString().Equals("p2c"))
                {
                    if ((Movep2c.CurrentCheckBox + P2CurrentDiceValue) <= finalTargetLargeboard)
                    {
                        GameObject.Find("p2c").GetComponent<AnimationScript>().isAnimated = true;
                    }
                }
                else if (playgroup.ToString().Equals("p2d"))
                {
                    if ((Movep2d.CurrentCheckBox + P2CurrentDiceValue) <= finalTargetLargeboard)
                    {
                        GameObject.Find("p2d").GetComponent<AnimationScript>().isAnimated = true;
                    }
                }
            }
        }

        //P1 shake animation captured birds 
        if (P1CurrentDiceValue == 8)
        {
            // On a roll of 8, side 1's captured birds, kept in p2Captured, are flagged too. Their
            // box is -8 after capture, so the sum tested is 0.
            foreach (String playgroup in p2Captured)
            {
                if (playgroup.ToString().Equals("p1a"))
                {
                    if ((Movep1a.CurrentCheckBox + P1CurrentDiceValue) <= finalTargetLargeboard)
                    {
                        GameObject.Find("p1a").GetComponent<AnimationScript>().isAnimated = true;
                    }
                }
                else if (playgroup.ToString().Equals("p1b"))
                {
                    if ((Movep1b.CurrentCheckBox + P1CurrentDiceValue) <= finalTargetLargeboard)
                    {
                        GameObject.Find("p1b").GetComponent<AnimationScript>().isAnimated = true;
                    }
                }
                else if (playgroup.ToString().Equals("p1c"))
                {
                    if ((Movep1c.CurrentCheckBox + P1CurrentDiceValue) <= finalTargetLargeboard)
                    {
                        GameObject.Find("p1c").GetComponent<AnimationScript>().isAnimated = true;
                    }
                }
                else if (playgroup.ToString().Equals("p1d"))
                {
                    if ((Movep1d.CurrentCheckBox + P1CurrentDiceValue) <= finalTargetLargeboard)
                    {
                        GameObject.Find("p1d").GetComponent<AnimationScript>().isAnimated = true;
                    }
                }
            }
        }

        //p2 shake animation captured birds
        if (P2CurrentDiceValue == 8)
        {
            // Side 2's captured birds, kept in p1Captured, are flagged the same way on a roll of
            // 8.
            foreach (String playgroup in p1Captured)
            {
                if (playgroup.ToString().Equals("p2a"))
                {
                    if ((Movep2a.CurrentCheckBox + P2CurrentDiceValue) <= finalTargetLargeboard)
                    {
                        GameObject.Find("p2a").GetComponent<AnimationScript>().isAnimated = true;
                    }
                }
                else if (playgroup.ToString().Equals("p2b"))
                {
                    if ((Movep2b.CurrentCheckBox + P2CurrentDiceValue) <= finalTargetLargeboard)
                    {
                        GameObject.Find("p2b").GetComponent<AnimationScript>().isAnimated = true;
                    }
                }
                else if (playgroup.ToString().Equals("p2c"))
                {
                    if ((Movep2c.CurrentCheckBox + P2CurrentDiceValue) <= finalTargetLargeboard)
                    {
                        GameObject.Find("p2c").GetComponent<AnimationScript>().isAnimated = true;
                    }
                }
                else if (playgroup.ToString().Equals("p2d"))
                {
                    if ((Movep2d.CurrentCheckBox + P2CurrentDiceValue) <= finalTargetLargeboard)
                    {
                        GameObject.Find("p2d").GetComponent<AnimationScript>().isAnimated = true;
                    }
                }
            }
        }

        //kill all animation when any player dice value is 0
        if(P1CurrentDiceValue == 0 || P2CurrentDiceValue == 0){
            // Whenever either roll is 0, as it is for the side not on turn, every flag set above
            // in this frame is cleared again. The shakePlayers calls further down are what leave
            // the current side's birds animated. Captured birds stay active at their parking spot,
            // so Find still reaches them.
            foreach (String playgroup in p1PlayListOnboard)
            {
                GameObject.Find(playgroup).GetComponent<AnimationScript>().isAnimated = false;
            }
            foreach (String playgroup in p2PlayListOnboard)
            {
                GameObject.Find(playgroup).GetComponent<AnimationScript>().isAnimated = false;
            }
            foreach (String playgroup in p1Captured)
            {
                GameObject.Find(playgroup).GetComponent<AnimationScript>().isAnimated = false;
            }
            foreach (String playgroup in p2Captured)
            {
                GameObject.Find(playgroup).GetComponent<AnimationScript>().isAnimated = false;
            }
        }
        

        // No move logic runs after a win; p1Won and p2Won are set by GameOverScript.
        if (!p1Won && !p2Won)
        {

            // While a dice flag is up, birds go back to normal size and the player path, if shown,
            // is hidden once. The try absorbs the null that Find returns when "playerPath" is
            // already inactive.
            if (p1DiceClicked || p2DiceClicked)
            {
                SetNormalSize();

                try
                {
                    if (showplayerpath)
                    {
                        showplayerpath = false;
                        GameObject.Find("playerPath").SetActive(false);
                    }
                }
                catch { }
            }
            // Each cross is hidden the first time its side becomes inner-grid eligible; the
            // statuschange flag keeps this to a single call.
            if (!greencrossstatuschange && p1InnerGridEligible)
            {
                greencross.enabled = false;
                greencrossstatuschange = true;
            }
            if (!redcrossstatuschange && p2InnerGridEligible)
            {
                redcross.enabled = false;
                redcrossstatuschange = true;
            }

            // First-move rule: until a side is eligible, a roll counts only if it equals
            // initialMovevalue. With initialMovevalue 6, a roll of 4 calls resetDiceP1 and the
            // dice pass to side 2. A roll of 6 makes side 1 eligible, and the same frame falls
            // through to the move logic below.
            if (!p1firstmoveEligible && P1CurrentDiceValue > 0)
            {
                if (P1CurrentDiceValue == PlayerSettings.initialMovevalue)
                {
                    p1firstmoveEligible = true;
                }
                else
                {
                    resetDiceP1();
                    p2DiceClicked = true;
                }
            }

            // Same rule for side 2; a non-matching roll calls resetDiceP2.
            if (!p2firstmoveEligible && P2CurrentDiceValue > 0)
            {
                if (P2CurrentDiceValue == PlayerSettings.initialMovevalue)
                {
                    p2firstmoveEligible = true;
                }
                else
                {
                    resetDiceP2();
                }
            }

            // plyItem must name an active object, since the Exists checks below read plyItem.name
            // whenever WhoDoIMove is set.
            if (!string.IsNullOrEmpty(WhoDoIMove))
            {
                plyItem = GameObject.Find(WhoDoIMove);
            }

            //p1 game play happening
            if (p1firstmoveEligible && P1CurrentDiceValue > 0)
            {
                // Side 1's turn blocks new dice clicks, then picks one case from the number of its
                // birds on board, the number held by side 2, and the roll. Cases are tested in
                // order, so a roll of 8 with birds both on board and captured reaches the last
                // case. No case matches when the side has neither on-board nor captured birds, or
                // for a roll above 8; the roll then stays pending.
                AcceptDiceClicks = false;

                int p1BirdsOnBoard = p1PlayListOnboard.Count;
                int p2CapturedBirdCount = p2Captured.Count;
                
                
                // Only captured birds and a roll of 8: only a bird from p2Captured may be chosen,
                // and moving it releases it.
                if(p2CapturedBirdCount > 0 && P1CurrentDiceValue == 8 && p1BirdsOnBoard==0)
                {
                    shakePlayers("PlayerBirds", "captured");

                    if (!string.IsNullOrEmpty(WhoDoIMove))
                    {
                        if (p2Captured.Exists(x => string.Equals(x, plyItem.name, StringComparison.OrdinalIgnoreCase)))
                        {
                            MoveBird(WhoDoIMove);
                        }
                    }
                }else if(p2CapturedBirdCount == 0 && P1CurrentDiceValue <= 8 && p1BirdsOnBoard > 0)
                {
                    // Nothing captured: any roll up to 8 moves one of the on-board birds.
                    shakePlayers("PlayerBirds", "playboard");

                    if (!string.IsNullOrEmpty(WhoDoIMove))
                    {
                        if (p1PlayListOnboard.Exists(x => string.Equals(x, plyItem.name, StringComparison.OrdinalIgnoreCase)))
                        {
                            MoveBird(WhoDoIMove);
                        }
                    }
                }else if (p2CapturedBirdCount > 0 && P1CurrentDiceValue < 8 && p1BirdsOnBoard > 0)
                {
                    // Captured birds exist but the roll is under 8, so only on-board birds may
                    // move.
                    shakePlayers("PlayerBirds", "playboard");
                    if (!string.IsNullOrEmpty(WhoDoIMove))
                    {
                        if (p1PlayListOnboard.Exists(x => string.Equals(x, plyItem.name, StringComparison.OrdinalIgnoreCase)))
                        {
                            MoveBird(WhoDoIMove);
                        }
                    }
                }
                else if (p2CapturedBirdCount > 0 && P1CurrentDiceValue < 8 && p1BirdsOnBoard == 0)
                {
                    // Only captured birds and a roll under 8: the roll is spent without a move and
                    // the dice pass to side 2. dicevalueapplied is set so no move method applies
                    // this roll.
                    P1CurrentDiceValue = 0;
                    dicevalueapplied = true;

                    resetDiceP1();
                    p2DiceClicked = true;
                }
                else if (p2CapturedBirdCount > 0 && P1CurrentDiceValue <= 8 && p1BirdsOnBoard > 0)
                {
                    // Roll of 8 with birds both on board and captured: both groups are animated
                    // and a bird from either may be chosen.
                    shakePlayers("PlayerBirds", "playboard");
                    shakePlayers("PlayerBirds", "captured");

                    if (!string.IsNullOrEmpty(WhoDoIMove)
                        && (p1PlayListOnboard.Exists(x => string.Equals(x, plyItem.name, StringComparison.OrdinalIgnoreCase))
                        || p2Captured.Exists(x => string.Equals(x, plyItem.name, StringComparison.OrdinalIgnoreCase))))
                    {
                        MoveBird(WhoDoIMove);
                    }
                }
            }


            //p2 game play happening
            if (p2firstmoveEligible && P2CurrentDiceValue > 0)
            {
                // Side 2's turn uses the same cases with its own lists; captured side 2 birds sit
                // in p1Captured.
                AcceptDiceClicks = false;
                //p2 shake animation boards birds
                int p2BirdsOnBoard = p2PlayListOnboard.Count;
                int p1CapturedBirdCount = p1Captured.Count;

                if (p1CapturedBirdCount > 0 && P2CurrentDiceValue == 8 && p2BirdsOnBoard == 0)
                {
                    shakePlayers("OpponentPlayer", "captured");
                    if (!string.IsNullOrEmpty(WhoDoIMove))
                    {
                        if (p1Captured.Exists(x => string.Equals(x, plyItem.name, StringComparison.OrdinalIgnoreCase)))
                        {
                            MoveBird(WhoDoIMove);
                            // The roll is cleared straight after the first MoveBird call, so
                            // Update does not call MoveBird again for this selection on later
                            // frames.
                            P2CurrentDiceValue = 0;
                        }
                    }
                }
                else if (p1CapturedBirdCount == 0 && P2CurrentDiceValue <= 8 && p2BirdsOnBoard > 0)
                {
                    shakePlayers("OpponentPlayer", "playboard");
                    if (!string.IsNullOrEmpty(WhoDoIMove))
                    {
                        if (p2PlayListOnboard.Exists(x => string.Equals(x, plyItem.name, StringComparison.OrdinalIgnoreCase)))
                        {

                            MoveBird(WhoDoIMove);
                        }
                    }
                }
                else if (p1CapturedBirdCount > 0 && P2CurrentDiceValue < 8 && p2BirdsOnBoard > 0)
                {
                    shakePlayers("OpponentPlayer", "playboard");
                    if (!string.IsNullOrEmpty(WhoDoIMove))
                    {
                        if (p2PlayListOnboard.Exists(x => string.Equals(x, plyItem.name, StringComparison.OrdinalIgnoreCase)))
                        {

                            MoveBird(WhoDoIMove);
                        }
                    }
                }else if (p1CapturedBirdCount > 0 && P2CurrentDiceValue < 8 && p2BirdsOnBoard == 0)
                {
                    P2CurrentDiceValue = 0;
                    dicevalueapplied = true;//to prevent birds from captured dance move
                    resetDiceP2();

                } else if (p1CapturedBirdCount > 0 && P2CurrentDiceValue <= 8 && p2BirdsOnBoard > 0)
                {
                    // Roll of 8 with side 2 birds both on board and captured: a bird from either
                    // group may be chosen.
                    shakePlayers("OpponentPlayer", "playboard");
                    shakePlayers("OpponentPlayer", "captured");

                    if (!string.IsNullOrEmpty(WhoDoIMove) && (p2PlayListOnboard.Exists(x => string.Equals(x, plyItem.name, StringComparison.OrdinalIgnoreCase)) || p1Captured.Exists(x => string.Equals(x, plyItem.name, StringComparison.OrdinalIgnoreCase))))
                    {
                        MoveBird(WhoDoIMove);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Sets isAnimated on one group of birds. Zone "playboard" animates the side's on-board list;
    /// any other zone animates its captured birds. PlayerGrouplist uses the same strings as the
    /// bird tags, "PlayerBirds" for side 1 and "OpponentPlayer" for side 2, and any other string
    /// animates nothing.
    /// </summary>
    void shakePlayers(String PlayerGrouplist, String zone)
    {
        if (zone.Equals("playboard"))
        {
            if (PlayerGrouplist.Equals("PlayerBirds"))
            {
                //activate only player items
                foreach (string birdobject in p1PlayListOnboard)
                {
                    GameObject.Find(birdobject).GetComponent<AnimationScript>().isAnimated = true;
                }
            }
            if (PlayerGrouplist.Equals("OpponentPlayer"))
            {
                foreach(string birdobject in p2PlayListOnboard)
                {
                    if (PlayerSettings.playingwith.Equals("Human"))
                    {
                        GameObject.Find(birdobject).GetComponent<AnimationScript>().isAnimated = true;
                    }
                    else
                    {
                        GameObject.Find(birdobject).GetComponent<AnimationScript>().isAnimated = true;
                    }
                }
            }
        }
        else
        {
            //Captured Birds
            if (PlayerGrouplist.Equals("PlayerBirds"))
            {
                foreach (string birdobject in p2Captured)
                {
                    GameObject.Find(birdobject).GetComponent<AnimationScript>().isAnimated = true;
                }

            }
            if (PlayerGrouplist.Equals("OpponentPlayer"))
            {

                foreach (string birdobject in p1Captured)
                {
                    if (PlayerSettings.playingwith.Equals("Human"))
                    {
                        GameObject.Find(birdobject).GetComponent<AnimationScript>().isAnimated = true;
                    }
                    else
                    {
                        GameObject.Find(birdobject).GetComponent<AnimationScript>().isAnimated = true;
                    }
                }
            }
        }
    }


    /// <summary>
    /// Drives one selected bird through its move, and is called by Update on every frame until the
    /// bird reaches its box. The first call runs the bird's move method, which applies the roll and
    /// sets targetCheckBox and newtargetValue; later calls only re-evaluate the distance. Once the
    /// bird is within 0.1 units of its target, the call resolves crowns, captures and game over,
    /// then hands on or keeps the dice. Only the block for the side with a pending roll runs, and
    /// the tag check stops a side from moving the other side's birds.
    /// </summary>
    void MoveBird(string GameObjectName)
	{
		// currentPosition is taken on every call, so the distance test below sees where the last
		// coroutine step or slide left the bird.
		moveThispawn = GameObject.Find(GameObjectName);
		currentPosition = moveThispawn.transform.position;
		// The start box is read only while no stepping coroutine runs for that side. Once one
		// runs, CurrentCheckBox already holds the destination, and reading it again would make the
		// distance to travel 0.
		if(!isMoving){
			if(moveThispawn.name.ToString().Equals("p1a"))
			{
				newCurrentValue = Movep1a.CurrentCheckBox;
			}
			else if (moveThispawn.name.ToString().Equals("p1b")) {
				newCurrentValue = Movep1b.CurrentCheckBox;
			} 
			else if(moveThispawn.name.ToString().Equals("p1c"))
			{
				newCurrentValue = Movep1c.CurrentCheckBox;
			}
			else if(moveThispawn.name.ToString().Equals("p1d"))
			{
				newCurrentValue = Movep1d.CurrentCheckBox;
			}

			
			
		}
		// Side 2's start box, read on the same rule using isMovingb2.
		if(!isMovingb2)
		{
			if(moveThispawn.name.ToString().Equals("p2a"))
			{
				newCurrentValue = Movep2a.CurrentCheckBox;
			}
			else if (moveThispawn.name.ToString().Equals("p2b")) {
				newCurrentValue = Movep2b.CurrentCheckBox;
			} 
			else if(moveThispawn.name.ToString().Equals("p2c"))
			{
				newCurrentValue = Movep2c.CurrentCheckBox;
			}
			else if(moveThispawn.name.ToString().Equals("p2d"))
			{
				newCurrentValue = Movep2d.CurrentCheckBox;
			}
		}

         // Side 2 branch: the selected object must carry the "OpponentPlayer" tag, so a side 1
         // bird picked on side 2's roll is ignored.
         if (p2firstmoveEligible && P2CurrentDiceValue > 0)
        {
            AcceptDiceClicks = false;
			//move opponent bird..
			if (moveThispawn.tag.Equals("OpponentPlayer")) {
				if (GameObjectName.Equals ("p2a")) {
                    //score card
                    if (!p2aclicked)
                    {
                        // The button is enabled on each call until p2aclicked is set, which
                        // happens only when the move fits under finalTargetLargeboard. The try
                        // absorbs a null Find once the button has been deactivated.
                        try
                        {
                            GameObject.Find("btnp2ascore").GetComponent<Image>().enabled = true;
                            
                            //activating score card during double dice moves
                            
                            if (((Movep2a.CurrentCheckBox + P2CurrentDiceValue) <= finalTargetLargeboard))
                            {
                                p2aclicked = true;
                            }
                        }
                        catch { }
                    }
                    // The move method updates the bird's box, target name and facing; the score
                    // texts are then refreshed from the new boxes.
                    P2aMove ();
					UpdateScoreBoard ();
				} else if (GameObjectName.Equals ("p2b")) {
                    //score card

                    if (!p2bclicked)
                    {
                        try
                        {
                            GameObject.Find("btnp2bscore").GetComponent<Image>().enabled = true;
                            
                            //activating score card during double dice moves
                            
                            if (((Movep2b.CurrentCheckBox + P2CurrentDiceValue) <= finalTargetLargeboard))
                            {
                                p2bclicked = true;
                            }
                        }
                        catch { }                       
                    }
                    P2bMove ();
					UpdateScoreBoard ();
				} else if (GameObjectName.Equals ("p2c")) {
                    //score card
                    if (!p2cclicked)
                    {
                        try
                        {
                            GameObject.Find("btnp2cscore").GetComponent<Image>().enabled = true;
                            
                            //activating score card during double dice moves
                            
                            if (((Movep2c.CurrentCheckBox + P2CurrentDiceValue) <= finalTargetLargeboard))
                            {
                                p2cclicked = true;
                            }
                        }
                        catch { }
                        
                    }
                    P2cMove ();
					UpdateScoreBoard ();
				} else if (GameObjectName.Equals ("p2d")) {
                    //score card
                    if (!p2dclicked)
                    {
                        try
                        {
                            GameObject.Find("btnp2dscore").GetComponent<Image>().enabled = true;
                            
                            //activating score card during double dice moves
                            
                            if (((Movep2d.CurrentCheckBox + P2CurrentDiceValue) <= finalTargetLargeboard))
                            {
                                p2dclicked = true;
                            }
                        }
                        catch { }
                       
                    }
                    P2dMove ();
					UpdateScoreBoard ();
				}
				// The box difference decides how the bird travels. Above 0, TranslateThisBird2
				// steps it box by box. Exactly 0 means the box number did not change while the
				// bird may still be away from that box, and it slides straight toward it each
				// frame.
				tempdicevalue2 = newtargetValue - newCurrentValue;

				Vector3 targetCheckBoxPosition = GameObject.Find(targetCheckBox).transform.position;
				// The bird counts as arrived once it is within 0.1 units of its target; until
				// then, clicks stay blocked.
				if(Vector3.Distance(currentPosition, targetCheckBoxPosition) > 0.1f) {
					// isMovingb2 stops a second stepping coroutine from starting while the first
					// still runs.
					if (tempdicevalue2 > 0) {
						if(!isMovingb2)
							StartCoroutine(TranslateThisBird2 (moveThispawn, newCurrentValue, newtargetValue , "b", p2InnerGridEligible));
					} else if (tempdicevalue2 == 0) {
						                           //move malli bird..
								Vector3 directionVector = targetCheckBoxPosition- currentPosition;
								// Normalising gives a unit direction, so each frame moves the bird
								// speed × Time.smoothDeltaTime units toward the target box.
								directionVector.Normalize();

								moveThispawn.transform.Translate(directionVector.x * speed * Time.smoothDeltaTime, directionVector.y * speed * Time.smoothDeltaTime, directionVector.z * speed * Time.smoothDeltaTime, Space.World);
					}
					AcceptClicks = false;
				} else {
					//kill moving
					try {
						// Arrival of a crowned side 2 bird: its victory image is shown, the bird
						// and its score button are deactivated, and it leaves p2PlayListOnboard,
						// which GameOverScript then reads. The try absorbs a null Find, for
						// instance when one of these objects is already inactive.
						if(!CrownJustAdded.Equals(string.Empty)) {
							if(CrownJustAdded.Equals("p2a")) {
                                //score card
                                GameObject.Find("p2avictory").GetComponent<Image>().enabled = true;

								GameObject.Find("p2a").SetActive(false);
								GameObject.Find("btnp2ascore").SetActive(false);
								p2PlayListOnboard.Remove("p2a");
							}
							if(CrownJustAdded.Equals("p2b")) {
                                //score card
                                GameObject.Find("p2bvictory").GetComponent<Image>().enabled = true;

								GameObject.Find("p2b").SetActive(false);
								GameObject.Find("btnp2bscore").SetActive(false);
								p2PlayListOnboard.Remove("p2b");
							}
							if(CrownJustAdded.Equals("p2c")) {
                                //score card
                                GameObject.Find("p2cvictory").GetComponent<Image>().enabled = true;

								GameObject.Find("p2c").SetActive(false);
								GameObject.Find("btnp2cscore").SetActive(false);
								p2PlayListOnboard.Remove("p2c");
							}
							if(CrownJustAdded.Equals("p2d")) {
                                //score card
                                GameObject.Find("p2dvictory").GetComponent<Image>().enabled = true;

								GameObject.Find("p2d").SetActive(false);
								GameObject.Find("btnp2dscore").SetActive(false);
								p2PlayListOnboard.Remove("p2d");
							}

							CrownJustAdded = string.Empty;

						}
					} catch { }

					// Captures are resolved before the win check here, so a capture made by this
					// move already counts in GameOverScript. The side 1 arrival path below runs
					// the two in the other order.
					UpdateCapture("OpponentPlayer", LastMovedPawn, Lastmovedpawnvalue);
					GameOverScript();

		        	try {
						// Side 2 keeps the dice after a roll of 8 or a capture: its state is
						// reset, p2DiceClicked is raised again and only its own dice stays
						// visible. Otherwise only side 1's dice is shown.
						if(P2CurrentDiceValue == 8 || birdcaptureRedice) {

                            isMovingb2 = false;
                            automoveObjectSelected = false;
                            p2DiceClicked = true;
                            P2CurrentDiceValue = 0;
                            WhoDoIMove = string.Empty;
                            AcceptClicks = true;
                            AcceptDiceClicks = true;
                            dicevalueapplied = false;
                            birdcaptureRedice = false;
                            LastMovedPawn = string.Empty;
                            Lastmovedpawnvalue = 0;
                            GameObject.Find("p2Dice").GetComponent<Renderer>().enabled = true;
                            GameObject.Find("p1Dice").GetComponent<Renderer>().enabled = false;


                        } else {
                           
                            GameObject.Find("p2Dice").GetComponent<Renderer>().enabled = false;
                            GameObject.Find("p1Dice").GetComponent<Renderer>().enabled = true;
						}
					} catch { }
					// Common end of side 2's move, run after either outcome above.
					isMovingb2 = false;

                    P2CurrentDiceValue = 0;
					WhoDoIMove = string.Empty;
					AcceptClicks = true;
					AcceptDiceClicks = true;
					dicevalueapplied = false;
                    birdcaptureRedice = false;
                    LastMovedPawn = string.Empty;
                    Lastmovedpawnvalue = 0;
                }
            }
        }


        //move the p1 bird
        if (p1firstmoveEligible && P1CurrentDiceValue > 0)
		{
			// Side 1 branch, limited to birds tagged "PlayerBirds".
			AcceptDiceClicks = false;
			
			if (moveThispawn.tag.Equals("PlayerBirds")) {
				if (GameObjectName.Equals ("p1a")) {
                    //score card
                    if (!p1aclicked)
                    {
                        try
                        {
                            // Unlike side 2, the clicked flag is set as soon as the button is
                            // enabled, whatever the length of the move.
                            GameObject.Find("btnp1ascore").GetComponent<Image>().enabled = true;
                            p1aclicked = true;
                        }
                        catch { }
                    }                   
					p1aMove ();
					UpdateScoreBoard ();
				} else if (GameObjectName.Equals ("p1b")) {
                    //score card
                    if (!p1bclicked)
                    {
                        try
                        {
                            GameObject.Find("btnp1bscore").GetComponent<Image>().enabled = true;
                            p1bclicked = true;
                        }
                        catch { }
                        
                    }
                    
                    p1bMove ();
					UpdateScoreBoard ();
				} else if (GameObjectName.Equals ("p1c")) {
                    //score card
                    if (!p1cclicked)
                    {
                        try
                        {
                            GameObject.Find("btnp1cscore").GetComponent<Image>().enabled = true;
                            p1cclicked = true;
                        }
                        catch { }
                    }
                    
					p1cMove ();
					UpdateScoreBoard ();
				} else if (GameObjectName.Equals ("p1d")) {
                    //score card
                    if (!p1dclicked)
                    {
                        try
                        {
                            GameObject.Find("btnp1dscore").GetComponent<Image>().enabled = true;
                            p1dclicked = true;
                        }
                        catch { }
                    }                  
					p1dMove ();
					UpdateScoreBoard ();
				}
				// Same travel rule as side 2: a positive box difference starts TranslateThisBird
				// with prefix "a", and equal boxes fall back to the direct slide.
				tempdicevalue = newtargetValue - newCurrentValue;

				//move bird to new Box
				Vector3 targetCheckBoxPosition = GameObject.Find(targetCheckBox).transform.position;
				if(Vector3.Distance(currentPosition, targetCheckBoxPosition) > 0.1f) {
					if (tempdicevalue > 0)
					{
						if (isMoving == false)
							StartCoroutine(TranslateThisBird(moveThispawn,  newCurrentValue, newtargetValue, "a", p1InnerGridEligible));
					}
						
					else if (newtargetValue == newCurrentValue) {
						
								Vector3 directionVector = targetCheckBoxPosition- currentPosition;
								directionVector.Normalize();

								moveThispawn.transform.Translate(directionVector.x * speed * Time.smoothDeltaTime, directionVector.y * speed * Time.smoothDeltaTime, directionVector.z * speed * Time.smoothDeltaTime, Space.World);
							
						}

					
					AcceptClicks = false;
				} else {
					//kill moving
					if(!CrownJustAdded.Equals(string.Empty)) {
						// Crowned side 1 bird on arrival: its victory image is shown, the bird and
						// its button are deactivated, and its name is removed from
						// p1PlayListOnboard.
						if(CrownJustAdded.Equals("p1a")) {
                            //score card
                            GameObject.Find("p1avictory").GetComponent<Image>().enabled = true;

							GameObject.Find("p1a").SetActive(false);
							GameObject.Find("btnp1ascore").SetActive(false);
							p1PlayListOnboard.Remove("p1a");
						}
						if(CrownJustAdded.Equals("p1b")) {
                            //score card
                            GameObject.Find("p1bvictory").GetComponent<Image>().enabled = true;

                            GameObject.Find("p1b").SetActive(false);
							GameObject.Find("btnp1bscore").SetActive(false);
							p1PlayListOnboard.Remove("p1b");
						}
						if(CrownJustAdded.Equals("p1c")) {
                            //score card
                            GameObject.Find("p1cvictory").GetComponent<Image>().enabled = true;

                            GameObject.Find("p1c").SetActive(false);
							GameObject.Find("btnp1cscore").SetActive(false);
							p1PlayListOnboard.Remove("p1c");
						}
						if(CrownJustAdded.Equals("p1d")) {
                            //score card
                            GameObject.Find("p1dvictory").GetComponent<Image>().enabled = true;

                            GameObject.Find("p1d").SetActive(false);
							GameObject.Find("btnp1dscore").SetActive(false);
							p1PlayListOnboard.Remove("p1d");
						}

							CrownJustAdded = string.Empty;
					}

					// Win check first, then captures: the reverse of the side 2 path.
					GameOverScript();

				
					UpdateCapture("PlayerBirds", LastMovedPawn, Lastmovedpawnvalue);
					// Side 1 keeps the dice after a roll of 8 or a capture: p1DiceClicked is
					// cleared and only its dice stays visible. Otherwise the dice go to side 2.
					if(P1CurrentDiceValue == 8 || birdcaptureRedice) {
                        isMoving = false;

						P1CurrentDiceValue = 0;
						p1DiceClicked = false;
						AcceptDiceClicks= true;
						AcceptClicks = true;
						WhoDoIMove = string.Empty;
                        AcceptDiceClicks = true;
						GameObject.Find("p2Dice").GetComponent<Renderer>().enabled = false;
						GameObject.Find("p1Dice").GetComponent<Renderer>().enabled = true;
					} else {
						//released movable item
						P1CurrentDiceValue = 0;
					isMoving= false;
					WhoDoIMove = string.Empty;
					AcceptClicks = true;
					AcceptDiceClicks = true;
					dicevalueapplied = false;
                        birdcaptureRedice = false;
                        LastMovedPawn = string.Empty;
                        Lastmovedpawnvalue = 0;

                        // playerAutodice only adds the p2DiceClicked flag; the dice swap below
                        // happens either way.
                        if (PlayerSettings.playerAutodice)
                        {
                            //auto roll dice for device
                            p2DiceClicked = true;
                        }

						GameObject.Find("p2Dice").GetComponent<Renderer>().enabled = true;
						GameObject.Find("p1Dice").GetComponent<Renderer>().enabled = false;
		    		}
				

                    
		    		// Common end of side 1's move. It also clears birdcaptureRedice, which the
		    		// keep-the-turn branch above leaves set.
		    		P1CurrentDiceValue = 0;
					isMoving= false;
					WhoDoIMove = string.Empty;
					AcceptClicks = true;
					AcceptDiceClicks = true;
					dicevalueapplied = false;
                    birdcaptureRedice = false;
                    LastMovedPawn = string.Empty;
                    Lastmovedpawnvalue = 0;
				}
			}
		}
	}


	/// <summary>
	/// Steps a bird along boxes named trgtprefix plus index, from fromval to toval inclusive, one
	/// box every 0.45 seconds. From 5 to 8 it places the bird on a5, a6, a7 and a8, taking about
	/// 1.8 seconds. A start of -8, the box of a captured bird being released, instead puts the bird
	/// on box 0 at once; a release with a roll of 8 ends there, since -8 + 8 = 0.
	/// </summary>
	IEnumerator TranslateThisBird(GameObject movethis, int fromval, int toval, string trgtprefix, bool groupInnerGridEligible) {
		if (fromval == -8) {
			targetHolder= GameObject.Find(trgtprefix+ 0).transform.position;
			while(targetHolder != movethis.transform.position){
				movethis.transform.position = targetHolder;
			}
		} else {
            Timer = Time.fixedDeltaTime * MoveSpeed;

            // Setting isMoving before the first yield means MoveBird sees it on its next call, so
            // it neither re-reads the start box nor starts a second coroutine.
            isMoving = true;
			for(int i = fromval; i <= toval; i++) {
				targetHolder= GameObject.Find(trgtprefix+ i).transform.position;
					
					moveThispawn.transform.position = targetHolder;
                    
                    yield return new WaitForSeconds (0.45f);
			}

			// Cleared after the last box, so MoveBird's distance test finds the bird at its target
			// and finishes the move.
			isMoving = false;
			tempdicevalue = 0;
		}
	}

	/// <summary>
	/// Side 2 twin of TranslateThisBird, using isMovingb2 and tempdicevalue2; MoveBird calls it
	/// with prefix "b".
	/// </summary>
	IEnumerator TranslateThisBird2(GameObject movethis, int fromval, int toval, string trgtprefix, bool groupInnerGridEligible) {
		if (fromval == -8) {
			targetHolder = GameObject.Find (trgtprefix + 0).transform.position;
			while (targetHolder != movethis.transform.position) {
				movethis.transform.position = targetHolder;
			}
		} else {
			Timer = Time.fixedDeltaTime * MoveSpeed2;

            isMovingb2 = true;
			for(int i = fromval; i <= toval; i++) {
				targetHolder = GameObject.Find (trgtprefix + i).transform.position;
			
						moveThispawn.transform.position = targetHolder;
                        yield return new WaitForSeconds (0.45f);
			}

			isMovingb2 = false;
			tempdicevalue2 = 0;
		}
	}

	/// <summary>
	/// Wraps a move around boxes 0 to 23: when position plus roll passes 23, the result is position
	/// + roll - 24. From 20 with a roll of 6: 24 - 20 = 4 boxes to the end, then 6 - 4 = 2, so box
	/// 2. From 20 with 4 the result is box 0. If the sum is 23 or less it returns 0, so callers
	/// check the sum before using it.
	/// </summary>
	public int diffCalculator(int CurrentMovingValue, int CurrentDiceValue) {
		int updatedcheckboxvalue = 0;

		if ((CurrentMovingValue + CurrentDiceValue) > 23) {
			updatedcheckboxvalue = 24 - CurrentMovingValue;
			updatedcheckboxvalue = CurrentDiceValue - updatedcheckboxvalue;
		}

		return updatedcheckboxvalue;
	}

    /// <summary>
    /// Bird Move logic
    /// </summary>
    void P2aMove()
    {
        // Applies side 2's roll to bird p2a once per move, then sets its target box name, facing
        // and crown state on every call. The roll is applied in order: release from p1Captured on
        // a roll of 8; add the roll, wrapping through diffCalculator before side 2 has captured or
        // refusing a move past finalTargetLargeboard after; handle the side's very first move;
        // record the bird for UpdateCapture. The crown check runs even when the roll was already
        // applied, so the target stays set on every frame MoveBird calls this.
        if (!dicevalueapplied)
        {
            // Release: a roll of 8 on a bird held in p1Captured returns it to p2PlayListOnboard
            // and plays the release sound. The code below still adds the 8, so its box goes from
            // -8 to 0.
            if (P2CurrentDiceValue == 8)
            {
                #region released the captured item
                if (p1Captured.Exists(x => string.Equals(x, plyItem.name, StringComparison.OrdinalIgnoreCase)))
                {
                    p1Captured.Remove(plyItem.name);
                    p2PlayListOnboard.Add(plyItem.name);
                    dicevalueapplied = true;
                    this.GetComponent<AudioSource>().clip = birdrelease;
                    this.GetComponent<AudioSource>().Play();
                    newtargetValue = Movep2a.CurrentCheckBox;
                }
                #endregion
            }
            // Outer-track rule. For example, box 19 with a roll of 6 gives 25, which is above 23,
            // so diffCalculator returns 1.
            if (!p2InnerGridEligible)
            {
                if ((Movep2a.CurrentCheckBox + P2CurrentDiceValue) > 23)
                {
                    Movep2a.CurrentCheckBox = diffCalculator(Movep2a.CurrentCheckBox, P2CurrentDiceValue);
                    dicevalueapplied = true;
                    newtargetValue = Movep2a.CurrentCheckBox;
                }
                else
                {
                    Movep2a.CurrentCheckBox += P2CurrentDiceValue;
                    dicevalueapplied = true;
                    newtargetValue = Movep2a.CurrentCheckBox;
                }
            }
            else
            {
                // After side 2 has captured, a move that would pass finalTargetLargeboard is not
                // made. With a roll of 8 while captured birds wait, the roll is not marked applied
                // and the captured birds are animated. Otherwise the roll is marked applied and
                // the bird stays on its box.
                if ((Movep2a.CurrentCheckBox + P2CurrentDiceValue) > finalTargetLargeboard)
                {
                    if (P2CurrentDiceValue == 8 && p1Captured.Count>0)
                    {
                        shakePlayers("OpponentPlayer", "captured");
                    }
                    else
                    {
                        dicevalueapplied = true;
                        newtargetValue = Movep2a.CurrentCheckBox;
                    }
                }
                else
                {
                    Movep2a.CurrentCheckBox += P2CurrentDiceValue;
                    dicevalueapplied = true;
                    newtargetValue = Movep2a.CurrentCheckBox;
                }
            }

            // First move of side 2 (masterCountB is 0 only when initialMovevalue is not 0): the
            // roll is stored, and this bird's box is set back to 0. Whatever box the addition
            // above produced, the qualifying roll leaves the bird on box 0.
            if (masterCountB == 0)
            {
                masterCountB = P2CurrentDiceValue;
                if (PlayerSettings.initialMovevalue == 0)
                {
                    Movep2a.CurrentCheckBox = P2CurrentDiceValue;
                    newtargetValue = Movep2a.CurrentCheckBox;
                }
                else
                {
                    Movep2a.CurrentCheckBox = 0;
                    newtargetValue = Movep2a.CurrentCheckBox;
                }
            }
            // Recorded for UpdateCapture, which compares this box with the boxes of side 1's
            // on-board birds when the move ends.
            LastMovedPawn = "p2a";
            Lastmovedpawnvalue = Movep2a.CurrentCheckBox;

            newtargetValue = Movep2a.CurrentCheckBox;
        }
        

        // Reaching FinalTargetValue clamps the box to it. The bird is added to p2CrownList once
        // and named in CrownJustAdded for MoveBird's arrival step. The Exists test reads
        // plyItem.name, which is "p2a" whenever MoveBird dispatched to this method.
        if (Movep2a.CurrentCheckBox >= FinalTargetValue)
        {
            Movep2a.CurrentCheckBox = FinalTargetValue;

            if (p2CrownList.Exists(x => string.Equals(x, plyItem.name, StringComparison.OrdinalIgnoreCase)))
            {
            }
            else
            {
                p2CrownList.Add("p2a");
                CrownJustAdded = "p2a";
            }
            targetCheckBox = "b" + Movep2a.CurrentCheckBox;
            GetfaceDirectionPlayer2("p2a", Movep2a.CurrentCheckBox);
            newtargetValue = Movep2a.CurrentCheckBox;
        }
        else
        {
            targetCheckBox = "b" + Movep2a.CurrentCheckBox;
            GetfaceDirectionPlayer2("p2a", Movep2a.CurrentCheckBox);
            newtargetValue = Movep2a.CurrentCheckBox;
        }
    }

    /// <summary>
    /// Same as P2aMove for bird p2b, except that a release on a roll of 8 is checked only while
    /// p2InnerGridEligible is false.
    /// </summary>
    void P2bMove()
    {
        if (!dicevalueapplied)
        {

            if (!p2InnerGridEligible)
            {
                if (P2CurrentDiceValue == 8)
                {
                    #region released the captured item
                    if (p1Captured.Exists(x => string.Equals(x, plyItem.name, StringComparison.OrdinalIgnoreCase)))
                    {
                        p1Captured.Remove(plyItem.name);
                        p2PlayListOnboard.Add(plyItem.name);
                        dicevalueapplied = true;
                        this.GetComponent<AudioSource>().clip = birdrelease;
                        this.GetComponent<AudioSource>().Play();
                        newtargetValue = Movep2b.CurrentCheckBox;
                    }
                    #endregion
                }

                // Example: box 22 with a roll of 5 gives 27, and diffCalculator returns 3.
                if ((Movep2b.CurrentCheckBox + P2CurrentDiceValue) > 23)
                {
                    Movep2b.CurrentCheckBox = diffCalculator(Movep2b.CurrentCheckBox, P2CurrentDiceValue);
                    dicevalueapplied = true;
                    newtargetValue = Movep2b.CurrentCheckBox;
                }
                else
                {
                    Movep2b.CurrentCheckBox += P2CurrentDiceValue;
                    dicevalueapplied = true;
                    newtargetValue = Movep2b.CurrentCheckBox;
                }
            }
            else
            {
                // Once side 2 has captured, the cap at finalTargetLargeboard applies, exactly as
                // in P2aMove.
                if ((Movep2b.CurrentCheckBox + P2CurrentDiceValue) > finalTargetLargeboard)
                {
                    if (P2CurrentDiceValue == 8 && p1Captured.Count > 0)
                    {
                        shakePlayers("OpponentPlayer", "captured");
                    }
                    else
                    {
                        dicevalueapplied = true;
                        newtargetValue = Movep2b.CurrentCheckBox;
                    }
                }
                else
                {
                    Movep2b.CurrentCheckBox += P2CurrentDiceValue;
                    dicevalueapplied = true;
                    newtargetValue = Movep2b.CurrentCheckBox;
                }
            }

            if (masterCountB == 0)
            {
                masterCountB = P2CurrentDiceValue;
                if (PlayerSettings.initialMovevalue == 0)
                {
                    Movep2b.CurrentCheckBox = P2CurrentDiceValue;
                    newtargetValue = Movep2b.CurrentCheckBox;
                }
                else
                {
                    Movep2b.CurrentCheckBox = 0;
                    newtargetValue = Movep2b.CurrentCheckBox;
                }
            }
            LastMovedPawn = "p2b";
            Lastmovedpawnvalue = Movep2b.CurrentCheckBox;

            newtargetValue = Movep2b.CurrentCheckBox;
        }

        if (Movep2b.CurrentCheckBox >= FinalTargetValue)
        {
            Movep2b.CurrentCheckBox = FinalTargetValue;
            if (p2CrownList.Exists(x => string.Equals(x, plyItem.name, StringComparison.OrdinalIgnoreCase)))
            {
            }
            else
            {
                p2CrownList.Add("p2b");
                CrownJustAdded = "p2b";
            }
            targetCheckBox = "b" + Movep2b.CurrentCheckBox;
            GetfaceDirectionPlayer2("p2b", Movep2b.CurrentCheckBox);
            newtargetValue = Movep2b.CurrentCheckBox;

        }
        else
        {
            targetCheckBox = "b" + Movep2b.CurrentCheckBox;
            GetfaceDirectionPlayer2("p2b", Movep2b.CurrentCheckBox);
            newtargetValue = Movep2b.CurrentCheckBox;
        }
       
    }

    /// <summary>
    /// Same as P2bMove for bird p2c: release only before side 2 has captured, then wrap or cap,
    /// first-move handling and the crown check.
    /// </summary>
    void P2cMove()
    {
        if (!dicevalueapplied)
        {

            if (!p2InnerGridEligible)
            {
                #region released the captured item

                if (P2CurrentDiceValue == 8)
                {
                    if (p1Captured.Exists(x => string.Equals(x, plyItem.name, StringComparison.OrdinalIgnoreCase)))
                    {
                        p1Captured.Remove(plyItem.name);
                        p2PlayListOnboard.Add(plyItem.name);
                        dicevalueapplied = true;
                        this.GetComponent<AudioSource>().clip = birdrelease;
                        this.GetComponent<AudioSource>().Play();
                        newtargetValue = Movep2c.CurrentCheckBox;
                    }
                }

                #endregion

                if ((Movep2c.CurrentCheckBox + P2CurrentDiceValue) > 23)
                {
                    Movep2c.CurrentCheckBox = diffCalculator(Movep2c.CurrentCheckBox, P2CurrentDiceValue);
                    dicevalueapplied = true;
                    newtargetValue = Movep2c.CurrentCheckBox;
                }
                else
                {
                    Movep2c.CurrentCheckBox += P2CurrentDiceValue;
                    dicevalueapplied = true;
                    newtargetValue = Movep2c.CurrentCheckBox;
                }
            }
            else
            {
                if ((Movep2c.CurrentCheckBox + P2CurrentDiceValue) > finalTargetLargeboard)
                {
                    if (P2CurrentDiceValue == 8 && p1Captured.Count > 0)
                    {
                        shakePlayers("OpponentPlayer", "captured");
                    }
                    else
                    {
                        dicevalueapplied = true;
                        newtargetValue = Movep2c.CurrentCheckBox;
                    }
                }
                else
                {
                    Movep2c.CurrentCheckBox += P2CurrentDiceValue;
                    dicevalueapplied = true;
                    newtargetValue = Movep2c.CurrentCheckBox;
                }
            }

            if (masterCountB == 0)
            {
                masterCountB = P2CurrentDiceValue;
                if (PlayerSettings.initialMovevalue == 0)
                {
                    Movep2c.CurrentCheckBox = P2CurrentDiceValue;
                    newtargetValue = Movep2c.CurrentCheckBox;
                }
                else
                {
                    Movep2c.CurrentCheckBox = 0;
                    newtargetValue = Movep2c.CurrentCheckBox;
                }
            }
            LastMovedPawn = "p2c";
            Lastmovedpawnvalue = Movep2c.CurrentCheckBox;

            newtargetValue = Movep2c.CurrentCheckBox;
        }

        if (Movep2c.CurrentCheckBox >= FinalTargetValue)
        {
            Movep2c.CurrentCheckBox = FinalTargetValue;
            if (p2CrownList.Exists(x => string.Equals(x, plyItem.name, StringComparison.OrdinalIgnoreCase)))
            {
            }
            else
            {
                p2CrownList.Add("p2c");
                CrownJustAdded = "p2c";
            }
            targetCheckBox = "b" + Movep2c.CurrentCheckBox;
            GetfaceDirectionPlayer2("p2c", Movep2c.CurrentCheckBox);
            newtargetValue = Movep2c.CurrentCheckBox;

        }
        else
        {
            targetCheckBox = "b" + Movep2c.CurrentCheckBox;
            GetfaceDirectionPlayer2("p2c", Movep2c.CurrentCheckBox);
            newtargetValue = Movep2c.CurrentCheckBox;
        }
        
    }

    /// <summary>
    /// Same as P2bMove for bird p2d.
    /// </summary>
    void P2dMove()
    {
        if (!dicevalueapplied)
        {

            if (!p2InnerGridEligible)
            {
                if (P2CurrentDiceValue == 8)
                {
                    #region released the captured item
                    if (p1Captured.Exists(x => string.Equals(x, plyItem.name, StringComparison.OrdinalIgnoreCase)))
                    {
                        p1Captured.Remove(plyItem.name);
                        p2PlayListOnboard.Add(plyItem.name);
                        dicevalueapplied = true;
                        this.GetComponent<AudioSource>().clip = birdrelease;
                        this.GetComponent<AudioSource>().Play();
                        newtargetValue = Movep2d.CurrentCheckBox;
                    }
                }
                #endregion

                if ((Movep2d.CurrentCheckBox + P2CurrentDiceValue) > 23)
                {
                    Movep2d.CurrentCheckBox = diffCalculator(Movep2d.CurrentCheckBox, P2CurrentDiceValue);
                    dicevalueapplied = true;
                    newtargetValue = Movep2d.CurrentCheckBox;
                }
                else
                {
                    Movep2d.CurrentCheckBox += P2CurrentDiceValue;
                    dicevalueapplied = true;
                    newtargetValue = Movep2d.CurrentCheckBox;
                }
            }
            else
            {
                if ((Movep2d.CurrentCheckBox + P2CurrentDiceValue) > finalTargetLargeboard)
                {
                    if (P2CurrentDiceValue == 8 && p1Captured.Count > 0)
                    {
                        shakePlayers("OpponentPlayer", "captured");
                    }
                    else
                    {
                        dicevalueapplied = true;
                        newtargetValue = Movep2d.CurrentCheckBox;
                    }
                }
                else
                {
                    Movep2d.CurrentCheckBox += P2CurrentDiceValue;
                    dicevalueapplied = true;
                    newtargetValue = Movep2d.CurrentCheckBox;
                }
            }

            if (masterCountB == 0)
            {
                masterCountB = P2CurrentDiceValue;
                if (PlayerSettings.initialMovevalue == 0)
                {
                    Movep2d.CurrentCheckBox = P2CurrentDiceValue;
                    newtargetValue = Movep2d.CurrentCheckBox;
                }
                else
                {
                    Movep2d.CurrentCheckBox = 0;
                    newtargetValue = Movep2d.CurrentCheckBox;
                }
            }
            LastMovedPawn = "p2d";
            Lastmovedpawnvalue = Movep2d.CurrentCheckBox;

            newtargetValue = Movep2d.CurrentCheckBox;
        }

        if (Movep2d.CurrentCheckBox >= FinalTargetValue)
        {
            Movep2d.CurrentCheckBox = FinalTargetValue;
            if (p2CrownList.Exists(x => string.Equals(x, plyItem.name, StringComparison.OrdinalIgnoreCase)))
            {
            }
            else
            {
                p2CrownList.Add("p2d");
                CrownJustAdded = "p2d";
            }
            targetCheckBox = "b" + Movep2d.CurrentCheckBox;
            GetfaceDirectionPlayer2("p2d", Movep2d.CurrentCheckBox);

            newtargetValue = Movep2d.CurrentCheckBox;
        }
        else
        {
            targetCheckBox = "b" + Movep2d.CurrentCheckBox;
            newtargetValue = Movep2d.CurrentCheckBox;
            GetfaceDirectionPlayer2("p2d", Movep2d.CurrentCheckBox);
            newtargetValue = Movep2d.CurrentCheckBox;
        }
        
    }


    /// <summary>
    /// Turns a side 2 bird from its box number, alternating between two rotations by range. Boxes
    /// 0-3, 16-32 and 40-44 get the path rotation; 4-15, 33-39 and 45-49 get the target rotation.
    /// Against the device the plain pair is used; in human play, the pair turned for the other side
    /// of the screen. Boxes below 0 or above 49, such as -8, leave the rotation as it is.
    /// </summary>
    void GetfaceDirectionPlayer2(string birdstring, int checkboxvalue)
    {
        if (PlayerSettings.playingwith.Equals("Device"))
        {
            if (checkboxvalue >= 0 && checkboxvalue < 4)
            {
                GameObject.Find(birdstring).transform.rotation = playerPathdirection;
            }
            else if (checkboxvalue >= 4 && checkboxvalue < 16)
            {
                GameObject.Find(birdstring).transform.rotation = playerTargetDirection;
            }
            else if (checkboxvalue >= 16 && checkboxvalue < 33)
            {
                GameObject.Find(birdstring).transform.rotation = playerPathdirection;
            }
            else if (checkboxvalue >= 33 && checkboxvalue < 40)
            {
                GameObject.Find(birdstring).transform.rotation = playerTargetDirection;
            }
            else if (checkboxvalue >= 40 && checkboxvalue < 45)
            {
                GameObject.Find(birdstring).transform.rotation = playerPathdirection;
            }
            else if (checkboxvalue >= 45 && checkboxvalue < 50)
            {
                GameObject.Find(birdstring).transform.rotation = playerTargetDirection;
            }
        }
        else
        {

            if (checkboxvalue >= 0 && checkboxvalue < 4)
            {
                GameObject.Find(birdstring).transform.rotation = playerPathdirectionhuman;
            }
            else if (checkboxvalue >= 4 && checkboxvalue < 16)
            {
                GameObject.Find(birdstring).transform.rotation = playerTargetDirectionhuman;
            }
            else if (checkboxvalue >= 16 && checkboxvalue < 33)
            {
                GameObject.Find(birdstring).transform.rotation = playerPathdirectionhuman;
            }
            else if (checkboxvalue >= 33 && checkboxvalue < 40)
            {
                GameObject.Find(birdstring).transform.rotation = playerTargetDirectionhuman;
            }
            else if (checkboxvalue >= 40 && checkboxvalue < 45)
            {
                GameObject.Find(birdstring).transform.rotation = playerPathdirectionhuman;
            }
            else if (checkboxvalue >= 45 && checkboxvalue < 50)
            {
                GameObject.Find(birdstring).transform.rotation = playerTargetDirectionhuman;
            }
        }
    }

    /// <summary>
    /// Side 1 version, with the same ranges and one pair of rotations for both play modes; box 20,
    /// for example, falls in 16-32 and gets playerPathdirection1.
    /// </summary>
    void GetfaceDirectionPlayer1(string birdstring, int checkboxvalue)
    {
        if (checkboxvalue >= 0 && checkboxvalue < 4)
        {
            GameObject.Find(birdstring).transform.rotation = playerPathdirection1;
        }
        else if (checkboxvalue >= 4 && checkboxvalue < 16)
        {
            GameObject.Find(birdstring).transform.rotation = playerTargetDirection1;
        }
        else if (checkboxvalue >= 16 && checkboxvalue < 33)
        {
            GameObject.Find(birdstring).transform.rotation = playerPathdirection1;
        }
        else if (checkboxvalue >= 33 && checkboxvalue < 40)
        {
            GameObject.Find(birdstring).transform.rotation = playerTargetDirection1;
        }
        else if (checkboxvalue >= 40 && checkboxvalue < 45)
        {
            GameObject.Find(birdstring).transform.rotation = playerPathdirection1;
        }
        else if (checkboxvalue >= 45 && checkboxvalue < 50)
        {
            GameObject.Find(birdstring).transform.rotation = playerTargetDirection1;
        }
    }

    /// <summary>
    /// Side 1 counterpart of P2aMove for bird p1a: release from p2Captured on a roll of 8, wrap
    /// through diffCalculator until side 1 has captured, cap at finalTargetLargeboard after,
    /// first-move reset through masterCountA. It then sets the target to "a" plus the box, the
    /// facing and the crown state on every call.
    /// </summary>
    void p1aMove()
    {

        if (!dicevalueapplied)
        {
            if (P1CurrentDiceValue == 8)
            {
                #region released the captured item
                if (p2Captured.Exists(x => string.Equals(x, plyItem.name, StringComparison.OrdinalIgnoreCase)))
                {
                    p2Captured.Remove(plyItem.name);
                    p1PlayListOnboard.Add(plyItem.name);
                    dicevalueapplied = true;
                    this.GetComponent<AudioSource>().clip = birdrelease;
                    this.GetComponent<AudioSource>().Play();
                    newtargetValue = Movep1a.CurrentCheckBox;
                }
                #endregion
            }
            if (!p1InnerGridEligible)
            {
                // Example: box 21 with a roll of 5 gives 26, so diffCalculator returns 2.
                if ((Movep1a.CurrentCheckBox + P1CurrentDiceValue) > 23)
                {
                    Movep1a.CurrentCheckBox = diffCalculator(Movep1a.CurrentCheckBox, P1CurrentDiceValue);
                    dicevalueapplied = true;
                    newtargetValue = Movep1a.CurrentCheckBox;
                }
                else
                {
                    Movep1a.CurrentCheckBox += P1CurrentDiceValue;
                    dicevalueapplied = true;
                    newtargetValue = Movep1a.CurrentCheckBox;
                }
            }
            else {
				if((Movep1a.CurrentCheckBox+P1CurrentDiceValue)>finalTargetLargeboard) {
                    // The box is left unchanged here, and newtargetValue is set on both outcomes.
                    // With a roll of 8 while captured birds wait, those birds are animated and the
                    // roll stays unapplied.
                    if (P1CurrentDiceValue == 8 && p2Captured.Count>0)
                    {
                        shakePlayers("PlayerBirds", "captured");
                    }
                    else
                    {
                        dicevalueapplied = true;
                    }
                    newtargetValue = Movep1a.CurrentCheckBox;
                } else {
					Movep1a.CurrentCheckBox += P1CurrentDiceValue;
					dicevalueapplied = true;
					newtargetValue = Movep1a.CurrentCheckBox;
				}
			} 

			// Runs only on side 1's first move of the game, and only when initialMovevalue is not
			// 0, since Start sets masterCountA to 1 otherwise. The bird ends on box 0 whatever the
			// roll added.
			if (masterCountA == 0) {
				masterCountA = P1CurrentDiceValue;

				if (PlayerSettings.initialMovevalue == 0) {
					Movep1a.CurrentCheckBox = P1CurrentDiceValue;
					newtargetValue= Movep1a.CurrentCheckBox;
				} else {
					Movep1a.CurrentCheckBox = 0;
					newtargetValue= Movep1a.CurrentCheckBox;
				}
			}
			LastMovedPawn = "p1a";
			Lastmovedpawnvalue = Movep1a.CurrentCheckBox;

			newtargetValue= Movep1a.CurrentCheckBox;
		}
		//check if movabale item reached the last target.
		if(Movep1a.CurrentCheckBox >= FinalTargetValue){
			Movep1a.CurrentCheckBox = FinalTargetValue;
				// Added to p1CrownList only once, and CrownJustAdded is set only on that first
				// addition, so MoveBird's arrival step retires the bird once.
				if (p1CrownList.Exists(x => string.Equals(x, plyItem.name, StringComparison.OrdinalIgnoreCase)))
				{
				}
				else
				{
					p1CrownList.Add("p1a");
                    CrownJustAdded = "p1a";
                }			
			targetCheckBox = "a" + Movep1a.CurrentCheckBox;
			GetfaceDirectionPlayer1("p1a", Movep1a.CurrentCheckBox);
			newtargetValue= Movep1a.CurrentCheckBox;

		} else {
			targetCheckBox = "a" + Movep1a.CurrentCheckBox;
			GetfaceDirectionPlayer1("p1a", Movep1a.CurrentCheckBox);
			newtargetValue= Movep1a.CurrentCheckBox;
		}

		newtargetValue= Movep1a.CurrentCheckBox;
	}

	/// <summary>
	/// Same as p1aMove for bird p1b.
	/// </summary>
	void p1bMove(){

		if (!dicevalueapplied) {
			if (P1CurrentDiceValue == 8) {
                #region released the captured item
                if (p2Captured.Exists(x => string.Equals(x, plyItem.name, StringComparison.OrdinalIgnoreCase)))
                {
                    p2Captured.Remove(plyItem.name);
                    p1PlayListOnboard.Add(plyItem.name);
                    dicevalueapplied = true;
                    this.GetComponent<AudioSource>().clip = birdrelease;
                    this.GetComponent<AudioSource>().Play();
                    newtargetValue = Movep1b.CurrentCheckBox;
                }
                #endregion
            }
            if (!p1InnerGridEligible)
            {
                if ((Movep1b.CurrentCheckBox + P1CurrentDiceValue) > 23)
                {

                    Movep1b.CurrentCheckBox = diffCalculator(Movep1b.CurrentCheckBox, P1CurrentDiceValue);
                    dicevalueapplied = true;
                    newtargetValue = Movep1b.CurrentCheckBox;
                }
                else
                {
                    Movep1b.CurrentCheckBox += P1CurrentDiceValue;
                    dicevalueapplied = true;
                    newtargetValue = Movep1b.CurrentCheckBox;
                }
            }
            else
            {
                if ((Movep1b.CurrentCheckBox + P1CurrentDiceValue) > finalTargetLargeboard)
                {
                    if (P1CurrentDiceValue == 8 && p2Captured.Count > 0)
                    {
                        shakePlayers("PlayerBirds", "captured");
                    }
                    else
                    {
                        dicevalueapplied = true;
                    }
                    newtargetValue = Movep1b.CurrentCheckBox;
                }
                else
                {
                    Movep1b.CurrentCheckBox += P1CurrentDiceValue;
                    dicevalueapplied = true;
                    newtargetValue = Movep1b.CurrentCheckBox;
                }
            }

			if (masterCountA == 0) {
				masterCountA = P1CurrentDiceValue;
				if (PlayerSettings.initialMovevalue == 0) {
					Movep1b.CurrentCheckBox = P1CurrentDiceValue;
					newtargetValue = Movep1b.CurrentCheckBox;
				} else {
					Movep1b.CurrentCheckBox = 0;
					newtargetValue= Movep1b.CurrentCheckBox;
				}
			}
			LastMovedPawn = "p1b";
			Lastmovedpawnvalue = Movep1b.CurrentCheckBox;

			newtargetValue= Movep1b.CurrentCheckBox;
		}


		//check if movabale item reached the last target.
		if(Movep1b.CurrentCheckBox >= FinalTargetValue){
			Movep1b.CurrentCheckBox = FinalTargetValue;
				if (p1CrownList.Exists(x => string.Equals(x, plyItem.name, StringComparison.OrdinalIgnoreCase)))
				{
				}
				else
				{
					p1CrownList.Add("p1b");
                    CrownJustAdded = "p1b";
                }			
			targetCheckBox = "a" + Movep1b.CurrentCheckBox;
			GetfaceDirectionPlayer1("p1b", Movep1b.CurrentCheckBox);
			newtargetValue= Movep1b.CurrentCheckBox;

		} else {
			targetCheckBox = "a" + Movep1b.CurrentCheckBox;
			GetfaceDirectionPlayer1("p1b", Movep1b.CurrentCheckBox);
			newtargetValue= Movep1b.CurrentCheckBox;
		}

		newtargetValue= Movep1b.CurrentCheckBox;
	}

	/// <summary>
	/// Same as p1aMove for bird p1c, except for where CrownJustAdded is set.
	/// </summary>
	void p1cMove(){

		if (!dicevalueapplied) {
			if (P1CurrentDiceValue == 8) {
                #region released the captured item
                if (p2Captured.Exists(x => string.Equals(x, plyItem.name, StringComparison.OrdinalIgnoreCase)))
                {
                    p2Captured.Remove(plyItem.name);
                    p1PlayListOnboard.Add(plyItem.name);
                    dicevalueapplied = true;
                    this.GetComponent<AudioSource>().clip = birdrelease;
                    this.GetComponent<AudioSource>().Play();
                    newtargetValue = Movep1c.CurrentCheckBox;
                }
                #endregion
            }
            if (!p1InnerGridEligible)
            {
                if ((Movep1c.CurrentCheckBox + P1CurrentDiceValue) > 23)
                {
                    Movep1c.CurrentCheckBox = diffCalculator(Movep1c.CurrentCheckBox, P1CurrentDiceValue);
                    dicevalueapplied = true;
                    newtargetValue = Movep1c.CurrentCheckBox;
                }
                else
                {
                    Movep1c.CurrentCheckBox += P1CurrentDiceValue;
                    dicevalueapplied = true;
                    newtargetValue = Movep1c.CurrentCheckBox;
                }
            }
            else
            {
                if ((Movep1c.CurrentCheckBox + P1CurrentDiceValue) > finalTargetLargeboard)
                {
                    if (P1CurrentDiceValue == 8 && p2Captured.Count > 0)
                    {
                        shakePlayers("PlayerBirds", "captured");
                    }
                    else
                    {
                        dicevalueapplied = true;
                    }
                    newtargetValue = Movep1c.CurrentCheckBox;
                }
                else
                {
                    Movep1c.CurrentCheckBox += P1CurrentDiceValue;
                    dicevalueapplied = true;
                    newtargetValue = Movep1c.CurrentCheckBox;
                }
            }

            if (masterCountA == 0) {
				masterCountA = P1CurrentDiceValue;
				if (PlayerSettings.initialMovevalue == 0) {
					Movep1c.CurrentCheckBox = P1CurrentDiceValue;
					newtargetValue = Movep1c.CurrentCheckBox;
				} else {
					Movep1c.CurrentCheckBox = 0;
					newtargetValue= Movep1c.CurrentCheckBox;
				}
			}
			LastMovedPawn = "p1c";
			Lastmovedpawnvalue = Movep1c.CurrentCheckBox;

			newtargetValue= Movep1c.CurrentCheckBox;
		}
		//check if movabale item reached the last target.
		if(Movep1c.CurrentCheckBox >= FinalTargetValue){
			Movep1c.CurrentCheckBox = FinalTargetValue;
				if (p1CrownList.Exists(x => string.Equals(x, plyItem.name, StringComparison.OrdinalIgnoreCase)))
				{
				}
				else
				{
					p1CrownList.Add("p1c");
				}			
			targetCheckBox = "a" + Movep1c.CurrentCheckBox;
			GetfaceDirectionPlayer1("p1c", Movep1c.CurrentCheckBox);
			newtargetValue= Movep1c.CurrentCheckBox;
              // Here CrownJustAdded is set on every call that finds the bird at FinalTargetValue,
              // not only when it is first added to p1CrownList.
              CrownJustAdded = "p1c";
        } else {
			targetCheckBox = "a" + Movep1c.CurrentCheckBox;
			GetfaceDirectionPlayer1("p1c", Movep1c.CurrentCheckBox);
			newtargetValue= Movep1c.CurrentCheckBox;
		}

		newtargetValue= Movep1c.CurrentCheckBox;
	}

	/// <summary>
	/// Same as p1aMove for bird p1d.
	/// </summary>
	void p1dMove(){

		if (!dicevalueapplied) {
			if (P1CurrentDiceValue == 8) {
                #region released the captured item
                if (p2Captured.Exists(x => string.Equals(x, plyItem.name, StringComparison.OrdinalIgnoreCase)))
                {
                    p2Captured.Remove(plyItem.name);
                    p1PlayListOnboard.Add(plyItem.name);
                    dicevalueapplied = true;
                    this.GetComponent<AudioSource>().clip = birdrelease;
                    this.GetComponent<AudioSource>().Play();
                    newtargetValue = Movep1d.CurrentCheckBox;
                }
                #endregion
            }
            if (!p1InnerGridEligible)
            {
                if ((Movep1d.CurrentCheckBox + P1CurrentDiceValue) > 23)
                {
                    Movep1d.CurrentCheckBox = diffCalculator(Movep1d.CurrentCheckBox, P1CurrentDiceValue);
                    dicevalueapplied = true;
                    newtargetValue = Movep1d.CurrentCheckBox;
                }
                else
                {
                    Movep1d.CurrentCheckBox += P1CurrentDiceValue;
                    dicevalueapplied = true;
                    newtargetValue = Movep1d.CurrentCheckBox;
                }
            }
            else
            {
                if ((Movep1d.CurrentCheckBox + P1CurrentDiceValue) > finalTargetLargeboard)
                {
                    if (P1CurrentDiceValue == 8 && p2Captured.Count > 0)
                    {
                        shakePlayers("PlayerBirds", "captured");
                    }
                    else
                    {
                        dicevalueapplied = true;
                    }
                    newtargetValue = Movep1d.CurrentCheckBox;
                }
                else
                {
                    Movep1d.CurrentCheckBox += P1CurrentDiceValue;
                    dicevalueapplied = true;
                    newtargetValue = Movep1d.CurrentCheckBox;
                }
            }

            // As in the other move methods, the first move of the side leaves this bird on box 0;
            // newtargetValue picks that up below.
            if (masterCountA == 0) {
				masterCountA = P1CurrentDiceValue;
				if (PlayerSettings.initialMovevalue == 0) {
					Movep1d.CurrentCheckBox = P1CurrentDiceValue;
				} else {
					Movep1d.CurrentCheckBox = 0;
				}
			}
			LastMovedPawn = "p1d";
			Lastmovedpawnvalue = Movep1d.CurrentCheckBox;

			newtargetValue= Movep1d.CurrentCheckBox;
		}
		//check if movabale item reached the last target.
		if(Movep1d.CurrentCheckBox >= FinalTargetValue){
			Movep1d.CurrentCheckBox = FinalTargetValue;
				if (p1CrownList.Exists(x => string.Equals(x, plyItem.name, StringComparison.OrdinalIgnoreCase)))
				{
				}
				else
				{
					p1CrownList.Add("p1d");
                    CrownJustAdded = "p1d";
                }			
			targetCheckBox = "a" + Movep1d.CurrentCheckBox;
			GetfaceDirectionPlayer1("p1d", Movep1d.CurrentCheckBox);
			newtargetValue= Movep1d.CurrentCheckBox;

		} else {
			targetCheckBox = "a" + Movep1d.CurrentCheckBox;
			GetfaceDirectionPlayer1("p1d", Movep1d.CurrentCheckBox);
			newtargetValue= Movep1d.CurrentCheckBox;
		}

		newtargetValue= Movep1d.CurrentCheckBox;
	}


    /// <summary>
    /// Copies every bird's box into its score text and recomputes both grand totals. A box from 1
    /// to finalTargetLargeboard is shown as its number; any box below -1 (a captured bird sits at
    /// -8) is shown as "-8"; 0 and -1 leave the text as it was. Each bird has its own try, so an
    /// unassigned Text field skips only that bird.
    /// </summary>
    void UpdateScoreBoard()
    {
        try
        {
            if (Movep1a.CurrentCheckBox > 0 && Movep1a.CurrentCheckBox <= finalTargetLargeboard)
            {
                p1ascore.text = (Movep1a.CurrentCheckBox).ToString();
            }
            else
            {
                if (Movep1a.CurrentCheckBox < -1)
                {
                    p1ascore.text = "-8";
                }
            }
        }
        catch { }
        try
        {
            if (Movep1b.CurrentCheckBox > 0 && Movep1b.CurrentCheckBox <= finalTargetLargeboard)
            {
                p1bscore.text = (Movep1b.CurrentCheckBox).ToString();
            }
            else
            {
                if (Movep1b.CurrentCheckBox < -1)
                {
                    p1bscore.text = "-8";
                }
            }
        }
        catch { }
        try
        {
            if (Movep1c.CurrentCheckBox > 0 && Movep1c.CurrentCheckBox <= finalTargetLargeboard)
            {
                p1cscore.text = (Movep1c.CurrentCheckBox).ToString();
            }
            else
            {
                if (Movep1c.CurrentCheckBox < -1)
                {
                    p1cscore.text = "-8";
                }
            }
        }
        catch { }
        try
        {
            if (Movep1d.CurrentCheckBox > 0 && Movep1d.CurrentCheckBox <= finalTargetLargeboard)
            {
                p1dscore.text = (Movep1d.CurrentCheckBox).ToString();
            }
            else
            {
                if (Movep1d.CurrentCheckBox < -1)
                {
                    p1dscore.text = "-8";
                }
            }
        }
        catch { }

        try
        {
            if (Movep2a.CurrentCheckBox > 0 && Movep2a.CurrentCheckBox <= finalTargetLargeboard)
            {
                p2ascore.text = (Movep2a.CurrentCheckBox).ToString();
            }
            else
            {
                if (Movep2a.CurrentCheckBox < -1)
                {
                    p2ascore.text = "-8";
                }
            }
        }
        catch { }
        try
        {
            if (Movep2b.CurrentCheckBox > 0 && Movep2b.CurrentCheckBox <= finalTargetLargeboard)
            {
                p2bscore.text = (Movep2b.CurrentCheckBox).ToString();
            }
            else
            {
                if (Movep2b.CurrentCheckBox < -1)
                {
                    p2bscore.text = "-8";
                }
            }
        }
        catch { }
        try
        {
            if (Movep2c.CurrentCheckBox > 0 && Movep2c.CurrentCheckBox <= finalTargetLargeboard)
            {
                p2cscore.text = (Movep2c.CurrentCheckBox).ToString();
            }
            else
            {
                if (Movep2c.CurrentCheckBox < -1)
                {
                    p2cscore.text = "-8";
                }
            }
        }
        catch { }
        try
        {
            if (Movep2d.CurrentCheckBox > 0 && Movep2d.CurrentCheckBox <= finalTargetLargeboard)
            {
                p2dscore.text = (Movep2d.CurrentCheckBox).ToString();
            }
            else
            {
                if (Movep2d.CurrentCheckBox < -1)
                {
                    p2dscore.text = "-8";
                }
            }   
        }
        catch { }

        try
        {
            // Grand total = captures plus the four box values of the side, counting birds not in
            // play and captured birds at -8. For example, 1 capture and boxes 10, 20, -8 and 0
            // give 1 + 10 + 20 - 8 + 0 = 23. The text is shown only once the side has captured.
            FinalMasterScorep1 = MasterScorep1 + Movep1a.CurrentCheckBox + Movep1b.CurrentCheckBox + Movep1c.CurrentCheckBox + Movep1d.CurrentCheckBox;
            if (p1InnerGridEligible)
            {
                p1Grandtotal.text = Convert.ToString(FinalMasterScorep1);
            }
        }
        catch { }
        try
        {
             FinalMasterScorep2 = MasterScorep2 + Movep2a.CurrentCheckBox + Movep2b.CurrentCheckBox + Movep2c.CurrentCheckBox + Movep2d.CurrentCheckBox;
            if (p2InnerGridEligible)
            {
                p2Grandtotal.text = Convert.ToString(FinalMasterScorep2);
            }
        }
        catch { }
        
    }//UpdateScoreBoard

    /// <summary>
    /// Called when a bird finishes its move on box CurrentBoxValue. It checks each on-board bird of
    /// the other side with FoundFood and captures every one that matches. A capture adds 1 to the
    /// capturing side's MasterScore, sets its InnerGridEligible flag, plays a sound, adds the
    /// bird's name to the capturing side's captured list, moves the bird to that side's parking
    /// object and sets its box to -8.
    /// </summary>
    void UpdateCapture(string playerGroup, String PlayPawnName, int CurrentBoxValue)
    {
        bool displayp1a = false;
        bool displayp1b = false;
        bool displayp1c = false;
        bool displayp1d = false;

        bool displayp2a = false;
        bool displayp2b = false;
        bool displayp2c = false;
        bool displayp2d = false;

        if (playerGroup.Equals("PlayerBirds"))
        {
            Vector3 p1capturedparkingPosition = GameObject.Find("p1capturedparking").transform.position;
            int p2temp = 0;

            // Captured birds are only marked during the loop and removed from the on-board list
            // afterwards, because removing from a List while a foreach walks it throws
            // InvalidOperationException.
            foreach (string bird in p2PlayListOnboard)
            {
                if (bird.Equals("p2a"))
                {
                    p2temp = Movep2a.CurrentCheckBox;
                    // The mover's box is passed first and the opponent's second, the order
                    // FoundFood's pair rules are written for.
                    FoundFood(CurrentBoxValue, p2temp, playerGroup);
                    // birdcapture is reset right after use, so each following bird in the loop is
                    // judged on its own FoundFood result.
                    if (birdcapture)
                    {
                        MasterScorep1 +=1;
                        this.GetComponent<AudioSource>().clip = p2Birdcaptured;
                        this.GetComponent<AudioSource>().Play();
                        p1InnerGridEligible = true;
                        p1Captured.Add("p2a");
                        GameObject.Find("p2a").transform.position = p1capturedparkingPosition;

                        // -8 marks the bird as captured. UpdateScoreBoard prints "-8" for it, a
                        // release adds the 8 rolled to bring it to box 0, and TranslateThisBird
                        // treats a start of -8 as a jump straight to box 0.
                        Movep2a.CurrentCheckBox = -8;
                        birdcapture = false;
                        displayp2a = true;
                    }
                }
                else if (bird.Equals("p2b"))
                {
                    p2temp = Movep2b.CurrentCheckBox;
                    FoundFood(CurrentBoxValue, p2temp, playerGroup);
                    if (birdcapture)
                    {
                        MasterScorep1 +=1;
                        this.GetComponent<AudioSource>().clip = p2Birdcaptured;
                        this.GetComponent<AudioSource>().Play();
                        p1InnerGridEligible = true;
                        p1Captured.Add("p2b");
                        GameObject.Find("p2b").transform.position = p1capturedparkingPosition;

                        Movep2b.CurrentCheckBox = -8;
                        birdcapture = false;
                        displayp2b = true;
                    }
                }
                else if( bird.Equals("p2c"))
                {
                    p2temp = Movep2c.CurrentCheckBox;
                    FoundFood(CurrentBoxValue, p2temp, playerGroup);
                    if (birdcapture)
                    {
                        MasterScorep1 += 1;
                        p1InnerGridEligible = true;
                        p1Captured.Add("p2c");
                        GameObject.Find("p2c").transform.position = p1capturedparkingPosition;

                        Movep2c.CurrentCheckBox = -8;
                        birdcapture = false;
                        displayp2c = true;
                        this.GetComponent<AudioSource>().clip = p2Birdcaptured;
                        this.GetComponent<AudioSource>().Play();
                    }
                }
                else if (bird.Equals("p2d"))
                {
                    p2temp = Movep2d.CurrentCheckBox;
                    FoundFood(CurrentBoxValue, p2temp, playerGroup);
                    if (birdcapture)
                    {
                        MasterScorep1 += 1;
                        p1InnerGridEligible = true;
                        p1Captured.Add("p2d");
                        GameObject.Find("p2d").transform.position = p1capturedparkingPosition;

                        Movep2d.CurrentCheckBox = -8;
                        birdcapture = false;
                        displayp2d = true;
                        this.GetComponent<AudioSource>().clip = p2Birdcaptured;
                        this.GetComponent<AudioSource>().Play();
                    }
                }
            }
            if (displayp2a)
            {
                p2PlayListOnboard.Remove("p2a");
                displayp2a = false;
            }
            if (displayp2b)
            {
                p2PlayListOnboard.Remove("p2b");
                displayp2b = false;
            }
            if (displayp2c)
            {
                p2PlayListOnboard.Remove("p2c");
                displayp2c = false;
            }
            if (displayp2d)
            {
                p2PlayListOnboard.Remove("p2d");
                displayp2d = false;
            }
            UpdateScoreBoard();
        }
        else if(playerGroup.Equals("OpponentPlayer"))
        {
			
            // Side 2 mover: side 1 birds caught are parked at "p2capturedparking", added to
            // p2Captured and scored in MasterScorep2.
            Vector3 p2capturedparkingPosition = GameObject.Find("p2capturedparking").transform.position;
            int p1temp = 0;
            foreach (string bird in p1PlayListOnboard)
            {
                if (bird.Equals("p1a"))
                {
                    p1temp = Movep1a.CurrentCheckBox;
                    FoundFood(CurrentBoxValue, p1temp, playerGroup);
                    if (birdcapture)
                    {
                        MasterScorep2 +=1;
                        p2InnerGridEligible = true;
                        p2Captured.Add("p1a");
                        GameObject.Find("p1a").transform.position = p2capturedparkingPosition;
                        Movep1a.CurrentCheckBox = -8;
                        birdcapture = false;
                        displayp1a = true;
                        this.GetComponent<AudioSource>().clip = p1Birdcaptured;
                        this.GetComponent<AudioSource>().Play();
                    }
                }
                else if (bird.Equals("p1b"))
                {
                    p1temp = Movep1b.CurrentCheckBox;
                    FoundFood(CurrentBoxValue, p1temp, playerGroup);
                    if (birdcapture)
                    {
                        MasterScorep2 +=1;
                        p2InnerGridEligible = true;
                        p2Captured.Add("p1b");
                        GameObject.Find("p1b").transform.position = p2capturedparkingPosition;

                        Movep1b.CurrentCheckBox = -8;
                        birdcapture = false;
                        displayp1b = true;
                        this.GetComponent<AudioSource>().clip = p1Birdcaptured;
                        this.GetComponent<AudioSource>().Play();
                    }
                }
                else if (bird.Equals("p1c"))
                {
                    p1temp = Movep1c.CurrentCheckBox;
                    FoundFood(CurrentBoxValue, p1temp, playerGroup);
                    if (birdcapture)
                    {
                        MasterScorep2 +=1;
                        p2InnerGridEligible = true;
                        p2Captured.Add("p1c");
                        GameObject.Find("p1c").transform.position = p2capturedparkingPosition;

                        Movep1c.CurrentCheckBox = -8;
                        birdcapture = false;
                        displayp1c = true;
                        this.GetComponent<AudioSource>().clip = p1Birdcaptured;
                        this.GetComponent<AudioSource>().Play();
                    }
                }
                else if (bird.Equals("p1d"))
                {
                    p1temp = Movep1d.CurrentCheckBox;
                    FoundFood(CurrentBoxValue, p1temp, playerGroup);
                    if (birdcapture)
                    {
                        MasterScorep2 +=1;
                        p2InnerGridEligible = true;
                        p2Captured.Add("p1d");
                        GameObject.Find("p1d").transform.position = p2capturedparkingPosition;

                        Movep1d.CurrentCheckBox = -8;
                        birdcapture = false;
                        displayp1d = true;
                        this.GetComponent<AudioSource>().clip = p1Birdcaptured;
                        this.GetComponent<AudioSource>().Play();
                    }
                }
            }

            if (displayp1a)
            {
                p1PlayListOnboard.Remove("p1a");
                displayp1a = false;
            }
            if (displayp1b)
            {
                p1PlayListOnboard.Remove("p1b");
                displayp1b = false;
            }
            if (displayp1c)
            {
                p1PlayListOnboard.Remove("p1c");
                displayp1c = false;
            }
            if (displayp1d)
            {
                p1PlayListOnboard.Remove("p1d");
                displayp1d = false;
            }
        }
        // Scores are refreshed after either side's captures.
        UpdateScoreBoard();
    }//UpdateCapture

    /// <summary>
    /// Decides by fixed pairs whether a bird landing on box p1boxvalue captures a bird on
    /// p2boxvalue. Boxes 1-11 pair with 12 higher and 13-23 with 12 lower; 25-31 with 8 higher and
    /// 33-39 with 8 lower; 40-43 with 4 higher and 44-47 with 4 lower. Landing boxes 0, 6, 12, 18,
    /// 24, 28, 32, 36, negatives and 48 or more never capture. A match sets birdcapture and
    /// birdcaptureRedice; nothing here clears them.
    /// </summary>
    void FoundFood(int p1boxvalue, int p2boxvalue, string playergroup)
    {

        // Example: landing on 5 captures a bird on 17; landing on 6 captures nothing.
        if (p1boxvalue > 0 && p1boxvalue < 12 && p1boxvalue != 6)
        {
            if ((p1boxvalue + 12) == p2boxvalue)
            {
                birdcapture = true;
                birdcaptureRedice = true;
            }
        }
        else if (p1boxvalue > 12 && p1boxvalue < 24 && p1boxvalue != 18)
        {
            // Example: landing on 20 captures a bird on 8.
            if ((p1boxvalue - 12) == p2boxvalue)
            {
                birdcapture = true;
                birdcaptureRedice = true;
            }
        }
        else if (p1boxvalue > 24 && p1boxvalue < 32 && p1boxvalue != 28)
        {
            // Example: landing on 26 captures a bird on 34.
            if ((p1boxvalue + 8) == p2boxvalue)
            {
                birdcapture = true;
                birdcaptureRedice = true;
            }
        }
        else if (p1boxvalue > 32 && p1boxvalue < 40 && p1boxvalue != 36)
        {
            // Example: landing on 38 captures a bird on 30.
            if ((p1boxvalue - 8) == p2boxvalue)
            {
                birdcapture = true;
                birdcaptureRedice = true;
            }
        }
        else if (p1boxvalue >= 40 && p1boxvalue <= 43)
        {
            // Example: landing on 41 captures a bird on 45.
            if ((p1boxvalue + 4) == p2boxvalue)
            {
                birdcapture = true;
                birdcaptureRedice = true;
            }
        }
        else if (p1boxvalue >= 44 && p1boxvalue <= 47)
        {
            // Example: landing on 46 captures a bird on 42.
            if ((p1boxvalue - 4) == p2boxvalue)
            {
                birdcapture = true;
                birdcaptureRedice = true;
            }
        }
    }//FoundFood

}
