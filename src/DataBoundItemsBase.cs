using System;
using System.Collections;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Adapts a collection of the calendar to the list of items that a data binding keeps in step with its rows.
	/// </summary>
	internal abstract class DataBoundItemsBase : IList
	{
		#region Members The Adapters Override

		/// <summary>
		/// Tells the collection that its items changed; with dirtyEveryItem, each item reads its row again.
		/// </summary>
		public abstract void DirtyList( bool dirtyEveryItem );

		public abstract void Clear( );

		public abstract int Add( object value );

		public abstract int Count { get; }

		public abstract void RemoveAt( int index );

		public abstract object this[ int index ] { get; }

		public abstract IEnumerator GetEnumerator( );

		#endregion Members The Adapters Override

		#region IList Members

		object IList.this[ int index ]
		{
			get { return this[ index ]; }
			set { throw new NotSupportedException( ); }
		}

		bool IList.IsFixedSize
		{
			get { return false; }
		}

		bool IList.IsReadOnly
		{
			get { return false; }
		}

		bool IList.Contains( object value )
		{
			return ( (IList)this ).IndexOf( value ) >= 0;
		}

		int IList.IndexOf( object value )
		{
			for ( int i = 0; i < this.Count; i++ )
			{
				if ( this[ i ] == value )
					return i;
			}

			return -1;
		}

		void IList.Insert( int index, object value )
		{
			throw new NotSupportedException( );
		}

		void IList.Remove( object value )
		{
			int index = ( (IList)this ).IndexOf( value );
			if ( index >= 0 )
				this.RemoveAt( index );
		}

		void ICollection.CopyTo( Array array, int index )
		{
			for ( int i = 0; i < this.Count; i++ )
				array.SetValue( this[ i ], index + i );
		}

		bool ICollection.IsSynchronized
		{
			get { return false; }
		}

		object ICollection.SyncRoot
		{
			get { return this; }
		}

		#endregion IList Members
	}
}
