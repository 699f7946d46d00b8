using System;
using System.Collections.Generic;
using System.ComponentModel;
using Db4objects.Db4o;
using needle.Services.bradaza.Collections;

namespace needle.Services.astra.Db4o.WindowsForms
{
	/// <summary>
	/// The list a grid binds to, over a list of stored objects: it shows the current page of the
	/// items the selected filter accepts. A row removed through the list (a row the user deletes
	/// in the grid) is deleted from the container and committed.
	/// </summary>
	public class Db4oBindingList<T> : BindingList<T>
	{
		readonly IObjectContainer client;
		readonly IList<T> source;
		readonly Dictionary<string, Predicate<T>> filters = new Dictionary<string, Predicate<T>>();
		readonly PagingList<T> paging = new PagingList<T>();
		string filter;
		bool deleting;

		public Db4oBindingList(IObjectContainer container, IList<T> list)
			: this(container, list, null, null)
		{
		}

		/// <summary>
		/// The last two arguments are optional extras that the program passes as null; they are
		/// not used.
		/// </summary>
		public Db4oBindingList(IObjectContainer container, IList<T> list, object extra1, object extra2)
		{
			client = container;
			source = list ?? new List<T>();
			paging.PropertyChanged += OnPagingChanged;
			ApplyFilter();
		}

		/// <summary>
		/// The filters by name.
		/// </summary>
		public IDictionary<string, Predicate<T>> Filters
		{
			get { return filters; }
		}

		/// <summary>
		/// The name of the filter in use; a name not in Filters (or null) shows every item.
		/// Setting it filters the list again and goes back to the first page.
		/// </summary>
		public string Filter
		{
			get { return filter; }
			set
			{
				filter = value;
				ApplyFilter();
			}
		}

		/// <summary>
		/// The paging of what the filter lets through.
		/// </summary>
		public PagingList<T> PagingList
		{
			get { return paging; }
		}

		protected override void RemoveItem(int index)
		{
			T item = this[index];
			base.RemoveItem(index);
			paging.Items.Remove(item);
			if (!source.IsReadOnly)
			{
				source.Remove(item);
			}
			if (client != null)
			{
				try
				{
					client.Delete(item);
					client.Commit();
				}
				catch
				{
					client.Rollback();
				}
			}
			// The grid is still removing its row: tell the paging listeners, but leave the rows.
			deleting = true;
			paging.ItemsChanged();
			deleting = false;
		}

		void ApplyFilter()
		{
			Predicate<T> match = null;
			if (filter != null)
			{
				filters.TryGetValue(filter, out match);
			}
			List<T> passed = new List<T>();
			foreach (T item in source)
			{
				if (match == null || Accepts(match, item))
				{
					passed.Add(item);
				}
			}
			paging.Items = passed;
		}

		/// <summary>
		/// A filter that throws (a null text, say) rejects the item.
		/// </summary>
		static bool Accepts(Predicate<T> match, T item)
		{
			try
			{
				return match(item);
			}
			catch (Exception)
			{
				return false;
			}
		}

		void OnPagingChanged(object sender, PropertyChangedEventArgs e)
		{
			if (deleting)
			{
				return;
			}
			bool raise = RaiseListChangedEvents;
			RaiseListChangedEvents = false;
			ClearItems();
			foreach (T item in paging.CurrentPage)
			{
				Add(item);
			}
			RaiseListChangedEvents = raise;
			ResetBindings();
		}
	}
}
