using System;
using UnityEngine;

[Serializable]
public class SerializableType : ISerializationCallbackReceiver
{
    /// <summary>
    /// This field is not saved by Unity; it exists only at runtime.
    /// </summary>
    public Type type;

    [SerializeField]
    private string typeFullName;

    public void OnBeforeSerialize(){}

    public void OnAfterDeserialize(){}
    
    public override bool Equals(object obj){ return false; }
  
    public override int GetHashCode(){ return 0; }
}
