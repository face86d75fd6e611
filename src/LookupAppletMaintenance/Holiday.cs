using System;
using Welririx.Core.DataObjects;

namespace Welririx.Resources
{
	/// <summary>
	///		A holiday of the Resources module
	/// </summary>
	public interface IHoliday : IBusObj
	{
		DateTime HolidayDate { get; set; }
		string Comments { get; set; }
	}

	/// <summary>
	///		The holiday business object, keyed by its date
	/// </summary>
	public class Holiday : BusObj, IHoliday
	{
		private DateTime m_HolidayDate;
		private string m_Comments;

		public DateTime HolidayDate
		{
			get { return m_HolidayDate; }
			set { m_HolidayDate = value; }
		}

		public string Comments
		{
			get { return m_Comments; }
			set { m_Comments = value; }
		}

		/// <summary>
		/// The date is the key, so two holidays on one date collide.
		/// </summary>
		protected override object Key
		{
			get { return m_HolidayDate; }
		}
	}
}
