// Stand-in for the db4o object database (Db4objects.Db4o.dll), which cannot be had here; written
// from the program's callers. This file holds the container over one file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Db4objects.Db4o.Config;
using Db4objects.Db4o.Ext;
using Db4objects.Db4o.Query;

namespace Db4objects.Db4o
{
	/// <summary>
	/// Keeps the stored objects in memory as live instances (a query returns the same instance
	/// each time) and writes them all to the file on commit. The file stays open while the
	/// container is, shared with no one when the configuration locks it.
	/// </summary>
	internal sealed class FileContainer : IExtObjectContainer
	{
		readonly string path;
		readonly bool encrypt;
		readonly string password;
		FileStream file;
		List<object> stored, committed;

		internal FileContainer(string path, Configuration config)
		{
			this.path = path;
			password = config.Pass;
			file = new FileStream(path, FileMode.OpenOrCreate, FileAccess.ReadWrite, config.LockFile ? FileShare.None : FileShare.ReadWrite);
			try
			{
				byte[] data = new byte[file.Length];
				for (int read = 0; read < data.Length; )
				{
					read += file.Read(data, read, data.Length - read);
				}
				bool wasEncrypted;
				stored = StoreFile.Read(data, password, out wasEncrypted);
				encrypt = config.EncryptFile || wasEncrypted;
				committed = new List<object>(stored);
				if (data.Length == 0 || (encrypt && !wasEncrypted))
				{
					Commit();
				}
			}
			catch
			{
				file.Dispose();
				throw;
			}
		}

		public override string ToString()
		{
			return path;
		}

		public IExtObjectContainer Ext()
		{
			return this;
		}

		/// <summary>
		/// A type gives every stored object of that type; any other example gives the stored
		/// objects of its type whose fields equal the example's non-default fields.
		/// </summary>
		public IObjectSet Get(object template)
		{
			ThrowIfClosed();
			Type type = template as Type ?? template.GetType();
			List<object> found = new List<object>();
			foreach (object candidate in stored)
			{
				if (type.IsInstanceOfType(candidate) && (template is Type || Matches(template, candidate)))
				{
					found.Add(candidate);
				}
			}
			return new ObjectSet(found);
		}

		/// <summary>
		/// Stores the object, and the new objects it references, unless it is stored already.
		/// </summary>
		public void Set(object obj)
		{
			ThrowIfClosed();
			if (obj == null || IndexOf(obj) >= 0)
			{
				return;
			}
			stored.Add(obj);
			foreach (FieldInfo field in Fields(obj.GetType()))
			{
				object value = field.GetValue(obj);
				if (value != null && IsEntity(value.GetType()))
				{
					Set(value);
				}
			}
		}

		public void Delete(object obj)
		{
			ThrowIfClosed();
			int index = IndexOf(obj);
			if (index >= 0)
			{
				stored.RemoveAt(index);
			}
		}

		public IList<T> Query<T>(Predicate<T> match)
		{
			ThrowIfClosed();
			List<T> found = new List<T>();
			foreach (object candidate in stored.ToArray())
			{
				if (candidate is T && Evaluation.Accepts(match, (T)candidate))
				{
					found.Add((T)candidate);
				}
			}
			return found;
		}

		public void Commit()
		{
			ThrowIfClosed();
			byte[] data = StoreFile.Write(stored, encrypt, password);
			file.SetLength(0);
			file.Write(data, 0, data.Length);
			file.Flush(true);
			committed = new List<object>(stored);
		}

		public void Rollback()
		{
			ThrowIfClosed();
			stored = new List<object>(committed);
		}

		/// <summary>
		/// Commits what is pending, then releases the file. False when it was closed already.
		/// </summary>
		public bool Close()
		{
			if (file == null)
			{
				return false;
			}
			try
			{
				Commit();
			}
			finally
			{
				file.Dispose();
				file = null;
			}
			return true;
		}

		public void Dispose()
		{
			Close();
		}

		/// <summary>
		/// Stored objects are always whole, live instances: there is nothing to load or reload.
		/// </summary>
		public void Activate(object obj, int depth)
		{
		}

		public void Refresh(object obj, int depth)
		{
		}

		/// <summary>
		/// Forgets the instance. The stored objects are the instances themselves, so a forgotten
		/// object is no longer stored, as after Delete.
		/// </summary>
		public void Purge(object obj)
		{
			Delete(obj);
		}

		/// <summary>
		/// Writes the stored objects to another file, in this file's format and encryption.
		/// </summary>
		public void Backup(string path)
		{
			ThrowIfClosed();
			File.WriteAllBytes(path, StoreFile.Write(stored, encrypt, password));
		}

		void ThrowIfClosed()
		{
			if (file == null)
			{
				throw new ObjectDisposedException(path, "The calendar file is closed.");
			}
		}

		int IndexOf(object obj)
		{
			for (int i = 0; i < stored.Count; i++)
			{
				if (ReferenceEquals(stored[i], obj))
				{
					return i;
				}
			}
			return -1;
		}

		static bool Matches(object example, object candidate)
		{
			foreach (FieldInfo field in Fields(example.GetType()))
			{
				object value = field.GetValue(example);
				bool isDefault = value == null || (value.GetType().IsValueType && value.Equals(Activator.CreateInstance(value.GetType())));
				if (!isDefault && !value.Equals(field.GetValue(candidate)))
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// The instance fields of a type and its bases.
		/// </summary>
		static IEnumerable<FieldInfo> Fields(Type type)
		{
			for (; type != null && type != typeof(object); type = type.BaseType)
			{
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					yield return field;
				}
			}
		}

		/// <summary>
		/// Objects stored along with the objects that reference them: serializable classes of the
		/// program, not strings, arrays, delegates, images or framework collections.
		/// </summary>
		static bool IsEntity(Type type)
		{
			return type.IsClass && type.IsSerializable && !type.IsArray && type != typeof(string)
				&& !typeof(Delegate).IsAssignableFrom(type) && !typeof(MarshalByRefObject).IsAssignableFrom(type)
				&& type.Assembly != typeof(object).Assembly;
		}

		sealed class ObjectSet : IObjectSet
		{
			readonly List<object> items;

			internal ObjectSet(List<object> items)
			{
				this.items = items;
			}

			public bool HasNext()
			{
				return items.Count > 0;
			}

			public IEnumerator GetEnumerator()
			{
				return items.GetEnumerator();
			}
		}
	}
}
