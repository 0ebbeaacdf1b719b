using System;

/// <summary>
/// The highest app version a remote setting applies to.
/// </summary>
[Serializable]
public class MaxVersion
{
}
