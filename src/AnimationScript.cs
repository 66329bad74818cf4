/*
 * Each frame while isAnimated is set, rocks the object about z around a remembered rest rotation,
 * and puts that rest rotation back once it is cleared.
 */
using UnityEngine;

/// <summary>
/// While isAnimated is set, the object shakes in place; once cleared it stands as it was.
/// </summary>
public class AnimationScript : MonoBehaviour
{
    public bool isAnimated;
    private const float shakeSpeed = 30f;
    private const float shakeAngle = 10f;

    private bool shaking;
    private Quaternion restRotation;
    private Quaternion shakenRotation;

    void Update()
    {
        if (isAnimated)
        {
            // Rest is captured again when shaking starts, or when another script has rotated the
            // object since the last frame.
            if (!shaking || transform.rotation != shakenRotation)
            {
                restRotation = transform.rotation;
            }
            // Tilts between -10 and +10 degrees; at time 0 the cosine is 1, giving +10.
            shakenRotation = restRotation * Quaternion.Euler(0, 0, Mathf.Cos(Time.time * shakeSpeed) * shakeAngle);
            transform.rotation = shakenRotation;
            shaking = true;
        }
        else if (shaking)
        {
            // If something else rotated the object, its rotation is left alone.
            if (transform.rotation == shakenRotation)
            {
                transform.rotation = restRotation;
            }
            shaking = false;
        }
    }
}
