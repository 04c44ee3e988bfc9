using System;
using System.Collections;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// A collection of <see cref="Day"/> objects.
	/// </summary>
	public class DaysCollection : ReadOnlyCollectionBase
	{
		/// <summary>
		/// Initializes a new, empty collection of the days of a calendar.
		/// </summary>
		public DaysCollection( UltraCalendarInfo calendarInfo )
		{
		}

		/// <summary>
		/// Returns the day at the index given.
		/// </summary>
		public Day this[ int index ]
		{
			get { return (Day)this.InnerList[ index ]; }
		}

		internal void Add( Day day )
		{
			this.InnerList.Add( day );
		}
	}
}
