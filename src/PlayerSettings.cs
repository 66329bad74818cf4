/*
 * Runs the settings menu. At start it fills four dropdowns from fixed string lists. Each dropdown
 * change handler maps the chosen label to a static setting, and those statics keep their values
 * when StartPlayAshtaChamma loads the board scene. The play-with handler also rotates a scene
 * object named "otherbird".
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PlayerSettings : MonoBehaviour {


    /// <summary>
    /// These statics hold their defaults until a handler below changes them, and they persist
    /// across scene loads.
    /// </summary>
    public static string playingwith = "Device";
    public static bool DevicePawnMoveAuto = true;
    public static int NumberofBirdstoMove = 4;
    public static int initialMovevalue = 8;

    public static bool playerAutodice = true;
    public static bool DeviceAutoPlay = true;


    float VolumeSliderGet = 1.0f;

    List<string> BoardSizes = new List<string>()
    {
        "Big - 7 x 7",
    };
    List<string> playerModes = new List<string>()
    {
        "Device",
        "Human",
    };

    List<string> BirdstoMove = new List<string>()
    {
        "Two",
        "Three",
        "Four",
    };
    List<string> InitialMovedicevalue = new List<string>()
    {
        " 8 ",
        "Any"
    };

    //Items in coloums
    public Dropdown DrpBoardSize;
    public Dropdown DrpPlaywith;
    public Dropdown DrpNoofBirds;
    public Dropdown DrpInitialMove;


    Quaternion BirdDirection = Quaternion.Euler(-180, 0, 0);
    Quaternion BirdActualDirection = Quaternion.Euler(0, 0, 0);

    string selectedValue = string.Empty;
    string SelectedBoard = "Big - 7 x 7";
    string initialMovefromdrpstring = string.Empty;


    // Start is called before the first frame update
    void Start()
    {
        PopulateList();
    }

    private void PopulateList()
    {
        // Clearing first keeps options from piling up if the list is filled again.
        DrpBoardSize.options.Clear();
        DrpPlaywith.options.Clear();
        DrpNoofBirds.options.Clear();
        DrpInitialMove.options.Clear();

        DrpBoardSize.AddOptions(BoardSizes);
        DrpPlaywith.AddOptions(playerModes);
        DrpNoofBirds.AddOptions(BirdstoMove);
        DrpInitialMove.AddOptions(InitialMovedicevalue);
    }
    public void DrpInitialMove_IndexChanged(int index) {
        // The index must be within the list; "Any" gives 0, and any other label, including " 8 "
        // with its spaces, gives 8.
        initialMovefromdrpstring = InitialMovedicevalue[index];
        if (initialMovefromdrpstring.Equals("Any"))
        {
            initialMovevalue = 0;
        }
        else {
            initialMovevalue = 8;
        }
    }
	/// <summary>
	/// Index 0, 1 or 2 gives 2, 3 or 4 birds; any other index throws when the list is read.
	/// </summary>
	public void DrpBirdsToMvoe(int index) {
		string SelectedBirdstoMove = string.Empty;
		SelectedBirdstoMove = BirdstoMove[index];
		if (SelectedBirdstoMove.Equals("Two"))
		{
			NumberofBirdstoMove = 2;
		}
		else if (SelectedBirdstoMove.Equals("Three"))
		{
			NumberofBirdstoMove = 3;
		}
		else if (SelectedBirdstoMove.Equals("Four"))
		{
			NumberofBirdstoMove = 4;
		}
	}

    public void DrpPlaywith_IndexChanged(int index) {
        selectedValue = playerModes[index];
        // GameObject.Find returns null if no active object has this name, and the rotation lines
        // would then throw.
        GameObject otherbirds = GameObject.Find("otherbird");
        if (selectedValue.Equals("Human"))
        {
            // Human mode flips the object 180 degrees about x; Device mode restores identity
            // rotation.
            otherbirds.transform.rotation = BirdDirection;
            playingwith = "Human";
            DevicePawnMoveAuto = false;
        }
        else {
            otherbirds.transform.rotation = BirdActualDirection;
            playingwith = "Device";
            DevicePawnMoveAuto = true;
        }
    }

    public void DrpBoardSize_IndexChanged(int index) {
        SelectedBoard = BoardSizes[index];
    }

    public void StartPlayAshtaChamma()
    {
        // Reads the slider by object name and applies its value as the global listener volume
        // before the scene changes.
        VolumeSliderGet = GameObject.Find("SliderSound").GetComponent<Slider>().value;
        AudioListener.volume = VolumeSliderGet;
        // The board list holds only this label, so this is the only scene that gets loaded.
        if (SelectedBoard.Equals("Big - 7 x 7")){
            SceneManager.LoadScene("LargeBoard");
        }
    }

    public void BacktoHomepage()
    {
        SceneManager.LoadScene("optionsMenu");
    }
}
