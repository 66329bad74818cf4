/*
 * Handles the game-over panel's buttons: swapping OK for Close, toggling a panel, quitting, and
 * loading a scene after resetting the shared static state. Its setdefaults writes the same values
 * as MenuCtrl.setdefaults, so a field added to one reset needs the same line in the other.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class TogglePanelButton : MonoBehaviour
{
    public GameObject btnok;
    public GameObject btnclose;
    public Text gameOvermessage;

    public void Start()
    {
    }

    /// <summary>
    /// Hides the OK button and shows the Close button in its place.
    /// </summary>
    public void hidethis()
    {
        btnok.SetActive(false);
        btnclose.SetActive(true);
    }


    public void LoadScene(string sceneName) {
        // Reset comes before the load because static fields survive scene loads.
        setdefaults();
        SceneManager.LoadScene(sceneName);
    }

    public void Quit() {
        TouchCheck.exitgame = true;
        Application.Quit();
    }


    public void TogglePanel(GameObject panel)
    {
        // Also sets TouchCheck.showplayerpath to true as the panel toggles.
        TouchCheck.showplayerpath = true;
        panel.SetActive(!panel.activeSelf);
    }


    public void setdefaults()
    {
        TouchCheck.DeviceGAMEOVER = false;
        TouchCheck.MasterScorep1 = 0;
        TouchCheck.MasterScorep2 = 0;
        TouchCheck.FinalMasterScorep1 = 0;
        TouchCheck.FinalMasterScorep2 = 0;

        TouchCheck.p1Won = false;
        TouchCheck.p2Won = false;

        TouchCheck.p1DiceClicked = false;
        // Unlike p1DiceClicked, p2DiceClicked is reset to true.
        TouchCheck.p2DiceClicked = true;
        TouchCheck.P1CurrentDiceValue = 0;
        TouchCheck.P2CurrentDiceValue = 0;

        TouchCheck.p1firstmoveEligible = false;
        TouchCheck.p2firstmoveEligible = false;
        TouchCheck.p1InnerGridEligible = false;
        TouchCheck.p2InnerGridEligible = false;

        TouchCheck.automoveObjectSelected = false;
        TouchCheck.greencrossstatuschange = false;
        TouchCheck.redcrossstatuschange = false;

        TouchCheck.p1Turn = false;
        TouchCheck.p2turn = false;
        TouchCheck.AcceptClicks = true;
        TouchCheck.AcceptDiceClicks = true;

        TouchCheck.FinalTargetValue = 48;

        TouchCheck.showplayerpath = false;
        TouchCheck.restartgame = false;
        TouchCheck.exitgame = false;
        TouchCheck.WhoDoIMove = string.Empty;


        // Clear empties the lists in place, so existing references see them empty.
        TouchCheck.p1CrownList.Clear();
        TouchCheck.p2CrownList.Clear();
        TouchCheck.p1PlayListOnboard.Clear();
        TouchCheck.p2PlayListOnboard.Clear();
        TouchCheck.p1Captured.Clear();
        TouchCheck.p2Captured.Clear();
        TouchCheck.P1nearestFoodbirds.Clear();
        TouchCheck.P2nearestFoodbirds.Clear();

        // All eight mover classes have their shared CurrentCheckBox reset to 0.
        Movep1a.CurrentCheckBox = 0;
        Movep1b.CurrentCheckBox = 0;
        Movep1c.CurrentCheckBox = 0;
        Movep1d.CurrentCheckBox = 0;
        Movep2a.CurrentCheckBox = 0;
        Movep2b.CurrentCheckBox = 0;
        Movep2c.CurrentCheckBox = 0;
        Movep2d.CurrentCheckBox = 0;
    }
}
