/*
 * Exercises a note on a calendar: its link to the calendar and its day, moving it by an offset,
 * selection, and locked and visible flags resolved with its owner. It also covers cloning,
 * appearance change notices, byte, binary and XML persistence, designer conversion, and the
 * editing and selection interfaces a hosting control uses. Each test builds its own calendar or
 * note, so the tests share no state.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using Infragistics.Win;
using Infragistics.Win.UltraWinSchedule;
using Xunit;

namespace UltraWinSchedule.Tests
{
	public class NoteTests
	{
		[Fact]
		public void NotesOnACalendar( )
		{
			UltraCalendarInfo calendarInfo = new UltraCalendarInfo( );
			// The note is made with a time of day, but Date reports only the day part, and Day is
			// the calendar's own day object for that date.
			Note note = new Note( new DateTime( 2026, 3, 4, 10, 30, 0 ) );
			calendarInfo.Notes.Add( note );
			note.Description = "Dentist";

			Assert.Same( calendarInfo, note.CalendarInfo );
			Assert.Equal( new DateTime( 2026, 3, 4 ), note.Date );
			Assert.Same( note.Day, calendarInfo.GetDay( note.Date, false ) );

			// Forty hours crosses two midnights whether it starts from the time of day or from
			// midnight, so Date and Day both land two days later.
			note.OffsetDate( TimeSpan.FromHours( 40 ) );
			Assert.Equal( new DateTime( 2026, 3, 6 ), note.Date );
			Assert.Equal( new DateTime( 2026, 3, 6 ), note.Day.Date );

			// Selecting adds the note to the calendar's SelectedNotes and deselecting removes it
			// again.
			note.Selected = true;
			Assert.True( note.IsSelected );
			Assert.Same( note, calendarInfo.SelectedNotes[ 0 ] );
			note.Selected = false;
			Assert.Empty( calendarInfo.SelectedNotes );

			// With no owner key the note belongs to the unassigned owner, so the resolved flags
			// here match the note's own Locked and Visible.
			note.Locked = true;
			note.Visible = false;
			Assert.True( note.LockedResolved );
			Assert.False( note.VisibleResolved );
			Assert.True( calendarInfo.Owners.UnassignedOwner == note.Owner );

			Note clone = (Note)( (ICloneable)note ).Clone( );
			Assert.Equal( note.Date, clone.Date );
			Assert.Equal( "Dentist", clone.Description );
			Assert.True( clone.Locked );
			Assert.False( clone.Visible );
		}

		[Fact]
		public void AppearanceChangesReachTheNote( )
		{
			Note note = new Note( DateTime.Today );
			int appearanceChanges = 0;
			// Counts only change notices whose id is Appearance, so other notices don't change the
			// count.
			note.SubObjectPropChanged += propChange => { if ( PropertyIds.Appearance.Equals( propChange.PropId ) ) appearanceChanges++; };

			// One color change on the appearance reaches the note as exactly one notice.
			note.Appearance.BackColor = Color.Red;
			Assert.Equal( 1, appearanceChanges );

			Note clone = (Note)( (ICloneable)note ).Clone( );
			Assert.Equal( Color.Red, clone.Appearance.BackColor );
		}

		[Fact]
		public void NotePersistenceRoundTrips( )
		{
			UltraCalendarInfo calendarInfo = new UltraCalendarInfo( );
			Note note = new Note( new DateTime( 2026, 5, 1 ) );
			calendarInfo.Notes.Add( note );
			// The newline shows that line breaks survive each round trip, while OwnerKey, Tag and
			// a color cover other kinds of value.
			note.Description = "Line one\nLine two";
			note.Locked = true;
			note.OwnerKey = "ann";
			note.Tag = "tagged";
			note.Appearance.ForeColor = Color.Blue;

			// The bytes from Save() are read by FromBytes, and the stream from Save(stream) is
			// read by FromBinary; both copies are checked alike below.
			Note fromBytes = Note.FromBytes( note.Save( ) );

			MemoryStream binary = new MemoryStream( );
			note.Save( binary );
			// Writing leaves the stream at its end, so it must be rewound before FromBinary reads
			// it.
			binary.Position = 0;
			Note fromBinary = Note.FromBinary( binary );

			foreach ( Note copy in new Note[] { fromBytes, fromBinary } )
			{
				Assert.Equal( new DateTime( 2026, 5, 1 ), copy.Date );
				Assert.Equal( "Line one\nLine two", copy.Description );
				Assert.True( copy.Locked );
				// Visible was never set, so true shows that the default survives.
				Assert.True( copy.Visible );
				Assert.Equal( "ann", copy.OwnerKey );
				Assert.Equal( "tagged", copy.Tag );
				Assert.Equal( Color.Blue, copy.Appearance.ForeColor );
			}

			// Mono's SoapFormatter can't read a DateTime back (README), so the XML is checked as text.
			//
			MemoryStream xml = new MemoryStream( );
			note.SaveAsXml( xml );
			string text = Encoding.UTF8.GetString( xml.ToArray( ) );
			Assert.Contains( ">Line one\nLine two</Description>", text );
			Assert.Contains( "<Locked>true</Locked>", text );
			Assert.Contains( "<Date xsi:type=\"xsd:dateTime\">2026-05-01T00:00:00", text );

			Assert.Equal( typeof( Note ), new Infragistics.Win.UltraWinSchedule.Serialization.Binder( ).BindToType(
				"UltraWinSchedule, Version=9.9.9.9", typeof( Note ).FullName ) );
			// Unreadable input gives null instead of an exception, for both the byte and the XML
			// readers.
			Assert.Null( Note.FromBytes( new byte[] { 1, 2, 3, 4 } ) );
			Assert.Null( Note.FromXML( new MemoryStream( new byte[] { 60, 120 } ) ) );
		}

		[Fact]
		public void TypeConverterGivesAnInstanceDescriptor( )
		{
			Note note = new Note( new DateTime( 2026, 7, 8 ) );
			// The converter turns the note into an InstanceDescriptor, the form designer code
			// serialization uses; invoking it builds a new note with the same date.
			TypeConverter converter = TypeDescriptor.GetConverter( note );

			Assert.True( converter.CanConvertTo( typeof( InstanceDescriptor ) ) );
			InstanceDescriptor descriptor = (InstanceDescriptor)converter.ConvertTo( note, typeof( InstanceDescriptor ) );
			Note made = (Note)descriptor.Invoke( );
			Assert.Equal( new DateTime( 2026, 7, 8 ), made.Date );

			// SubjectMember sits in the Data category with a localized description, and the
			// DateTimeFormatInfo converter turns a culture name into a CultureInfo.
			PropertyDescriptorCollection properties = TypeDescriptor.GetProperties( typeof( AppointmentsDataBinding ) );
			Assert.Equal( "Data", properties[ "SubjectMember" ].Category );
			Assert.Equal( Infragistics.Shared.SR.GetString( "LD_AppointmentsDataBinding_P_SubjectMember" ), properties[ "SubjectMember" ].Description );
			Assert.Equal( "en-GB", ( (CultureInfo)properties[ "DateTimeFormatInfo" ].Converter.ConvertFrom( "en-GB" ) ).Name );
		}

		/// <summary>
		/// Minimal editor host: one activity counts as in edit mode, and only the back color is
		/// filled in, yellow while editing and white otherwise.
		/// </summary>
		private class EditorOwner : IEmbeddableEditorOwner
		{
			public IEditableActivity EditedActivity;

			public bool IsActivityInEditMode( IEditableActivity activity )
			{
				return activity == this.EditedActivity;
			}

			public void ResolveEditAppearance( IEditableActivity activity, bool isInEditMode, ref AppearanceData appearance,
				ref AppearancePropFlags requestedProps )
			{
				appearance.BackColor = isInEditMode ? Color.Yellow : Color.White;
				// Clearing the bit tells the caller that BackColor is resolved, which the test
				// reads back through the flags.
				requestedProps &= ~AppearancePropFlags.BackColor;
			}
		}

		[Fact]
		public void EditingHooksForAHostingControl( )
		{
			UltraCalendarInfo calendarInfo = new UltraCalendarInfo( );
			Note note = new Note( DateTime.Today );
			calendarInfo.Notes.Add( note );
			IEditableActivity activity = note;

			Assert.Equal( ActivityTypeEnum.Note, activity.ActivityType );
			Assert.False( activity.IsReadOnly );
			note.Locked = true;
			// IsReadOnly follows Locked.
			Assert.True( activity.IsReadOnly );

			EditorOwner editorOwner = new EditorOwner { EditedActivity = activity };
			AppearanceData appearance = new AppearanceData( );
			AppearancePropFlags requested = AppearancePropFlags.BackColor | AppearancePropFlags.ForeColor;
			// The note hands resolution to the owner, which treats it as being edited, so the back
			// color comes out yellow and only ForeColor is still requested.
			activity.ResolveAppearance( editorOwner, ref appearance, ref requested );
			Assert.Equal( Color.Yellow, appearance.BackColor );
			Assert.Equal( AppearancePropFlags.ForeColor, requested );

			ISelectableItem item = note;
			// A locked note can't be selected; once unlocked it can, and IsSelected follows
			// Selected.
			Assert.False( item.IsSelectable );
			note.Locked = false;
			Assert.True( item.IsSelectable );
			Assert.False( item.IsSelected );
			note.Selected = true;
			Assert.True( item.IsSelected );
		}
	}
}
