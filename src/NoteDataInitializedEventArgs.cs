using System;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// The data of the NoteDataInitialized event.
	/// </summary>
	public class NoteDataInitializedEventArgs : EventArgs
	{
		private Note note;

		/// <summary>
		/// Initializes a new instance for the note given.
		/// </summary>
		public NoteDataInitializedEventArgs( Note note )
		{
			this.note = note;
		}

		/// <summary>
		/// Returns the note that was initialized from its row.
		/// </summary>
		public Note Note
		{
			get { return this.note; }
		}
	}
}
