// Stand-in: a small replacement for part of the maker's Infragistics.Shared assembly,
// written from this project's calls.
namespace Infragistics.Shared
{
	/// <summary>
	/// Notification ids shared by all sub objects.
	/// </summary>
	public enum NotifyId
	{
		/// <summary>
		/// A shared notification whose meaning the sending object defines.
		/// </summary>
		Shared1
	}
}
