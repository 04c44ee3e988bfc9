// Stand-in: a small replacement for part of the maker's Infragistics.Shared assembly,
// written from this project's calls.
namespace Infragistics.Shared
{
	/// <summary>
	/// Describes a property change of a sub object.
	/// </summary>
	public class PropChangeInfo
	{
		#region Private Vars

		private object source;
		private object propId;
		private PropChangeInfo trigger;

		#endregion Private Vars

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the PropChangeInfo class.
		/// </summary>
		public PropChangeInfo( object source, object propId, PropChangeInfo trigger )
		{
			this.source = source;
			this.propId = propId;
			this.trigger = trigger;
		}

		#endregion Constructor

		#region Properties

		/// <summary>
		/// The object whose property changed.
		/// </summary>
		public object Source
		{
			get { return this.source; }
		}

		/// <summary>
		/// The id of the property that changed (an enum value).
		/// </summary>
		public object PropId
		{
			get { return this.propId; }
		}

		/// <summary>
		/// The change that caused this one, or null.
		/// </summary>
		public PropChangeInfo Trigger
		{
			get { return this.trigger; }
		}

		#endregion Properties
	}
}
