// Stand-in: a small replacement for part of the maker's Infragistics.Win assembly,
// written from this project's calls.
using System;
using System.Runtime.Serialization;
using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>
	/// Holds the appearance of an object, creates it on demand and passes on its changes.
	/// </summary>
	[ Serializable() ]
	public class AppearanceHolder : SubObjectBase, IDeserializationCallback
	{
		#region Private Vars

		private AppearanceBase appearance = null;

		[ NonSerialized ]
		private AppearancesCollection collection = null;

		#endregion Private Vars

		#region Properties

		/// <summary>
		/// Gets or sets the collection of shared appearances of the owning component.
		/// </summary>
		public AppearancesCollection Collection
		{
			get { return this.collection; }
			set { this.collection = value; }
		}

		/// <summary>
		/// Gets or sets the appearance; getting it creates one when there is none.
		/// </summary>
		public AppearanceBase Appearance
		{
			get
			{
				if ( null == this.appearance )
					this.Appearance = new Appearance( );

				return this.appearance;
			}
			set
			{
				if ( null != this.appearance )
					this.appearance.SubObjectPropChanged -= new PropChangeEventHandler( this.RaiseSubObjectPropChanged );

				this.appearance = value;

				if ( null != this.appearance )
					this.appearance.SubObjectPropChanged += new PropChangeEventHandler( this.RaiseSubObjectPropChanged );
			}
		}

		/// <summary>
		/// True if an appearance has been created or set.
		/// </summary>
		public bool HasAppearance
		{
			get { return null != this.appearance; }
		}

		/// <summary>
		/// The appearance whose changes this holder passes on.
		/// </summary>
		public AppearanceBase RootAppearance
		{
			get { return this.appearance; }
		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// Returns true if the appearance holds a color.
		/// </summary>
		public bool ShouldSerialize( )
		{
			return this.HasAppearance && ( !this.appearance.BackColor.IsEmpty || !this.appearance.ForeColor.IsEmpty );
		}

		/// <summary>
		/// Drops the appearance.
		/// </summary>
		public void Reset( )
		{
			this.Appearance = null;
		}

		/// <summary>
		/// Returns a holder with a copy of this holder's appearance.
		/// </summary>
		public AppearanceHolder Clone( )
		{
			AppearanceHolder clone = new AppearanceHolder( );
			clone.collection = this.collection;

			if ( this.HasAppearance )
			{
				clone.Appearance.BackColor = this.appearance.BackColor;
				clone.Appearance.ForeColor = this.appearance.ForeColor;
			}

			return clone;
		}

		void IDeserializationCallback.OnDeserialization( object sender )
		{
			// Listen to the deserialized appearance again.
			//
			this.Appearance = this.appearance;
		}

		#endregion Methods
	}
}
