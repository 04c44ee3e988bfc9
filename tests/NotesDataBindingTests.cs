/*
 * Drives note data binding, where the calendar's notes binding maps data source members to note
 * properties. The tests check that rows become notes and that edits flow both ways. They check
 * that added, deleted and re-sorted rows keep the notes and their binding indexes in step, and
 * that a value that can't be read raises NoteDataError. They also cover a member holding the whole
 * note as bytes, plus member names and Reset. NotesTable and Bind give each test the same two rows
 * and member mapping.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Infragistics.Win.UltraWinSchedule;
using Xunit;

namespace UltraWinSchedule.Tests
{
	public class NotesDataBindingTests
	{
		/// <summary>
		/// The second row has an afternoon time and no owner key, which the tests use for time
		/// dropping and for the unassigned owner.
		/// </summary>
		private static DataTable NotesTable( )
		{
			DataTable table = new DataTable( "Notes" );
			table.Columns.Add( "Date", typeof( DateTime ) );
			table.Columns.Add( "Description" );
			table.Columns.Add( "OwnerKey" );
			table.Columns.Add( "Id", typeof( int ) );
			table.Rows.Add( new DateTime( 2026, 2, 1 ), "First", "ann", 1 );
			table.Rows.Add( new DateTime( 2026, 2, 2, 13, 0, 0 ), "Second", DBNull.Value, 2 );
			return table;
		}

		private static NotesDataBinding Bind( UltraCalendarInfo calendarInfo, object dataSource )
		{
			NotesDataBinding binding = calendarInfo.DataBindingsForNotes;
			binding.DateMember = "Date";
			binding.DescriptionMember = "Description";
			binding.OwnerKeyMember = "OwnerKey";
			binding.DataKeyMember = "Id";
			// The source is set last, so the notes are built with every member mapping already in
			// place.
			binding.DataSource = dataSource;
			return binding;
		}

		[Fact]
		public void RowsBecomeNotesAndStayInStep( )
		{
			UltraCalendarInfo calendarInfo = new UltraCalendarInfo( );
			List<Note> initialized = new List<Note>( );
			// Collects the note of each NoteDataInitialized event so the test can check that the
			// second row's note is among them.
			calendarInfo.NoteDataInitialized += ( sender, e ) => initialized.Add( e.Note );
			DataTable table = NotesTable( );
			Bind( calendarInfo, table );

			Assert.Equal( 2, calendarInfo.Notes.Count );
			Note second = calendarInfo.Notes[ 1 ];
			// The row's time is dropped, the DBNull owner key leaves the note with the unassigned
			// owner, and DataKey takes the Id column.
			Assert.Equal( new DateTime( 2026, 2, 2 ), second.Date );
			Assert.Equal( "Second", second.Description );
			Assert.Equal( "ann", calendarInfo.Notes[ 0 ].OwnerKey );
			Assert.Same( calendarInfo.Owners.UnassignedOwner, second.Owner );
			Assert.Equal( 2, second.DataKey );
			Assert.Contains( second, initialized );

			// Note edits are written straight to the row, and the row edit below shows up in its
			// note.
			second.Description = "Changed";
			second.Date = new DateTime( 2026, 2, 5 );
			Assert.Equal( "Changed", table.Rows[ 1 ][ "Description" ] );
			Assert.Equal( new DateTime( 2026, 2, 5 ), table.Rows[ 1 ][ "Date" ] );

			table.Rows[ 0 ][ "Description" ] = "Edited in the row";
			Assert.Equal( "Edited in the row", calendarInfo.Notes[ 0 ].Description );

			// A new row appends a note at the end.
			table.Rows.Add( new DateTime( 2026, 2, 3 ), "Third", "bob", 3 );
			Assert.Equal( 3, calendarInfo.Notes.Count );
			Assert.Equal( "Third", calendarInfo.Notes[ 2 ].Description );

			// Deleting the first row removes its note and renumbers the rest: the note edited to
			// Changed moves from index 1 to 0, and the newest note from 2 to 1.
			table.Rows[ 0 ].Delete( );
			Assert.Equal( 2, calendarInfo.Notes.Count );
			Assert.Equal( "Changed", calendarInfo.Notes[ 0 ].Description );
			Assert.Equal( 0, calendarInfo.Notes[ 0 ].BindingListIndex );
			Assert.Equal( 1, calendarInfo.Notes[ 1 ].BindingListIndex );

			// A row whose date becomes DBNull no longer makes a note; a row added without a date makes none.
			//
			table.Rows[ 0 ][ "Date" ] = DBNull.Value;
			Assert.Single( calendarInfo.Notes );
			table.Rows.Add( DBNull.Value, "No date", "ann", 4 );
			Assert.Single( calendarInfo.Notes );
		}

		[Fact]
		public void DataSetMemberAndListOfObjectsBind( )
		{
			DataSet dataSet = new DataSet( );
			dataSet.Tables.Add( NotesTable( ) );
			UltraCalendarInfo calendarInfo = new UltraCalendarInfo( );
			NotesDataBinding binding = calendarInfo.DataBindingsForNotes;
			// DataMember picks the table inside the DataSet, so the notes come from that table's
			// rows once Bind sets the source.
			binding.DataMember = "Notes";
			Bind( calendarInfo, dataSet );
			Assert.Equal( 2, calendarInfo.Notes.Count );
			Assert.Equal( "First", calendarInfo.Notes[ 0 ].Description );

			// A BindingList of plain objects binds as well, and note edits set the object's
			// property.
			System.ComponentModel.BindingList<NoteRow> rows = new System.ComponentModel.BindingList<NoteRow>( );
			rows.Add( new NoteRow { Date = new DateTime( 2026, 4, 4 ), Description = "Object", OwnerKey = "ann", Id = 7 } );
			calendarInfo = new UltraCalendarInfo( );
			Bind( calendarInfo, rows );
			Assert.Equal( "Object", calendarInfo.Notes[ 0 ].Description );
			calendarInfo.Notes[ 0 ].Description = "Object changed";
			Assert.Equal( "Object changed", rows[ 0 ].Description );

			// Edits of a row and of a note move them in a sorted view; the note follows its row.
			//
			DataTable table = NotesTable( );
			calendarInfo = new UltraCalendarInfo( );
			// In the sorted view, renaming the first row to Zeta sorts it after Second, so its
			// note moves to index 1. Renaming the note to Alpha sorts it first again, and deleting
			// the other row then leaves it alone at index 0.
			Bind( calendarInfo, new DataView( table ) { Sort = "Description" } );
			table.Rows[ 0 ][ "Description" ] = "Zeta";
			Note moved = calendarInfo.Notes.Cast<Note>( ).Single( note => note.Description == "Zeta" );
			Assert.Equal( 1, moved.BindingListIndex );
			moved.Description = "Alpha";
			table.Rows[ 1 ].Delete( );
			Assert.Same( moved, Assert.Single( calendarInfo.Notes.Cast<Note>( ) ) );
			Assert.Equal( 0, moved.BindingListIndex );
		}

		/// <summary>
		/// Plain row type for the list case, with property names that match the members Bind sets.
		/// </summary>
		public class NoteRow
		{
			public DateTime Date { get; set; }
			public string Description { get; set; }
			public string OwnerKey { get; set; }
			public int Id { get; set; }
		}

		[Fact]
		public void ReadingDBNullRaisesNoteDataError( )
		{
			UltraCalendarInfo calendarInfo = new UltraCalendarInfo( );
			List<NoteDataErrorEventArgs> errors = new List<NoteDataErrorEventArgs>( );
			// Records each error and turns off its message box so the test runs without UI.
			calendarInfo.NoteDataError += ( sender, e ) => { errors.Add( e ); e.ShowMessageBox = false; };
			DataTable table = NotesTable( );
			// A column added to a table that already has rows holds DBNull in those rows.
			table.Columns.Add( "Text" );
			NotesDataBinding binding = calendarInfo.DataBindingsForNotes;
			binding.DateMember = "Date";
			binding.DataSource = table;

			// The member is set after the notes were made: the notes read it again and find no value.
			//
			binding.DescriptionMember = "Text";
			// The DBNull value becomes an empty description, and one error names the note, the
			// member's property id and the column.
			Assert.Equal( "", calendarInfo.Notes[ 0 ].Description );

			NoteDataErrorEventArgs error = Assert.Single( errors );
			Assert.Same( calendarInfo.Notes[ 0 ], error.Note );
			Assert.Equal( NotesDataBindingPropertyId.DescriptionMember, error.PropertyId );
			Assert.Equal( "Text", error.PropertyName );
			// Turning ShowMessageBox off in the handler leaves the binding's own
			// ShowErrorMessageBox setting unchanged.
			Assert.True( binding.ShowErrorMessageBox );
		}

		[Fact]
		public void AllPropertiesMemberHoldsTheNotesBytes( )
		{
			UltraCalendarInfo calendarInfo = new UltraCalendarInfo( );
			DataTable table = NotesTable( );
			table.Columns.Add( "All", typeof( byte[] ) );
			NotesDataBinding binding = Bind( calendarInfo, table );
			// Once AllPropertiesMember is set, a note edit also writes the whole saved note into
			// that column, which Note.FromBytes can read.
			binding.AllPropertiesMember = "All";

			Note note = calendarInfo.Notes[ 0 ];
			note.Locked = true;
			byte[] payload = (byte[])table.Rows[ 0 ][ "All" ];
			Note saved = Note.FromBytes( payload );
			Assert.True( saved.Locked );
			Assert.Equal( "First", saved.Description );

			// A row with a payload makes its note from it.
			//
			DataTable other = new DataTable( );
			other.Columns.Add( "All", typeof( byte[] ) );
			// The row has no other columns, so the date, description and owner key come from the
			// payload alone.
			other.Rows.Add( payload );
			UltraCalendarInfo otherCalendarInfo = new UltraCalendarInfo( );
			otherCalendarInfo.DataBindingsForNotes.AllPropertiesMember = "All";
			otherCalendarInfo.DataBindingsForNotes.DataSource = other;
			Note made = Assert.Single( otherCalendarInfo.Notes.Cast<Note>( ) );
			Assert.True( made.Locked );
			Assert.Equal( new DateTime( 2026, 2, 1 ), made.Date );
			Assert.Equal( "First", made.Description );
			Assert.Equal( "ann", made.OwnerKey );

			// A payload that can't be read leaves the note to its members.
			//
			table.Rows.Add( new DateTime( 2026, 2, 3 ), "Unreadable", "bob", 3, new byte[] { 1, 2, 3 } );
			// The new row's fifth value fills the All column with bytes that can't be read.
			Assert.Equal( "Unreadable", calendarInfo.Notes[ 2 ].Description );
		}

		[Fact]
		public void BindingSettings( )
		{
			UltraCalendarInfo calendarInfo = new UltraCalendarInfo( );
			NotesDataBinding notes = calendarInfo.DataBindingsForNotes;
			// A member given with a table prefix keeps only the part after the dot.
			notes.DescriptionMember = "Notes.Description";
			Assert.Equal( "Description", notes.DescriptionMember );
			notes.DataSource = NotesTable( );
			// ShouldSerialize is true once a source is set; Reset clears the settings, which makes
			// it false and removes the bound notes.
			Assert.True( notes.ShouldSerialize( ) );
			notes.Reset( );
			Assert.False( notes.ShouldSerialize( ) );
			Assert.Empty( calendarInfo.Notes );

			OwnersDataBinding owners = calendarInfo.DataBindingsForOwners;
			owners.KeyMember = "Missing";
			// The owners binding checks its members when the source is set, and a key column
			// missing from the table throws the localized cannot-bind message.
			Exception error = Assert.ThrowsAny<Exception>( ( ) => owners.DataSource = NotesTable( ) );
			Assert.Equal( Infragistics.Shared.SR.GetString( "LE_OwnersDataBinding_CannotBind" ), error.Message );

			AppointmentsDataBinding appointments = calendarInfo.DataBindingsForAppointments;
			appointments.DataSource = NotesTable( );
			// The appointments binding checks a member set after the source and throws its own
			// cannot-bind message.
			error = Assert.ThrowsAny<Exception>( ( ) => appointments.SubjectMember = "Missing" );
			Assert.Equal( Infragistics.Shared.SR.GetString( "LE_AppointmentsDataBinding_CannotBind" ), error.Message );
			appointments.Reset( );
			Assert.False( appointments.ShouldSerialize( ) );
		}
	}
}
