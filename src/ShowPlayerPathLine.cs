using UnityEngine;

public class ShowPlayerPathLine : MonoBehaviour
{
    public GameObject a0;
    public GameObject a3;
    public GameObject a9;
    public GameObject a15;
    public GameObject a21;
    public bool showpath;

    /// <summary>
    /// Each call flips showpath between on and off.
    /// </summary>
    public void showplayerpath()
    {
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
            // Debug.DrawLine draws only from a0 to a3, and only in the Scene view or a Game view
            // with gizmos on.
            Debug.DrawLine(a0.transform.position, a3.transform.position, Color.green);
        }
    }
}
