/*
 * Toggles showpath from a UI call. While it is set, Update draws green debug lines each frame
 * through the five assigned nodes, in the order a0, a3, a9, a15, a21.
 */
using UnityEngine;

public class ShowPlayerPathLine : MonoBehaviour
{
    public GameObject a0;
    public GameObject a3;
    public GameObject a9;
    public GameObject a15;
    public GameObject a21;
    public bool showpath;

    public void showplayerpath()
    {
		// The two branches together amount to showpath = !showpath.
		if (!showpath)   //false
		{
			showpath = true;
		}
		else if(showpath == true) {
			showpath = false;
		}

    }

    private void Update()
    {
        if (showpath == true)
        {
            // Debug.DrawLine draws only in the Scene view or a Game view with gizmos on.
            Debug.DrawLine(a0.transform.position, a3.transform.position, Color.green);
            Debug.DrawLine(a3.transform.position, a9.transform.position, Color.green);
            Debug.DrawLine(a9.transform.position, a15.transform.position, Color.green);
            Debug.DrawLine(a15.transform.position, a21.transform.position, Color.green);
        }
    }
}
