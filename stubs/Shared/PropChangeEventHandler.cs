// Stand-in: a small replacement for part of the maker's Infragistics.Shared assembly,
// written from this project's calls.
namespace Infragistics.Shared
{
	/// <summary>
	/// Handles the SubObjectPropChanged event of a <see cref="SubObjectBase"/>.
	/// </summary>
	public delegate void PropChangeEventHandler( PropChangeInfo propChange );
}
