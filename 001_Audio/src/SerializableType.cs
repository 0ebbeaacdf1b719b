/*
 * Wraps a System.Type so Unity can serialize it, writing the type's full name before serialization
 * and resolving it back afterwards.
 */
using System;
using UnityEngine;

[Serializable]
public class SerializableType : ISerializationCallbackReceiver
{
    public Type type;

    [SerializeField]
    private string typeFullName;

    /// <summary>
    /// The wrapped type; setting it also keeps its full name for serialization.
    /// </summary>
    public Type Type
    {
        get { return type; }
        set { type = value; typeFullName = value == null ? null : value.FullName; }
    }

    public SerializableType(){}

    public SerializableType(Type type){ Type = type; }

    public void OnBeforeSerialize(){ typeFullName = type == null ? null : type.FullName; }

    /// <summary>
    /// Type.GetType resolves a bare full name only from the calling assembly or mscorlib; otherwise
    /// type becomes null.
    /// </summary>
    public void OnAfterDeserialize(){ type = string.IsNullOrEmpty(typeFullName) ? null : Type.GetType(typeFullName); }
    
    /// <summary>
    /// Two wrappers match when they hold the same Type, including both null.
    /// </summary>
    public override bool Equals(object obj){ SerializableType other = obj as SerializableType; return other != null && type == other.type; }
  
    public override int GetHashCode(){ return type == null ? 0 : type.GetHashCode(); }
}
