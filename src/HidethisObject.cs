/*
 * Flips a given panel's active state and sets TouchCheck.showplayerpath to true.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class HidethisObject : MonoBehaviour {


    public void ToggleThisObject(GameObject panel) {
        TouchCheck.showplayerpath = true;
        panel.SetActive(!panel.activeSelf);
    }


}
