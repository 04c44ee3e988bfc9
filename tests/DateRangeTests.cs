/*
 * Checks that a range added end first, with a time of day, is stored as whole days in order. It
 * also checks that its day list follows the calendar's min and max dates and that selection shows
 * on days until the ranges are cleared.
 */
using System;
using Infragistics.Win.UltraWinSchedule;
using Xunit;

namespace UltraWinSchedule.Tests
{
	public class DateRangeTests
	{
		[Fact]
		public void SelectedDateRangeHoldsItsSelectableDays( )
		{
			UltraCalendarInfo calendarInfo = new UltraCalendarInfo( );
			// The range puts the dates in order and drops the time, so days 6 through 10 give five
			// days, and Days[2] is day 8.
			DateRange range = calendarInfo.SelectedDateRanges.Add( new DateTime( 2026, 1, 10, 15, 0, 0 ), new DateTime( 2026, 1, 6 ) );

			Assert.Equal( new DateTime( 2026, 1, 6 ), range.StartDate );
			Assert.Equal( new DateTime( 2026, 1, 10 ), range.EndDate );
			Assert.Equal( range.StartDate, range.FirstDay.Date );
			Assert.Equal( range.EndDate, range.LastDay.Date );
			Assert.Equal( 5, range.Days.Count );
			Assert.Same( calendarInfo.GetDay( new DateTime( 2026, 1, 8 ), false ), range.Days[ 2 ] );

			calendarInfo.MinDate = new DateTime( 2026, 1, 7 );
			calendarInfo.MaxDate = new DateTime( 2026, 1, 8 );
			Assert.Equal( 2, range.Days.Count );
			Assert.Equal( new DateTime( 2026, 1, 7 ), range.Days[ 0 ].Date );

			Assert.True( calendarInfo.GetDay( new DateTime( 2026, 1, 6 ), true ).Selected );
			Assert.False( calendarInfo.GetDay( new DateTime( 2026, 1, 11 ), true ).Selected );
			calendarInfo.SelectedDateRanges.Clear( );
			Assert.False( calendarInfo.GetDay( new DateTime( 2026, 1, 6 ), true ).Selected );
		}
	}
}
