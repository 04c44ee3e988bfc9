using System;
using System.Collections;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// The date ranges selected on a calendar.
	/// </summary>
	public class SelectedDateRanges : ReadOnlyCollectionBase
	{
		private UltraCalendarInfo calendarInfo = null;

		internal SelectedDateRanges( UltraCalendarInfo calendarInfo )
		{
			this.calendarInfo = calendarInfo;
		}

		/// <summary>
		/// Returns the date range at the index given.
		/// </summary>
		public DateRange this[ int index ]
		{
			get { return (DateRange)this.InnerList[ index ]; }
		}

		/// <summary>
		/// Selects the dates from start to end (in either order) and returns their range.
		/// </summary>
		public DateRange Add( DateTime start, DateTime end )
		{
			DateRange range = new DateRange( this.calendarInfo, start, end );
			this.InnerList.Add( range );
			return range;
		}

		/// <summary>
		/// Removes every selected date range.
		/// </summary>
		public void Clear( )
		{
			this.InnerList.Clear( );
		}
	}
}
