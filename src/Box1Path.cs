/*
 * Animates the four box-1 pawns along a ring of scene objects named by node number. It then
 * settles each move by checking for captures against box-3 pawns and deciding whether the player
 * rolls again or the turn passes. A Movebox1 class such as Movebox1pa sets its static MoveMe flag
 * and tempdiceValue. Update then calls the matching Translate method every frame, which lerps the
 * pawn toward its next node and spends one step of tempdiceValue on each arrival. When
 * tempdiceValue drops below zero, resetDice hands the pawn to UpdateCapture. UpdateCapture uses
 * FoundFood to find hits, writes results to the Firebase room and clears every move flag, with
 * most of this state static and shared with SmallboardManagement, the Movebox1 classes and
 * Box3path.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Firebase.Database;
using Firebase;
using System;

public class Box1Path : MonoBehaviour
{
    public AudioClip bonuschipsSound;
    public static bool killedOpponent = false;
    /// <summary>
    /// Node index at or beyond which a pawn counts as home: CheckNode hides it and shows its score
    /// image, and Movebox1pa refuses a roll that would carry the pawn past it.
    /// </summary>
    public static int FinalTargetValue = 24;
    private int thispotvalue;
    /// <summary>
    /// Name of the box-1 pawn whose move is in progress, such as "b1pa"; resetDice uses it to
    /// choose whose SmallboardManagement position is tested for captures.
    /// </summary>
    public static string ActiveMove = string.Empty;
    /// <summary>
    /// Box-3 pawn names hit by the current move; FoundFood appends to it and UpdateCapture empties
    /// it after sending each listed pawn back.
    /// </summary>
    public static List<string> capturedPawns = new List<string>();
    public AudioClip ticksound;
    /// <summary>
    /// Raised by other classes to request the bonus clip; Update plays it once and playBonussound
    /// lowers the flag again.
    /// </summary>
    public static bool playbonusSound = false;
    public GameObject b1pa;
    public GameObject b1pb;
    public GameObject b1pc;
    public GameObject b1pd;
    /// <summary>
    /// True from the moment a Movebox1 class starts a move until UpdateCapture finishes it;
    /// Movebox1pa ignores new move requests while it is set.
    /// </summary>
    public static bool ismoving = false;
    private float Timer;
    public AudioClip PlayerApawnaptured;
    public AudioClip PlayerBpawncaptured;
    /// <summary>
    /// Cached world position of the node each pawn is heading to, found by looking up the scene
    /// object named after the pawn's node number.
    /// </summary>
    private static Vector3 b1pAcpholder;
    private static Vector3 b1pBcpholder;
    private static Vector3 b1pCcpholder;
    private static Vector3 b1pDcpholder;
    /// <summary>
    /// Current node of each pawn. 0 is the starting node, and -8 marks a pawn parked on the "-8"
    /// object, which Movebox1pa releases on a roll of 8. A value of FinalTargetValue or more means
    /// the pawn is home.
    /// </summary>
    public static int b1paCnode = 0;
    public static int b1pbCnode = 0;
    public static int b1pcCnode = 0;
    public static int b1pdCnode = 0;
    public Button b1ascore;
    public Button b1bscore;
    public Button b1cscore;
    public Button b1dscore;
    private string tmppawn = string.Empty;
    /// <summary>
    /// Steps left in the current move. It starts at the dice value and drops by one on each node
    /// arrival; going below zero is what tells Update that the move is over.
    /// </summary>
    public static int tempdiceValue;
    /// <summary>
    /// Set by FoundFood when the finished move lands on a box-3 pawn; UpdateCapture reads it to
    /// decide whether to process capturedPawns.
    /// </summary>
    public static bool birdcapture;
    Dictionary<string, object> DicInnerGrididdata = new Dictionary<string, object>();
    /// <summary>
    /// Set after a capture is processed so that UpdateCapture grants another roll instead of
    /// passing the turn; cleared when that choice is made.
    /// </summary>
    public static bool birdcaptureRedice;
    /// <summary>
    /// Multiplied by Time.deltaTime to form the Lerp fraction, so each frame covers that share of
    /// the remaining distance. For example, 24 at 60 fps gives 0.4, and Vector3.Lerp clamps the
    /// fraction at 1, so the pawn snaps at or below 24 fps.
    /// </summary>
    public float MoveSpeed = 24f;
    public Vector3 AdjustPawnScale;
    /// <summary>
    /// Clears the flag before playing, so the clip starts only once per request even though Update
    /// checks the flag every frame.
    /// </summary>
    public void playBonussound()
    {
        if (playbonusSound)
        {
            playbonusSound = false;
            this.GetComponent<AudioSource>().clip = bonuschipsSound;
            this.GetComponent<AudioSource>().Play();
        }
    }
    /// <summary>
    /// For each box-1 pawn listed on the board, once first moves are allowed and the pawn is past
    /// node 0, this checks whether it shares its node with another box-1 pawn. If so, it writes
    /// AdjustPawnScale, built from the pawn's position with x reduced by 5, into the pawn's
    /// localScale.
    /// </summary>
    private void verifyResize()
    {
        foreach (string playername in SmallboardManagement.Box1PlayersonBoard)
        {
            if (playername.Equals("b1pa"))
            {
                if (SmallboardManagement.box1firstmoveEligible == true && b1paCnode > 0)
                {
                    if (b1paCnode == b1pbCnode || b1paCnode == b1pcCnode || b1paCnode == b1pdCnode)
                    {
                        AdjustPawnScale = new Vector3(b1pa.transform.position.x - 5f, b1pa.transform.position.y, b1pa.transform.position.z);
                        b1pa.transform.localScale = AdjustPawnScale;
                    }
                }
            }
            else if (playername.Equals("b1pb"))
            {
                if (SmallboardManagement.box1firstmoveEligible == true && b1pbCnode > 0)
                {
                    if (b1pbCnode == b1paCnode || b1pbCnode == b1pcCnode || b1pbCnode == b1pdCnode)
                    {
                        AdjustPawnScale = new Vector3(b1pb.transform.position.x - 5f, b1pb.transform.position.y, b1pb.transform.position.z);
                        b1pb.transform.localScale = AdjustPawnScale;
                    }
                }
            }
            else if (playername.Equals("b1pc"))
            {
                if (SmallboardManagement.box1firstmoveEligible == true && b1pcCnode > 0)
                {
                    if (b1pcCnode == b1pbCnode || b1pcCnode == b1paCnode || b1pcCnode == b1pdCnode)
                    {
                        AdjustPawnScale = new Vector3(b1pc.transform.position.x - 5f, b1pc.transform.position.y, b1pc.transform.position.z);
                        b1pc.transform.localScale = AdjustPawnScale;
                    }
                }
            }
            else if (playername.Equals("b1pd"))
            {
                if (SmallboardManagement.box1firstmoveEligible == true && b1pdCnode > 0)
                {
                    if (b1pdCnode == b1paCnode || b1pdCnode == b1pbCnode || b1pdCnode == b1pcCnode)
                    {
                        AdjustPawnScale = new Vector3(b1pd.transform.position.x - 5f, b1pd.transform.position.y, b1pd.transform.position.z);
                        b1pd.transform.localScale = AdjustPawnScale;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Either retires pawn a when it has reached FinalTargetValue, or caches the position of its
    /// current node as the Lerp target.
    /// </summary>
    private void CheckNodebp1a()
    {

        if (b1paCnode >= FinalTargetValue)
        {
            // Home: the score image appears, and the pawn's image, button and mesh are all turned
            // off so it can no longer be picked.
            b1ascore.GetComponent<UnityEngine.UI.Image>().enabled = true;
            b1pa.GetComponent<UnityEngine.UI.Image>().enabled = false;
            b1pa.GetComponent<UnityEngine.UI.Button>().interactable = false;
            b1pa.GetComponent<MeshRenderer>().enabled = false;
        }
        else
        {
            // Requires a scene object whose name is exactly the node number; GameObject.Find
            // returns null otherwise, and reading transform then throws.
            b1pAcpholder = GameObject.Find(b1paCnode.ToString()).transform.position;
        }
    }
    /// <summary>
    /// Same home-or-cache rule as CheckNodebp1a, applied to pawn b.
    /// </summary>
    private void CheckNodebp1b()
    {

        if (b1pbCnode >= FinalTargetValue)
        {
            b1bscore.GetComponent<UnityEngine.UI.Image>().enabled = true;
            b1pb.GetComponent<UnityEngine.UI.Button>().interactable = false;
            b1pb.GetComponent<MeshRenderer>().enabled = false;
            b1pb.GetComponent<UnityEngine.UI.Image>().enabled = false;
        }
        else
        {
            b1pBcpholder = GameObject.Find(b1pbCnode.ToString()).transform.position;
        }
    }
    /// <summary>
    /// Same home-or-cache rule as CheckNodebp1a, applied to pawn c.
    /// </summary>
    private void CheckNodebp1c()
    {

        if (b1pcCnode >= FinalTargetValue)
        {
            b1cscore.GetComponent<UnityEngine.UI.Image>().enabled = true;
            b1pc.GetComponent<UnityEngine.UI.Button>().interactable = false;
            b1pc.GetComponent<MeshRenderer>().enabled = false;
            b1pc.GetComponent<UnityEngine.UI.Image>().enabled = false;
        }
        else
        {
            b1pCcpholder = GameObject.Find(b1pcCnode.ToString()).transform.position;
        }
    }
    /// <summary>
    /// Same home-or-cache rule as CheckNodebp1a, applied to pawn d.
    /// </summary>
    private void CheckNodebp1d()
    {

        if (b1pdCnode >= FinalTargetValue)
        {
            b1dscore.GetComponent<UnityEngine.UI.Image>().enabled = true;
            b1pd.GetComponent<UnityEngine.UI.Button>().interactable = false;
            b1pd.GetComponent<MeshRenderer>().enabled = false;
            b1pd.GetComponent<UnityEngine.UI.Image>().enabled = false;
        }
        else
        {
            b1pDcpholder = GameObject.Find(b1pdCnode.ToString()).transform.position;
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        // Static fields keep their values across scene loads, so every shared flag, list and node
        // index is reset here before a new game starts.
        thispotvalue = 0;
        tmppawn = string.Empty;
        killedOpponent = false;
        ActiveMove = string.Empty;
        capturedPawns.Clear();
        playbonusSound = false;
        ismoving = false;
        b1paCnode = 0; b1pbCnode = 0; b1pcCnode = 0; b1pdCnode = 0;
        // Each pawn starts clickable with its score image and mesh hidden.
        b1ascore.GetComponent<UnityEngine.UI.Image>().enabled = false;
        b1pa.GetComponent<UnityEngine.UI.Button>().interactable = true;
        b1pa.GetComponent<MeshRenderer>().enabled = false;
        b1bscore.GetComponent<UnityEngine.UI.Image>().enabled = false;
        b1pb.GetComponent<UnityEngine.UI.Button>().interactable = true;
        b1pb.GetComponent<MeshRenderer>().enabled = false;
        b1cscore.GetComponent<UnityEngine.UI.Image>().enabled = false;
        b1pc.GetComponent<UnityEngine.UI.Button>().interactable = true;
        b1pc.GetComponent<MeshRenderer>().enabled = false;
        b1dscore.GetComponent<UnityEngine.UI.Image>().enabled = false;
        b1pd.GetComponent<UnityEngine.UI.Button>().interactable = true;
        b1pd.GetComponent<MeshRenderer>().enabled = false;
        capturedPawns.Clear();
        // With every node at 0, these calls cache node "0" as each pawn's first target.
        CheckNodebp1a();
        CheckNodebp1b();
        CheckNodebp1c();
        CheckNodebp1d();
    }
    /// <summary>
    /// Returns the steps still to walk after a pawn wraps from node 15 back to 0. TranslateB1PA
    /// calls it with the node already stepped back to 15, so the result equals CurrentDiceValue;
    /// for example, 15 and 2 give 0 and then 2. When the sum is 15 or less, it returns 0.
    /// </summary>
    public int diffCalculator(int CurrentMovingValue, int CurrentDiceValue)
    {
        int finalvalue = 0;
        if (CurrentMovingValue + CurrentDiceValue > 15)
        {

            finalvalue = CurrentMovingValue - 15;
            finalvalue = CurrentDiceValue - finalvalue;
        }
        return finalvalue;
    }
    /// <summary>
    /// Runs once per frame while pawn a is moving. It either snaps a pawn marked -8 back to node 0,
    /// or glides toward the cached node and spends one step when the pawn arrives.
    /// </summary>
    public void TranslateB1PA()
    {
        // Either this script's node or the SmallboardManagement mirror can carry the -8 mark; both
        // are zeroed and tempdiceValue is cleared, so this frame moves the pawn no further.
        if (b1paCnode == -8 || SmallboardManagement.b1a == -8)
        {
            tempdiceValue = 0;
            b1paCnode = 0; SmallboardManagement.b1a = 0;
            b1pAcpholder = GameObject.Find(b1paCnode.ToString()).transform.position;
            Vector3 thispath = GameObject.Find("0").transform.position;
            // Places the pawn on node 0's world position.
            while (thispath != GameObject.Find("b1pa").transform.position)
            {
                GameObject.Find("b1pa").transform.position = thispath;
            }
        }
        else
        {
            // Turns off the SmallboardManagement ShakeObjects flag once pawn a's move is under
            // way.
            SmallboardManagement.ShakeObjects = false;
            Timer = Time.deltaTime * MoveSpeed;
            b1pAcpholder = GameObject.Find(b1paCnode.ToString()).transform.position;
            // Unity's Vector3 inequality is approximate, so the shrinking Lerp steps eventually
            // count as arrival instead of chasing the target forever.
            if (b1pa.transform.position != b1pAcpholder)
            {
                ismoving = true;
                b1pa.transform.position = Vector3.Lerp(b1pa.transform.position, b1pAcpholder, Timer);
            }
            else
            {
                if (tempdiceValue > 0)
                {
                    // Advances the node only while steps remain. Once tempdiceValue is 0, the
                    // arrival just falls through to the decrement, which takes it to -1 and ends
                    // the move.
                    b1paCnode += 1;
                    // Before the inner grid opens, the outer ring is nodes 0 to 15. Tracing node
                    // 14 with 3 steps: it goes to 15, then 16 is pulled back to 15, the steps left
                    // become diffCalculator(15, 2) = 2, the node becomes 0, and the last step
                    // reaches 1, giving the path 15, 0, 1.
                    if (SmallboardManagement.box1InnerGridEligible == false && b1paCnode > 15)
                    {
                        b1paCnode -= 1;
                        tempdiceValue = diffCalculator(b1paCnode, tempdiceValue);
                        b1paCnode = 0;
                        SmallboardManagement.b1a = 0;
                    }
                }
                // After the node changes, this either retires the pawn at home or caches the new
                // node as the next Lerp target.
                CheckNodebp1a();
                tempdiceValue -= 1;
            }
        }
    }
    /// <summary>
    /// Same per-frame stepping as TranslateB1PA, applied to pawn b and its b1b mirror.
    /// </summary>
    public void TranslateB1PB()
    {
        if (b1pbCnode == -8 || SmallboardManagement.b1b == -8)
        {
            tempdiceValue = 0;
            b1pbCnode = 0; SmallboardManagement.b1b = 0;
            b1pBcpholder = GameObject.Find(b1pbCnode.ToString()).transform.position;
            Vector3 thispath = GameObject.Find("0").transform.position;
            while (thispath != GameObject.Find("b1pb").transform.position)
            {
                GameObject.Find("b1pb").transform.position = thispath;
            }

        }
        else
        {
            SmallboardManagement.ShakeObjects = false;
            Timer = Time.deltaTime * MoveSpeed;
            b1pBcpholder = GameObject.Find(b1pbCnode.ToString()).transform.position;
            if (b1pb.transform.position != b1pBcpholder)
            {
                ismoving = true;
                b1pb.transform.position = Vector3.Lerp(b1pb.transform.position, b1pBcpholder, Timer);
            }
            else
            {
                if (tempdiceValue > 0)
                {
                    b1pbCnode += 1;
                    if (SmallboardManagement.box1InnerGridEligible == false && b1pbCnode > 15)
                    {
                        b1pbCnode -= 1;
                        tempdiceValue = diffCalculator(b1pbCnode, tempdiceValue);
                        b1pbCnode = 0;
                        SmallboardManagement.b1b = 0;
                    }
                }
                CheckNodebp1b();
                tempdiceValue -= 1;
            }
        }

    }
    /// <summary>
    /// Same per-frame stepping as TranslateB1PA, applied to pawn c and its b1c mirror.
    /// </summary>
    public void TranslateB1PC()
    {
        if (b1pcCnode == -8 || SmallboardManagement.b1c == -8)
        {
            tempdiceValue = 0;
            b1pcCnode = 0; SmallboardManagement.b1c = 0;
            b1pCcpholder = GameObject.Find(b1pcCnode.ToString()).transform.position;
            Vector3 thispath = GameObject.Find("0").transform.position;
            while (thispath != GameObject.Find("b1pc").transform.position)
            {
                GameObject.Find("b1pc").transform.position = thispath;
            }
        }
        else
        {
            SmallboardManagement.ShakeObjects = false;
            Timer = Time.deltaTime * MoveSpeed;
            b1pCcpholder = GameObject.Find(b1pcCnode.ToString()).transform.position;
            if (b1pc.transform.position != b1pCcpholder)
            {
                ismoving = true;
                b1pc.transform.position = Vector3.Lerp(b1pc.transform.position, b1pCcpholder, Timer);
            }
            else
            {
                if (tempdiceValue > 0)
                {
                    b1pcCnode += 1;
                    if (SmallboardManagement.box1InnerGridEligible == false && b1pcCnode > 15)
                    {
                        b1pcCnode -= 1;
                        tempdiceValue = diffCalculator(b1pcCnode, tempdiceValue);
                        b1pcCnode = 0;
                        SmallboardManagement.b1c = 0;
                    }
                }
                CheckNodebp1c();
                tempdiceValue -= 1;
            }
        }
    }
    /// <summary>
    /// Same per-frame stepping as TranslateB1PA, applied to pawn d and its b1d mirror.
    /// </summary>
    public void TranslateB1PD()
    {
        if (b1pdCnode == -8 || SmallboardManagement.b1d == -8)
        {
            tempdiceValue = 0;
            b1pdCnode = 0; SmallboardManagement.b1d = 0;
            b1pDcpholder = GameObject.Find(b1pdCnode.ToString()).transform.position;
            Vector3 thispath = GameObject.Find("0").transform.position;
            while (thispath != GameObject.Find("b1pd").transform.position)
            {
                GameObject.Find("b1pd").transform.position = thispath;
            }
        }
        else
        {
            SmallboardManagement.ShakeObjects = false;
            Timer = Time.deltaTime * MoveSpeed;
            b1pDcpholder = GameObject.Find(b1pdCnode.ToString()).transform.position;
            if (b1pd.transform.position != b1pDcpholder)
            {
                ismoving = true;
                b1pd.transform.position = Vector3.Lerp(b1pd.transform.position, b1pDcpholder, Timer);
            }
            else
            {
                if (tempdiceValue > 0)
                {
                    b1pdCnode += 1;
                    if (SmallboardManagement.box1InnerGridEligible == false && b1pdCnode > 15)
                    {
                        b1pdCnode -= 1;
                        tempdiceValue = diffCalculator(b1pdCnode, tempdiceValue);
                        b1pdCnode = 0;
                        SmallboardManagement.b1d = 0;
                    }
                }
                CheckNodebp1d();
                tempdiceValue -= 1;
            }
        }
    }
    /// <summary>
    /// Settles a finished move. It acts only when steps are exhausted, some pawn's MoveMe is still
    /// set, a dice value is positive, and DiceTurn matches the "myboxturn" preference, so only that
    /// client runs the capture check.
    /// </summary>
    private void resetDice()
    {
        if (tempdiceValue < 0)
        {
            if (Movebox1pa.MoveMe || Movebox1pb.MoveMe || Movebox1pc.MoveMe || Movebox1pd.MoveMe)
            {
                if (SmallboardManagement.ActualValue > 0 || SmallboardManagement.TempActualValue > 0)
                {
                    if (SmallboardManagement.DiceTurn.Equals(PlayerPrefs.GetString("myboxturn")))
                    {
                        // The active pawn's SmallboardManagement position is the square tested
                        // against box-3 pawns. Only the b1pa branch clears ActiveMove and discards
                        // exceptions thrown by its capture pass.
                        if (ActiveMove.Equals("b1pa"))
                        {
                            try
                            {
                                UpdateCapture("b3pawns", "b1pa", SmallboardManagement.b1a);
                                ActiveMove = string.Empty;
                            }
                            catch { }

                        }
                        else if (ActiveMove.Equals("b1pb"))
                        {
                            UpdateCapture("b3pawns", "b1pb", SmallboardManagement.b1b);
                        }
                        else if (ActiveMove.Equals("b1pc"))
                        {
                            UpdateCapture("b3pawns", "b1pc", SmallboardManagement.b1c);

                        }
                        else if (ActiveMove.Equals("b1pd"))
                        {
                            UpdateCapture("b3pawns", "b1pd", SmallboardManagement.b1d);

                        }
                    }
                }
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Runs every frame; a pending bonus sound is played before any movement.
        if (playbonusSound == true)
        {
            playBonussound();
        }
        // At most one pawn steps per frame, chosen in the order a, b, c, d; a pawn keeps stepping
        // while tempdiceValue is 0 or more.
        if (Movebox1pa.MoveMe == true && tempdiceValue >= 0)
        {
            TranslateB1PA();
        }
        else if (Movebox1pb.MoveMe == true && tempdiceValue >= 0)
        {
            TranslateB1PB();
        }
        else if (Movebox1pc.MoveMe == true && tempdiceValue >= 0)
        {
            TranslateB1PC();
        }
        else if (Movebox1pd.MoveMe == true && tempdiceValue >= 0)
        {
            TranslateB1PD();
        }
        else
        {
            // A move flag is still set but its steps are exhausted, so the move is settled.
            if (Movebox1pa.MoveMe == true || Movebox1pb.MoveMe || Movebox1pc.MoveMe || Movebox1pd.MoveMe)
            {
                if (tempdiceValue < 0)
                {
                    resetDice();
                }
            }
            else
            {
                // With no move flag set, these branches still call resetDice depending on whether
                // first moves are allowed and on tempdiceValue.
                if (SmallboardManagement.box1firstmoveEligible == false && tempdiceValue != 8)
                {
                    resetDice();
                }
                else
                    if (SmallboardManagement.box1firstmoveEligible == true && tempdiceValue < 0)
                {
                    resetDice();
                }
            }
        }

    }
    /// <summary>
    /// Tells the room that this player's inner grid is now open by writing innergrideligible, a
    /// zero dice value and an empty active move under the player's own node. Nothing is written
    /// when the "playerplace" preference is neither PlayerA nor PlayerB.
    /// </summary>
    private void Box1InnerGridEligibleDatabase()
    {
        if ((PlayerPrefs.GetString("playerplace")).ToString().Equals("PlayerA"))
        {
            DicInnerGrididdata.Clear();
            DicInnerGrididdata["innergrideligible"] = "yes";
            DicInnerGrididdata["dicevalue"] = "0"; DicInnerGrididdata["activemove"] = string.Empty;
            // The returned task is not awaited, so the frame carries on before the database
            // confirms the write.
            SmallboardManagement.MyDatabasereference.Child("smallboardrooms").Child((PlayerPrefs.GetString("roomkey")).ToString()).Child("Players").Child("PlayerA").UpdateChildrenAsync(DicInnerGrididdata);
        }
        else if ((PlayerPrefs.GetString("playerplace")).ToString().Equals("PlayerB"))
        {
            DicInnerGrididdata.Clear();
            DicInnerGrididdata["innergrideligible"] = "yes";
            DicInnerGrididdata["dicevalue"] = "0"; DicInnerGrididdata["activemove"] = string.Empty;
            SmallboardManagement.MyDatabasereference.Child("smallboardrooms").Child((PlayerPrefs.GetString("roomkey")).ToString()).Child("Players").Child("PlayerB").UpdateChildrenAsync(DicInnerGrididdata);
        }
    }
    /// <summary>
    /// Tests the finished pawn against every box-3 pawn on the board and processes any captures. It
    /// then clears all move state and decides between an extra roll and a turn change; this closing
    /// part runs whatever playerGroup is.
    /// </summary>
    private void UpdateCapture(string playerGroup, string PlayPawnName, int CurrentBoxValue)
    {
        if (playerGroup.Equals("b3pawns"))
        {
            // World position of the "-8" holding object, where captured pawns are placed.
            Vector3 thispath = GameObject.Find("-8").transform.position;
            int thispawnvalue = 0;
            // Each box-3 pawn's position comes from its SmallboardManagement mirror and is
            // compared through FoundFood, so several pawns can be captured by one move.
            foreach (string playeronpath in SmallboardManagement.Box3PlayersonBoard)
            {
                if (playeronpath.Equals("b3pa"))
                {
                    thispawnvalue = SmallboardManagement.b3a;
                    FoundFood(CurrentBoxValue, thispawnvalue, "b3pa");
                }
                else if (playeronpath.Equals("b3pb"))
                {
                    thispawnvalue = SmallboardManagement.b3b;
                    FoundFood(CurrentBoxValue, thispawnvalue, "b3pb");
                }
                else if (playeronpath.Equals("b3pc"))
                {
                    thispawnvalue = SmallboardManagement.b3c;
                    FoundFood(CurrentBoxValue, thispawnvalue, "b3pc");
                }
                else if (playeronpath.Equals("b3pd"))
                {
                    thispawnvalue = SmallboardManagement.b3d;
                    FoundFood(CurrentBoxValue, thispawnvalue, "b3pd");
                }
            }
            if (birdcapture)
            {
                foreach (string playername in capturedPawns)
                {
                    // Each captured pawn adds twice percent10onbet to the pot, both in the
                    // database and locally. Convert.ToInt32 throws if PotValue is not an integer
                    // string, and it rounds the double product to the nearest even integer on a
                    // tie, so 2.5 becomes 2.
                    thispotvalue = 0;
                    thispotvalue = Convert.ToInt32(SmallboardManagement.PotValue);
                    thispotvalue = thispotvalue + Convert.ToInt32(SmallboardManagement.percent10onbet * 2d);
                    SmallboardManagement.MyDatabasereference.Child("smallboardrooms").Child((PlayerPrefs.GetString("roomkey")).ToString()).Child("totalpotvalue").SetValueAsync(thispotvalue.ToString());
                    SmallboardManagement.PotValue = thispotvalue.ToString();
                    // A capture scores a point for this side and opens box 1's inner grid, which
                    // stops the 15-to-0 wraparound in the Translate methods.
                    SmallboardManagement.MasterScorep1 = SmallboardManagement.MasterScorep1 + 1;
                    SmallboardManagement.box1InnerGridEligible = true;

                    // Maps the box-3 pawn name to the short key used under each player's database
                    // node, and marks the pawn -8 in Box3path.
                    if (playername.ToString().Equals("b3pa"))
                    {
                        tmppawn = "pa";
                        Box3path.b3paCnode = -8;
                    }
                    else if (playername.ToString().Equals("b3pb"))
                    {
                        tmppawn = "pb";
                        Box3path.b3pbCnode = -8;
                    }
                    else if (playername.ToString().Equals("b3pc"))
                    {
                        tmppawn = "pc";
                        Box3path.b3pcCnode = -8;
                    }
                    else if (playername.ToString().Equals("b3pd"))
                    {
                        tmppawn = "pd";
                        Box3path.b3pdCnode = -8;
                    }
                    // The captured pawn belongs to the opponent, so PlayerA writes under PlayerB
                    // and PlayerB writes under PlayerA.
                    if ((PlayerPrefs.GetString("playerplace")).ToString().Equals("PlayerA"))
                    {
                        SmallboardManagement.MyDatabasereference.Child("smallboardrooms").Child((PlayerPrefs.GetString("roomkey")).ToString()).Child("Players").Child("PlayerB").Child(tmppawn).SetValueAsync("-8");

                    }
                    else if ((PlayerPrefs.GetString("playerplace")).ToString().Equals("PlayerB"))
                    {
                        SmallboardManagement.MyDatabasereference.Child("smallboardrooms").Child((PlayerPrefs.GetString("roomkey")).ToString()).Child("Players").Child("PlayerA").Child(tmppawn).SetValueAsync("-8");

                    }
                    // The foreach runs over the list itself, so lowering birdcapture inside the
                    // loop does not stop the remaining captured pawns from being processed.
                    GameObject.Find(playername.ToString()).transform.position = thispath; birdcapture = false;
                }
                // Once the captures are applied, the list is emptied and an extra roll is queued,
                // and the opened inner grid is published to the room.
                capturedPawns.Clear(); birdcaptureRedice = true;
                Box1InnerGridEligibleDatabase();
            }
        }

        // Runs after every settled move: it zeroes the steps and lowers all automove and MoveMe
        // flags, which stops Update from calling any Translate method again.
        SmallboardManagement.ShakeObjects = false;
        tempdiceValue = 0;
        Movebox1pa.automovep1a = false; Movebox1pb.automovep1b = false; Movebox1pc.automovep1c = false; Movebox1pd.automovep1d = false;
        Movebox1pa.MoveMe = false; Movebox1pb.MoveMe = false; Movebox1pc.MoveMe = false; Movebox1pd.MoveMe = false;
        ismoving = false;
        // A roll of 8 or a capture keeps the dice with the same player; any other move passes the
        // turn. Both paths zero ActualValue and TempActualValue, so the roll cannot be spent
        // twice.
        if (SmallboardManagement.TempActualValue == 8 || birdcaptureRedice)
        {
            birdcaptureRedice = false;
            SmallboardManagement.repeatDice = true; SmallboardManagement.changeTurn = false; SmallboardManagement.ActualValue = 0; SmallboardManagement.TempActualValue = 0;
        }
        else
        {
            SmallboardManagement.repeatDice = false; SmallboardManagement.changeTurn = true; SmallboardManagement.TempActualValue = 0; SmallboardManagement.ActualValue = 0;
        }
    }
    /// <summary>
    /// Decides whether a box-1 node and a box-3 node are the same square. Nodes 1 to 7 meet box-3
    /// node plus 8, so 3 meets 11; nodes 9 to 15 meet node minus 8, so 10 meets 2. Nodes 16 to 19
    /// meet node plus 4, so 17 meets 21; nodes 20 to 23 meet node minus 4, so 22 meets 18. Nodes 0,
    /// 4, 8 and 12, and 24 and above, never capture.
    /// </summary>
    private void FoundFood(int box1pawnvalue, int box3pawnValue, string pawn)
    {
        if (box1pawnvalue > 0 && box1pawnvalue < 8 && box1pawnvalue != 4)
        {
            if (box1pawnvalue == box3pawnValue - 8)
            {
                // Each hit flags a capture, records the pawn and plays the capture clip; a later
                // hit restarts the clip.
                birdcapture = true;
                capturedPawns.Add(pawn);
                this.GetComponent<AudioSource>().clip = PlayerApawnaptured;
                this.GetComponent<AudioSource>().Play();
            }
        }
        else if (box1pawnvalue > 8 && box1pawnvalue < 16 && box1pawnvalue != 12)
        {
            if (box1pawnvalue - 8 == box3pawnValue)
            {
                birdcapture = true;
                capturedPawns.Add(pawn);
                this.GetComponent<AudioSource>().clip = PlayerApawnaptured;
                this.GetComponent<AudioSource>().Play();
            }
        }
        else if (box1pawnvalue >= 16 && box1pawnvalue <= 19)
        {
            if (box1pawnvalue == box3pawnValue - 4)
            {
                birdcapture = true;
                capturedPawns.Add(pawn);
                this.GetComponent<AudioSource>().clip = PlayerApawnaptured;
                this.GetComponent<AudioSource>().Play();
            }
        }
        else if (box1pawnvalue >= 20 && box1pawnvalue < 24)
        {
            if (box1pawnvalue - 4 == box3pawnValue)
            {
                birdcapture = true;
                capturedPawns.Add(pawn);
                this.GetComponent<AudioSource>().clip = PlayerApawnaptured;
                this.GetComponent<AudioSource>().Play();
            }
        }
    }
}
