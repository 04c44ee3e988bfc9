using System;
using System.Collections;

using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// The owners of a calendar.
	/// </summary>
	public class OwnersCollection : SubObjectBase, IEnumerable
	{
		#region Private Vars

		private UltraCalendarInfo calendarInfo = null;
		private ArrayList list = new ArrayList( );
		private Owner unassignedOwner = null;
		private int versionOwnerKeys = 0;

		#endregion Private Vars

		internal OwnersCollection( UltraCalendarInfo calendarInfo )
		{
			this.calendarInfo = calendarInfo;
		}

		#region Public Members

		/// <summary>
		/// Returns the number of owners.
		/// </summary>
		public int Count
		{
			get { return this.list.Count; }
		}

		/// <summary>
		/// Returns the owner at the index given.
		/// </summary>
		public Owner this[ int index ]
		{
			get { return (Owner)this.list[ index ]; }
		}

		/// <summary>
		/// Returns the index of the owner with the key given, or -1.
		/// </summary>
		public int IndexOf( string key )
		{
			for ( int i = 0; i < this.list.Count; i++ )
			{
				if ( this[ i ].Key == key )
					return i;
			}

			return -1;
		}

		/// <summary>
		/// Returns the owner of the activities that have no owner of this collection.
		/// </summary>
		public Owner UnassignedOwner
		{
			get
			{
				if ( null == this.unassignedOwner )
				{
					this.unassignedOwner = new Owner( this.calendarInfo, -1, null );
					this.unassignedOwner.Key = "{unassigned_owner}";
				}

				return this.unassignedOwner;
			}
		}

		/// <summary>
		/// Returns an enumerator over the owners.
		/// </summary>
		public IEnumerator GetEnumerator( )
		{
			return this.list.GetEnumerator( );
		}

		#endregion Public Members

		#region Internal Members

		// Changes whenever the owners' keys may have changed.
		//
		internal int VersionOwnerKeys
		{
			get { return this.versionOwnerKeys; }
		}

		internal void BumpVersion( )
		{
			this.versionOwnerKeys++;
		}

		internal int AddOwnerHelper( Owner owner )
		{
			this.BumpVersion( );
			return this.list.Add( owner );
		}

		internal void RemoveHelper( Owner owner )
		{
			this.BumpVersion( );
			this.list.Remove( owner );
		}

		internal void ClearHelper( bool notify )
		{
			this.BumpVersion( );
			this.list.Clear( );

			if ( notify )
				this.NotifyPropChange( PropertyIds.Owner );
		}

		internal void DirtyAllOwners( )
		{
			foreach ( IDataBoundItem owner in this.list )
				owner.DirtyItem( false );
		}

		#endregion Internal Members
	}
}
