/*
 * Starts a move for box-1 pawn a, either when movebox1pa is called or on every frame while
 * automovep1a is set. It checks the first-move rule, the turn and the home limit, then either
 * releases the pawn from -8 on a roll of 8 or hands the roll to Box1Path for animation. It writes
 * the pawn's destination and any pot bonus to the Firebase room before the animation runs, and
 * Box1Path clears MoveMe and automovep1a when the move settles.
 */
using Firebase.Database;
using System;
using System.Collections.Generic;
using UnityEngine;

public class Movebox1pa : MonoBehaviour
{
    /// <summary>
    /// Tells Box1Path.Update to step pawn a; Box1Path clears it in UpdateCapture.
    /// </summary>
    public static bool MoveMe;
    /// <summary>
    /// While true, Update retries movebox1pa every frame; Box1Path clears it when the move settles.
    /// </summary>
    public static bool automovep1a = false;
    private int thispotvalue;
    Dictionary<string, object> ReleasePawn = new Dictionary<string, object>();
    Dictionary<string, object> RegularMovedPawn = new Dictionary<string, object>();
    public void Start()
    {
        automovep1a = false;
        MoveMe = false;
        thispotvalue = 0;
    }
    /// <summary>
    /// Nothing is attempted until first moves are allowed; the dice must be positive, the turn must
    /// belong to this player, and node plus roll must not pass FinalTargetValue.
    /// </summary>
    public void movebox1pa()
    {
        if (SmallboardManagement.box1firstmoveEligible == true)
        {
            SmallboardManagement.errormessage = string.Empty;
            if (SmallboardManagement.TempActualValue > 0 && SmallboardManagement.DiceTurn.Equals(PlayerPrefs.GetString("playerplace")))
            {
                if (SmallboardManagement.DiceTurn.Equals(PlayerPrefs.GetString("playerplace")) && (Box1Path.b1paCnode + SmallboardManagement.TempActualValue <= Box1Path.FinalTargetValue))
                {
                    // A pawn parked at -8 moves only on a roll of 8. That roll places it on node
                    // 0, zeroes both dice values so the roll is spent, adds percent10onbet to the
                    // pot in the database and grants another roll.
                    if (SmallboardManagement.b1a == -8)
                    {
                        if (SmallboardManagement.TempActualValue == 8)
                        {
                            SmallboardManagement.b1a = 0; Box1Path.b1paCnode = 0; SmallboardManagement.TempActualValue = 0; SmallboardManagement.ActualValue = 0;
                            ReleasePawn.Clear();
                            ReleasePawn["pa"] = "0";
                            ReleasePawn["dicevalue"] = "0"; ReleasePawn["activemove"] = "pa";
                            SmallboardManagement.MyDatabasereference.Child("smallboardrooms").Child((PlayerPrefs.GetString("roomkey")).ToString()).Child("Players").Child(PlayerPrefs.GetString("playerplace")).UpdateChildrenAsync(ReleasePawn);
                            thispotvalue = 0;
                            thispotvalue = Convert.ToInt32(SmallboardManagement.PotValue);
                            thispotvalue = thispotvalue + Convert.ToInt32(SmallboardManagement.percent10onbet);
                            SmallboardManagement.MyDatabasereference.Child("smallboardrooms").Child((PlayerPrefs.GetString("roomkey")).ToString()).Child("totalpotvalue").SetValueAsync(thispotvalue.ToString());
                            Box1Path.playbonusSound = true; Vector3 safepath = GameObject.Find("0").transform.position; GameObject.Find("b1pa").transform.position = safepath;
                            // The pawn is taken off box 3's captured list and added once to box
                            // 1's on-board list.
                            if (SmallboardManagement.Box3Captured.Exists(x => string.Equals(x, "b1pa", StringComparison.OrdinalIgnoreCase)))
                            {
                                SmallboardManagement.Box3Captured.Remove("b1pa");
                            }
                            if (SmallboardManagement.Box1PlayersonBoard.Exists(x => string.Equals(x, "b1pa", StringComparison.OrdinalIgnoreCase)))
                            {
                            }
                            else
                            {
                                SmallboardManagement.Box1PlayersonBoard.Add("b1pa");
                            }
                            SmallboardManagement.repeatDice = true;
                        }
                    }
                    else if (SmallboardManagement.b1a >= 0)
                    {
                        movebox1panow();
                    }
                }
                else
                {
                    // The shortfall is computed from the SmallboardManagement mirror; for example,
                    // b1a of 20 gives "Need 4".
                    SmallboardManagement.errormessage = "Need " + (Box1Path.FinalTargetValue - SmallboardManagement.b1a).ToString() + " to move this pawn";
                }
            }
        }
        else
        {
            SmallboardManagement.errormessage = "Dice '8' to start";
        }
    }
    /// <summary>
    /// Returns the landing node after the ring wraps from 15 to 0. For 14 and 3, 15 - 14 = 1, 3 - 1
    /// = 2 and 2 - 1 = 1, so the pawn lands on node 1; for 12 and 5, the pawn passes 13, 14, 15, 0
    /// and lands on 1. When the sum is 15 or less, it returns 0.
    /// </summary>
    public int diffCalculator(int CurrentMovingValue, int CurrentDiceValue)
    {
        int finalvalue = 0;
        if (CurrentMovingValue + CurrentDiceValue > 15)
        {
            finalvalue = 15 - CurrentMovingValue;
            finalvalue = CurrentDiceValue - finalvalue;
            finalvalue = finalvalue - 1;
        }
        return finalvalue;
    }
    private void Update()
    {
        if (automovep1a == true)
        {
            movebox1pa();
        }
    }
    private void movebox1panow()
    {
        if (SmallboardManagement.TempActualValue >= 0)
        {
            // Refused while any box-1 pawn is animating. Otherwise this seeds Box1Path's step
            // count and flags, which starts the per-frame animation.
            if (Box1Path.ismoving == false)
            {
                Box1Path.tempdiceValue = SmallboardManagement.TempActualValue;
                Box1Path.ismoving = true; MoveMe = true; Box1Path.ActiveMove = "b1pa";
                int availablemove = 0;
                availablemove = Box1Path.b1paCnode + SmallboardManagement.TempActualValue;
                try
                {

                    // Before the inner grid opens, the published destination wraps past 15 exactly
                    // as Box1Path's stepping does, so both sides agree on the landing node.
                    if (SmallboardManagement.box1InnerGridEligible == false && Box1Path.b1paCnode + SmallboardManagement.TempActualValue > 15)
                    {
                        availablemove = diffCalculator(Box1Path.b1paCnode, SmallboardManagement.TempActualValue);
                    }
                }
                catch { }
                RegularMovedPawn.Clear();
                // Writes the destination node and active pawn under this player's room node.
                RegularMovedPawn["pa"] = availablemove.ToString();
                RegularMovedPawn["activemove"] = "pa";
                SmallboardManagement.MyDatabasereference.Child("smallboardrooms").Child((PlayerPrefs.GetString("roomkey")).ToString()).Child("Players").Child(PlayerPrefs.GetString("playerplace")).UpdateChildrenAsync(RegularMovedPawn);

                // A roll of 8 adds percent10onbet to the database pot and requests the bonus
                // sound.
                if (SmallboardManagement.TempActualValue == 8 || SmallboardManagement.ActualValue == 8)
                {
                    thispotvalue = 0;
                    thispotvalue = Convert.ToInt32(SmallboardManagement.PotValue);
                    thispotvalue = thispotvalue + Convert.ToInt32(SmallboardManagement.percent10onbet);
                    SmallboardManagement.MyDatabasereference.Child("smallboardrooms").Child((PlayerPrefs.GetString("roomkey")).ToString()).Child("totalpotvalue").SetValueAsync(thispotvalue.ToString());
                    Box1Path.playbonusSound = true;
                }
                availablemove = 0;
            }
        }
        else
        {
            // A negative roll stops the automatic retries.
            automovep1a = false;
        }
    }
   
}
