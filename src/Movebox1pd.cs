/*
 * Controls pawn "b1pd" of box 1 in an online board game whose rooms are kept in Firebase Realtime
 * Database. If the pawn is locked (b1d == -8), it waits for a roll of exactly 8. That roll clears
 * the dice, writes the pawn at node 0, adds to the pot, places it on the start node, and grants
 * another roll. If the pawn is already on the board, movebox1pdnow loads the roll into Box1Path,
 * raises the moving flags, and saves the target node for this seat. The class shares state with
 * other scripts only through static fields on SmallboardManagement and Box1Path.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Firebase;
using UnityEngine;
using Firebase.Database;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;

public class Movebox1pd : MonoBehaviour
{
    /// <summary>
    /// Raised when a regular move begins. It is static and shared, and reset in Start.
    /// </summary>
    public static bool MoveMe;
 
    /// <summary>
    /// Reused for each write and cleared first, so stale keys from an earlier update are never
    /// sent.
    /// </summary>
    Dictionary<string, object> ReleasePawn = new Dictionary<string, object>();
    Dictionary<string, object> RegularMovedPawn = new Dictionary<string, object>();
    /// <summary>
    /// Keeps Update calling movebox1pd every frame until movebox1pdnow sees a negative roll value
    /// and clears it.
    /// </summary>
    public static bool automovep1d = false;

    int thispotvalue;
    public void Start()
    {
        automovep1d = false;
        MoveMe = false;
        thispotvalue = 0;
    }



    /// <summary>
    /// Runs the gate checks in order: eligibility for box 1, a pending positive roll on this seat's
    /// turn, and the path limit. It then releases or advances the pawn, or sets an error message.
    /// </summary>
    public void movebox1pd()
    {


        if (SmallboardManagement.box1firstmoveEligible)
        {

            SmallboardManagement.errormessage = string.Empty;
            // Requires a positive roll and that the turn matches the "playerplace" value stored in
            // PlayerPrefs.
            if (SmallboardManagement.TempActualValue > 0 && SmallboardManagement.DiceTurn.Equals(PlayerPrefs.GetString("playerplace")))
            {
                // Stops moves that would pass FinalTargetValue. For example, node 9 with a roll of
                // 7 fails against a target of 15.
                if (SmallboardManagement.DiceTurn.Equals(PlayerPrefs.GetString("playerplace")) && (Box1Path.b1pdCnode + SmallboardManagement.TempActualValue <= Box1Path.FinalTargetValue))
                {
                    // -8 means the pawn is still locked. Only a roll of 8 changes that, and other
                    // rolls do nothing here.
                    if (SmallboardManagement.b1d == -8)
                    {
                        if (SmallboardManagement.TempActualValue == 8)
                        {
                            // The release uses up the 8 by zeroing both dice values alongside the
                            // node.
                            SmallboardManagement.b1d = 0;
                            Box1Path.b1pdCnode = 0;
                            SmallboardManagement.TempActualValue = 0;
                            SmallboardManagement.ActualValue = 0;
                            ReleasePawn.Clear();
                            ReleasePawn["pd"] = "0";
                            ReleasePawn["dicevalue"] = "0";
                            ReleasePawn["activemove"] = "pd";
                            // Updates this player's record in the room with the pawn at "0", the
                            // dice value at "0", and the active move set to this pawn.
                            SmallboardManagement.MyDatabasereference.Child("smallboardrooms").Child(PlayerPrefs.GetString("roomkey")).Child("Players").Child(PlayerPrefs.GetString("playerplace")).UpdateChildrenAsync(ReleasePawn);
                            //------- sd pot value -------//
                            thispotvalue = 0;
                            thispotvalue = Convert.ToInt32(SmallboardManagement.PotValue);
                            // Pot plus percent10onbet. For example, "150" and "15" are written
                            // back as "165".
                            thispotvalue = thispotvalue + Convert.ToInt32(SmallboardManagement.percent10onbet);
                            SmallboardManagement.MyDatabasereference.Child("smallboardrooms").Child(PlayerPrefs.GetString("roomkey")).Child("totalpotvalue").SetValueAsync(thispotvalue.ToString());
                            Box1Path.playbonusSound = true;
                            // Snaps the pawn onto the scene object named "0" with no tweening.
                            Vector3 zero = GameObject.Find("0").transform.position;
                            GameObject.Find("b1pd").transform.position = zero;
                            if (SmallboardManagement.Box3Captured.Exists(x => String.Equals(x, "b1pd", StringComparison.OrdinalIgnoreCase)))
                            {
                                SmallboardManagement.Box3Captured.Remove("b1pd");
                            }

                            // Appends the pawn to the on-board list only if it is not already
                            // there.
                            if (SmallboardManagement.Box1PlayersonBoard.Exists(x => String.Equals(x, "b1pd", StringComparison.OrdinalIgnoreCase)))
                            {
                            }
                            else
                            {
                                SmallboardManagement.Box1PlayersonBoard.Add("b1pd");

                            }
                            // Lets the same player roll again after a release.
                            SmallboardManagement.repeatDice = true;

                        }
                    }
                    else if (SmallboardManagement.b1d >= 0)
                    {
                        
                        movebox1pdnow();
                    }
                }
                else
                {
                    SmallboardManagement.errormessage = "Need " + (Box1Path.FinalTargetValue - SmallboardManagement.b1d).ToString() + " to move this pawn";
                }

            }
        }
        else
        {
            SmallboardManagement.errormessage = "Dice '8' to start";
        }
    }


    /// <summary>
    /// Computes the wrapped node when a move passes 15. For example, from node 11 a roll of 8 gives
    /// 19 &gt; 15, so diff = 8 - (15 - 11) - 1 = 3. A sum of 15 or less returns 0.
    /// </summary>
    public int diffCalculator(int CurrentMovingValue, int CurrentDiceValue)
    {
        int diff = 0;
        if (CurrentMovingValue + CurrentDiceValue > 15)
        {
            diff = 15 - CurrentMovingValue;
            diff = CurrentDiceValue - diff;
            diff--;
        }
        return diff;
    }


    /// <summary>
    /// Re-attempts the move each frame while automovep1d is true.
    /// </summary>
    void Update()
    {

        if (automovep1d)
        {
            movebox1pd();
        }
    }

    /// <summary>
    /// Starts a normal move for a pawn on the board. It publishes the roll and pawn name to
    /// Box1Path and stores the target node in the database.
    /// </summary>
    private void movebox1pdnow()
    {
        if (SmallboardManagement.TempActualValue >= 0)
        {

            // Box1Path.ismoving is shared by all box-1 pawns, so a second move is ignored until it
            // clears.
            if (!Box1Path.ismoving)
            {
                Box1Path.tempdiceValue = SmallboardManagement.TempActualValue;
                Box1Path.ismoving = true;
                MoveMe = true;
                Box1Path.ActiveMove = "b1pd";

                int cnodeValue = 0;
                // The target is the current node plus the roll, before any wrap.
                cnodeValue = Box1Path.b1pdCnode + SmallboardManagement.TempActualValue;
                try
                {
                    // When the inner grid is closed, a target over 15 is replaced by the wrapped
                    // node.
                    if (!SmallboardManagement.box1InnerGridEligible && Box1Path.b1pdCnode + SmallboardManagement.TempActualValue > 15)
                    {
                        cnodeValue = diffCalculator(Box1Path.b1pdCnode, SmallboardManagement.TempActualValue);
                    }

                }
                catch
                {
                }
                RegularMovedPawn.Clear();
                RegularMovedPawn["activemove"] = "pd";
                
                RegularMovedPawn["pd"] = cnodeValue.ToString();
                // A single UpdateChildrenAsync call sends the active move and the new node
                // together.
                SmallboardManagement.MyDatabasereference.Child("smallboardrooms").Child(PlayerPrefs.GetString("roomkey")).Child("Players").Child(PlayerPrefs.GetString("playerplace")).UpdateChildrenAsync(RegularMovedPawn);
                //------- sd pot value -------//
                if(SmallboardManagement.TempActualValue==8 || SmallboardManagement.ActualValue == 8)
                {
                    thispotvalue = 0;
                    thispotvalue = Convert.ToInt32(SmallboardManagement.PotValue);
                    thispotvalue = thispotvalue + Convert.ToInt32(SmallboardManagement.percent10onbet);
                    SmallboardManagement.MyDatabasereference.Child("smallboardrooms").Child(PlayerPrefs.GetString("roomkey")).Child("totalpotvalue").SetValueAsync(thispotvalue.ToString());
                    Box1Path.playbonusSound = true;
                }

                cnodeValue = 0;
            }

        }
        else
        {
            automovep1d = false;
        }
    }





}
