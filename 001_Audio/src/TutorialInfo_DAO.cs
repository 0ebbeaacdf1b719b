using System;

/// <summary>
/// Saved record of the tutorial.
/// </summary>
[Serializable]
public class TutorialInfo_DAO : DAO
{
}
