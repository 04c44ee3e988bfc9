// Stand-in: a small replacement for part of the maker's Infragistics.Win assembly,
// written from this project's calls.
using System.Drawing;

namespace Infragistics.Win
{
	/// <summary>
	/// The resolved colors of an appearance.
	/// </summary>
	public struct AppearanceData
	{
		/// <summary>
		/// The background color.
		/// </summary>
		public Color BackColor;

		/// <summary>
		/// The foreground color.
		/// </summary>
		public Color ForeColor;
	}
}
