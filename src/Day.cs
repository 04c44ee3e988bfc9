using System;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Represents one date of the calendar.
	/// </summary>
	public class Day
	{
		#region Private Vars

		private UltraCalendarInfo calendarInfo = null;
		private DateTime date;

		#endregion Private Vars

		internal Day( UltraCalendarInfo calendarInfo, DateTime date )
		{
			this.calendarInfo = calendarInfo;
			this.date = UltraCalendarInfo.RemoveTime( date );
		}

		#region Properties

		/// <summary>
		/// Returns the date the day represents.
		/// </summary>
		public DateTime Date
		{
			get { return this.date; }
		}

		/// <summary>
		/// Returns the owning CalendarInfo object.
		/// </summary>
		public UltraCalendarInfo CalendarInfo
		{
			get { return this.calendarInfo; }
		}

		/// <summary>
		/// Returns true if a selected date range holds the day.
		/// </summary>
		public bool Selected
		{
			get
			{
				foreach ( DateRange range in this.calendarInfo.SelectedDateRanges )
				{
					if ( range.IsDateInRange( this.date ) )
						return true;
				}

				return false;
			}
		}

		#endregion Properties
	}
}
