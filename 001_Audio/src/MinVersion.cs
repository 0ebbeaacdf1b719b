using System;

/// <summary>
/// The lowest device version a remote setting applies to.
/// </summary>
[Serializable]
public class MinVersion
{
	public int Version;
}
