/// <summary>
/// Serializable list of string keys mapped to byte data. A List is used in place of a dictionary so
/// the data can be serialized.
/// </summary>
[System.Serializable]
public class CloudCustomData
{
	[UnityEngine.SerializeField]
	public System.Collections.Generic.List<CloudCustomData.CustomPair> cloudCustomDictionary; // 0x10

	// RVA: 0x8A4004 Offset: 0x8A4004 VA: 0x8A4004
	public void AddValue(string key, byte[] value) { }

	// RVA: 0x8A4150 Offset: 0x8A4150 VA: 0x8A4150
	public byte[] GetValueFromKey(string key) { return null; }

	/// <summary>
	/// One key and its bytes. Because this is a struct, a copy taken from the list does not change
	/// the stored entry.
	/// </summary>
	[System.Serializable]
	public struct CustomPair
	{
		public string key; // 0x0
		public byte[] data; // 0x8
	}
}
