// Stand-in: a small replacement for part of the maker's Infragistics.Win assembly,
// written from this project's calls.
using System.Collections.ObjectModel;

namespace Infragistics.Win
{
	/// <summary>
	/// The appearances that the objects of a component share.
	/// </summary>
	public class AppearancesCollection : Collection<AppearanceBase>
	{
	}
}
