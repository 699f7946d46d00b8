/*
 * Defines the appointment record the diary works with: an interface of its fields and a class that
 * stores them as auto-properties, with a string identity generated once per instance. The class is
 * marked serializable but keeps its colour, image and patient out of XML, so an XML round trip
 * keeps only the day, times, text, price, recurrence, image number and flags.
 */
using System;
using System.Drawing;
using System.Xml.Serialization;

namespace needle.Appointments
{
	/// <summary>
	/// An appointment of the diary: its day, times, text, price, image and state flags, and the
	/// patient it is linked to.
	/// </summary>
	public interface IAppointment
	{
		DateTime Date { get; set; }
		DateTime StartDate { get; set; }
		DateTime EndDate { get; set; }
		string String { get; set; }
		decimal Price { get; set; }
		bool IsNew { get; set; }
		Color GradientBackColor { get; set; }
		mcDayInfoRecurrence Recurrence { get; set; }
		int ImageID { get; set; }
		Image Image { get; set; }
		IPatient Patient { get; set; }
		bool Locked { get; set; }
		bool Invoice { get; set; }
		bool Receive { get; set; }
	}

	[Serializable]
	public class Appointment : IAppointment
	{
		/// <summary>
		/// A fresh GUID string for every new instance; the public ID setter lets a stored value
		/// replace it.
		/// </summary>
		private string id = Guid.NewGuid().ToString();

		/// <summary>
		/// XmlSerializer needs this parameterless constructor to rebuild an appointment.
		/// </summary>
		public Appointment()
		{
		}

		public Appointment(DateTime date, int imageID, string text, DateTime startDate, DateTime endDate, decimal price, mcDayInfoRecurrence recurrence)
		{
			Date = date;
			ImageID = imageID;
			String = text;
			StartDate = startDate;
			EndDate = endDate;
			Price = price;
			Recurrence = recurrence;
		}

		/// <summary>Stable identity, used by the grids' ID columns.</summary>
		public string ID { get { return id; } set { id = value; } }
		public DateTime Date { get; set; }
		public DateTime StartDate { get; set; }
		public DateTime EndDate { get; set; }
		public string String { get; set; }
		public decimal Price { get; set; }
		public bool IsNew { get; set; }
		[XmlIgnore]
		public Color GradientBackColor { get; set; }
		public mcDayInfoRecurrence Recurrence { get; set; }
		public int ImageID { get; set; }
		[XmlIgnore]
		public Image Image { get; set; }
		[XmlIgnore]
		public IPatient Patient { get; set; }
		public bool Locked { get; set; }
		public bool Invoice { get; set; }
		public bool Receive { get; set; }

		/// <summary>
		/// Shows the appointment's text, which can be null.
		/// </summary>
		public override string ToString()
		{
			return String;
		}
	}
}
