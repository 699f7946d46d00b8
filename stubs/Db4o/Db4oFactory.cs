// Stand-in for the db4o object database (Db4objects.Db4o.dll), which cannot be had here; written
// from the program's callers. This file holds the factory, the defragmenter and the evaluation
// of native queries.
using System;
using System.IO;
using Db4objects.Db4o.Config;

namespace Db4objects.Db4o
{
	/// <summary>
	/// Opens database files with the process-wide configuration.
	/// </summary>
	public static class Db4oFactory
	{
		static readonly Configuration configuration = new Configuration();

		internal static Configuration Configuration
		{
			get { return configuration; }
		}

		public static IConfiguration Configure()
		{
			return configuration;
		}

		/// <summary>
		/// Opens the file, or creates an empty one; throws when it is locked by another container,
		/// is not a calendar file, or is encrypted with another password.
		/// </summary>
		public static IObjectContainer OpenFile(string databaseFileName)
		{
			return new FileContainer(databaseFileName, configuration);
		}
	}
}

namespace Db4objects.Db4o.Defragment
{
	using System.Collections.Generic;

	/// <summary>
	/// Rewrites a closed database file compactly.
	/// </summary>
	public class Defragment
	{
		/// <summary>
		/// Reads the file and writes its objects anew; the old file is kept at origPath + ".backup",
		/// replacing an older backup.
		/// </summary>
		public static void Defrag(string origPath)
		{
			Configuration config = Db4oFactory.Configuration;
			bool encrypted;
			List<object> objects = StoreFile.Read(File.ReadAllBytes(origPath), config.Pass, out encrypted);
			byte[] data = StoreFile.Write(objects, encrypted || config.EncryptFile, config.Pass);
			File.Copy(origPath, origPath + ".backup", true);
			File.WriteAllBytes(origPath, data);
		}
	}
}

namespace Db4objects.Db4o.Query
{
	/// <summary>
	/// Runs a native query's predicate on one candidate; a predicate that throws rejects it, as
	/// db4o does.
	/// </summary>
	internal static class Evaluation
	{
		internal static bool Accepts<T>(Predicate<T> match, T candidate)
		{
			try
			{
				return match(candidate);
			}
			catch (Exception)
			{
				return false;
			}
		}
	}
}
