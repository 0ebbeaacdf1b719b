using UnityEngine;

/// <summary>
/// Another game's track choice, with what the leaderboard button asks of it: the selected track's
/// game scene.
/// </summary>
public class TrackManager : Singleton<TrackManager>
{
    public Track selectedTrack;

    [System.Serializable]
    public class Track
    {
        public string gameSceneName;
    }
}
