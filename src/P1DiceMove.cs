/*
 * Rolls player 1's die and hands the result to the shared TouchCheck state. While
 * TouchCheck.p1DiceClicked stays true, Update calls GetRandomNumber every frame; each call picks a
 * face and starts a half-second coroutine. The first coroutine to finish clears the flag, so the
 * face picked most recently becomes TouchCheck.P1CurrentDiceValue, and later coroutines find the
 * flag false and do nothing. VerifyDiceValue then passes the turn to player 2 or preselects P1's
 * only on-board pawn.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class P1DiceMove : MonoBehaviour
{
    /// <summary>
    /// Number of completed rolls. After more than 3 rolls while TouchCheck.p1firstmoveEligible is
    /// false, the roll is forced to 8.
    /// </summary>
    int playerdice;
    public Text bottommessage;
    public AudioClip dicethrow;

    //make sure sprites are open in inspector or where it shows sprite image
    public Sprite one;
    public Sprite two;
    public Sprite three;
    public Sprite four;
    public Sprite eight;
    public Sprite spinimage;
    private SpriteRenderer sr;
    int faceIndex;
    /// <summary>
    /// Value of the face picked last, copied to TouchCheck.P1CurrentDiceValue when the roll
    /// completes.
    /// </summary>
    int ActualValue;
    public AudioClip p1Turncompleted;
    /// <summary>
    /// Shared by both coroutines; each sets it true when it starts and false once its wait ends.
    /// </summary>
    bool CR_running = true;
    // Use this for initialization
    void Start()
    {
        sr = GetComponent<SpriteRenderer>();
        GetComponent<AudioSource>().clip = p1Turncompleted;
    }
    /// <summary>
    /// Three-second wait whose only effect is toggling CR_running.
    /// </summary>
    IEnumerator waitforaMoment()
    {
        CR_running = true;
        yield return new WaitForSeconds(3);
        CR_running = false;

    }
    public void Getfewsecondsdelay()
    {
        StartCoroutine(waitforaMoment());
    }

    // Update is called once per frame
    void Update()
    {
        //rig when there is no movement and player changes to p2
        if (TouchCheck.P1CurrentDiceValue == 0)
        {
            // A value of 0 means no roll is pending, so the spinning image is shown.
            sr.sprite = spinimage;
            TouchCheck.P1CurrentDiceValue = 0;
        }
        if (TouchCheck.p1DiceClicked)
        {

            // Runs each frame until the first diceMoveOff coroutine clears p1DiceClicked, about
            // half a second after the click.
            GetRandomNumber();
        }
    }

    IEnumerator diceMoveOff()
    {
        CR_running = true;
        yield return new WaitForSeconds(0.5f);
        CR_running = false;
        //when the coroutine calls back we change the text, start animation and remove it after.
        if (TouchCheck.p1DiceClicked == true)
        {
            if (CR_running == false)
            {
                // Counts this roll. The fourth completed roll is the first one that can be forced
                // to 8, because the count then becomes 4.
                playerdice = playerdice + 1;
                GetComponent<AudioSource>().clip = dicethrow;
                GetComponent<AudioSource>().Play();
                //to make the player login
                if (playerdice > 3 && !TouchCheck.p1firstmoveEligible)
                {
                    // Overrides the random face while p1firstmoveEligible is false.
                    ActualValue = 8;
                    sr.sprite = eight;

                }
                Getfewsecondsdelay();
                TouchCheck.p1DiceClicked = false;
                // Set before VerifyDiceValue, which reads it.
                TouchCheck.P1CurrentDiceValue = ActualValue;
                if (ActualValue == 8)
                    bottommessage.text = "";
                VerifyDiceValue();
                GetComponent<AudioSource>().Play();
                if (PlayerSettings.DevicePawnMoveAuto)
                {
                    TouchCheck.automoveObjectSelected = false;
                }
                TouchCheck.AcceptClicks = true;
            }
        }

    }
    /// <summary>
    /// Ends player 1's turn at once when no P1 pawn is on board and the roll is below 8. Values are
    /// reset, the visible die swaps to P2's, and p2DiceClicked is set so P2DiceMove starts rolling
    /// on its next Update. Otherwise the sole on-board pawn is chosen automatically, unless an 8
    /// was rolled while p2Captured is non-empty.
    /// </summary>
    void VerifyDiceValue()
    {
        int p1boardCount = TouchCheck.p1PlayListOnboard.Count;
        if (p1boardCount < 1 && TouchCheck.P1CurrentDiceValue < 8)
        {
            TouchCheck.P1CurrentDiceValue = 0;
            TouchCheck.p1DiceClicked = false;
            TouchCheck.AcceptDiceClicks = true;
            TouchCheck.AcceptClicks = true;
            TouchCheck.WhoDoIMove = "";
            GameObject.Find("p2Dice").GetComponent<Renderer>().enabled = true;
            GameObject.Find("p1Dice").GetComponent<Renderer>().enabled = false;
            TouchCheck.p2DiceClicked = true;
            TouchCheck.AcceptDiceClicks= true;
            //skip to next user
        }
        else
        {
            if (!(TouchCheck.p2Captured.Count > 0 && TouchCheck.P1CurrentDiceValue == 8))
            {
                // With exactly one pawn on board the loop runs once and names that pawn.
                if (TouchCheck.p1PlayListOnboard.Count == 1)
                {
                    foreach (string s in TouchCheck.p1PlayListOnboard)
                    {
                        TouchCheck.WhoDoIMove = s;
                    }
                }
            }
        }
    }
    public void ShowP1diceAnimation()
    {
        StartCoroutine(diceMoveOff());
        GameObject.Find("p1Dice").transform.Rotate(0, 0, 0, Space.Self);
    }

    //UI calls this function when button is pressed
    public void GetRandomNumber()
    {
        StartCoroutine(diceMoveOff());
        // Random.Range with int arguments excludes the upper bound, so faceIndex is 0 to 4, which
        // maps below to 1, 2, 3, 4 and 8.
        faceIndex = UnityEngine.Random.Range(0, 5);
        //to make the player login
        if (playerdice > 3 && !TouchCheck.p1firstmoveEligible)
        {
            // Applies the same forced 8 as diceMoveOff to the face shown while the die spins.
            faceIndex = 4;
        }
        if (faceIndex > 4)
        {
            faceIndex = 0;
            ActualValue = 0;
        }
        if (faceIndex == 0)
        {
            sr.sprite = one;
            ActualValue = 1;
        }
        else if (faceIndex == 1)
        {
            sr.sprite = two;
            ActualValue = 2;
        }
        else if (faceIndex == 2)
        {
            sr.sprite = three;
            ActualValue = 3;
        }
        else if (faceIndex == 3)
        {
            sr.sprite = four;
            ActualValue = 4;
        }
        else if (faceIndex == 4)
        {
            sr.sprite = eight;
            ActualValue = 8;
        }


    }
}
