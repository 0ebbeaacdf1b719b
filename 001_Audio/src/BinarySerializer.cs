using System.IO;
using System.Text;
using UnityEngine;

/// <summary>
/// Keeps a binary copy of a record (its serialized bytes) in a file named after its key.
/// </summary>
public static class BinarySerializer
{
	public static void SaveObjectToDisk_2(object data, string key)
	{
		File.WriteAllBytes(Path.Combine(Application.persistentDataPath, key), Encoding.UTF8.GetBytes(JsonUtility.ToJson(data)));
	}
}
