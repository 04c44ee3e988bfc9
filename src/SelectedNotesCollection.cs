using System;
using System.Collections;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// The notes selected on a calendar.
	/// </summary>
	public class SelectedNotesCollection : ReadOnlyCollectionBase
	{
		/// <summary>
		/// Returns the note at the index given.
		/// </summary>
		public Note this[ int index ]
		{
			get { return (Note)this.InnerList[ index ]; }
		}

		/// <summary>
		/// Returns true if the note is selected.
		/// </summary>
		public bool Exists( Note note )
		{
			return this.InnerList.Contains( note );
		}

		/// <summary>
		/// Selects a note.
		/// </summary>
		public void Add( Note note )
		{
			this.InnerList.Add( note );
		}

		/// <summary>
		/// Unselects a note.
		/// </summary>
		public void Remove( Note note )
		{
			this.InnerList.Remove( note );
		}
	}
}
