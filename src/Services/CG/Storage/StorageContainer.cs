using System;
using System.ComponentModel;
using System.IO;

namespace needle.Services.CG.Storage
{
	public delegate void FileAddedEventHandler(object sender, FileAddedEventArgs e);

	/// <summary>A file that appeared in the watched folder.</summary>
	public class FileAddedEventArgs : EventArgs
	{
		public FileInfo m_managedFI;

		public FileAddedEventArgs(FileInfo file)
		{
			m_managedFI = file;
		}
	}

	/// <summary>
	/// Watches a folder for new files that match a pattern and raises FileAdded for each, on the
	/// thread of the given synchronizing object, until that object is disposed.
	/// </summary>
	public class StorageContainer : IDisposable
	{
		private readonly FileSystemWatcher watcher;

		public event FileAddedEventHandler FileAdded;

		public StorageContainer(string folder, string pattern, ISynchronizeInvoke synchronizingObject)
		{
			watcher = new FileSystemWatcher(folder, pattern);
			watcher.SynchronizingObject = synchronizingObject;
			watcher.Created += new FileSystemEventHandler(this.OnCreated);
			watcher.Renamed += new RenamedEventHandler(this.OnCreated);
			watcher.EnableRaisingEvents = true;
			// Watching ends with the window that receives the events.
			IComponent owner = synchronizingObject as IComponent;
			if (owner != null)
				owner.Disposed += delegate { Dispose(); };
		}

		private void OnCreated(object sender, FileSystemEventArgs e)
		{
			if (FileAdded != null)
				FileAdded(this, new FileAddedEventArgs(new FileInfo(e.FullPath)));
		}

		public void Dispose()
		{
			watcher.Dispose();
		}
	}
}
