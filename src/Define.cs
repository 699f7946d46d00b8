/*
 * Holds the application's display and behaviour settings in one shared instance, which the static
 * constructor creates and fills with defaults and which is reached through Options. Each setting
 * is a plain field behind a property. The property's attributes give the name, category and
 * description that a property grid shows, so the settings can be edited in such a grid and read by
 * the rest of the program. Reset is where the non-zero defaults are set. Calling it again restores
 * them and replaces the patient font with a new Font object.
 */
using System.ComponentModel;
using System.Drawing;

namespace needle
{
	/// <summary>
	/// Colour themes that can be chosen through Style; Reset selects Cake.
	/// </summary>
	public enum enumStyleLayout { Azure, Dark, Nature, Dawn, Corn, Chocolate, Navy, Ice, Vanilla, Canela, Cake};	
	

	public class Define
	{
		/// <summary>
		/// Single shared instance returned by Options, assigned once in the static constructor.
		/// </summary>
		private static Define _options;

		bool _secure = false;
		enumStyleLayout _style;
		
		/// <summary>
		/// These initial values are zero, false or Color.Empty and only hold until Reset runs. An
		/// instance made with new Define() and never reset keeps them, and its patient font stays
		/// null.
		/// </summary>
		int _daysToShow = 0;
		int _halfHourHeight = 0;
		bool _patientsGrid = false;
		int _price = 0;
		bool _scroll = false;
		bool _allowNew = false;
		bool _inplaceEditing = false;
		bool _notifier = false;
		int _startHour = 0;
		int _endHour = 0;
		bool _locked = false;
		bool _visit = false;
		bool _invoice = false;
		bool _online = false;
		bool _autoComplete = false;
		bool _mask = false;
		Color _maskColor = Color.Empty;
		bool _masknew;
		private Color _newColor;
		Color _invoiceColor;
		private Color _patientColor;
		Font _patientFont;
		private Color _defaultColor;
		int _StartRow = 0;
		int _MaxRow = 0;
		
		/// <summary>
		/// Runs once before Options is first read, so callers see the defaults from Reset and never
		/// the zeroed field values.
		/// </summary>
		static Define ()
		{
			_options = new Define();
			_options.Reset();
		}

		/// <summary>
		/// Overwrites every setting with its default, discarding any change made through the
		/// setters. For example, HalfHourHeight returns to 47, and the journal spans StartHour 7 to
		/// EndHour 23 over 7 days.
		/// </summary>
		public void Reset()
		{
			_notifier = true;
			_secure = false;
			_scroll = true;
			_allowNew = true;
			_inplaceEditing = true;
			_visit = false;
			_locked = false;
			_invoice = false;
			_autoComplete = true;

			_style = enumStyleLayout.Cake;
			_StartRow = 3;
			_MaxRow = 798;

			_halfHourHeight = 47;
			_patientsGrid = false;
			_daysToShow = 7;
			_startHour = 7;
			_endHour = 23;
			_price = 40;
			_online = false;
			_mask = true;
			_maskColor = Color.LavenderBlush;
			_masknew = true;
			_newColor = Color.Coral;
			_patientColor = Color.Beige;
			_patientFont = new Font("Segoe UI", 7, FontStyle.Regular);
			_invoiceColor = Color.LightSteelBlue;
			_defaultColor = Color.Lavender;
		}

		/// <summary>
		/// Returns the same instance on every call, so a change made through one reader's setter is
		/// seen by all others.
		/// </summary>
		public static Define Options
		{
			get { return _options; }
		}

		/// <summary>
		/// ReadOnly(true) makes a property grid show Online without letting the user edit it; code
		/// can still assign it through the setter.
		/// </summary>
		[ReadOnly(true)]
		[DisplayName("On line")]
		[Category("Needle")]
		[Description ("Sistema de servicios desconectado")]
		public bool Online { get { return _online; } set { _online = value; } }

		[DisplayName("Pacientes")]
		[Category("Needle")]
		[Description("Modificar pacientes en la búsqueda de citas [experimental]")]
		public bool PatientsGrid { get { return _patientsGrid; } set { _patientsGrid = value; } }
		[Category("Needle")]
		[Description("Altura de las citas en el diario")]
		[DisplayName("Altura")]
		public int HalfHourHeight { get { return _halfHourHeight; } set { _halfHourHeight = value; } }
		/// <summary>
		/// The hour, height and day setters store any int without range checks, so a StartHour
		/// later than EndHour or a negative value is kept as given.
		/// </summary>
		[Description("Hora de inicio del diario")]
		[Category("Needle")]
		[DisplayName("Hora de inicio")]
		public int StartHour { get { return _startHour; } set { _startHour = value; } }
		[DisplayName("Hora de cierre")]
		[Category("Needle")]
		[Description("Hora de cierre del diario")]
		public int EndHour { get { return _endHour; } set { _endHour = value; } }

		/// <summary>
		/// DefaultValue only tells a property grid which value counts as the default, for its bold
		/// display and its reset command; it never assigns the field, which only Reset sets.
		/// </summary>
		[Category("Pacientes")]
		[DisplayName("Completar")]
		[Description("Completar busqueda de pacientes")]
		[DefaultValue(true)]
		public bool AutoComplete { get { return _autoComplete; } set { _autoComplete = value; } }

		[Category("Pacientes")]
		[DisplayName("Facturadas")]
		[Description("Mostrar citas facturadas")]
		[DefaultValue(true)]
		public bool Invoice { get { return _invoice; } set { _invoice = value; } }

		[Category("Needle")]
		[DisplayName("Notificador")]
		[Description("Mostrar asistente informativo")]
		[DefaultValue(true)]
		public bool Notifier { get { return _notifier; } set { _notifier = value; } }

		[DefaultValue(true)]
		[DisplayName("Pendientes")]
		[Category("Calendario")]
		[Description("Mostrar citas pendientes en el calendario")]
		public bool Locked { get { return _locked; } set { _locked = value; } }
		[Category("Calendario")]
		[DefaultValue(true)]
		[DisplayName("Visitas")]
		[Description("Mostrar visitas y citas del paciente")]
		public bool Visit { get { return _visit; } set { _visit = value; } }

		[Category("Needle")]
		[DisplayName("Marca")]
		[Description("Marcar citas modificadas")]
		[DefaultValue(true)]
		public bool Mask { get { return _mask; } set { _mask = value; } }

		[Category("Needle")]
		[DisplayName("Marca se selección")]
		[DefaultValue(true)]
		[Description("Color de la cita cuando es modificada")]
		public Color MaskColor { get { return _maskColor; } set { _maskColor = value; } }

		[Category("Needle")]
		[DisplayName("Paciente")]
		[Description("Color de paciente en el diario de citas")]
		[DefaultValue(true)]
		public Color PatientColor { get { return _patientColor; } set { _patientColor = value; } }

		[Category("Needle")]
		[Description("Tipo de letra del paciente en el diario de citas")]
		[DisplayName("Fuente")]
		public Font PatientFont { get { return _patientFont; } set { _patientFont = value; } }

		[Category("Needle")]
		[DisplayName("Marca nueva")]
		[Description("Marcar las citas nuevas")]
		[DefaultValue(true)]
		public bool MaskNew { get { return _masknew; } set { _masknew = value; } }

		[Category("Needle")]
		[DisplayName("Facturación")]
		[Description("Color de citas facturadas")]
		public Color InvoiceColor { get { return _invoiceColor; } set { _invoiceColor = value; } }

		[DisplayName("Nuevo")]
		[Category("Needle")]
		[Description("Color de nuevas citas o nuevos pacientes")]
		public Color NewColor { get { return _newColor; } set { _newColor = value; } }
		[Category("Needle")]
		[DisplayName("Color")]
		[Description("Color predeterminado de citas y pacientes")]
		public Color DefaultColor { get { return _defaultColor; } set { _defaultColor = value; } }
	
		/// <summary>
		/// Browsable(false) hides Price from a property grid, so only code can change it; Reset
		/// sets it to 40.
		/// </summary>
		[DisplayName("Precio")]
		[Category("Cita")]
		[Browsable(false)]
		[Description("Importe prdeterminado de las citas.")]
		[DefaultValue(40)]
		public int Price { get { return _price; } set { _price = value; } }

		[Category("Needle")]
		[DisplayName("Seguridad")]
		[Description("Activar seguridad del sistema")]
		[DefaultValue(true)]
		public bool Secure { get { return _secure; } set { _secure = value; } }

		[Category("Needle")]
		[DisplayName("Permitir editar")]
		[Description("Permitir editar cita en el diario.")]
		public bool InplaceEditing { get { return _inplaceEditing; } set { _inplaceEditing = value; } }

		[Category("Needle")]
		[DisplayName("Permitir nueva")]
		[Description("Permitir nueva cita en el diario.")]
		public bool AllowNew { get { return _allowNew; } set { _allowNew = value; } }

		[Description("Permitir scroll en el diario.")]
		[Category("Needle")]
		[DisplayName("Permitir Scroll")]
		public bool AllowScroll { get { return _scroll; } set { _scroll = value; } }

		[Category("Needle")]
		[DefaultValue(true)]
		[DisplayName("Dias")]
		[Description("Dias máximos a mostrar en el diario.")]
		public int DaysToShow { get { return _daysToShow; } set { _daysToShow = value; } }

		/// <summary>
		/// Selects one of the enumStyleLayout themes; the property only stores the choice, and
		/// Reset sets it to Cake.
		/// </summary>
		[Category("Needle")]
		[Description("Colores de la aplicación")]
		[DisplayName("Estilo")]

		public enumStyleLayout Style { get { return _style; } set { _style = value; } }


		/// <summary>
		/// Together with MaxRow, sets which rows of the patient Excel sheet are imported; Reset
		/// sets this to 3 and MaxRow to 798.
		/// </summary>
		[Description("Fila inicial en el documento excel de pacientes")]
		[DisplayName("Fila inicial")]
		[Category("Excel")]
		public int StartRow
		{
			get { return _StartRow; }
			set { _StartRow = value; }
		}

		[DisplayName("Filas a importar")]
		[Category("Excel")]
		[Description("Número de pacientes a importar")]
		public int MaxRow
		{
			get { return _MaxRow; }
			set { _MaxRow = value; }
		}
	
	}
}
