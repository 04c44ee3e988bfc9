// Stand-in: a small replacement for part of the maker's Infragistics.Win assembly,
// written from this project's calls.
using System;
using System.Drawing;

namespace Infragistics.Win
{
	/// <summary>
	/// An appearance that notifies its owner when one of its colors changes.
	/// </summary>
	[ Serializable() ]
	public class Appearance : AppearanceBase
	{
		#region Private Vars

		private Color backColor = Color.Empty;
		private Color foreColor = Color.Empty;

		#endregion Private Vars

		#region Properties

		/// <summary>
		/// Gets or sets the background color.
		/// </summary>
		public override Color BackColor
		{
			get { return this.backColor; }
			set
			{
				if ( value != this.backColor )
				{
					this.backColor = value;
					this.NotifyPropChange( AppearancePropFlags.BackColor );
				}
			}
		}

		/// <summary>
		/// Gets or sets the foreground color.
		/// </summary>
		public override Color ForeColor
		{
			get { return this.foreColor; }
			set
			{
				if ( value != this.foreColor )
				{
					this.foreColor = value;
					this.NotifyPropChange( AppearancePropFlags.ForeColor );
				}
			}
		}

		#endregion Properties
	}
}
