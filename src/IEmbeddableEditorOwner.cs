using System;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// The control that hosts the editor of an activity; the hosting control hands it in.
	/// </summary>
	public interface IEmbeddableEditorOwner
	{
		/// <summary>
		/// Returns true if the activity is being edited.
		/// </summary>
		bool IsActivityInEditMode( IEditableActivity activity );

		/// <summary>
		/// Resolves the appearance the activity is edited with.
		/// </summary>
		void ResolveEditAppearance( IEditableActivity activity, bool isInEditMode, ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps );
	}
}
