/*
 * Tests owner data binding: rows become owners, notes find their owner by key, owner edits reach
 * rows and row edits reach owners. Binding owners empties the calendar's notes and appointments,
 * and a string payload member carries all owner values to another calendar. OwnersTable gives
 * three rows, the last with no key.
 */
using System;
using System.Data;
using System.Linq;
using Infragistics.Win.UltraWinSchedule;
using Xunit;

namespace UltraWinSchedule.Tests
{
	public class OwnersDataBindingTests
	{
		private static DataTable OwnersTable( )
		{
			DataTable table = new DataTable( "Owners" );
			table.Columns.Add( "Key" );
			table.Columns.Add( "Name" );
			table.Columns.Add( "EmailAddress" );
			table.Columns.Add( "Visible", typeof( bool ) );
			table.Rows.Add( "ann", "Ann", "ann@example.org", true );
			table.Rows.Add( "bob", "Bob", "bob@example.org", false );
			table.Rows.Add( DBNull.Value, "Nobody", "", true );
			return table;
		}

		private static OwnersDataBinding Bind( UltraCalendarInfo calendarInfo, DataTable table )
		{
			OwnersDataBinding binding = calendarInfo.DataBindingsForOwners;
			binding.KeyMember = "Key";
			binding.NameMember = "Name";
			binding.EmailAddressMember = "EmailAddress";
			binding.VisibleMember = "Visible";
			// The source is set after the members, so the owners are made with every mapping in
			// place.
			binding.DataSource = table;
			return binding;
		}

		[Fact]
		public void NotesFindTheirBoundOwnerByKey( )
		{
			UltraCalendarInfo calendarInfo = new UltraCalendarInfo( );
			DataTable table = OwnersTable( );
			Bind( calendarInfo, table );

			// A row without a key makes no owner.
			//
			Assert.Equal( 2, calendarInfo.Owners.Count );
			// The keyless row is skipped, so index 1 is the second row's owner.
			Owner bob = calendarInfo.Owners[ 1 ];
			Assert.Equal( "Bob", bob.Name );
			Assert.Equal( "bob@example.org", bob.EmailAddress );
			Assert.False( bob.Visible );

			Note note = new Note( DateTime.Today );
			calendarInfo.Notes.Add( note );
			note.OwnerKey = "bob";
			Assert.Same( bob, note.Owner );
			// The owner's Visible false hides the note, and locking the owner locks the note.
			Assert.False( note.VisibleResolved );
			Assert.False( note.LockedResolved );
			bob.Locked = true;
			Assert.True( note.LockedResolved );

			// A key that matches no owner falls back to the unassigned owner, as does a note with
			// no key at all.
			note.OwnerKey = "carol";
			Assert.Same( calendarInfo.Owners.UnassignedOwner, note.Owner );
			Assert.True( note.Owner.IsUnassigned );
			Note noOwner = new Note( DateTime.Today );
			calendarInfo.Notes.Add( noOwner );
			Assert.Same( calendarInfo.Owners.UnassignedOwner, noOwner.Owner );
			Assert.True( noOwner.VisibleResolved );

			// Setting Owner sets OwnerKey, and a changed owner key is written to the row and
			// followed by the note and by IndexOf.
			note.Owner = calendarInfo.Owners[ 0 ];
			Assert.Equal( "ann", note.OwnerKey );
			calendarInfo.Owners[ 0 ].Key = "anne";
			Assert.Equal( "anne", table.Rows[ 0 ][ "Key" ] );
			Assert.Equal( "anne", note.OwnerKey );
			Assert.Equal( 0, calendarInfo.Owners.IndexOf( "anne" ) );

			// Owner property changes are written to the row, and the row change below reaches the
			// owner.
			bob.Visible = true;
			bob.Name = "Robert";
			Assert.Equal( true, table.Rows[ 1 ][ "Visible" ] );
			Assert.Equal( "Robert", table.Rows[ 1 ][ "Name" ] );

			table.Rows[ 1 ][ "EmailAddress" ] = "robert@example.org";
			Assert.Equal( "robert@example.org", bob.EmailAddress );
		}

		[Fact]
		public void BindingOwnersClearsNotesAndAppointments( )
		{
			UltraCalendarInfo calendarInfo = new UltraCalendarInfo( );
			calendarInfo.Notes.Add( new Note( DateTime.Today ) );
			DataTable appointments = new DataTable( );
			appointments.Columns.Add( "Start", typeof( DateTime ) );
			appointments.Columns.Add( "End", typeof( DateTime ) );
			appointments.Rows.Add( DateTime.Today, DateTime.Today.AddHours( 1 ) );
			calendarInfo.DataBindingsForAppointments.StartDateTimeMember = "Start";
			calendarInfo.DataBindingsForAppointments.EndDateTimeMember = "End";
			calendarInfo.DataBindingsForAppointments.DataSource = appointments;
			Assert.Single( calendarInfo.Appointments );

			// Binding owners removes both the note added by hand and the bound appointment.
			Bind( calendarInfo, OwnersTable( ) );
			Assert.Empty( calendarInfo.Notes );
			Assert.Empty( calendarInfo.Appointments );
		}

		[Fact]
		public void AllPropertiesMemberHoldsTheOwnersValues( )
		{
			UltraCalendarInfo calendarInfo = new UltraCalendarInfo( );
			DataTable table = OwnersTable( );
			table.Columns.Add( "All" );
			OwnersDataBinding binding = Bind( calendarInfo, table );
			// The owner payload is a string column, unlike the note byte array, and an owner
			// change after the member is set fills it.
			binding.AllPropertiesMember = "All";
			calendarInfo.Owners[ 0 ].Locked = true;
			string payload = (string)table.Rows[ 0 ][ "All" ];

			DataTable other = new DataTable( );
			other.Columns.Add( "All" );
			other.Rows.Add( payload );
			UltraCalendarInfo otherCalendarInfo = new UltraCalendarInfo( );
			otherCalendarInfo.DataBindingsForOwners.AllPropertiesMember = "All";
			otherCalendarInfo.DataBindingsForOwners.DataSource = other;

			// The payload row alone gives the owner its key, name, e-mail address, visible and
			// locked values.
			Owner owner = Assert.Single( otherCalendarInfo.Owners.Cast<Owner>( ) );
			Assert.Equal( "ann", owner.Key );
			Assert.Equal( "Ann", owner.Name );
			Assert.Equal( "ann@example.org", owner.EmailAddress );
			Assert.True( owner.Visible );
			Assert.True( owner.Locked );
		}
	}
}
