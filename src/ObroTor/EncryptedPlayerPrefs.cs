using System;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

namespace ObroTor
{
	/// <summary>
	/// PlayerPrefs under hashed keys, with each value XORed with its key's hash and kept as Base64,
	/// so the settings file does not show them plainly. A value that does not decode reads as 0.
	/// </summary>
	public static class EncryptedPlayerPrefs
	{
		private static byte[] Hash(string key)
		{
			using (MD5 md5 = MD5.Create())
				return md5.ComputeHash(Encoding.UTF8.GetBytes(key));
		}

		private static string StoredKey(string key)
		{
			return "ep_" + BitConverter.ToString(Hash(key)).Replace("-", string.Empty);
		}

		private static byte[] Mask(byte[] data, byte[] hash)
		{
			var result = new byte[data.Length];
			for (int i = 0; i < data.Length; i++) result[i] = (byte)(data[i] ^ hash[i % hash.Length]);
			return result;
		}

		public static bool HasKey(string key)
		{
			return PlayerPrefs.HasKey(StoredKey(key));
		}

		public static void SetInt(string key, int value)
		{
			byte[] data = Encoding.UTF8.GetBytes(value.ToString());
			PlayerPrefs.SetString(StoredKey(key), Convert.ToBase64String(Mask(data, Hash(key))));
			PlayerPrefs.Save();
		}

		public static int GetInt(string key)
		{
			try
			{
				byte[] data = Mask(Convert.FromBase64String(PlayerPrefs.GetString(StoredKey(key))), Hash(key));
				return int.Parse(Encoding.UTF8.GetString(data));
			}
			catch (FormatException)
			{
				return 0;
			}
		}
	}
}
