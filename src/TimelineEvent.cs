using UnityEngine;

/// <summary>
/// Plain data for one timed event. Nothing in this class sets started or ended, so whatever reads
/// startTime and endTime has to update them.
/// </summary>
public class TimelineEvent : MonoBehaviour
{

    public float startTime;                                 // The time when the event starts
    public float endTime;                                   // The time when the event ends

    public GameObject eventObject;                          // The game object associated with the event. This is what will be deactived etc...
    public Transform eventBarFolder;                        // the folder where all event bar icons are located

    public GameObject eventIcon;                            // event icons appear above the action
    public Transform iconFolder;                            // the folder where all event icons are located

    public bool started;                                    // has the event started?
    public bool ended;                                      // has the event ended?
}
