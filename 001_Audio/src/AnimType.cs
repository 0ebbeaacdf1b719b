// Token: 0x0200000A RID: 10
public enum AnimType
{
	// Token: 0x0400001F RID: 31
	None,
	// Token: 0x04000020 RID: 32
	Move,
	// Token: 0x04000021 RID: 33
	Rotate,
	// Token: 0x04000022 RID: 34
	Scale,
	// Token: 0x04000023 RID: 35
	Fade,
	// Token: 0x04000024 RID: 36
	Color,
	// Token: 0x04000025 RID: 37
	Fill,
	// Token: 0x04000026 RID: 38
	MaterialFloat = 20
}
