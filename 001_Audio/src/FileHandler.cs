using System;
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// Keeps a record as an XML file named after its key in the save folder.
/// </summary>
public static class FileHandler
{
	public static string GetXMLPath(string key)
	{
		return Path.Combine(Application.persistentDataPath, key + ".xml");
	}

	public static void PlayerDataToXMLFile(string key, object data)
	{
		using (StreamWriter writer = new StreamWriter(GetXMLPath(key)))
		{
			new XmlSerializer(data.GetType()).Serialize(writer, data);
		}
	}

	/// <summary>
	/// Null when the record has no file yet.
	/// </summary>
	public static object XMLFileToPlayerData(string key, Type type)
	{
		if (!File.Exists(GetXMLPath(key)))
		{
			return null;
		}
		using (StreamReader reader = new StreamReader(GetXMLPath(key)))
		{
			return new XmlSerializer(type).Deserialize(reader);
		}
	}
}
