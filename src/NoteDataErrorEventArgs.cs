using System;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// The data of the NoteDataError event.
	/// </summary>
	public class NoteDataErrorEventArgs : EventArgs
	{
		#region Private Vars

		private Note note;
		private NotesDataBindingPropertyId propertyId;
		private bool showMessageBox;
		private string propertyName;
		private object value;
		private string errorString;

		#endregion Private Vars

		/// <summary>
		/// Initializes a new instance of the NoteDataErrorEventArgs class.
		/// </summary>
		public NoteDataErrorEventArgs( Note note, NotesDataBindingPropertyId propertyId, bool showMessageBox,
			string propertyName, object value, string errorString )
		{
			this.note = note;
			this.propertyId = propertyId;
			this.showMessageBox = showMessageBox;
			this.propertyName = propertyName;
			this.value = value;
			this.errorString = errorString;
		}

		#region Properties

		/// <summary>
		/// Returns the note whose member could not be read.
		/// </summary>
		public Note Note
		{
			get { return this.note; }
		}

		/// <summary>
		/// Returns the member that could not be read.
		/// </summary>
		public NotesDataBindingPropertyId PropertyId
		{
			get { return this.propertyId; }
		}

		/// <summary>
		/// Gets or sets whether a message box shows the error.
		/// </summary>
		public bool ShowMessageBox
		{
			get { return this.showMessageBox; }
			set { this.showMessageBox = value; }
		}

		/// <summary>
		/// Returns the name of the data source member.
		/// </summary>
		public string PropertyName
		{
			get { return this.propertyName; }
		}

		/// <summary>
		/// Returns the value that was read.
		/// </summary>
		public object Value
		{
			get { return this.value; }
		}

		/// <summary>
		/// Returns the text of the error.
		/// </summary>
		public string ErrorString
		{
			get { return this.errorString; }
		}

		#endregion Properties
	}
}
