using System;
using Infragistics.Win.UltraWinSchedule;
using Xunit;

namespace UltraWinSchedule.Tests
{
	public class NoteTests
	{
		[Fact]
		public void NotesOnACalendar()
		{
			UltraCalendarInfo calendarInfo = new UltraCalendarInfo( );
			Note note = new Note( new DateTime( 2026, 3, 4, 10, 30, 0 ) );
			calendarInfo.Notes.Add( note );
			Assert.Equal( new DateTime( 2026, 3, 4 ), note.Date );
		}
	}
}
