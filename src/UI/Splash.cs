/*
 * Builds a borderless, centred start-up window in code. The gray form colour shows through a
 * one-pixel padding as a frame around two white labels: a large title and a 30-pixel status line
 * at the bottom.
 */
using System.Drawing;
using System.Windows.Forms;

namespace needle.UI
{
	/// <summary>
	/// The small borderless window with the program's name shown while the program starts.
	/// </summary>
	public class Splash : Form
	{
		public Splash()
		{
			FormBorderStyle = FormBorderStyle.None;
			StartPosition = FormStartPosition.CenterScreen;
			ShowInTaskbar = false;
			ClientSize = new Size(320, 140);
			BackColor = Color.Gray;
			Padding = new Padding(1);
			Text = "needle";

			Label name = new Label();
			name.Text = "needle";
			name.Font = new Font(FontFamily.GenericSansSerif, 28F, FontStyle.Bold);
			name.ForeColor = Color.FromArgb(51, 102, 153);
			name.BackColor = Color.White;
			name.TextAlign = ContentAlignment.MiddleCenter;
			name.Dock = DockStyle.Fill;

			Label info = new Label();
			info.Text = "Agenda de citas. Iniciando...";
			info.ForeColor = Color.DimGray;
			info.BackColor = Color.White;
			info.TextAlign = ContentAlignment.MiddleCenter;
			info.Dock = DockStyle.Bottom;
			info.Height = 30;

			// The fill label is added first, so it is docked last and takes only the space left
			// above the bottom label.
			Controls.Add(name);
			Controls.Add(info);
		}
	}
}
