using UnityEngine;

/// <summary>
/// The hourglass's fire.
/// </summary>
public class Fireplace : MonoBehaviour
{
    public GameObject fire;

    public void StopFire()
    {
        fire.SetActive(false);
    }
}
