/*
 * Holds a theme as one dictionary from colour-property name to Color, filled with the default plan
 * in the constructor. Every colour property is a one-line wrapper whose getter and setter pass
 * their own name to Get and Set through CallerMemberName. Set stores a changed colour and raises
 * the internal Changed event. Controls attach to that event through Follow and recolour or repaint
 * in their handlers. The two enums are the choices for the plan property and for the edit
 * controls' input masks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace needle.UI.Controls.Flat.Windows.Forms
{
	/// <summary>
	/// The colour plans a <see cref="StyleGuide"/> can be set to.
	/// </summary>
	public enum PlansColors
	{
		QuietNeedle
	}

	/// <summary>
	/// Input masks of the flat edit controls.
	/// </summary>
	public enum EditMask
	{
		None,
		Date,
		Integer,
		Decimal
	}

	/// <summary>
	/// A component holding the theme colours that the flat controls read when it is their Style.
	/// It starts with the QuietNeedle plan; setting a colour repaints the controls using it.
	/// </summary>
	public class StyleGuide : Component
	{
		/// <summary>
		/// Keyed by the exact property names. Every colour property must have its name in one of
		/// the constructor's Fill strings, or its getter and setter throw KeyNotFoundException.
		/// </summary>
		private readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

		/// <summary>Raised when a colour changes, so the controls using this style repaint.</summary>
		internal event EventHandler Changed;

		/// <summary>Moves a control's Changed handler from its old style to the new one.</summary>
		internal static StyleGuide Follow(StyleGuide old, StyleGuide value, EventHandler changed)
		{
			// Detaching before attaching means that passing the same style again leaves exactly
			// one handler; a null on either side is simply skipped.
			if (old != null)
				old.Changed -= changed;
			if (value != null)
				value.Changed += changed;
			// Returns the new style so the caller can assign it in the same statement, as
			// TextBox.Style does.
			return value;
		}

		public StyleGuide()
		{
			// Each Fill gives one colour to a space-separated list of names, and a name listed
			// twice would keep the colour of the later Fill. Fill writes the dictionary directly,
			// so building the defaults raises no Changed.
			Fill(Color.FromArgb(222, 217, 207), "BorderColor BorderHotColor ButtonBorderColor ButtonBorderHotColor ButtonPressedColor DataGridHeaderBackColor DataGridLineColor DataGridParentRowsBackColor EditButtonPressedColor PanelAssBottomAreaColor PanelBottomAreaColor");
			Fill(Color.FromArgb(242, 242, 228), "ButtonColor DataGridBackgroundColor EditColor PanelAssClientAreaColor PanelAssLeftTitleColor PanelClientAreaColor PictureBoxColor RadioButtonColor TabControlBackColor TaskPanelBackColor TaskPanelBarBackColor");
			Fill(Color.FromArgb(231, 231, 214), "ButtonHotColor DockingBackColor DockingResizeBarColor EditButtonHotColor");
			Fill(Color.FromArgb(238, 238, 225), "EditDisabledColor EditReadOnlyColor");
			Fill(Color.FromArgb(153, 204, 204), "CheckColor PanelItemBackColor PanelTopOptionsColor");
			Fill(Color.Black, "ButtonTextColor DataGridForeColor DataGridHeaderForeColor DataGridParentRowsForeColor DockingInactiveTextColor NegativeNumberColor TextColor");
			Fill(Color.White, "CollapsiblePanelLineStartColor CollapsiblePanelLinkColor CollapsiblePanelTitleFontColor DataGridBackColor DataGridCaptionForeColor DataGridSelectionForeColor DockingActiveTextColor EditFocusedColor InfiniteProgressEndColor PanelItemForeColor TaskPanelTitleForeColor");
			Fill(Color.LightSteelBlue, "CollapsiblePanelBackColor DataGridCaptionBackColor DataGridLinkColor PanelAssLeftOptionsColor PanelAssRightTitleColor PanelItemAssBackColor PanelItemFlashColor PanelLeftOptionsColor TaskPanelTitleBackColor");
			Fill(Color.SlateGray, "FlashColor InfiniteProgressStartColor CalendarTitleForeColor");
			Fill(Color.SteelBlue, "ButtonFlashColor CollapsiblePanelBarBackColor");
			// Transparent here means the check box and the label skip their background fill when
			// they use this style.
			Fill(Color.Transparent, "CalendarTitleBackColor CheckBoxColor LabelColor");
			Fill(Color.Lavender, "CalendarForeColor CalendarTrailingForeColor CollapsiblePanelLineEndColor");
			Fill(Color.LightBlue, "CalendarBackColor");
			Fill(Color.LightSlateGray, "CollapsiblePanelEndColor");
			Fill(Color.CornflowerBlue, "CollapsiblePanelStartColor");
			Fill(Color.FromArgb(227, 241, 241), "DataGridAlternatingBackColor");
			Fill(Color.Navy, "DataGridSelectionBackColor");
			Fill(SystemColors.GrayText, "DisabledTextColor");
			Fill(Color.FromArgb(206, 206, 181), "DockingActiveColor");
			Fill(Color.FromArgb(224, 231, 214), "EditButtonColor");
			Fill(Color.FromArgb(227, 227, 213), "SelectionColor");
		}

		/// <summary>
		/// Also adds the guide to the container, which then disposes it along with itself; a null
		/// container just skips that step.
		/// </summary>
		public StyleGuide(IContainer container) : this()
		{
			if (container != null)
			{
				container.Add(this);
			}
		}

		/// <summary>
		/// Defaults to QuietNeedle, the enum's first value; the colours set by the constructor
		/// don't depend on this property.
		/// </summary>
		public PlansColors PlansOfColors { get; set; }

		/// <summary>
		/// Each property's name reaches Get and Set through CallerMemberName, so renaming a
		/// property means renaming its entry in the Fill strings too.
		/// </summary>
		public Color BorderColor { get { return Get(); } set { Set(value); } }
		public Color BorderHotColor { get { return Get(); } set { Set(value); } }
		public Color ButtonBorderColor { get { return Get(); } set { Set(value); } }
		public Color ButtonBorderHotColor { get { return Get(); } set { Set(value); } }
		public Color ButtonColor { get { return Get(); } set { Set(value); } }
		public Color ButtonFlashColor { get { return Get(); } set { Set(value); } }
		public Color ButtonHotColor { get { return Get(); } set { Set(value); } }
		public Color ButtonPressedColor { get { return Get(); } set { Set(value); } }
		public Color ButtonTextColor { get { return Get(); } set { Set(value); } }
		public Color CalendarBackColor { get { return Get(); } set { Set(value); } }
		public Color CalendarForeColor { get { return Get(); } set { Set(value); } }
		public Color CalendarTitleBackColor { get { return Get(); } set { Set(value); } }
		public Color CalendarTitleForeColor { get { return Get(); } set { Set(value); } }
		public Color CalendarTrailingForeColor { get { return Get(); } set { Set(value); } }
		public Color CheckBoxColor { get { return Get(); } set { Set(value); } }
		public Color CheckColor { get { return Get(); } set { Set(value); } }
		public Color CollapsiblePanelBackColor { get { return Get(); } set { Set(value); } }
		public Color CollapsiblePanelBarBackColor { get { return Get(); } set { Set(value); } }
		public Color CollapsiblePanelEndColor { get { return Get(); } set { Set(value); } }
		public Color CollapsiblePanelLineEndColor { get { return Get(); } set { Set(value); } }
		public Color CollapsiblePanelLineStartColor { get { return Get(); } set { Set(value); } }
		public Color CollapsiblePanelLinkColor { get { return Get(); } set { Set(value); } }
		public Color CollapsiblePanelStartColor { get { return Get(); } set { Set(value); } }
		public Color CollapsiblePanelTitleFontColor { get { return Get(); } set { Set(value); } }
		public Color DataGridAlternatingBackColor { get { return Get(); } set { Set(value); } }
		public Color DataGridBackColor { get { return Get(); } set { Set(value); } }
		public Color DataGridBackgroundColor { get { return Get(); } set { Set(value); } }
		public Color DataGridCaptionBackColor { get { return Get(); } set { Set(value); } }
		public Color DataGridCaptionForeColor { get { return Get(); } set { Set(value); } }
		public Color DataGridForeColor { get { return Get(); } set { Set(value); } }
		public Color DataGridHeaderBackColor { get { return Get(); } set { Set(value); } }
		public Color DataGridHeaderForeColor { get { return Get(); } set { Set(value); } }
		public Color DataGridLineColor { get { return Get(); } set { Set(value); } }
		public Color DataGridLinkColor { get { return Get(); } set { Set(value); } }
		public Color DataGridParentRowsBackColor { get { return Get(); } set { Set(value); } }
		public Color DataGridParentRowsForeColor { get { return Get(); } set { Set(value); } }
		public Color DataGridSelectionBackColor { get { return Get(); } set { Set(value); } }
		public Color DataGridSelectionForeColor { get { return Get(); } set { Set(value); } }
		public Color DisabledTextColor { get { return Get(); } set { Set(value); } }
		public Color DockingActiveColor { get { return Get(); } set { Set(value); } }
		public Color DockingActiveTextColor { get { return Get(); } set { Set(value); } }
		public Color DockingBackColor { get { return Get(); } set { Set(value); } }
		public Color DockingInactiveTextColor { get { return Get(); } set { Set(value); } }
		public Color DockingResizeBarColor { get { return Get(); } set { Set(value); } }
		public Color EditButtonColor { get { return Get(); } set { Set(value); } }
		public Color EditButtonHotColor { get { return Get(); } set { Set(value); } }
		public Color EditButtonPressedColor { get { return Get(); } set { Set(value); } }
		public Color EditColor { get { return Get(); } set { Set(value); } }
		public Color EditDisabledColor { get { return Get(); } set { Set(value); } }
		public Color EditFocusedColor { get { return Get(); } set { Set(value); } }
		public Color EditReadOnlyColor { get { return Get(); } set { Set(value); } }
		public Color FlashColor { get { return Get(); } set { Set(value); } }
		public Color InfiniteProgressEndColor { get { return Get(); } set { Set(value); } }
		public Color InfiniteProgressStartColor { get { return Get(); } set { Set(value); } }
		public Color LabelColor { get { return Get(); } set { Set(value); } }
		public Color NegativeNumberColor { get { return Get(); } set { Set(value); } }
		public Color PanelAssBottomAreaColor { get { return Get(); } set { Set(value); } }
		public Color PanelAssClientAreaColor { get { return Get(); } set { Set(value); } }
		public Color PanelAssLeftOptionsColor { get { return Get(); } set { Set(value); } }
		public Color PanelAssLeftTitleColor { get { return Get(); } set { Set(value); } }
		public Color PanelAssRightTitleColor { get { return Get(); } set { Set(value); } }
		public Color PanelBottomAreaColor { get { return Get(); } set { Set(value); } }
		public Color PanelClientAreaColor { get { return Get(); } set { Set(value); } }
		public Color PanelItemAssBackColor { get { return Get(); } set { Set(value); } }
		public Color PanelItemBackColor { get { return Get(); } set { Set(value); } }
		public Color PanelItemFlashColor { get { return Get(); } set { Set(value); } }
		public Color PanelItemForeColor { get { return Get(); } set { Set(value); } }
		public Color PanelLeftOptionsColor { get { return Get(); } set { Set(value); } }
		public Color PanelTopOptionsColor { get { return Get(); } set { Set(value); } }
		public Color PictureBoxColor { get { return Get(); } set { Set(value); } }
		public Color RadioButtonColor { get { return Get(); } set { Set(value); } }
		public Color SelectionColor { get { return Get(); } set { Set(value); } }
		public Color TabControlBackColor { get { return Get(); } set { Set(value); } }
		public Color TaskPanelBackColor { get { return Get(); } set { Set(value); } }
		public Color TaskPanelBarBackColor { get { return Get(); } set { Set(value); } }
		public Color TaskPanelTitleBackColor { get { return Get(); } set { Set(value); } }
		public Color TaskPanelTitleForeColor { get { return Get(); } set { Set(value); } }
		public Color TextColor { get { return Get(); } set { Set(value); } }

		private void Fill(Color color, string names)
		{
			foreach (string name in names.Split(' '))
			{
				colors[name] = color;
			}
		}

		/// <summary>
		/// Called without arguments from a property getter, so name is that property's own name.
		/// </summary>
		private Color Get([CallerMemberName] string name = null)
		{
			return colors[name];
		}

		private void Set(Color value, [CallerMemberName] string name = null)
		{
			// An unchanged colour raises nothing. Color equality also compares names, so
			// Color.Black and Color.FromArgb(0, 0, 0) count as different and do raise Changed.
			if (colors[name] == value)
			{
				return;
			}
			colors[name] = value;
			if (Changed != null)
			{
				// Handlers run synchronously, so setting several colours one after another
				// recolours every following control once per colour.
				Changed(this, EventArgs.Empty);
			}
		}
	}
}
