/*
 * Saved daily reward record that builds on the reward record it extends. It holds the day reached,
 * the reward status, the two claim times and three flags. Each value is kept in a public
 * serialized field that a property reads and writes.
 */
using UnityEngine;
using System;

[Serializable]
public class DailyRewardInfo_DAO : RewardsInfo_DAO
{
    /// <summary>
    /// Static, so one delegate is shared by every record and is not part of any single record's
    /// saved data.
    /// </summary>
    [NonSerialized]
    public static Action OnDailyRewardStatusChange;

    [SerializeField]
    public bool _dailyFirstTime;
    
    [SerializeField]
    public int _day;
    
    [SerializeField]
    public bool _currentDailyReward;
    
    [SerializeField]
    public DailyRewardStatus _dailyRewardStatus;
    
    
    [SerializeField]
    public DateTime _lastClaimed;

    [SerializeField]
    public DateTime _claimedDate;

    [SerializeField]
    public bool _skipTimeCondition;

    /// <summary>
    /// Reads and writes _dailyFirstTime; the property's name differs from the field's.
    /// </summary>
    public bool startDaily
    {
        get { return _dailyFirstTime; }
        set { _dailyFirstTime = value; }

    }

    public int day
    {
        get { return _day; }
        set { _day = value; }
    }

    public bool currentDailyReward
    {
        get { return _currentDailyReward; }
        set { _currentDailyReward = value; }
    }
    
    public DailyRewardStatus dailyRewardStatus
    {
        get { return _dailyRewardStatus;}
        set { _dailyRewardStatus = value; }
    }

    public DateTime claimedDate
    {
        get { return _claimedDate;}
        set { _claimedDate = value; }
    }

    public DateTime lastClaimed
    {
        get { return _lastClaimed;}
        set { _lastClaimed = value; }
    }

    public bool skipTimeCondition
    {
        get { return _skipTimeCondition;}
        set { _skipTimeCondition = value; }
    }
    
}
