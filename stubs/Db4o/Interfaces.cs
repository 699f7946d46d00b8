// Stand-in for the db4o object database (Db4objects.Db4o.dll), which cannot be had here; written
// from the program's callers. This file holds the container and object set interfaces.
using System;
using System.Collections;
using System.Collections.Generic;
using Db4objects.Db4o.Ext;

namespace Db4objects.Db4o
{
	/// <summary>
	/// An open database file. ToString() gives the path the file was opened with.
	/// </summary>
	public interface IObjectContainer : IDisposable
	{
		IExtObjectContainer Ext();
		IObjectSet Get(object template);
		void Set(object obj);
		void Delete(object obj);
		void Commit();
		void Rollback();
		bool Close();
		IList<T> Query<T>(Predicate<T> match);
	}

	/// <summary>
	/// The result of a query by example.
	/// </summary>
	public interface IObjectSet : IEnumerable
	{
		bool HasNext();
	}
}

namespace Db4objects.Db4o.Ext
{
	/// <summary>
	/// The extended operations of a container.
	/// </summary>
	public interface IExtObjectContainer : IObjectContainer
	{
		void Activate(object obj, int depth);
		void Refresh(object obj, int depth);
		void Purge(object obj);
		void Backup(string path);
	}
}
