using Il2CppDummyDll;
using UnityEngine;

// Token: 0x0200007B RID: 123
[Token(Token = "0x200007B")]
public class RealTimeLightSettings : MonoBehaviour
{
	// Token: 0x040003B0 RID: 944
	[Token(Token = "0x40003B0")]
	[FieldOffset(Offset = "0x18")]
	public Light dayLight;

	// Token: 0x040003B1 RID: 945
	[Token(Token = "0x40003B1")]
	[FieldOffset(Offset = "0x20")]
	public Light nightLight;

	/// <summary>
	/// The scene's day, afternoon, night and sunrise lights that the switcher blends.
	/// </summary>
	public LightsReferences lightsReferences;

	/// <summary>
	/// How far (0..1) the light directions are pulled toward straight down.
	/// </summary>
	public float lineHalf;
}
