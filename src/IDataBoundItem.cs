using System;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// An item of the calendar that stands for one row of a data source.
	/// </summary>
	internal interface IDataBoundItem
	{
		/// <summary>
		/// The row of the data source.
		/// </summary>
		object ListObject { get; set; }

		/// <summary>
		/// The index of the row in the data source's list.
		/// </summary>
		int ListIndex { get; set; }

		/// <summary>
		/// Reads the item's values from its row again; with checkValidity, returns false when the row can't make an item.
		/// </summary>
		bool DirtyItem( bool checkValidity );

		/// <summary>
		/// Returns a copy of the item.
		/// </summary>
		object CloneItem( );
	}
}
