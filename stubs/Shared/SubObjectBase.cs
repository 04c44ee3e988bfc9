// Stand-in: a small replacement for part of the maker's Infragistics.Shared assembly,
// written from this project's calls.
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Infragistics.Shared
{
	/// <summary>
	/// Base class of the objects that notify their owner when one of their properties changes.
	/// </summary>
	[ Serializable() ]
	public abstract class SubObjectBase : IDisposable
	{
		#region Private Vars

		/// <summary>
		/// Stores the value of the Tag property.
		/// </summary>
		protected object tagValue = null;

		private bool disposed = false;

		#endregion Private Vars

		#region SubObjectPropChanged

		/// <summary>
		/// Raised when a property of this object or of one of its sub objects changes.
		/// </summary>
		[ field: NonSerialized ]
		public event PropChangeEventHandler SubObjectPropChanged;

		/// <summary>
		/// Raises SubObjectPropChanged for the property with the id given.
		/// </summary>
		public void NotifyPropChange( Enum id )
		{
			this.NotifyPropChange( id, null );
		}

		/// <summary>
		/// Raises SubObjectPropChanged for the property with the id given, caused by the trigger.
		/// </summary>
		public void NotifyPropChange( Enum id, PropChangeInfo trigger )
		{
			this.RaiseSubObjectPropChanged( new PropChangeInfo( this, id, trigger ) );
		}

		internal void RaiseSubObjectPropChanged( PropChangeInfo propChange )
		{
			PropChangeEventHandler handler = this.SubObjectPropChanged;
			if ( null != handler )
				handler( propChange );
		}

		/// <summary>
		/// Receives the change notifications of the sub objects this object listens to.
		/// </summary>
		protected void SubObjectPropChangeHandler( PropChangeInfo propChange )
		{
			this.OnSubObjectPropChanged( propChange );
		}

		/// <summary>
		/// Called when a sub object this object listens to has changed.
		/// </summary>
		protected virtual void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
		}

		#endregion SubObjectPropChanged

		#region Dispose

		/// <summary>
		/// True once the object has been disposed.
		/// </summary>
		[ Browsable( false ) ]
		public bool Disposed
		{
			get { return this.disposed; }
		}

		/// <summary>
		/// Disposes the object.
		/// </summary>
		public void Dispose( )
		{
			this.disposed = true;
		}

		#endregion Dispose

		#region Tag

		/// <summary>
		/// Gets or sets an object that holds data about this object.
		/// </summary>
		[ Browsable( false ) ]
		public virtual object Tag
		{
			get { return this.tagValue; }
			set { this.tagValue = value; }
		}

		/// <summary>
		/// Adds the Tag to the serialization info when it can be serialized.
		/// </summary>
		protected void SerializeTag( SerializationInfo info )
		{
			object tag = this.Tag;
			if ( null != tag && tag.GetType( ).IsSerializable )
				info.AddValue( "Tag", tag );
		}

		/// <summary>
		/// Reads the Tag back from its serialization entry.
		/// </summary>
		protected void DeserializeTag( SerializationEntry entry )
		{
			this.tagValue = entry.Value;
		}

		/// <summary>
		/// Resets the Tag to null.
		/// </summary>
		public void ResetTag( )
		{
			this.Tag = null;
		}

		/// <summary>
		/// Returns true when the Tag holds a value.
		/// </summary>
		protected bool ShouldSerializeTag( )
		{
			return null != this.Tag;
		}

		#endregion Tag
	}
}
