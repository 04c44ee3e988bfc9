using System;
using System.Collections;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// The component that holds the calendar's owners, appointments, notes, days and selection.
	/// </summary>
	public class UltraCalendarInfo : Component
	{
		#region Private Vars

		private OwnersCollection owners = null;
		private AppointmentsCollection appointments = null;
		private NotesCollection notes = null;
		private SelectedNotesCollection selectedNotes = null;
		private SelectedDateRanges selectedDateRanges = null;
		private AppearancesCollection appearances = null;

		private AppointmentsDataBinding dataBindingsForAppointments = null;
		private OwnersDataBinding dataBindingsForOwners = null;
		private NotesDataBinding dataBindingsForNotes = null;

		private Hashtable days = new Hashtable( );

		private DateTime minDate = DateTime.MinValue;
		private DateTime maxDate = DateTime.MaxValue.Date;

		#endregion Private Vars

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the UltraCalendarInfo class.
		/// </summary>
		public UltraCalendarInfo( )
		{
			this.owners = new OwnersCollection( this );
			this.appointments = new AppointmentsCollection( this );
			this.notes = new NotesCollection( this );
			this.selectedNotes = new SelectedNotesCollection( );
			this.selectedDateRanges = new SelectedDateRanges( this );
			this.appearances = new AppearancesCollection( );
		}

		#endregion Constructor

		#region Collections

		/// <summary>
		/// Returns the owners of the calendar.
		/// </summary>
		public OwnersCollection Owners
		{
			get { return this.owners; }
		}

		/// <summary>
		/// Returns the appointments of the calendar.
		/// </summary>
		public AppointmentsCollection Appointments
		{
			get { return this.appointments; }
		}

		/// <summary>
		/// Returns the notes of the calendar.
		/// </summary>
		public NotesCollection Notes
		{
			get { return this.notes; }
		}

		/// <summary>
		/// Returns the selected notes.
		/// </summary>
		public SelectedNotesCollection SelectedNotes
		{
			get { return this.selectedNotes; }
		}

		/// <summary>
		/// Returns the selected date ranges.
		/// </summary>
		public SelectedDateRanges SelectedDateRanges
		{
			get { return this.selectedDateRanges; }
		}

		/// <summary>
		/// Returns the appearances that the calendar's objects share.
		/// </summary>
		public AppearancesCollection Appearances
		{
			get { return this.appearances; }
		}

		#endregion Collections

		#region DataBindings

		/// <summary>
		/// Returns the object that binds the appointments to a data source.
		/// </summary>
		public AppointmentsDataBinding DataBindingsForAppointments
		{
			get
			{
				if ( null == this.dataBindingsForAppointments )
					this.dataBindingsForAppointments = new AppointmentsDataBinding( this );

				return this.dataBindingsForAppointments;
			}
		}

		/// <summary>
		/// Returns the object that binds the owners to a data source.
		/// </summary>
		public OwnersDataBinding DataBindingsForOwners
		{
			get
			{
				if ( null == this.dataBindingsForOwners )
					this.dataBindingsForOwners = new OwnersDataBinding( this );

				return this.dataBindingsForOwners;
			}
		}

		/// <summary>
		/// Returns the object that binds the notes to a data source.
		/// </summary>
		public NotesDataBinding DataBindingsForNotes
		{
			get
			{
				if ( null == this.dataBindingsForNotes )
					this.dataBindingsForNotes = new NotesDataBinding( this );

				return this.dataBindingsForNotes;
			}
		}

		#endregion DataBindings

		#region Days

		/// <summary>
		/// Returns the date part of a date and time.
		/// </summary>
		public static DateTime RemoveTime( DateTime date )
		{
			return date.Date;
		}

		/// <summary>
		/// Returns the Day of a date; with create false, null when the day has not been made yet.
		/// </summary>
		public Day GetDay( DateTime date, bool create )
		{
			date = RemoveTime( date );

			Day day = (Day)this.days[ date ];
			if ( null == day && create )
			{
				day = new Day( this, date );
				this.days[ date ] = day;
			}

			return day;
		}

		/// <summary>
		/// Gets or sets the first date that can be selected.
		/// </summary>
		public DateTime MinDate
		{
			get { return this.minDate; }
			set
			{
				this.minDate = RemoveTime( value );
				this.ClearSelectedDays( );
			}
		}

		/// <summary>
		/// Gets or sets the last date that can be selected.
		/// </summary>
		public DateTime MaxDate
		{
			get { return this.maxDate; }
			set
			{
				this.maxDate = RemoveTime( value );
				this.ClearSelectedDays( );
			}
		}

		/// <summary>
		/// Returns true if the date lies between MinDate and MaxDate.
		/// </summary>
		public bool IsDateSelectable( DateTime date )
		{
			date = RemoveTime( date );
			return date >= this.minDate && date <= this.maxDate;
		}

		private void ClearSelectedDays( )
		{
			foreach ( DateRange range in this.selectedDateRanges )
				range.ClearDaysCollection( );
		}

		#endregion Days

		#region Note Events

		/// <summary>
		/// Raised when a bound note reads a required member that holds no value.
		/// </summary>
		public event EventHandler<NoteDataErrorEventArgs> NoteDataError;

		/// <summary>
		/// Raised when a bound note has been initialized from its data source row.
		/// </summary>
		public event EventHandler<NoteDataInitializedEventArgs> NoteDataInitialized;

		internal void OnNoteDataError( NoteDataErrorEventArgs e )
		{
			EventHandler<NoteDataErrorEventArgs> handler = this.NoteDataError;
			if ( null != handler )
				handler( this, e );
		}

		internal void OnNoteDataInitialized( NoteDataInitializedEventArgs e )
		{
			EventHandler<NoteDataInitializedEventArgs> handler = this.NoteDataInitialized;
			if ( null != handler )
				handler( this, e );
		}

		#endregion Note Events
	}
}
