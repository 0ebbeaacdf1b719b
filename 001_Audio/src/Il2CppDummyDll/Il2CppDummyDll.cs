/*
 * Declares four attribute classes that only hold string values set through their properties: a
 * token; a set of addresses named RVA, Offset, VA and Slot; a named entry with RVA and Offset; and
 * a field offset. They have no behaviour of their own, and the other files tag their types, fields
 * and methods with them.
 */
using System;

namespace Il2CppDummyDll
{
    /// <summary>
    /// Allowed on types, constructors, methods, properties and fields, and more than once on the
    /// same target.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field, AllowMultiple=true)]
    public class TokenAttribute : Attribute
    {
        public TokenAttribute()
        {
        }

        public string Token
        {
            get; set;
        }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field, AllowMultiple=true)]
    public class AddressAttribute : Attribute
    {
        public AddressAttribute()
        {
        }

        public string RVA
        {
            get; set;
        }

        public string Offset
        {
            get; set;
        }

        public string VA
        {
            get; set;
        }

        public string Slot
        {
            get; set;
        }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field, AllowMultiple=true)]
    public class AttributeAttribute : Attribute
    {
        public AttributeAttribute()
        {
        }

        public string Name
        {
            get; set;
        }

        public string RVA
        {
            get; set;
        }

        public string Offset
        {
            get; set;
        }
    }

    /// <summary>
    /// Unlike the other three, limited to fields and to one use per field.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple=false)]
    public class FieldOffsetAttribute : Attribute
    {
        public FieldOffsetAttribute()
        {
        }

        public string Offset
        {
            get; set;
        }
    }
}
