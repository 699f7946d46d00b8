// Stand-in for the db4o object database (Db4objects.Db4o.dll), which cannot be had here; written
// from the program's callers. This file holds the process-wide configuration.
using System;

namespace Db4objects.Db4o.Config
{
	/// <summary>
	/// Configuration of the containers opened from now on.
	/// </summary>
	public interface IConfiguration
	{
		void WeakReferences(bool flag);
		void AutomaticShutDown(bool flag);
		void Callbacks(bool flag);
		void LockDatabaseFile(bool flag);
		void FlushFileBuffers(bool flag);
		void AllowVersionUpdates(bool flag);
		void CallConstructors(bool flag);
		void TestConstructors(bool flag);
		void Unicode(bool flag);
		IObjectClass ObjectClass(object clazz);
		void GenerateUUIDs(int setting);
		void GenerateVersionNumbers(int setting);
		void Encrypt(bool flag);
		void Password(string pass);
	}

	/// <summary>
	/// Configuration of one stored class.
	/// </summary>
	public interface IObjectClass
	{
		IObjectField ObjectField(string fieldName);
		void CascadeOnActivate(bool flag);
		void CascadeOnDelete(bool flag);
		void CascadeOnUpdate(bool flag);
	}

	/// <summary>
	/// Configuration of one stored field.
	/// </summary>
	public interface IObjectField
	{
		void Indexed(bool flag);
	}

	/// <summary>
	/// Only locking and encryption change what this store does; objects are always kept whole in
	/// memory, so the other settings (indexes, cascades, references, UUIDs) are accepted and have
	/// nothing to act on.
	/// </summary>
	internal sealed class Configuration : IConfiguration, IObjectClass, IObjectField
	{
		internal bool LockFile = true;
		internal bool EncryptFile;
		internal string Pass = string.Empty;

		public void WeakReferences(bool flag) { }
		public void AutomaticShutDown(bool flag) { }
		public void Callbacks(bool flag) { }
		public void LockDatabaseFile(bool flag) { LockFile = flag; }
		public void FlushFileBuffers(bool flag) { }
		public void AllowVersionUpdates(bool flag) { }
		public void CallConstructors(bool flag) { }
		public void TestConstructors(bool flag) { }
		public void Unicode(bool flag) { }
		public IObjectClass ObjectClass(object clazz) { return this; }
		public void GenerateUUIDs(int setting) { }
		public void GenerateVersionNumbers(int setting) { }
		public void Encrypt(bool flag) { EncryptFile = flag; }
		public void Password(string pass) { Pass = pass ?? string.Empty; }
		public IObjectField ObjectField(string fieldName) { return this; }
		public void CascadeOnActivate(bool flag) { }
		public void CascadeOnDelete(bool flag) { }
		public void CascadeOnUpdate(bool flag) { }
		public void Indexed(bool flag) { }
	}
}
