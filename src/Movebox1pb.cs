/*
 * Handles a click or auto-move for one pawn of box 1, named "b1pb", in an online board game whose
 * room state lives in Firebase Realtime Database. A locked pawn (b1b == -8) enters only on an
 * exact 8, which puts it on node 0, raises the room pot, and grants another roll. A pawn already
 * on the board hands the rolled value to the shared static state in Box1Path and writes its new
 * node to the database. Every step reads and writes static fields of SmallboardManagement and
 * Box1Path, so the order of those writes matters.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Firebase;
using UnityEngine;
using Firebase.Database;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;


public class Movebox1pb : MonoBehaviour
{
    /// <summary>
    /// Set to true when a regular move starts. It is static, so every instance of this script
    /// shares it, and Start clears it.
    /// </summary>
    public static bool MoveMe;
    /// <summary>
    /// Both dictionaries are reused and cleared before each write, so an update sends only the keys
    /// set for that move.
    /// </summary>
    Dictionary<string, object> ReleasePawn = new Dictionary<string, object>();
    Dictionary<string, object> RegularMovedPawn = new Dictionary<string, object>();
    /// <summary>
    /// While true, Update calls movebox1pb every frame. movebox1pbnow clears it once
    /// TempActualValue goes negative.
    /// </summary>
    public static bool automovep1b = false;

    int thispotvalue;
    public void Start()
    {
        automovep1b = false;
        MoveMe = false;
        thispotvalue = 0;
    }



    /// <summary>
    /// Entry point for this pawn. It checks the global gate, then the roll and the turn, then the
    /// path bound, and only then releases or moves the pawn. Each failed gate leaves a message in
    /// SmallboardManagement.errormessage.
    /// </summary>
    public void movebox1pb()
    {


        if (SmallboardManagement.box1firstmoveEligible)
        {

            SmallboardManagement.errormessage = string.Empty;
            // A move needs a positive pending roll, and the turn must match the seat stored in
            // PlayerPrefs under "playerplace".
            if (SmallboardManagement.TempActualValue > 0 && SmallboardManagement.DiceTurn.Equals(PlayerPrefs.GetString("playerplace")))
            {
                // Rejects a roll that would carry the pawn past FinalTargetValue. For example,
                // node 10 plus a roll of 6 fails when the target is 15.
                if (SmallboardManagement.DiceTurn.Equals(PlayerPrefs.GetString("playerplace")) && (Box1Path.b1pbCnode + SmallboardManagement.TempActualValue <= Box1Path.FinalTargetValue))
                {
                    // A value of -8 marks the pawn as locked. In that state any roll other than 8
                    // falls through with no change.
                    if (SmallboardManagement.b1b == -8)
                    {
                        if (SmallboardManagement.TempActualValue == 8)
                        {
                            // Zeroing both dice values uses up the 8, so it cannot also move a
                            // pawn.
                            SmallboardManagement.b1b = 0;
                            Box1Path.b1pbCnode = 0;
                            SmallboardManagement.TempActualValue = 0;
                            SmallboardManagement.ActualValue = 0;
                            ReleasePawn.Clear();
                            ReleasePawn["pb"] = "0";
                            ReleasePawn["dicevalue"] = "0";
                            ReleasePawn["activemove"] = "pb"; 
                            // Writes the release to this player's node in the room: the pawn at
                            // "0", the dice value at "0", and this pawn as the active move.
                            SmallboardManagement.MyDatabasereference.Child("smallboardrooms").Child(PlayerPrefs.GetString("roomkey")).Child("Players").Child(PlayerPrefs.GetString("playerplace")).UpdateChildrenAsync(ReleasePawn);
                            thispotvalue = 0;
                            thispotvalue = Convert.ToInt32(SmallboardManagement.PotValue);
                            // Adds the percentage amount to the pot. For example, PotValue "100"
                            // plus percent10onbet "10" writes "110" to totalpotvalue.
                            thispotvalue = thispotvalue + Convert.ToInt32(SmallboardManagement.percent10onbet);
                            SmallboardManagement.MyDatabasereference.Child("smallboardrooms").Child(PlayerPrefs.GetString("roomkey")).Child("totalpotvalue").SetValueAsync(thispotvalue.ToString());
                            Box1Path.playbonusSound = true;

                            // The scene object named "0" marks the start node. The pawn is snapped
                            // there directly, with no animation.
                            Vector3 zero = GameObject.Find("0").transform.position;
                            GameObject.Find("b1pb").transform.position = zero;
                            if (SmallboardManagement.Box3Captured.Exists(x => String.Equals(x, "b1pb", StringComparison.OrdinalIgnoreCase)))
                            {
                                SmallboardManagement.Box3Captured.Remove("b1pb");
                            }

                            // Adds the pawn to the box-1 on-board list only if it is absent, so
                            // the list never holds it twice.
                            if (SmallboardManagement.Box1PlayersonBoard.Exists(x => String.Equals(x, "b1pb", StringComparison.OrdinalIgnoreCase)))
                            {
                            }
                            else
                            {
                                SmallboardManagement.Box1PlayersonBoard.Add("b1pb");

                            }
                            // A release grants another roll.
                            SmallboardManagement.repeatDice = true;


                        }
                    }
                    else if (SmallboardManagement.b1b >= 0)
                    {
                        
                        movebox1pbnow();
                    }
                }
                else
                {
                    SmallboardManagement.errormessage = "Need " + (Box1Path.FinalTargetValue - SmallboardManagement.b1b).ToString() + " to move this pawn";
                }

            }
        }
        else
        {
            SmallboardManagement.errormessage = "Dice '8' to start";
        }
    }


    /// <summary>
    /// Works out the node reached when a move runs past node 15. For example, from node 13 a roll
    /// of 5 gives 18, which is over 15, so diff = 5 - (15 - 13) - 1 = 2. When the sum is 15 or
    /// less, it returns 0.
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
    /// Drives automatic moves by calling movebox1pb every frame while automovep1b is set.
    /// </summary>
    void Update()
    {

        if (automovep1b)
        {
            movebox1pb();
        }
    }

    /// <summary>
    /// Starts a regular move for a pawn that is already on the board. Box1Path is expected to
    /// animate the move from tempdiceValue and ActiveMove.
    /// </summary>
    private void movebox1pbnow()
    {
        if (SmallboardManagement.TempActualValue >= 0)
        {

            // While another box-1 pawn is moving, the call does nothing, so two moves cannot start
            // at once.
            if (!Box1Path.ismoving)
            {
                Box1Path.tempdiceValue = SmallboardManagement.TempActualValue;
                Box1Path.ismoving = true;
                MoveMe = true;
                Box1Path.ActiveMove = "b1pb";
                int cnodeValue = 0;
                // The target node is the current node plus the roll.
                cnodeValue = Box1Path.b1pbCnode + SmallboardManagement.TempActualValue;

                try
                {
                    // When the inner grid is not open, a target beyond 15 wraps through
                    // diffCalculator.
                    if (!SmallboardManagement.box1InnerGridEligible && Box1Path.b1pbCnode + SmallboardManagement.TempActualValue > 15)
                    {
                        cnodeValue = diffCalculator(Box1Path.b1pbCnode, SmallboardManagement.TempActualValue);
                    }

                }
                catch
                {
                }
                RegularMovedPawn.Clear();

                // The node is stored as a string, like the other values in this player record.
                RegularMovedPawn["pb"] = cnodeValue.ToString();
                RegularMovedPawn["activemove"] = "pb";
              
                SmallboardManagement.MyDatabasereference.Child("smallboardrooms").Child(PlayerPrefs.GetString("roomkey")).Child("Players").Child(PlayerPrefs.GetString("playerplace")).UpdateChildrenAsync(RegularMovedPawn);
                // An 8 rolled on a regular move also raises the pot and plays the bonus sound,
                // just like a release does.
                if (SmallboardManagement.TempActualValue == 8 || SmallboardManagement.ActualValue == 8)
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
            automovep1b = false;
        }
    }





}
