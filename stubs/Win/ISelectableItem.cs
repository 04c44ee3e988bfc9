// Stand-in: a small replacement for part of the maker's Infragistics.Win assembly,
// written from this project's calls.
namespace Infragistics.Win
{
	/// <summary>
	/// An item that a control can select.
	/// </summary>
	public interface ISelectableItem
	{
		/// <summary>
		/// True if the item can be selected.
		/// </summary>
		bool IsSelectable { get; }

		/// <summary>
		/// True if the item takes part in tabbing.
		/// </summary>
		bool IsTabStop { get; }

		/// <summary>
		/// True if the item can be dragged.
		/// </summary>
		bool IsDraggable { get; }

		/// <summary>
		/// True if the item is selected.
		/// </summary>
		bool IsSelected { get; }
	}
}
