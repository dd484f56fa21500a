using UnityEngine;

/// <summary>
/// Stops the game's time.
/// </summary>
public class PauseManager : MonoBehaviour
{
    public void Pause()
    {
        Time.timeScale = 0;
    }
}
