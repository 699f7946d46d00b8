// Stand-in for the db4o object database (Db4objects.Db4o.dll), which cannot be had here; written
// from the program's callers. This file holds the file format.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.Text;

namespace Db4objects.Db4o
{
	/// <summary>
	/// The file: "NDB4", a mode byte (0 plain, 1 encrypted) and the stored objects as one
	/// BinaryFormatter graph (an object[]), so shared references stay shared. Encrypted files
	/// carry salt, IV and a password check, then the graph AES-encrypted with a key derived from
	/// the password.
	/// </summary>
	internal static class StoreFile
	{
		static readonly byte[] Magic = Encoding.ASCII.GetBytes("NDB4");
		static string cachedPass;
		static byte[] cachedSalt, cachedKey, cachedCheck;

		internal static List<object> Read(byte[] data, string password, out bool encrypted)
		{
			encrypted = false;
			if (data.Length == 0)
			{
				return new List<object>();
			}
			if (data.Length < 5 || Encoding.ASCII.GetString(data, 0, 4) != "NDB4")
			{
				throw new IOException("Not a calendar file.");
			}
			byte[] payload;
			if (data[4] == 1)
			{
				encrypted = true;
				byte[] salt = Slice(data, 5), iv = Slice(data, 21), check = Slice(data, 37);
				byte[] key = Key(password, salt, out byte[] expected);
				if (Convert.ToBase64String(check) != Convert.ToBase64String(expected))
				{
					throw new UnauthorizedAccessException("Wrong password for the calendar file.");
				}
				using (Aes aes = Aes.Create())
				using (ICryptoTransform decryptor = aes.CreateDecryptor(key, iv))
				{
					payload = decryptor.TransformFinalBlock(data, 53, data.Length - 53);
				}
			}
			else
			{
				payload = Slice(data, 5, data.Length - 5);
			}
			using (MemoryStream stream = new MemoryStream(payload))
			{
				return new List<object>((object[])new BinaryFormatter().Deserialize(stream));
			}
		}

		internal static byte[] Write(IList<object> objects, bool encrypt, string password)
		{
			byte[] graph;
			using (MemoryStream stream = new MemoryStream())
			{
				object[] all = new object[objects.Count];
				objects.CopyTo(all, 0);
				new BinaryFormatter().Serialize(stream, all);
				graph = stream.ToArray();
			}
			using (MemoryStream file = new MemoryStream())
			{
				file.Write(Magic, 0, 4);
				file.WriteByte((byte)(encrypt ? 1 : 0));
				if (!encrypt)
				{
					file.Write(graph, 0, graph.Length);
					return file.ToArray();
				}
				byte[] salt = cachedPass == password ? cachedSalt : Random(16);
				byte[] key = Key(password, salt, out byte[] check);
				using (Aes aes = Aes.Create())
				{
					aes.GenerateIV();
					file.Write(salt, 0, 16);
					file.Write(aes.IV, 0, 16);
					file.Write(check, 0, 16);
					using (ICryptoTransform encryptor = aes.CreateEncryptor(key, aes.IV))
					{
						byte[] cipher = encryptor.TransformFinalBlock(graph, 0, graph.Length);
						file.Write(cipher, 0, cipher.Length);
					}
				}
				return file.ToArray();
			}
		}

		/// <summary>
		/// Derives the AES key and the password check; the last derivation is kept, as deriving
		/// is slow on purpose and every commit writes the file.
		/// </summary>
		static byte[] Key(string password, byte[] salt, out byte[] check)
		{
			if (cachedPass != password || cachedSalt == null || Convert.ToBase64String(cachedSalt) != Convert.ToBase64String(salt))
			{
				using (Rfc2898DeriveBytes derive = new Rfc2898DeriveBytes(password, salt, 10000))
				{
					cachedKey = derive.GetBytes(32);
					cachedCheck = derive.GetBytes(16);
				}
				cachedPass = password;
				cachedSalt = salt;
			}
			check = cachedCheck;
			return cachedKey;
		}

		static byte[] Random(int length)
		{
			byte[] bytes = new byte[length];
			using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
			{
				rng.GetBytes(bytes);
			}
			return bytes;
		}

		static byte[] Slice(byte[] data, int start, int length = 16)
		{
			if (data.Length < start + length)
			{
				throw new IOException("The calendar file is truncated.");
			}
			byte[] part = new byte[length];
			Buffer.BlockCopy(data, start, part, 0, length);
			return part;
		}
	}
}
