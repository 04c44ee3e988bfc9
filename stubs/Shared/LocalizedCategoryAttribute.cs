// Stand-in: a small replacement for part of the maker's Infragistics.Shared assembly,
// written from this project's calls.
using System.ComponentModel;

namespace Infragistics.Shared
{
	/// <summary>
	/// A CategoryAttribute whose text is looked up through <see cref="SR"/>.
	/// </summary>
	public sealed class LocalizedCategoryAttribute : CategoryAttribute
	{
		/// <summary>
		/// Initializes a new instance with the key of its text.
		/// </summary>
		public LocalizedCategoryAttribute( string key ) : base( SR.GetString( key ) )
		{
		}
	}
}
