/// <summary>
/// Holds named byte arrays as a list of key/data pairs that CloudManager turns to and from JSON
/// with JsonUtility. AddValue overwrites the pair whose key matches or appends a new one;
/// GetValueFromKey returns that pair's data, or null when the key is absent.
/// </summary>
[System.Serializable]
public class CloudCustomData
{
	[UnityEngine.SerializeField]
	public System.Collections.Generic.List<CloudCustomData.CustomPair> cloudCustomDictionary = new System.Collections.Generic.List<CloudCustomData.CustomPair>(); // 0x10

	// RVA: 0x8A4004 Offset: 0x8A4004 VA: 0x8A4004
	public void AddValue(string key, byte[] value)
	{
		CustomPair pair = new CustomPair { key = key, data = value };
		int index = cloudCustomDictionary.FindIndex(p => p.key == key);
		// Keys stay unique: adding "a" twice leaves one pair holding the second array.
		if (index >= 0)
		{
			cloudCustomDictionary[index] = pair;
		}
		else
		{
			cloudCustomDictionary.Add(pair);
		}
	}

	// RVA: 0x8A4150 Offset: 0x8A4150 VA: 0x8A4150
	public byte[] GetValueFromKey(string key)
	{
		int index = cloudCustomDictionary.FindIndex(p => p.key == key);
		return index >= 0 ? cloudCustomDictionary[index].data : null;
	}

	[System.Serializable]
	public struct CustomPair
	{
		public string key; // 0x0
		public byte[] data; // 0x8
	}
}
