/*
 * Checks how AppointmentsDataBinding turns the rows of a DataTable into the calendar's
 * appointments, and how it writes appointment edits back into those rows. Each test builds a table
 * with AppointmentsTable and sets member names on the calendar info's binding. It then hands the
 * table over through Bind, which assigns the DataSource after naming the three date and subject
 * members. The tests cover DateTime columns, text date columns with a format string, the
 * universal-time date mode, and the AllPropertiesMember payload that carries one appointment's
 * values into another calendar.
 */
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using Infragistics.Win.UltraWinSchedule;
using Xunit;

namespace UltraWinSchedule.Tests
{
	public class AppointmentsDataBindingTests
	{
		/// <summary>
		/// DataBindingsForAppointments creates its binding once and then returns that same object,
		/// so members a test set on it before calling Bind stay set.
		/// </summary>
		private static AppointmentsDataBinding Bind( UltraCalendarInfo calendarInfo, DataTable table )
		{
			AppointmentsDataBinding binding = calendarInfo.DataBindingsForAppointments;
			binding.StartDateTimeMember = "Start";
			binding.EndDateTimeMember = "End";
			binding.SubjectMember = "Subject";
			binding.DataSource = table;
			return binding;
		}

		/// <summary>
		/// Rows come in flat, three values each, in the order start, end, subject; six values give
		/// two rows, and a count that is not a multiple of three makes rows[i + 1] or rows[i + 2]
		/// throw IndexOutOfRangeException.
		/// </summary>
		private static DataTable AppointmentsTable( Type dateType, params object[] rows )
		{
			DataTable table = new DataTable( "Appointments" );
			table.Columns.Add( "Start", dateType );
			table.Columns.Add( "End", dateType );
			// Added without a type, so the DataTable makes it a string column.
			table.Columns.Add( "Subject" );
			for ( int i = 0; i < rows.Length; i += 3 )
				table.Rows.Add( rows[ i ], rows[ i + 1 ], rows[ i + 2 ] );
			return table;
		}

		[Fact]
		public void RowsBecomeAppointmentsAndEditsGoBack( )
		{
			DataTable table = AppointmentsTable( typeof( DateTime ),
				new DateTime( 2026, 3, 1, 9, 0, 0 ), new DateTime( 2026, 3, 1, 10, 30, 0 ), "Standup",
				DBNull.Value, new DateTime( 2026, 3, 2, 10, 0, 0 ), "No start" );
			table.Columns.Add( "AllDay", typeof( bool ) );
			table.Columns.Add( "Units", typeof( int ) );
			table.Columns.Add( "Owner" );
			table.Rows[ 0 ][ "AllDay" ] = true;
			table.Rows[ 0 ][ "Units" ] = 1;
			table.Rows[ 0 ][ "Owner" ] = "ann";
			UltraCalendarInfo calendarInfo = new UltraCalendarInfo( );
			AppointmentsDataBinding binding = calendarInfo.DataBindingsForAppointments;
			binding.AllDayEventMember = "AllDay";
			binding.ReminderUnitsMember = "Units";
			binding.OwnerKeyMember = "Owner";
			Bind( calendarInfo, table );

			// Only the first row becomes an appointment, because the test expects a row whose
			// Start is DBNull to be left out.
			Appointment appointment = Assert.Single( calendarInfo.Appointments.Cast<Appointment>( ) );
			Assert.Equal( new DateTime( 2026, 3, 1, 9, 0, 0 ), appointment.StartDateTime );
			Assert.Equal( new DateTime( 2026, 3, 1, 10, 30, 0 ), appointment.EndDateTime );
			Assert.Equal( "Standup", appointment.Subject );
			Assert.True( appointment.AllDayEvent );
			Assert.Equal( ReminderUnits.Hours, appointment.ReminderUnits );
			Assert.Equal( "ann", appointment.OwnerKey );
			// The key "ann" is kept even though no owner has it, and the appointment's Owner then
			// reports itself unassigned.
			Assert.True( appointment.Owner.IsUnassigned );

			appointment.Subject = "Daily standup";
			appointment.EndDateTime = new DateTime( 2026, 3, 1, 9, 15, 0 );
			// The test expects edits to reach row 0 at once, with no separate save step.
			Assert.Equal( "Daily standup", table.Rows[ 0 ][ "Subject" ] );
			Assert.Equal( new DateTime( 2026, 3, 1, 9, 15, 0 ), table.Rows[ 0 ][ "End" ] );

			// Once the skipped row gets a start, it is expected to appear as the second
			// appointment.
			table.Rows[ 1 ][ "Start" ] = new DateTime( 2026, 3, 2, 9, 0, 0 );
			Assert.Equal( 2, calendarInfo.Appointments.Count );
			Assert.Equal( "No start", calendarInfo.Appointments[ 1 ].Subject );
		}

		[Fact]
		public void TextDatesAreParsedWithTheFormat( )
		{
			// The strings are day first, so with the format "dd/MM/yyyy HH:mm" the text "01/04"
			// reads as day 1 of month 4, not month 1.
			DataTable table = AppointmentsTable( typeof( string ), "01/04/2026 08:00", "01/04/2026 09:45", "Text dates" );
			UltraCalendarInfo calendarInfo = new UltraCalendarInfo( );
			AppointmentsDataBinding binding = calendarInfo.DataBindingsForAppointments;
			binding.DateTimeFormatString = "dd/MM/yyyy HH:mm";
			binding.DateTimeFormatInfo = CultureInfo.GetCultureInfo( "en-GB" );
			Bind( calendarInfo, table );

			Appointment appointment = calendarInfo.Appointments[ 0 ];
			Assert.Equal( new DateTime( 2026, 4, 1, 8, 0, 0 ), appointment.StartDateTime );
			Assert.Equal( new DateTime( 2026, 4, 1, 9, 45, 0 ), appointment.EndDateTime );

			appointment.StartDateTime = new DateTime( 2026, 4, 2, 7, 30, 0 );
			// Writing back uses the same format string, so the column gets text in that form
			// rather than a DateTime.
			Assert.Equal( "02/04/2026 07:30", table.Rows[ 0 ][ "Start" ] );
		}

		[Fact]
		public void UniversalTimeRowsReadAsLocalTime( )
		{
			DateTime utcStart = new DateTime( 2026, 6, 1, 12, 0, 0 );
			DataTable table = AppointmentsTable( typeof( DateTime ), utcStart, utcStart.AddHours( 2 ), "UTC" );
			UltraCalendarInfo calendarInfo = new UltraCalendarInfo( );
			// In this mode a value read from the column is taken as UTC and turned into local
			// time, and a value written back is turned into UTC again.
			calendarInfo.DataBindingsForAppointments.DateMembersSerializationMode = DateSerializationMode.SerializeDatesAsUniversalTime;
			Bind( calendarInfo, table );

			Appointment appointment = calendarInfo.Appointments[ 0 ];
			// SpecifyKind marks the column's unspecified value as UTC so that ToLocalTime shifts
			// it by the machine's offset; on a machine at UTC both values are the same.
			DateTime localStart = DateTime.SpecifyKind( utcStart, DateTimeKind.Utc ).ToLocalTime( );
			Assert.Equal( localStart, appointment.StartDateTime );

			appointment.StartDateTime = localStart.AddHours( 1 );
			Assert.Equal( utcStart.AddHours( 1 ), table.Rows[ 0 ][ "Start" ] );
		}

		[Fact]
		public void AllPropertiesMemberHoldsTheAppointmentsValues( )
		{
			DateTime start = new DateTime( 2026, 8, 1, 14, 0, 0 );
			DataTable table = AppointmentsTable( typeof( DateTime ), start, start.AddHours( 1 ), "Payload" );
			table.Columns.Add( "All" );
			UltraCalendarInfo calendarInfo = new UltraCalendarInfo( );
			AppointmentsDataBinding binding = Bind( calendarInfo, table );
			// This is set after the DataSource, and the test expects the payload to be written
			// once ReminderInterval and OwnerKey change.
			binding.AllPropertiesMember = "All";
			calendarInfo.Appointments[ 0 ].ReminderInterval = 15;
			calendarInfo.Appointments[ 0 ].OwnerKey = "ann";
			string payload = (string)table.Rows[ 0 ][ "All" ];
			Assert.Contains( XmlUtc( start ), payload );

			DataTable other = new DataTable( );
			other.Columns.Add( "All" );
			other.Rows.Add( payload );
			UltraCalendarInfo otherCalendarInfo = new UltraCalendarInfo( );
			DataTable owners = new DataTable( );
			owners.Columns.Add( "Key" );
			owners.Rows.Add( "ann" );
			owners.Rows.Add( "bob" );
			// The owners are bound first, so the payload's owner key can be matched to a real
			// owner.
			otherCalendarInfo.DataBindingsForOwners.KeyMember = "Key";
			otherCalendarInfo.DataBindingsForOwners.DataSource = owners;
			otherCalendarInfo.DataBindingsForAppointments.AllPropertiesMember = "All";
			// This table has only the payload column, so every value the appointment gets comes
			// from the payload.
			otherCalendarInfo.DataBindingsForAppointments.DataSource = other;

			Appointment appointment = Assert.Single( otherCalendarInfo.Appointments.Cast<Appointment>( ) );
			Assert.Equal( start, appointment.StartDateTime );
			Assert.Equal( start.AddHours( 1 ), appointment.EndDateTime );
			Assert.Equal( "Payload", appointment.Subject );
			Assert.Equal( 15, appointment.ReminderInterval );

			// A new owner key in the payload drops the owner found before.
			//
			Assert.Equal( "ann", appointment.Owner.Key );
			// The Replace depends on the payload holding the text OwnerKey="ann" exactly; if it
			// does not, the string stays the same and the next assertion fails.
			other.Rows[ 0 ][ "All" ] = payload.Replace( "OwnerKey=\"ann\"", "OwnerKey=\"bob\"" );
			Assert.Equal( "bob", appointment.Owner.Key );
		}

		private static string XmlUtc( DateTime local )
		{
			// Turns the local time to UTC and writes it in XML form with the Utc mode, which is
			// the text the test expects to find in the payload.
			return System.Xml.XmlConvert.ToString( local.ToUniversalTime( ), System.Xml.XmlDateTimeSerializationMode.Utc );
		}
	}
}
