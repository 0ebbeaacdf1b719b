using System;

[Serializable]
public class PlayerPrefStoreItem
{
    public string name;
    public string value;

    /// <summary>
    /// This overloads rather than overrides object.Equals, so collections that call object.Equals
    /// do not use it.
    /// </summary>
    public bool Equals(PlayerPrefStoreItem obj){ return false; }

    public override int GetHashCode(){ return 0; }

    public override string ToString(){ return null; }
}
