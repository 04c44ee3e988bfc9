using System;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// An activity, such as a note, that a schedule control can edit in place.
	/// </summary>
	public interface IEditableActivity
	{
		/// <summary>
		/// Returns the type of the activity.
		/// </summary>
		ActivityTypeEnum ActivityType { get; }

		/// <summary>
		/// Returns true while a control edits the activity.
		/// </summary>
		bool IsInEditMode { get; }

		/// <summary>
		/// Returns true if the activity can't be edited.
		/// </summary>
		bool IsReadOnly { get; }

		/// <summary>
		/// Resolves the appearance the activity is edited with, through the control that hosts the editor.
		/// </summary>
		void ResolveAppearance( IEmbeddableEditorOwner infoProvider, ref AppearanceData appearance, ref AppearancePropFlags requestedProps );

		/// <summary>
		/// Gets or sets the control that edits the activity.
		/// </summary>
		UltraScheduleControlBase EditModeControl { get; set; }

		/// <summary>
		/// Gets or sets the editor's data for the activity.
		/// </summary>
		object EditorContext { get; set; }
	}
}
