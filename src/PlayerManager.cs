using UnityEngine;

public class PlayerManager : MonoBehaviour
{
    public static PlayerManager Instance = null;
    // The active player, which the game sets.
    public int ActivePlayer;

    public int GetActivePlayer()
    {
        return ActivePlayer;
    }

    void Awake()
    {
        Instance = this;
    }
}
