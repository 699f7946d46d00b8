using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Xml;
using needle.Services.CG.Public;

namespace needle.Services.CG.Security
{
	/// <summary>
	/// The user accounts of the program. They are kept in an XML file beside the program
	/// ("needle.users"), each with a random salt and a salted PBKDF2 hash of its password; the
	/// password itself is never stored. Every change is written to the file at once.
	/// </summary>
	public class SecurityManager : SingletonBase<SecurityManager>
	{
		const int Iterations = 10000;
		const int SaltSize = 16;
		const int HashSize = 20;

		class Account
		{
			public byte[] Salt;
			public byte[] Hash;
		}

		readonly object _sync = new object();
		string _fileName;

		/// <summary>
		/// The accounts file; beside the program (needle.exe) unless set (tests use their own
		/// file). It is found from the program's own file, not from the folder of the process, so
		/// that a shell that loads needle.exe to add the first account writes it there too.
		/// </summary>
		internal string FileName
		{
			get { return _fileName ?? Path.Combine(Path.GetDirectoryName(typeof(SecurityManager).Assembly.Location), "needle.users"); }
			set { _fileName = value; }
		}

		/// <summary>
		/// True only when an account of that name exists and the password is its password. An
		/// unreadable accounts file counts as no accounts.
		/// </summary>
		public bool Login(string userName, string password)
		{
			if (string.IsNullOrEmpty(userName) || password == null)
				return false;
			lock (_sync)
			{
				Dictionary<string, Account> accounts;
				try { accounts = Load(); }
				catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is XmlException || ex is FormatException)
				{
					return false;
				}
				Account account;
				return accounts.TryGetValue(userName, out account) && SameBytes(Hash(password, account.Salt), account.Hash);
			}
		}

		/// <summary>
		/// The account names, sorted.
		/// </summary>
		public IList<string> UserNames
		{
			get
			{
				lock (_sync)
				{
					List<string> names = new List<string>(Load().Keys);
					names.Sort(StringComparer.CurrentCultureIgnoreCase);
					return names.AsReadOnly();
				}
			}
		}

		/// <summary>
		/// Adds an account. False when the name is not valid (empty, with spaces around it or with
		/// control characters), the password is empty or the name is taken (names ignore case).
		/// </summary>
		public bool AddUser(string userName, string password)
		{
			if (!ValidName(userName) || string.IsNullOrEmpty(password))
				return false;
			lock (_sync)
			{
				Dictionary<string, Account> accounts = Load();
				if (accounts.ContainsKey(userName))
					return false;
				accounts.Add(userName, NewAccount(password));
				Save(accounts);
				return true;
			}
		}

		/// <summary>
		/// Gives an existing account a new password (and a new salt). False for an unknown account
		/// or an empty password.
		/// </summary>
		public bool ChangePassword(string userName, string newPassword)
		{
			if (string.IsNullOrEmpty(userName) || string.IsNullOrEmpty(newPassword))
				return false;
			lock (_sync)
			{
				Dictionary<string, Account> accounts = Load();
				string key = FindKey(accounts, userName);
				if (key == null)
					return false;
				accounts[key] = NewAccount(newPassword);
				Save(accounts);
				return true;
			}
		}

		/// <summary>
		/// Removes an account; false when there is none of that name.
		/// </summary>
		public bool RemoveUser(string userName)
		{
			if (string.IsNullOrEmpty(userName))
				return false;
			lock (_sync)
			{
				Dictionary<string, Account> accounts = Load();
				if (!accounts.Remove(userName))
					return false;
				Save(accounts);
				return true;
			}
		}

		static bool ValidName(string name)
		{
			if (string.IsNullOrWhiteSpace(name) || name != name.Trim())
				return false;
			foreach (char c in name)
			{
				if (char.IsControl(c))
					return false;
			}
			return true;
		}

		static string FindKey(Dictionary<string, Account> accounts, string userName)
		{
			foreach (string key in accounts.Keys)
			{
				if (accounts.Comparer.Equals(key, userName))
					return key;
			}
			return null;
		}

		static Account NewAccount(string password)
		{
			Account account = new Account();
			account.Salt = new byte[SaltSize];
			using (RandomNumberGenerator random = RandomNumberGenerator.Create())
			{
				random.GetBytes(account.Salt);
			}
			account.Hash = Hash(password, account.Salt);
			return account;
		}

		static byte[] Hash(string password, byte[] salt)
		{
			using (Rfc2898DeriveBytes kdf = new Rfc2898DeriveBytes(password, salt, Iterations))
			{
				return kdf.GetBytes(HashSize);
			}
		}

		// Compares every byte, so the time taken does not tell how much of a hash matched.
		static bool SameBytes(byte[] a, byte[] b)
		{
			if (a.Length != b.Length)
				return false;
			int diff = 0;
			for (int i = 0; i < a.Length; i++)
				diff |= a[i] ^ b[i];
			return diff == 0;
		}

		Dictionary<string, Account> Load()
		{
			Dictionary<string, Account> accounts = new Dictionary<string, Account>(StringComparer.OrdinalIgnoreCase);
			if (!File.Exists(FileName))
				return accounts;
			XmlDocument document = new XmlDocument();
			document.Load(FileName);
			foreach (XmlElement user in document.SelectNodes("/users/user"))
			{
				Account account = new Account();
				account.Salt = Convert.FromBase64String(user.GetAttribute("salt"));
				account.Hash = Convert.FromBase64String(user.GetAttribute("hash"));
				accounts[user.GetAttribute("name")] = account;
			}
			return accounts;
		}

		void Save(Dictionary<string, Account> accounts)
		{
			XmlDocument document = new XmlDocument();
			XmlElement root = document.CreateElement("users");
			document.AppendChild(root);
			foreach (KeyValuePair<string, Account> pair in accounts)
			{
				XmlElement user = document.CreateElement("user");
				user.SetAttribute("name", pair.Key);
				user.SetAttribute("salt", Convert.ToBase64String(pair.Value.Salt));
				user.SetAttribute("hash", Convert.ToBase64String(pair.Value.Hash));
				root.AppendChild(user);
			}
			document.Save(FileName);
		}
	}
}
