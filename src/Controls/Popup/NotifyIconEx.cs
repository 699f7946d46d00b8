using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace needle.UI.Controls
{
	/// <summary>
	/// The program's tray icon, with balloon messages. It wraps a NotifyIcon; where the desktop
	/// has no tray, the icon and its balloons just do not show.
	/// </summary>
	public class NotifyIconEx : Component
	{
		/// <summary>
		/// The icon shown in a balloon.
		/// </summary>
		public enum NotifyInfoFlags { None, Info, Warning, Error }

		readonly NotifyIcon _icon = new NotifyIcon();

		public NotifyIconEx()
		{
			_icon.Click += delegate { OnEvent(Click); };
			_icon.DoubleClick += delegate { OnEvent(DoubleClick); };
			_icon.BalloonTipClicked += delegate { OnEvent(BalloonClick); };
		}

		public event EventHandler Click;
		public event EventHandler DoubleClick;
		public event EventHandler BalloonClick;

		public ContextMenu ContextMenu
		{
			get { return _icon.ContextMenu; }
			set { _icon.ContextMenu = value; }
		}

		public Icon Icon
		{
			get { return _icon.Icon; }
			set { _icon.Icon = value; }
		}

		public string Text
		{
			get { return _icon.Text; }
			set { _icon.Text = value; }
		}

		public bool Visible
		{
			get { return _icon.Visible; }
			set { _icon.Visible = value; }
		}

		/// <summary>
		/// Shows a balloon over the icon. A balloon with no text is not shown; a tray that cannot
		/// show it is no error. Mono's balloon is a window that takes the focus when shown, so the
		/// focus is given back to the control that had it (typing goes on where it was).
		/// </summary>
		public void ShowBalloon(string title, string text, NotifyInfoFlags type, int timeoutInMilliSeconds)
		{
			if (string.IsNullOrEmpty(text))
				return;
			ToolTipIcon icon = type == NotifyInfoFlags.Info ? ToolTipIcon.Info
				: type == NotifyInfoFlags.Warning ? ToolTipIcon.Warning
				: type == NotifyInfoFlags.Error ? ToolTipIcon.Error : ToolTipIcon.None;
			Control focused = null;
			foreach (Form form in Application.OpenForms)
			{
				Control c = form;
				while (c is ContainerControl && ((ContainerControl)c).ActiveControl != null)
					c = ((ContainerControl)c).ActiveControl;
				if (c.Focused)
					focused = c;
			}
			try
			{
				_icon.BalloonTipTitle = title ?? string.Empty;
				_icon.BalloonTipText = text;
				_icon.BalloonTipIcon = icon;
				_icon.ShowBalloonTip(Math.Max(0, timeoutInMilliSeconds));
				if (focused != null && !focused.IsDisposed && !focused.Focused && focused.CanFocus)
					focused.Focus();
			}
			catch (Exception ex)
			{
				System.Diagnostics.Debug.Write(ex.Message);
			}
		}

		/// <summary>
		/// The text of the last balloon shown (for tests).
		/// </summary>
		internal string BalloonText
		{
			get { return _icon.BalloonTipText; }
		}

		/// <summary>
		/// Takes the icon out of the tray.
		/// </summary>
		public void Remove()
		{
			_icon.Visible = false;
		}

		void OnEvent(EventHandler handler)
		{
			if (handler != null)
				handler(this, EventArgs.Empty);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				_icon.Dispose();
			base.Dispose(disposing);
		}
	}
}
