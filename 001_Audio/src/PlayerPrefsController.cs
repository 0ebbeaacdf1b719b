using Il2CppDummyDll;

// Token: 0x0200003D RID: 61
[Token(Token = "0x200003D")]
public abstract class PlayerPrefsController
{
	// Token: 0x06000100 RID: 256
	[Token(Token = "0x6000100")]
	public abstract void SetFloat(string key, float value);

	// Token: 0x06000101 RID: 257
	[Token(Token = "0x6000101")]
	public abstract void SetInt(string key, int value);

	// Token: 0x06000102 RID: 258
	[Token(Token = "0x6000102")]
	public abstract void SetString(string key, string value);

	// Token: 0x06000103 RID: 259
	[Token(Token = "0x6000103")]
	public abstract void SetBool(string key, bool value);

	// Token: 0x06000104 RID: 260
	[Token(Token = "0x6000104")]
	public abstract float GetFloat(string key, float defaultValue);

	// Token: 0x06000105 RID: 261
	[Token(Token = "0x6000105")]
	public abstract int GetInt(string key, int defaultValue);

	// Token: 0x06000106 RID: 262
	[Token(Token = "0x6000106")]
	public abstract int GetInt(string key);

	// Token: 0x06000107 RID: 263
	[Token(Token = "0x6000107")]
	public abstract string GetString(string key, string defaultValue);

	// Token: 0x06000108 RID: 264
	[Token(Token = "0x6000108")]
	public abstract string GetString(string key);

	// Token: 0x06000109 RID: 265
	[Token(Token = "0x6000109")]
	public abstract bool GetBool(string key, bool value);

	// Token: 0x0600010A RID: 266
	[Token(Token = "0x600010A")]
	public abstract bool HasKey(string key);

	// Token: 0x0600010B RID: 267
	[Token(Token = "0x600010B")]
	public abstract string EncryptedKey(string key);
}
