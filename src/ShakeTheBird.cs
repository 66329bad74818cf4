/*
 * In Device mode, ShakeTheObject sets the given object's local scale to (1.85, 1.5, 1); in Human
 * mode it changes nothing.
 */
using UnityEngine;

public class ShakeTheBird : MonoBehaviour
{

    public void ShakeTheObject(GameObject ObjectToshake)
    {
        float shakespeed = 5.0f;

        float tilt = Mathf.Cos(Time.time * shakespeed) * 180 / Mathf.PI * 0.5f;
        tilt = Mathf.Clamp(tilt, -12, 12);


        if (PlayerSettings.playingwith.Equals("Human"))
        {
        }
        else {
            ObjectToshake.gameObject.transform.localScale = new Vector3(1.85f, 1.5f, 1.0f);

        }
    }
}
