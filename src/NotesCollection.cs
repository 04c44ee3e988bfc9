using System;
using System.Collections;

using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// The notes of a calendar.
	/// </summary>
	public class NotesCollection : SubObjectBase, IEnumerable
	{
		#region Private Vars

		private UltraCalendarInfo calendarInfo = null;
		private ArrayList list = new ArrayList( );
		private int version = 0;

		#endregion Private Vars

		internal NotesCollection( UltraCalendarInfo calendarInfo )
		{
			this.calendarInfo = calendarInfo;
		}

		#region Public Members

		/// <summary>
		/// Returns the number of notes.
		/// </summary>
		public int Count
		{
			get { return this.list.Count; }
		}

		/// <summary>
		/// Returns the note at the index given.
		/// </summary>
		public Note this[ int index ]
		{
			get { return (Note)this.list[ index ]; }
		}

		/// <summary>
		/// Adds a note to the calendar and returns its index.
		/// </summary>
		public int Add( Note note )
		{
			note.InitCalendarInfo( this.calendarInfo );

			int index = this.list.Add( note );
			this.CollectionChanged( );
			return index;
		}

		/// <summary>
		/// Removes a note from the calendar.
		/// </summary>
		public void Remove( Note note )
		{
			this.list.Remove( note );
			this.CollectionChanged( );
		}

		/// <summary>
		/// Returns an enumerator over the notes.
		/// </summary>
		public IEnumerator GetEnumerator( )
		{
			return this.list.GetEnumerator( );
		}

		#endregion Public Members

		#region Internal Members

		internal void CollectionChanged( )
		{
			this.version++;
			this.NotifyPropChange( PropertyIds.Notes );
		}

		internal void ClearHelper( )
		{
			this.list.Clear( );
			this.CollectionChanged( );
		}

		internal void RemoveAllNotesForOwnerInternal( Owner owner )
		{
			for ( int i = this.list.Count - 1; i >= 0; i-- )
			{
				if ( this[ i ].IsAssociatedWithOwner( owner ) )
					this.list.RemoveAt( i );
			}

			this.CollectionChanged( );
		}

		#endregion Internal Members
	}
}
