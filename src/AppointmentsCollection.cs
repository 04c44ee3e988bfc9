/*
 * Keeps a calendar's appointments in an ArrayList and exposes them by index and by enumeration.
 * Every add, remove, clear or owner purge goes through OnChanged, which increments a version
 * counter and, when asked, raises an Appointment property change.
 */
using System;
using System.Collections;

using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// The appointments of a calendar.
	/// </summary>
	public class AppointmentsCollection : SubObjectBase, IEnumerable
	{
		#region Private Vars

		private ArrayList list = new ArrayList( );
		private int version = 0;

		#endregion Private Vars

		internal AppointmentsCollection( UltraCalendarInfo calendarInfo )
		{
		}

		#region Public Members

		/// <summary>
		/// Returns the number of appointments.
		/// </summary>
		public int Count
		{
			get { return this.list.Count; }
		}

		/// <summary>
		/// Returns the appointment at the index given.
		/// </summary>
		public Appointment this[ int index ]
		{
			get { return (Appointment)this.list[ index ]; }
		}

		/// <summary>
		/// Returns an enumerator over the appointments.
		/// </summary>
		public IEnumerator GetEnumerator( )
		{
			return this.list.GetEnumerator( );
		}

		#endregion Public Members

		#region Internal Members

		internal void BumpVersionNumber( )
		{
			this.version++;
		}

		/// <summary>
		/// Returns the ArrayList index; with notify false the version still changes but no property
		/// change is raised.
		/// </summary>
		internal int AddAppointmentHelper( Appointment appointment, bool notify )
		{
			int index = this.list.Add( appointment );
			this.OnChanged( notify );
			return index;
		}

		internal void RemoveHelper( Appointment appointment, bool notify )
		{
			this.list.Remove( appointment );
			this.OnChanged( notify );
		}

		internal void ClearHelper( bool notify )
		{
			this.list.Clear( );
			this.OnChanged( notify );
		}

		internal void RemoveAllAppointmentsForOwnerInternal( Owner owner )
		{
			// Walks backward so RemoveAt does not shift items not yet visited; a null owner
			// matches every appointment, so with three items i runs 2, 1, 0 and all three go.
			for ( int i = this.list.Count - 1; i >= 0; i-- )
			{
				if ( null == owner || this[ i ].Owner == owner )
					this.list.RemoveAt( i );
			}

			// Raised even when nothing was removed.
			this.OnChanged( true );
		}

		internal void DirtyAllAppointments( bool dropOwners )
		{
			// Only passes dropOwners on to each appointment; the version and notifications are
			// left alone here.
			foreach ( Appointment appointment in this.list )
				appointment.DirtyItem( false, dropOwners );
		}

		private void OnChanged( bool notify )
		{
			this.BumpVersionNumber( );

			if ( notify )
				this.NotifyPropChange( PropertyIds.Appointment );
		}

		#endregion Internal Members
	}
}
