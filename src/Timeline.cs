/*
 * Each Update adds the frame's game time to elapsed until it reaches duration, where elapsed is
 * clamped and running stops; UpdateEvents then compares every event with elapsed. StartTimer and
 * StopTimer both go through PrepareTimer, which clears the pause, hides every eventObject and
 * zeroes the slider.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The hourglass: runs its slider from 0 to 1 over the timeout, in game time, and starts and ends
/// each TimelineEvent at its times, showing its eventObject while it runs.
/// </summary>
public class Timeline : MonoBehaviour
{
    public Slider slider;

    private float duration;
    private float elapsed;
    private bool running;
    private bool paused;
    private TimelineEvent[] events = new TimelineEvent[0];

    public void PrepareTimer(float timeout, TimelineEvent[] timelineEvents)
    {
        running = false;
        paused = false;
        duration = timeout;
        events = timelineEvents;
        elapsed = 0;
        foreach (TimelineEvent e in events)
        {
            e.started = false;
            e.ended = false;
            if (e.eventObject != null)
            {
                e.eventObject.SetActive(false);
            }
        }
        slider.value = 0;
    }

    public void StartTimer(float timeout, TimelineEvent[] timelineEvents)
    {
        PrepareTimer(timeout, timelineEvents);
        running = true;
        // Checked at once so an event starting at 0 is shown before the first frame.
        UpdateEvents();
    }

    public void StopTimer()
    {
        PrepareTimer(duration, events);
    }

    public void TogglePause()
    {
        paused = !paused;
    }

    void Update()
    {
        if (!running || paused)
        {
            return;
        }
        elapsed += Time.deltaTime;
        if (elapsed >= duration)
        {
            elapsed = duration;
            running = false;
        }
        // Zero duration fills the slider; elapsed 2 of duration 8 gives 0.25.
        slider.value = duration > 0 ? elapsed / duration : 1;
        UpdateEvents();
    }

    void UpdateEvents()
    {
        foreach (TimelineEvent e in events)
        {
            if (!e.started && elapsed >= e.startTime)
            {
                e.started = true;
                if (e.eventObject != null)
                {
                    e.eventObject.SetActive(true);
                }
            }
            // Not an else: a window passed within one frame opens and closes in one call. An
            // endTime above the timeout never ends while the timer runs, as updates stop once
            // elapsed equals duration; only PrepareTimer hides it then.
            if (e.started && !e.ended && elapsed >= e.endTime)
            {
                e.ended = true;
                if (e.eventObject != null)
                {
                    e.eventObject.SetActive(false);
                }
            }
        }
    }
}
