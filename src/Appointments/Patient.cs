using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace needle.Appointments
{
	/// <summary>
	/// A patient of the practice. StartDate is the birth date. Shown as text (a grid cell bound
	/// to an appointment's Patient), a patient reads as its ToString, the name.
	/// </summary>
	[TypeConverter(typeof(TypeConverter))]
	public interface IPatient
	{
		string Name { get; set; }
		string CODE { get; set; }
		string Phone { get; set; }
		string Address { get; set; }
		string Work { get; set; }
		string Text { get; set; }
		DateTime StartDate { get; set; }
	}

	[Serializable]
	public class Patient : IPatient
	{
		private string id = Guid.NewGuid().ToString();

		public Patient()
		{
		}

		public Patient(string name)
		{
			Name = name;
		}

		public Patient(string code, string name, string work, string address, string phone, DateTime startDate, string text)
		{
			CODE = code;
			Name = name;
			Work = work;
			Address = address;
			Phone = phone;
			StartDate = startDate;
			Text = text;
		}

		/// <summary>Stable identity, used by the grids' ID columns.</summary>
		public string ID { get { return id; } set { id = value; } }
		public string Name { get; set; }
		public string CODE { get; set; }
		public string Phone { get; set; }
		public string Address { get; set; }
		public string Work { get; set; }
		public string Text { get; set; }
		public DateTime StartDate { get; set; }

		/// <summary>The patient itself, the value member of the grids' patient combo column.</summary>
		[XmlIgnore]
		public Patient This { get { return this; } }

		public override string ToString()
		{
			return Name;
		}
	}
}
