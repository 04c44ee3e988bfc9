// Stand-in: a small replacement for part of the maker's Infragistics.Win assembly,
// written from this project's calls.
// At design time the maker's editor lets a user pick a format provider; this stand-in offers
// no editing and leaves the value as it is.
using System.Drawing.Design;

namespace Infragistics.Win
{
	/// <summary>
	/// The design-time editor of an IFormatProvider property.
	/// </summary>
	public class FormatProviderEditor : UITypeEditor
	{
	}
}
