using System;

/// <summary>
/// Saved record of a data store, one per store id.
/// </summary>
[Serializable]
public class DataStoreInfo_DAO : DAO
{
}
