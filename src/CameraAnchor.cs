using UnityEngine;

public class CameraAnchor : MonoBehaviour {

	// Update is called once per frame
	void Update () {
        // Recomputed every frame so the aspect follows resolution changes. The float cast avoids
        // integer division.
        GetComponent<Camera>().aspect = ((float)Screen.currentResolution.width / Screen.currentResolution.height);
	}
}
