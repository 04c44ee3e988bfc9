/*
 * Builds DataTables of owners, notes and appointments, binds each one to an UltraCalendarInfo
 * through its data binding object, then prints the calendar's Owners, Notes and Appointments
 * collections. Each note and appointment names its owner by an OwnerKey value that matches an
 * owner's Key. It then edits a note and reads its row, copies a note through Save and FromBytes,
 * and prints the days of a selected date range.
 */
using System;
using System.Data;
using Infragistics.Win.UltraWinSchedule;

namespace Example
{
	/// <summary>
	/// Binds owners, notes and appointments held in DataTables to a calendar and prints what it holds.
	/// </summary>
	public static class Program
	{
		public static void Main( )
		{
			UltraCalendarInfo calendarInfo = new UltraCalendarInfo( );

			// Owners first: binding them clears the calendar's notes and appointments.
			//
			DataTable owners = new DataTable( "Owners" );
			// Key must end up non-empty in each row: when asked to check, Owner.DirtyItem reports
			// an owner as valid only if its key has at least one character.
			owners.Columns.Add( "Key" );
			owners.Columns.Add( "Name" );
			owners.Columns.Add( "EmailAddress" );
			owners.Columns.Add( "Visible", typeof( bool ) );
			owners.Rows.Add( "ann", "Ann Smith", "ann@example.org", true );
			owners.Rows.Add( "bob", "Bob Jones", "bob@example.org", false );

			OwnersDataBinding ownersBinding = calendarInfo.DataBindingsForOwners;
			ownersBinding.KeyMember = "Key";
			ownersBinding.NameMember = "Name";
			ownersBinding.EmailAddressMember = "EmailAddress";
			ownersBinding.VisibleMember = "Visible";
			// The members are named before DataSource is set, so the mapping is in place when the
			// owner rows are bound.
			ownersBinding.DataSource = owners;

			DataTable notes = new DataTable( "Notes" );
			notes.Columns.Add( "Date", typeof( DateTime ) );
			notes.Columns.Add( "Description" );
			notes.Columns.Add( "OwnerKey" );
			notes.Rows.Add( new DateTime( 2026, 12, 14 ), "Order the cake", "ann" );
			notes.Rows.Add( new DateTime( 2026, 12, 15 ), "Book the room", "bob" );

			NotesDataBinding notesBinding = calendarInfo.DataBindingsForNotes;
			notesBinding.DateMember = "Date";
			notesBinding.DescriptionMember = "Description";
			// These values must equal the Key column of an owner row, here ann and bob.
			notesBinding.OwnerKeyMember = "OwnerKey";
			notesBinding.DataSource = notes;

			DataTable appointments = new DataTable( "Appointments" );
			appointments.Columns.Add( "Start", typeof( DateTime ) );
			appointments.Columns.Add( "End", typeof( DateTime ) );
			appointments.Columns.Add( "Subject" );
			appointments.Columns.Add( "OwnerKey" );
			appointments.Rows.Add( new DateTime( 2026, 12, 14, 9, 0, 0 ), new DateTime( 2026, 12, 14, 10, 0, 0 ), "Team meeting", "ann" );

			AppointmentsDataBinding appointmentsBinding = calendarInfo.DataBindingsForAppointments;
			appointmentsBinding.StartDateTimeMember = "Start";
			appointmentsBinding.EndDateTimeMember = "End";
			appointmentsBinding.SubjectMember = "Subject";
			appointmentsBinding.OwnerKeyMember = "OwnerKey";
			appointmentsBinding.DataSource = appointments;

			foreach ( Owner owner in calendarInfo.Owners )
				Console.WriteLine( "Owner {0}: {1} <{2}> visible={3}", owner.Key, owner.Name, owner.EmailAddress, owner.Visible );

			foreach ( Note note in calendarInfo.Notes )
				Console.WriteLine( "Note {0:yyyy-MM-dd} '{1}' of {2}, visible={3}", note.Date, note.Description, note.Owner.Name, note.VisibleResolved );

			foreach ( Appointment appointment in calendarInfo.Appointments )
				Console.WriteLine( "Appointment {0:yyyy-MM-dd HH:mm}-{1:HH:mm} '{2}' of {3}", appointment.StartDateTime,
					appointment.EndDateTime, appointment.Subject, appointment.Owner.Name );

			// An edit of a note goes back to its row.
			//
			calendarInfo.Notes[ 0 ].Description = "Order the cake and candles";
			// Reads the DataTable row directly, so the printout shows whether the description edit
			// reached the source.
			Console.WriteLine( "Row 0 of Notes: {0}", notes.Rows[ 0 ][ "Description" ] );

			// A note saved to bytes and read back.
			//
			Note copy = Note.FromBytes( calendarInfo.Notes[ 1 ].Save( ) );
			// The copy comes from bytes and is never passed to NotesCollection.Add, so it stays
			// outside the calendar's notes; its owner is shown by the key string.
			Console.WriteLine( "Read back: {0:yyyy-MM-dd} '{1}' owner key {2}", copy.Date, copy.Description, copy.OwnerKey );

			// A selected date range and its days.
			//
			calendarInfo.MaxDate = new DateTime( 2026, 12, 16 );
			// The start given, 12-17, is later than the end, 12-13, and past MaxDate, 12-16; the
			// printout shows which start and end the range kept.
			DateRange range = calendarInfo.SelectedDateRanges.Add( new DateTime( 2026, 12, 17 ), new DateTime( 2026, 12, 13 ) );
			Console.Write( "Selected {0:yyyy-MM-dd} to {1:yyyy-MM-dd}, days:", range.StartDate, range.EndDate );
			// The Day constructor removes the time from each Date, so the MM-dd format shows whole
			// dates.
			foreach ( Day day in range.Days )
				Console.Write( " {0:MM-dd}", day.Date );
			Console.WriteLine( );
		}
	}
}
