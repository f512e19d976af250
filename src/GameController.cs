using UnityEngine;

/// <summary>
/// The game's run state, as AnalyticsEvent reads it; the rest of the game sets it.
/// </summary>
public class GameController : MonoBehaviour
{
    public static GameController SharedInstance = null;
    // The signed-in player's id; null until the game sets one.
    public static string PlayerID = null;

    public bool IsGameStarted;
    public bool IsGameOverFinished;

    public static string GetPlayerID()
    {
        return PlayerID;
    }

    void Awake()
    {
        SharedInstance = this;
    }
}
