/*
 * Moves the four box-3 pawns around the board one node at a time until each pawn's reached index
 * matches the target index written into its static field. Each frame, Update compares a pawn's
 * target with the node it has reached and, when they differ, its translate method eases the pawn
 * toward the next waypoint: a scene object named "a" plus the node index, or a parking object
 * until the pawn's move-done flag is set. On arrival the reached index steps by one, restarting at
 * 0 past 15 unless the inner grid is eligible. The CheckNode methods hide a finished pawn and show
 * its score button. Update also snaps box-1 pawns reported as -8 onto the a-8 object.
 */
using UnityEngine;
using UnityEngine.UI;

public class Box3path : MonoBehaviour
{
    /// <summary>
    /// Node index at or beyond which a pawn counts as finished; each CheckNode method compares its
    /// pawn's target against it. For example, a target of 24 hides the pawn and shows its score
    /// button.
    /// </summary>
    public static int FinalTargetValue = 24;
    /// <summary>
    /// The four box-3 pawn objects the translate methods move; the -8 branches instead look the
    /// pawns up by the names "b3pa" to "b3pd".
    /// </summary>
    public GameObject b3pa;
    public GameObject b3pb;
    public GameObject b3pc;
    public GameObject b3pd;
    /// <summary>
    /// Lerp fraction for the current frame, recomputed from smoothDeltaTime times MoveSpeed before
    /// each move.
    /// </summary>
    private float Timer;
    public static bool isb3moving = false;
    /// <summary>
    /// Once a pawn's flag is set, its translate method heads for node objects; until then it heads
    /// for that pawn's parking object.
    /// </summary>
    public static bool b3movedoneA = false;
    public static bool b3movedoneB = false;
    public static bool b3movedoneC = false;
    public static bool b3movedoneD = false;
    /// <summary>
    /// Target node index for each pawn, written outside this class. A value of -8 sends the pawn to
    /// the object named -8, and any value that differs from the matching Temp field makes Update
    /// keep moving the pawn.
    /// </summary>
    public static int b3paCnode=0;
    public static int b3pbCnode=0;
    public static int b3pcCnode=0;
    public static int b3pdCnode=0;
    /// <summary>
    /// Node index each pawn has actually reached, stepped one at a time by its translate method
    /// until it equals the target.
    /// </summary>
    public static int b3paCnodeTemp = 0;
    public static int b3pbCnodeTemp = 0;
    public static int b3pcCnodeTemp = 0;
    public static int b3pdCnodeTemp = 0;
    /// <summary>
    /// Cached position of each pawn's current waypoint; these are static, so every instance of this
    /// component shares them.
    /// </summary>
    static Vector3 b3pAcpholder;
    static Vector3 b3pBcpholder;
    static Vector3 b3pCcpholder;
    static Vector3 b3pDcpholder;
    /// <summary>
    /// Scale for the per-frame lerp fraction. At 60 frames per second smoothDeltaTime is about
    /// 0.0167, which gives about 0.4, so each frame covers roughly 40% of the remaining distance.
    /// </summary>
    public float MoveSpeed = 24f;
    public Button b3ascore;
    public Button b3bscore;
    public Button b3cscore;
    public Button b3dscore;
    /// <summary>
    /// Steps left for whichever pawn computed it most recently; all four translate methods
    /// overwrite this one shared value.
    /// </summary>
    public static int temp3diceValue = 0;
    public static int tempval = 0;
    public static string b3activeMove;
    public bool birdcapture = false;
    public bool birdcaptureRedice = false;
    Vector3 box1capturedtargetPosition;
    /// <summary>
    /// For each pawn name listed in the box-3 on-board set, tests whether that pawn's target node
    /// equals the target of any of the other three pawns.
    /// </summary>
    private void verifyResize()
    {
        foreach (string item in SmallboardManagement.Box3PlayersonBoard)
        {
            if (item.Equals(this.b3pa.name.ToString()))
            {
                if (b3paCnode == b3pbCnode || b3paCnode == b3pcCnode || b3paCnode == b3pdCnode)
                {
                    b3pa.transform.position.Scale(new Vector3(15, 15, 15));
                }
            }
            else if (item.Equals(this.b3pb.name.ToString()))
            {
                if (b3pbCnode == b3paCnode || b3pbCnode == b3pcCnode || b3pbCnode == b3pdCnode)
                {
                    b3pb.transform.position.Scale(new Vector3(15, 15, 15));
                }
            }
            else if (item.Equals(this.b3pc.name.ToString()))
            {
                if (b3pcCnode == b3paCnode || b3pcCnode == b3pbCnode || b3pcCnode == b3pdCnode)
                {
                    b3pc.transform.position.Scale(new Vector3(15, 15, 15));
                }
            }
            else if (item.Equals(this.b3pd.name.ToString()))
            {
                if (b3pdCnode == b3paCnode || b3pdCnode == b3pbCnode || b3pdCnode == b3pcCnode)
                {
                    b3pd.transform.position.Scale(new Vector3(15, 15, 15));
                }
            }
        }
    }

    void Start()
    {
        // Static fields keep their values beyond this component's lifetime, so all flags and
        // indices are zeroed before anything reads them.
        isb3moving = false;
        b3movedoneA = false;
        b3movedoneB = false;
        b3movedoneC = false;
        b3movedoneD = false;
        b3paCnode = 0;
        b3pbCnode = 0;
        b3pcCnode = 0;
        b3pdCnode = 0;
        b3paCnodeTemp = 0;
        b3pbCnodeTemp = 0;
        b3pcCnodeTemp = 0;
        b3pdCnodeTemp = 0;

        // Pawns and score buttons start hidden; CheckNode reveals a score button only when its
        // pawn finishes.
        b3pa.GetComponent<MeshRenderer>().enabled = false;
        b3ascore.GetComponent<Image>().enabled = false;
        b3pb.GetComponent<MeshRenderer>().enabled = false;
        b3bscore.GetComponent<Image>().enabled = false;
        b3pc.GetComponent<MeshRenderer>().enabled = false;
        b3cscore.GetComponent<Image>().enabled = false;
        b3pd.GetComponent<MeshRenderer>().enabled = false;
        b3dscore.GetComponent<Image>().enabled = false;
        // With every target at 0, each call takes the else branch and caches the position of node
        // object a0.
        CheckNodebp3a();
        CheckNodebp3b();
        CheckNodebp3c();
        CheckNodebp3d();
    }
    /// <summary>
    /// Hides pawn A and shows its score button once its target reaches FinalTargetValue. Otherwise
    /// it caches the position of the node the pawn has reached so far. The next three methods
    /// repeat this for pawns B to D.
    /// </summary>
    void CheckNodebp3a()
    {
        if (b3paCnode >= FinalTargetValue)
        {
            b3pa.GetComponent<MeshRenderer>().enabled = false;
            b3ascore.GetComponent<Image>().enabled = true;
        }
        else
        {
            // GameObject.Find returns null when no object has this name, so every index a pawn can
            // reach needs a node object named "a" plus that index.
            b3pAcpholder = GameObject.Find("a" + b3paCnodeTemp).transform.position;
        }
       
    }
    void CheckNodebp3b()
    {
        if (b3pbCnode >= FinalTargetValue)
        {
            b3pb.GetComponent<MeshRenderer>().enabled = false;
            b3bscore.GetComponent<Image>().enabled = true;
        } 
        else
        {
            b3pBcpholder = GameObject.Find("a" + b3pbCnodeTemp).transform.position;
        }
    }
    void CheckNodebp3c()
    {
        if (b3pcCnode >= FinalTargetValue)
        {
            b3pc.GetComponent<MeshRenderer>().enabled = false;
            b3cscore.GetComponent<Image>().enabled = true;
        } 
        else
        {
            b3pCcpholder = GameObject.Find("a" + b3pcCnodeTemp).transform.position;
        }
    }
    void CheckNodebp3d()
    {
        if (b3pdCnode >= FinalTargetValue)
        {
            b3pd.GetComponent<MeshRenderer>().enabled = false;
            b3dscore.GetComponent<Image>().enabled = true;
        } 
        else
        {
            b3pDcpholder = GameObject.Find("a" + b3pdCnodeTemp).transform.position;
        }
    }
    /// <summary>
    /// Returns 0 unless CurrentMovingValue plus CurrentDiceValue exceeds 15. Otherwise it returns
    /// CurrentDiceValue minus (CurrentMovingValue minus 15) minus 1. Example: moving 15 with dice 3
    /// gives 3 - 0 - 1 = 2, and moving 12 with dice 5 gives 5 - (-3) - 1 = 7.
    /// </summary>
    public int diffCalculator(int CurrentMovingValue, int CurrentDiceValue)
    {
        
        int result = 0;
        if (CurrentMovingValue + CurrentDiceValue > 15)
        {
            result = CurrentMovingValue - 15;
            result = CurrentDiceValue - result;
            result--;
        }
        return result;
    }

    /// <summary>
    /// Advances pawn A by one frame along its path; Update calls it only while the pawn's target
    /// and reached node differ. The B, C and D methods below follow the same steps with their own
    /// fields.
    /// </summary>
    public void translate3PA()
    {
        // A target of -8 resets the reached index and places the pawn directly on the object named
        // -8 instead of stepping.
        if (b3paCnode == -8)
        {
            b3paCnodeTemp = 0 ;
            Vector3 targetPosition = GameObject.Find("-8").transform.position;
            while (targetPosition != GameObject.Find("b3pa").transform.position)
            {
                b3pa.transform.position = targetPosition;
            }
        }
        else
        {
            // Vector3.Lerp clamps the fraction to 1, so on a very long frame the pawn lands
            // exactly on the waypoint.
            Timer = Time.smoothDeltaTime * MoveSpeed;
            if (b3movedoneA)
            {
                // The waypoint is the node the pawn has reached so far, matching the position
                // CheckNodebp3a caches.
                b3pAcpholder = GameObject.Find("a" + b3paCnodeTemp).transform.position;
            }
            else
            {
                b3pAcpholder = GameObject.Find("b3aparking").transform.position;
            }

            // Unity's Vector3 comparison is approximate, so repeated lerping eventually counts as
            // arrival and the else branch runs.
            if (b3pa.transform.position != b3pAcpholder)
            {
                b3pa.transform.position = Vector3.Lerp(b3pa.transform.position, b3pAcpholder, Timer);
            }
            else
            {
                // A reached index of -8 is treated as start position 0 before the remaining steps
                // are counted.
                if (b3paCnodeTemp == -8)
                {
                    b3paCnodeTemp = 0;
                }
                // Steps remaining to the target. A result below 1 means the target lies past the
                // wrap point, so 16 nodes are added. Example: target 2 from reached 14 gives -12,
                // then 2 + (16 - 14) = 4.
                temp3diceValue = b3paCnode - b3paCnodeTemp;
                if (temp3diceValue < 1)
                {
                    temp3diceValue = b3paCnode + (16 - b3paCnodeTemp); 
                }
                if (temp3diceValue > 0)
                {
                    // Moves the reached index one node forward; on the next frame the pawn eases
                    // toward that node.
                    b3paCnodeTemp++;
                    // Without inner-grid eligibility the ring ends at 15. A step to 16 is undone,
                    // diffCalculator gives the steps left after the wrap, and the index restarts
                    // at 0. Example: target 18 at reached 15 calls diffCalculator(15, 3), which
                    // returns 2.
                    if (!SmallboardManagement.box3InnerGridEligible)
                    {
                        if (b3paCnodeTemp > 15)
                        {
                            b3paCnodeTemp--;
                            temp3diceValue = diffCalculator(b3paCnodeTemp, (b3paCnode-b3paCnodeTemp));
                            b3paCnodeTemp = 0;
                            CheckNodebp3a();
                        }
                    }
                    // Runs after the wrap check, so the cached position and the finish test use
                    // the final reached index.
                    CheckNodebp3a();
                }
                // Once the reached index equals the target, the pawn snaps to the node named by
                // SmallboardManagement.b3a. Update stops calling this method once the two indices
                // match, so this snap is the pawn's final placement.
                if ((b3paCnode - b3paCnodeTemp) == 0)
                {
                    b3pAcpholder = GameObject.Find("a" + SmallboardManagement.b3a).transform.position;
                    if (b3pa.transform.position != b3pAcpholder)
                    {
                        b3pa.transform.position = b3pAcpholder;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Pawn B version of translate3PA, using the b3pb fields, the b3bparking object and
    /// SmallboardManagement.b3b.
    /// </summary>
    public void translate3PB()
    {
        if (b3pbCnode == -8)
        {
            b3pbCnodeTemp = 0;
            Vector3 targetPosition = GameObject.Find("-8").transform.position;
            while (targetPosition != GameObject.Find("b3pb").transform.position)
            {
                b3pb.transform.position = targetPosition;
            }
        }
        else
        {
            Timer = Time.smoothDeltaTime * MoveSpeed;
            if (b3movedoneB)
            {
                b3pBcpholder = GameObject.Find("a" + b3pbCnodeTemp).transform.position;
            }
            else
            {
                b3pBcpholder = GameObject.Find("b3bparking").transform.position;
            }

            if (b3pb.transform.position != b3pBcpholder)
            {
                b3pb.transform.position = Vector3.Lerp(b3pb.transform.position, b3pBcpholder, Timer);
            }
            else
            {
                if (b3pbCnodeTemp == -8)
                {
                    b3pbCnodeTemp = 0;
                }
                temp3diceValue = b3pbCnode - b3pbCnodeTemp;
                if (temp3diceValue < 1)
                {
                    temp3diceValue = b3pbCnode + (16 - b3pbCnodeTemp); 
                }
                if (temp3diceValue > 0)
                {
                    b3pbCnodeTemp++;
                    if (!SmallboardManagement.box3InnerGridEligible)
                    {
                        if (b3pbCnodeTemp > 15)
                        {
                            b3pbCnodeTemp--;
                            temp3diceValue = diffCalculator(b3pbCnodeTemp, (b3pbCnode-b3pbCnodeTemp));
                            b3pbCnodeTemp = 0;
                            CheckNodebp3b();
                        }
                    }
                    CheckNodebp3b();
                }
                if ((b3pbCnode - b3pbCnodeTemp) == 0)
                {
                    b3pBcpholder = GameObject.Find("a" + SmallboardManagement.b3b).transform.position;
                    if (b3pb.transform.position != b3pBcpholder)
                    {
                        b3pb.transform.position = b3pBcpholder;
                    }
                }
            } 
        }
    }
    /// <summary>
    /// Pawn C version of translate3PA, using the b3pc fields, b3cparking and
    /// SmallboardManagement.b3c.
    /// </summary>
    public void translate3PC()
    {
        if (b3pcCnode == -8)
        {
            b3pcCnodeTemp = 0;
            Vector3 targetPosition = GameObject.Find("-8").transform.position;
            while (targetPosition != GameObject.Find("b3pc").transform.position)
            {
                b3pc.transform.position = targetPosition;
            }
        }
        else
        {
            Timer = Time.smoothDeltaTime * MoveSpeed;
            if (b3movedoneC)
            {
                b3pCcpholder = GameObject.Find("a" + b3pcCnodeTemp).transform.position;
            }
            else
            {
                b3pCcpholder = GameObject.Find("b3cparking").transform.position;
            }

            if (b3pc.transform.position != b3pCcpholder)
            {
                b3pc.transform.position = Vector3.Lerp(b3pc.transform.position, b3pCcpholder, Timer);
            }
            else
            {
                if (b3pcCnodeTemp == -8)
                {
                    b3pcCnodeTemp = 0;
                }
                temp3diceValue = b3pcCnode - b3pcCnodeTemp;
                if (temp3diceValue < 1)
                {
                    temp3diceValue = b3pcCnode + (16 - b3pcCnodeTemp); 
                }
                if (temp3diceValue > 0)
                {
                    b3pcCnodeTemp++;
                    if (!SmallboardManagement.box3InnerGridEligible)
                    {
                        if (b3pcCnodeTemp > 15)
                        {
                            b3pcCnodeTemp--;
                            temp3diceValue = diffCalculator(b3pcCnodeTemp, (b3pcCnode-b3pcCnodeTemp));
                            b3pcCnodeTemp = 0;
                            CheckNodebp3c();
                        }
                    }
                    CheckNodebp3c();
                }
                if ((b3pcCnode - b3pcCnodeTemp) == 0)
                {
                    b3pCcpholder = GameObject.Find("a" + SmallboardManagement.b3c).transform.position;
                    if (b3pc.transform.position != b3pCcpholder)
                    {
                        b3pc.transform.position = b3pCcpholder;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Pawn D version of translate3PA, using the b3pd fields, b3dparking and
    /// SmallboardManagement.b3d.
    /// </summary>
    public void translate3PD()
    {
        if (b3pdCnode == -8)
        {
            b3pdCnodeTemp = 0;
            Vector3 targetPosition = GameObject.Find("-8").transform.position;
            while (targetPosition != GameObject.Find("b3pd").transform.position)
            {
                b3pd.transform.position = targetPosition;
            }
        }
        else
        {
            Timer = Time.smoothDeltaTime * MoveSpeed;
            if (b3movedoneD)
            {
                b3pDcpholder = GameObject.Find("a" + b3pdCnodeTemp).transform.position;
            }
            else
            {
                b3pDcpholder = GameObject.Find("b3dparking").transform.position;
            }

            if (b3pd.transform.position != b3pDcpholder)
            {
                b3pd.transform.position = Vector3.Lerp(b3pd.transform.position, b3pDcpholder, Timer);
            }
            else
            {
                if (b3pdCnodeTemp == -8)
                {
                    b3pdCnodeTemp = 0;
                }
                temp3diceValue = b3pdCnode - b3pdCnodeTemp;
                if (temp3diceValue < 1)
                {
                    temp3diceValue = b3pdCnode + (16 - b3pdCnodeTemp); 
                }
                if (temp3diceValue > 0)
                {
                    b3pdCnodeTemp++;
                    if (!SmallboardManagement.box3InnerGridEligible)
                    {
                        if (b3pdCnodeTemp > 15)
                        {
                            b3pdCnodeTemp--;
                            temp3diceValue = diffCalculator(b3pdCnodeTemp, (b3pdCnode-b3pdCnodeTemp));
                            b3pdCnodeTemp = 0;
                            CheckNodebp3d();
                        }
                    }
                    CheckNodebp3d();
                }
                if ((b3pdCnode - b3pdCnodeTemp) == 0)
                {
                    b3pDcpholder = GameObject.Find("a" + SmallboardManagement.b3d).transform.position;
                    if (b3pd.transform.position != b3pDcpholder)
                    {
                        b3pd.transform.position = b3pDcpholder;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Checks the pawns in order A to D, so when several are moving, temp3diceValue ends the frame
    /// holding the last value computed.
    /// </summary>
    void Update()
    {
        if (b3paCnode != b3paCnodeTemp)
        {
            translate3PA();
        }
        if (b3pbCnode != b3pbCnodeTemp)
        {
            translate3PB();
        }
        if (b3pcCnode != b3pcCnodeTemp)
        {
            translate3PC();
        }
        if (b3pdCnode != b3pdCnodeTemp)
        {
            translate3PD();
        }
        // Runs every frame, whether or not a box-3 pawn moved.
        UpdateCapture();
    }
    /// <summary>
    /// Places each box-1 pawn whose SmallboardManagement value reads as -8 on the object a-8, and
    /// sets that pawn's Box1Path target to -8.
    /// </summary>
    void UpdateCapture()
    {
        // Looked up every frame before any value is tested, so an object named a-8 must exist even
        // when no box-1 pawn is at -8.
        box1capturedtargetPosition = GameObject.Find("a-8").transform.position;
        // The value is compared through its string form, so it matches only when it prints exactly
        // as -8.
        if (SmallboardManagement.b1a.ToString().Equals("-8"))
        {
            GameObject.Find("b1pa").transform.position = box1capturedtargetPosition;
            Box1Path.b1paCnode = -8;
        }
        if (SmallboardManagement.b1b.ToString().Equals("-8"))
        {
            GameObject.Find("b1pb").transform.position = box1capturedtargetPosition;
            Box1Path.b1pbCnode = -8;
        }
        if (SmallboardManagement.b1c.ToString().Equals("-8"))
        {
            GameObject.Find("b1pc").transform.position = box1capturedtargetPosition;
            Box1Path.b1pcCnode = -8;
        }
        if (SmallboardManagement.b1d.ToString().Equals("-8"))
        {
            GameObject.Find("b1pd").transform.position = box1capturedtargetPosition;
            Box1Path.b1pdCnode = -8;
        }
    }

}
