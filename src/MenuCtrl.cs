/*
 * Resets the game's static state, loads scenes and shows a game-over panel. setdefaults writes the
 * TouchCheck statics and every Movep CurrentCheckBox back to start values. Restart and LoadScene
 * call it first because static fields keep their values across scene loads. Update polls
 * DeviceGAMEOVER each frame and shows the message saved in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MenuCtrl : MonoBehaviour {

    public GameObject Gameoverpanel;
    public Text gameOvermessage;

    public void setdefaults() {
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


        // Clear empties the existing lists in place, so any code holding references to them sees
        // them empty.
        TouchCheck.p1CrownList.Clear();
        TouchCheck.p2CrownList.Clear();
        TouchCheck.p1PlayListOnboard.Clear();
        TouchCheck.p2PlayListOnboard.Clear();
        TouchCheck.p1Captured.Clear();
        TouchCheck.p2Captured.Clear();
        TouchCheck.P1nearestFoodbirds.Clear();
        TouchCheck.P2nearestFoodbirds.Clear();

        Movep1a.CurrentCheckBox = 0;
        Movep1b.CurrentCheckBox = 0;
        Movep1c.CurrentCheckBox = 0;
        Movep1d.CurrentCheckBox = 0;
        Movep2a.CurrentCheckBox = 0;
        Movep2b.CurrentCheckBox = 0;
        Movep2c.CurrentCheckBox = 0;
        Movep2d.CurrentCheckBox = 0;
    }

	public void Update()
	{
        if (TouchCheck.DeviceGAMEOVER == true) {
            gameOvermessage.text = PlayerPrefs.GetString("devicegamemessage");
            // Clearing the flag first makes the panel flip once per signal; if the panel was
            // already visible, the toggle hides it.
            TouchCheck.DeviceGAMEOVER = false;
            Gameoverpanel.SetActive(!Gameoverpanel.activeSelf);
        }
	}
	public void Restart()
    {
        setdefaults();
        // Reloads the current scene by its build index.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }


    public void LoadScene(string sceneName) {
        setdefaults();
        SceneManager.LoadScene(sceneName);
    }

    public void Quit() {
        TouchCheck.exitgame = true;
        // Application.Quit has no effect in the editor; exitgame is still set.
        Application.Quit();
    }


}
