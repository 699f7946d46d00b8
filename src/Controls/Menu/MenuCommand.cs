using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace needle.UI.Controls.Magic.Menu
{
	/// <summary>
	/// Reports a menu command (selected, deselected, popup opened or closed).
	/// </summary>
	public delegate void CommandHandler(MenuCommand item);

	/// <summary>
	/// How a popup menu appears; the menu bar only keeps the value.
	/// </summary>
	public enum Animate
	{
		No,
		Yes,
		System
	}

	/// <summary>
	/// One entry of a menu: a caption ("&amp;" marks the mnemonic, "-" is a separator), an optional
	/// image, its state and its child commands.
	/// </summary>
	public class MenuCommand : Component
	{
		private string description;
		private readonly MenuCommandCollection commands = new MenuCommandCollection();

		public MenuCommand(string text)
		{
			Text = text;
			Enabled = true;
			ImageIndex = -1;
		}

		public MenuCommand(string text, EventHandler clickHandler) : this(text)
		{
			if (clickHandler != null)
				Click += clickHandler;
		}

		public MenuCommand(string text, ImageList imageList, int imageIndex) : this(text)
		{
			ImageList = imageList;
			ImageIndex = imageIndex;
		}

		public MenuCommand(string text, ImageList imageList, int imageIndex, EventHandler clickHandler)
			: this(text, imageList, imageIndex)
		{
			if (clickHandler != null)
				Click += clickHandler;
		}

		/// <summary>Raised when the command is chosen.</summary>
		public event EventHandler Click;

		/// <summary>Raised just before the command is shown, so handlers can set its state.</summary>
		public event EventHandler Update;

		/// <summary>Raised before the command's submenu opens.</summary>
		public event CommandHandler PopupStart;

		/// <summary>Raised after the command's submenu closes.</summary>
		public event CommandHandler PopupEnd;

		public string Text { get; set; }

		/// <summary>The status-bar text; the caption unless set.</summary>
		public string Description
		{
			get { return description ?? Text; }
			set { description = value; }
		}

		public bool Enabled { get; set; }

		public bool Checked { get; set; }

		public Image Image { get; set; }

		public ImageList ImageList { get; set; }

		public int ImageIndex { get; set; }

		public MenuCommandCollection MenuCommands
		{
			get { return commands; }
		}

		internal bool IsSeparator
		{
			get { return Text == "-"; }
		}

		internal bool HasClickHandler
		{
			get { return Click != null; }
		}

		/// <summary>The image to show: Image, or the ImageList entry at ImageIndex.</summary>
		internal Image DisplayImage
		{
			get
			{
				if (Image != null)
					return Image;
				if (ImageList != null && ImageIndex >= 0 && ImageIndex < ImageList.Images.Count)
					return ImageList.Images[ImageIndex];
				return null;
			}
		}

		/// <summary>The caption without mnemonic markers ("&amp;&amp;" stays as one "&amp;").</summary>
		internal string PlainText
		{
			get { return Text == null ? "" : Text.Replace("&&", "\0").Replace("&", "").Replace("\0", "&"); }
		}

		internal void PerformClick()
		{
			EventHandler handler = Click;
			if (handler != null)
				handler(this, EventArgs.Empty);
		}

		internal void OnUpdate()
		{
			EventHandler handler = Update;
			if (handler != null)
				handler(this, EventArgs.Empty);
		}

		internal void OnPopupStart()
		{
			CommandHandler handler = PopupStart;
			if (handler != null)
				handler(this);
		}

		internal void OnPopupEnd()
		{
			CommandHandler handler = PopupEnd;
			if (handler != null)
				handler(this);
		}
	}

	/// <summary>
	/// The ordered child commands of a menu bar or of a menu command.
	/// </summary>
	public class MenuCommandCollection : IEnumerable
	{
		private readonly List<MenuCommand> list = new List<MenuCommand>();

		/// <summary>Raised when commands are added or removed.</summary>
		internal event EventHandler Changed;

		public int Count
		{
			get { return list.Count; }
		}

		public MenuCommand this[int index]
		{
			get { return list[index]; }
		}

		/// <summary>Adds the command at the end and returns it.</summary>
		public MenuCommand Add(MenuCommand value)
		{
			list.Add(value);
			OnChanged();
			return value;
		}

		public void AddRange(MenuCommand[] values)
		{
			list.AddRange(values);
			OnChanged();
		}

		public void RemoveAt(int index)
		{
			list.RemoveAt(index);
			OnChanged();
		}

		public void Clear()
		{
			list.Clear();
			OnChanged();
		}

		public IEnumerator GetEnumerator()
		{
			return list.GetEnumerator();
		}

		private void OnChanged()
		{
			EventHandler handler = Changed;
			if (handler != null)
				handler(this, EventArgs.Empty);
		}
	}
}
