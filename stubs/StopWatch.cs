// Replacement for the timer asset's StopWatch (not here): times from its Start in game time while
// m_Timer.Paused is false.
using UnityEngine;

public class StopWatch : MonoBehaviour
{
    public class Timer
    {
        public bool Paused;
    }

    public Timer m_Timer = new Timer();
    public float timeFromTimer;
    public string digitalDisplayTimeString = "00:00:00";

    void Update()
    {
        if (m_Timer.Paused) return;
        timeFromTimer += Time.deltaTime;
        // minutes:seconds:hundredths, for example 75.456 s shows as "01:15:45".
        float t = timeFromTimer;
        digitalDisplayTimeString = string.Format("{0:00}:{1:00}:{2:00}", (int)t / 60, (int)t % 60, (int)(t * 100f) % 100);
    }
}
