// Stand-in: a small replacement for part of the maker's Infragistics.Win assembly,
// written from this project's calls.
using System;
using System.Drawing;
using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>
	/// The colors an object is drawn with.
	/// </summary>
	[ Serializable() ]
	public abstract class AppearanceBase : SubObjectBase
	{
		/// <summary>
		/// Gets or sets the background color.
		/// </summary>
		public abstract Color BackColor { get; set; }

		/// <summary>
		/// Gets or sets the foreground color.
		/// </summary>
		public abstract Color ForeColor { get; set; }
	}
}
