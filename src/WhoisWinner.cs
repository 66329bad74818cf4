/*
 * Each frame, shows the player's or the opponent's image according to the static TouchCheck win
 * flags. When both are set, the second check runs last, so the opponent's image stays shown.
 */
using UnityEngine;

using UnityEngine.UI;

public class WhoisWinner : MonoBehaviour {


    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        if (TouchCheck.p1Won == true)
        {
            GameObject.Find("btnPlayerImage").GetComponent<Image>().enabled = true;
            GameObject.Find("btnopponent").GetComponent<Image>().enabled = false;
        }
        if (TouchCheck.p2Won == true)
        {
            GameObject.Find("btnopponent").GetComponent<Image>().enabled = true;
            GameObject.Find("btnPlayerImage").GetComponent<Image>().enabled = false;
        }
    }
}
