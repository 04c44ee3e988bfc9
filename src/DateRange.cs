using System;
using System.ComponentModel;

using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Object that represents a range of dates.
	/// </summary>
	public class DateRange : Infragistics.Shared.SubObjectBase
	{		
		#region Data Members

		private UltraCalendarInfo		owningCalendarInfo		= null;
		private Day						firstDay				= null;
		private Day						lastDay					= null;
		private DateTime				startDate				= DateTime.MinValue;
		private DateTime				endDate					= DateTime.MaxValue;
		private DaysCollection			days					= null;

		#endregion // Data Members

		internal DateRange( UltraCalendarInfo owningCalendarInfo, DateTime startDate, DateTime endDate )
		{
			if ( null == owningCalendarInfo )
			{
				throw new ArgumentNullException( SR.GetString("LE_ArgumentNullException_7") );
			}

			this.owningCalendarInfo = owningCalendarInfo;
			// Reset overwrites the MinValue and MaxValue initializers, so the bounds are always
			// ordered and time-free.
			this.Reset( startDate, endDate );
		}

		#region Properties

		#region FirstDay

		/// <summary>
		/// Returns the first day in the date range.
		/// </summary>
		public Day FirstDay
		{
			get
			{
				// Create the day on demand.
				// 
				if ( null == this.firstDay )
					this.firstDay = this.owningCalendarInfo.GetDay( this.startDate, true );

				return this.firstDay;
			}
		}

		#endregion // FirstDay

		#region LastDay

		/// <summary>
		/// Returns the last day in the date range.
		/// </summary>
		public Day LastDay
		{
			get
			{
				// Create the day on demand.
				// 
				if ( null == this.lastDay )
					this.lastDay = this.owningCalendarInfo.GetDay( endDate, true );

				return this.lastDay;
			}
		}

		#endregion // LastDay

		#region EndDate

		/// <summary>
		/// Returns the end date of the date range.
		/// </summary>
		public DateTime EndDate
		{
			get
			{
				return this.endDate;
			}
		}

		#endregion // EndDate
		
		#region StartDate

		/// <summary>
		/// Returns the start date of the date range.
		/// </summary>
		public DateTime StartDate
		{
			get
			{
				return this.startDate;
			}
		}

		#endregion // StartDate

		#endregion // Properties

		#region Methods

		#region Reset

		internal void Reset( DateTime startDate, DateTime endDate )
		{
			// Both dates are reduced to midnight, and the earlier one always becomes startDate.
			// For example, a start on day 5 at 14:00 and an end on day 3 at 09:00 give start day 3
			// and end day 5. Equal days give a one-day range.
			if ( startDate < endDate )
			{
				this.startDate = UltraCalendarInfo.RemoveTime( startDate );
				this.endDate = UltraCalendarInfo.RemoveTime( endDate );
			}
			else
			{
				this.endDate = UltraCalendarInfo.RemoveTime( startDate );
				this.startDate = UltraCalendarInfo.RemoveTime( endDate );
			}

			// All cached values depend on the old bounds, so they are dropped here and rebuilt on
			// next access.
			this.firstDay = null;
			this.lastDay = null;
			this.days = null;
		}

		#endregion // Reset

		#region Days

		/// <summary>
		/// Returns the days collection object that represents all the days in the specified date range.
		/// </summary>
		public DaysCollection Days
		{
			get
			{
				if ( null == this.days )
				{
					this.days = new DaysCollection( this.CalendarInfo );
				
					DateTime date = this.startDate;

					// The loop includes both ends but adds only selectable dates, so Days can hold
					// fewer entries than the span. A three-day range with one unselectable date
					// yields two days.
					for ( ; date <= this.endDate; date = date.AddDays( 1 ) )
					{
						if ( this.CalendarInfo.IsDateSelectable( date ) )
							days.Add( this.owningCalendarInfo.GetDay( date, true ) );
					}

					// This is raised only when the collection is rebuilt, that is, on the first
					// access after Reset or ClearDaysCollection.
					this.NotifyPropChange( PropertyIds.SelectedDays );
				}

				return this.days;
			}
		} 

		#endregion // Days

		#region IsDateInRange

		internal bool IsDateInRange( DateTime date )
		{
			DateTime day = UltraCalendarInfo.RemoveTime( date );

			// Time of day is ignored and both bounds are inclusive.
			if ( day >= this.startDate && day <= this.endDate )
				return true; // in between date range

			return false;
		}

		#endregion // IsDateInRange

		#endregion // Methods

		#region CalendarInfo

		/// <summary>
		/// Returns the owning CalendarInfo object.
		/// </summary>
		[ Browsable( false ), EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public UltraCalendarInfo CalendarInfo
		{
			get
			{
				return this.owningCalendarInfo;
			}
		}

		#endregion // CalendarInfo

		#region ClearDaysCollection

		// Clears the days collection when the selected dates are changed, so that
		// it gets recreated.
		//
		internal void ClearDaysCollection( )
		{
			// Only the days list is dropped. The bounds and cached first and last days stay valid.
			this.days = null;
		}

		#endregion // ClearDaysCollection
	}
}
