/*
 * Holds one pref as a name and a string value, compared and hashed on both fields together.
 */
using System;

[Serializable]
public class PlayerPrefStoreItem
{
    public string name;
    public string value;

    public bool Equals(PlayerPrefStoreItem obj){ return obj != null && name == obj.name && value == obj.value; }

    public override int GetHashCode(){ return (name == null ? 0 : name.GetHashCode()) ^ (value == null ? 0 : value.GetHashCode()); }

    public override string ToString(){ return name + "=" + value; }
}
