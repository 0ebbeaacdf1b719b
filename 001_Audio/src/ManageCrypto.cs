using System;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;
using UnityEngine;

/// <summary>
/// Encrypts save files. A key is an AES key and IV in XML; added keys are kept in preferences
/// under their id, and an encrypted text starts with its key's id, so a load finds the key.
/// </summary>
public static class ManageCrypto
{
	private const string KEY_PREF = "ManageCrypto_";

	public static string CreateXmlKey()
	{
		using (Aes aes = Aes.Create())
		{
			return new XElement("AesKey", new XElement("Key", Convert.ToBase64String(aes.Key)), new XElement("IV", Convert.ToBase64String(aes.IV))).ToString(SaveOptions.DisableFormatting);
		}
	}

	public static void AddKey(string key)
	{
		PlayerPrefs.SetString(KEY_PREF + KeyID(key), key);
	}

	public static string EncryptToStore(string text, string key)
	{
		XElement xmlKey = XElement.Parse(key);
		using (Aes aes = Aes.Create())
		using (ICryptoTransform encryptor = aes.CreateEncryptor(Convert.FromBase64String(xmlKey.Element("Key").Value), Convert.FromBase64String(xmlKey.Element("IV").Value)))
		{
			byte[] plain = Encoding.UTF8.GetBytes(text);
			return KeyID(key) + ":" + Convert.ToBase64String(encryptor.TransformFinalBlock(plain, 0, plain.Length));
		}
	}

	/// <summary>
	/// The text EncryptToStore stored, decrypted with the key kept under its id.
	/// </summary>
	public static string DecryptFromStore(string stored)
	{
		int separator = stored.IndexOf(':');
		XElement xmlKey = XElement.Parse(PlayerPrefs.GetString(KEY_PREF + stored.Substring(0, separator)));
		using (Aes aes = Aes.Create())
		using (ICryptoTransform decryptor = aes.CreateDecryptor(Convert.FromBase64String(xmlKey.Element("Key").Value), Convert.FromBase64String(xmlKey.Element("IV").Value)))
		{
			byte[] cipher = Convert.FromBase64String(stored.Substring(separator + 1));
			return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(cipher, 0, cipher.Length));
		}
	}

	private static string KeyID(string key)
	{
		using (SHA256 sha = SHA256.Create())
		{
			return BitConverter.ToString(sha.ComputeHash(Encoding.UTF8.GetBytes(key)), 0, 8).Replace("-", "");
		}
	}
}
