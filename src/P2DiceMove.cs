/*
 * Rolls player 2's die the same way P1DiceMove rolls player 1's. While TouchCheck.p2DiceClicked is
 * true, Update rerolls each frame, and the first half-second coroutine to finish stores the value
 * in TouchCheck.P2CurrentDiceValue. When automatic pawn moves are on, PickObject then chooses P2's
 * pawn at random. On an 8 it prefers a name taken from p1Captured, otherwise one from
 * p2PlayListOnboard. With no pawn on board and no 8, it hands the turn back by swapping the
 * visible dice.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class P2DiceMove : MonoBehaviour
{
    int playerdice;
    public AudioClip p2Turncompleted;
    //make sure sprites are open in inspector or where it shows sprite image
    public Sprite pone;
    public Sprite ptwo;
    public Sprite pthree;
    public Sprite pfour;
    public Sprite peight;
    public Sprite pspinimage;
    private SpriteRenderer psr;
    int faceIndex;
    int ActualValue;
    /// <summary>
    /// Number of completed P2 rolls. After more than 3 while TouchCheck.p2firstmoveEligible is
    /// false, the roll is forced to 8.
    /// </summary>
    int opponentDiceClick;
    /// <summary>
    /// Shared by both coroutines; each sets it true on start and false when its wait ends.
    /// </summary>
    bool CR_running = true;
    // Use this for initialization
    void Start()
    {
        psr = GetComponent<SpriteRenderer>();
        GetComponent<AudioSource>().clip = p2Turncompleted;
        opponentDiceClick = 0;

    }
    // Update is called once per frame
    void Update()
    {
        //rig when there is no movement and player changes to p2
        if (TouchCheck.P2CurrentDiceValue == 0)
        {
            // Shows the spinning image while no P2 roll is pending.
            psr.sprite = pspinimage;
            TouchCheck.P2CurrentDiceValue = 0;
        }
        if (TouchCheck.p2DiceClicked)
        {
            // Rerolls each frame until a diceMoveOff coroutine clears p2DiceClicked.
            GetRandomNumber();
        }
    }

    public void Getfewsecondsdelay()
    {
        StartCoroutine(waitforaMoment());
    }
    /// <summary>
    /// Ten-second wait whose only effect is toggling CR_running.
    /// </summary>
    IEnumerator waitforaMoment()
    {
        CR_running = true;
        yield return new WaitForSeconds(10);
        CR_running = false;

    }

    IEnumerator diceMoveOff()
    {
        CR_running = true;
        yield return new WaitForSeconds(0.5f);
        CR_running = false;
        //when the coroutine calls back we change the text, start animation and remove it after.
        if (TouchCheck.p2DiceClicked == true)
        {
            if (CR_running == false)
            {
                // The fourth completed roll is the first one that can be forced to 8, because the
                // count becomes 4 and passes the > 3 test.
                opponentDiceClick = opponentDiceClick + 1;
                if (opponentDiceClick > 3 && !TouchCheck.p2firstmoveEligible)
                {
                    ActualValue = 8;
                    psr.sprite = peight;
                }
                Getfewsecondsdelay();
                TouchCheck.p2DiceClicked = false;
                // Stored before PickObject, which branches on this value.
                TouchCheck.P2CurrentDiceValue = ActualValue;
                TouchCheck.AcceptClicks = true;
                if (PlayerSettings.DevicePawnMoveAuto)
                {
                    PickObject();
                }
                GetComponent<AudioSource>().Play();
            }
        }
    }

    public void ShowP2diceAnimation()
    {
        StartCoroutine(diceMoveOff());
        GameObject.Find("p2Dice").transform.Rotate(0, 0, 0, Space.Self);
    }
    //UI calls this function when button is pressed
    public void GetRandomNumber()
    {
        StartCoroutine(diceMoveOff());
        // Integer Random.Range excludes 5, so faceIndex is 0 to 4, which maps to 1, 2, 3, 4 and 8.
        faceIndex = UnityEngine.Random.Range(0, 5);
        //to make the player login
        if (playerdice > 3 && !TouchCheck.p1firstmoveEligible)
        {
            // Forces the 8 face based on this class's playerdice and on p1firstmoveEligible.
            faceIndex = 4;
        }
        if (faceIndex > 4)
        {
            faceIndex = 0;
            ActualValue = 0;
        }
        if (faceIndex == 0)
        {
            psr.sprite = pone;
            ActualValue = 1;

        }
        else if (faceIndex == 1)
        {
            psr.sprite = ptwo;
            ActualValue = 2;

        }
        else if (faceIndex == 2)
        {
            psr.sprite = pthree;
            ActualValue = 3;

        }
        else if (faceIndex == 3)
        {
            psr.sprite = pfour;
            ActualValue = 4;

        }
        else if (faceIndex == 4)
        {
            psr.sprite = peight;
            ActualValue = 8;

        }

    }
    /// <summary>
    /// Chooses which P2 pawn moves and writes its name to TouchCheck.WhoDoIMove; every branch sets
    /// automoveObjectSelected.
    /// </summary>
    void PickObject()
    {
        int p2OnboardCount = 0;
        int p1CapturedCount = 0;
        int resultindex = 0;
        int resultindexIncapture = 0;
        p2OnboardCount = TouchCheck.p2PlayListOnboard.Count;
        p1CapturedCount = TouchCheck.p1Captured.Count;
        string resultplayer;
        if (TouchCheck.P2CurrentDiceValue == 8)
        {
            if (p1CapturedCount > 0)
            {
                // Integer Random.Range(0, n) gives 0 to n-1; for example, three captured names
                // give index 0, 1 or 2.
                resultindexIncapture = UnityEngine.Random.Range(0, p1CapturedCount);
                resultplayer = TouchCheck.p1Captured[resultindexIncapture];
                // The chosen name moves from P1's captured list to P2's on-board list before it is
                // selected, so it cannot be drawn from p1Captured again.
                TouchCheck.p1Captured.Remove(resultplayer);
                TouchCheck.p2PlayListOnboard.Add(resultplayer);
                TouchCheck.WhoDoIMove = resultplayer;
                TouchCheck.automoveObjectSelected = true;
            }
            else
            {

                resultindex = UnityEngine.Random.Range(0, p2OnboardCount);
                resultplayer = TouchCheck.p2PlayListOnboard[resultindex];
                TouchCheck.WhoDoIMove = resultplayer;
                TouchCheck.automoveObjectSelected = true;
            }
        }
        else if ((p2OnboardCount == 0))
        {
            // With no P2 pawn on board and no 8, the roll is cleared, dice clicks are accepted
            // again and only p1Dice stays visible, so the turn passes to player 1.
            TouchCheck.automoveObjectSelected = true;
            TouchCheck.P2CurrentDiceValue = 0;
            TouchCheck.p2DiceClicked = false;
            TouchCheck.AcceptDiceClicks = true;
            TouchCheck.AcceptClicks = true;
            TouchCheck.WhoDoIMove = "";
            GameObject.Find("p2Dice").GetComponent<Renderer>().enabled = false;
            GameObject.Find("p1Dice").GetComponent<Renderer>().enabled = true;
            //skip
        }

        else if ((p2OnboardCount > 0))
        {
            // Any roll other than 8 with pawns on board picks one of them uniformly at random.
            resultindex = UnityEngine.Random.Range(0, p2OnboardCount);
            resultplayer = TouchCheck.p2PlayListOnboard[resultindex];
            TouchCheck.WhoDoIMove = resultplayer;
            TouchCheck.automoveObjectSelected = true;
        }
    }
}
