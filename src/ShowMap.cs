/*
 * Provides a Quit handler that closes the application.
 */
using UnityEngine;

public class ShowMap : MonoBehaviour
{
    public void Update()
    {
      
    }


    public void Quit() {
        Application.Quit();
    }
    public void HidePanel() {
    }
}
