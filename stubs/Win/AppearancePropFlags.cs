// Stand-in: a small replacement for part of the maker's Infragistics.Win assembly,
// written from this project's calls.
using System;

namespace Infragistics.Win
{
	/// <summary>
	/// The appearance properties that are asked for or still to be resolved.
	/// </summary>
	[ Flags ]
	public enum AppearancePropFlags
	{
		/// <summary>
		/// The background color.
		/// </summary>
		BackColor = 1,

		/// <summary>
		/// The foreground color.
		/// </summary>
		ForeColor = 2
	}
}
