/*
 * Exposes one AudioClip field for the Inspector; its Start and Update do nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class PlaySoundeffects : MonoBehaviour
{
    public AudioClip p1diceCompleted;
    
    void Start()
    {
    }

    private void Update()
    {
     
        
        
    }

}
