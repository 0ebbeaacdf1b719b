/*
 * Saved distance reward record holding the distance left, serialized privately behind a read-write
 * property.
 */
using UnityEngine;
using System;

[Serializable]
public class DistanceRewardInfo_DAO : RewardsInfo_DAO
{
    [SerializeField]
    private float _distanceLeft;


    
    public float distanceLeft
    {
        get { return _distanceLeft; }
        set { _distanceLeft = value; }
    }
}
