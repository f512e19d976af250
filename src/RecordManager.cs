/*
 * Gives each Awake a fresh random device id and keeps per-player records keyed by player number;
 * the getters read a stored record or, when none is stored, zeros from a new empty one that is not
 * added to the dictionary.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// This device's id and each player's stored record.
/// </summary>
public class RecordManager : MonoBehaviour
{
    public static RecordManager Instance = null;
    public string CFUUID;
    public Dictionary< int, PlayerRecord > Records = new Dictionary< int, PlayerRecord >();

    public static bool IsRecordManagerStarted()
    {
        // Converts through Object's bool operator: false when no instance has woken or its object
        // has been destroyed.
        return Instance;
    }

    void Awake()
    {
        CFUUID = System.Guid.NewGuid().ToString();
        Instance = this;
    }

    // A player with no stored record yet has an empty one.
    PlayerRecord GetRecord( int player )
    {
        PlayerRecord record;
        return Records.TryGetValue( player, out record ) ? record : new PlayerRecord();
    }

    public int GetScoreMulitplier( int player )
    {
        return GetRecord( player ).ScoreMultiplier;
    }

    public int GetCoinCount( int player )
    {
        return GetRecord( player ).CoinCount;
    }

    public int GetBestScore( int player )
    {
        return GetRecord( player ).BestScore;
    }

    public class PlayerRecord
    {
        public int ScoreMultiplier;
        public int CoinCount;
        public int BestScore;
    }
}
