using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace needle.Services.bradaza.Collections
{
	/// <summary>
	/// Paging state: a 0-based page, the items a page, and the number of pages.
	/// </summary>
	public interface IPaging
	{
		int Page { get; set; }
		int PageSize { get; set; }
		int PageCount { get; set; }
	}

	/// <summary>
	/// Pages a list. Page is 0-based and kept within the pages; PageSize items make a page (0 puts
	/// everything on one page); PageCount follows from them and is at least 1, an empty list being
	/// one empty page. Setting any of them raises PropertyChanged, also when the value is
	/// corrected, so a view can show the value that holds.
	/// </summary>
	public class PagingList<T> : IPaging, INotifyPropertyChanged
	{
		IList<T> items = new List<T>();
		int page, pageSize;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// The list paged; setting it goes back to the first page.
		/// </summary>
		public IList<T> Items
		{
			get { return items; }
			set
			{
				items = value ?? new List<T>();
				page = 0;
				OnPropertyChanged("Items");
			}
		}

		public int Page
		{
			get { return page; }
			set
			{
				page = Math.Max(0, Math.Min(value, PageCount - 1));
				OnPropertyChanged("Page");
			}
		}

		public int PageSize
		{
			get { return pageSize; }
			set
			{
				pageSize = Math.Max(0, value);
				page = Math.Min(page, PageCount - 1);
				OnPropertyChanged("PageSize");
			}
		}

		/// <summary>
		/// Setting it sets the page size that gives that many pages, or the nearest count the
		/// items allow.
		/// </summary>
		public int PageCount
		{
			get { return pageSize <= 0 || items.Count == 0 ? 1 : (items.Count + pageSize - 1) / pageSize; }
			set
			{
				if (value >= 1 && items.Count > 0)
				{
					PageSize = (items.Count + value - 1) / value;
				}
				else
				{
					OnPropertyChanged("PageCount");
				}
			}
		}

		/// <summary>
		/// The items of the current page.
		/// </summary>
		public IList<T> CurrentPage
		{
			get
			{
				int first = pageSize <= 0 ? 0 : page * pageSize;
				int count = pageSize <= 0 ? items.Count : Math.Min(pageSize, items.Count - first);
				List<T> shown = new List<T>();
				for (int i = first; i < first + count; i++)
				{
					shown.Add(items[i]);
				}
				return shown;
			}
		}

		/// <summary>
		/// Tells the listeners that the items changed without going back to the first page.
		/// </summary>
		internal void ItemsChanged()
		{
			page = Math.Min(page, PageCount - 1);
			OnPropertyChanged("Items");
		}

		protected virtual void OnPropertyChanged(string name)
		{
			PropertyChangedEventHandler handler = PropertyChanged;
			if (handler != null)
			{
				handler(this, new PropertyChangedEventArgs(name));
			}
		}
	}
}
