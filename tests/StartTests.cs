/*
 * Checks that a newly built NeedleWindow names its calendar file inside its folder, has created
 * that file, finds the given menu entry and starts on the calendar tab.
 */
using System;
using System.IO;
using needle.UI.Controls.Flat.Windows.Forms;
using Xunit;

namespace needle.Tests
{
	public class StartTests
	{
		[Fact]
		public void TheWindowOpensTheCalendarWithItsMenusAndTabs()
		{
			// Disposing through using runs even when an assertion fails.
			using (NeedleWindow window = new NeedleWindow())
			{
				Assert.Equal(Path.Combine(window.Folder, "needle.test.indb"), window.CalendarFile);
				Assert.True(File.Exists(window.CalendarFile));
				Assert.NotNull(window.Menu("Avanzado", "Esquema..."));
				TabControl tabs = window.Field<TabControl>("tabControlNeedle");
				Assert.Equal("Calendario de la consulta", tabs.SelectedTab.Title);
			}
		}
	}
}
