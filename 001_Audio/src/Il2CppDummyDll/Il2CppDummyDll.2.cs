using System;
using Object = UnityEngine.Object;
using UnityEngine;

namespace Il2CppDummyDll
{
	/// <summary>
	/// These attributes only carry metadata and have no runtime behaviour. The parameterised
	/// constructors ignore their arguments, so the public fields stay null unless they are set by
	/// name.
	/// </summary>
	[AttributeUsage(AttributeTargets.All)]
	public class AddressAttribute : Attribute { public string RVA; public string Offset; public string VA; public AddressAttribute() { } public AddressAttribute(string RVA = "", string Offset = "", string VA = "") { } }

	[AttributeUsage(AttributeTargets.All)]
	public class AttributeAttribute : Attribute { public string Name; public string RVA; public string Offset; public AttributeAttribute() { } public AttributeAttribute(string Name = "", string RVA = "", string Offset = "") { } }

	/// <summary>
	/// Limited to fields. The Offset string is metadata only and does not affect layout.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public class FieldOffsetAttribute : Attribute { public string Offset; public FieldOffsetAttribute() { } public FieldOffsetAttribute(string RVA = "", string Offset = "", string VA = "") { } }

	/// <summary>
	/// The token string is informational only. Nothing in these files reads it back.
	/// </summary>
	[AttributeUsage(AttributeTargets.All)]
	public class TokenAttribute : Attribute { public string Token; public TokenAttribute() { } public TokenAttribute(string Token = "") { } }
}
