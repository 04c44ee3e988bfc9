using System;
using System.Collections;
using System.ComponentModel;

using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// A person or resource that appointments and notes belong to, bound to a row of the owners data source.
	/// </summary>
	public class Owner : SubObjectBase, IDataBoundItem
	{
		#region Private Vars

		private UltraCalendarInfo calendarInfo = null;
		private int bindingListIndex = -1;
		private object bindingListObject = null;

		private string key = string.Empty;
		private string name = string.Empty;
		private string emailAddress = string.Empty;
		private bool visible = true;
		private bool locked = false;

		#endregion Private Vars

		internal Owner( UltraCalendarInfo calendarInfo, int listIndex, object listObject )
		{
			this.calendarInfo = calendarInfo;
			this.bindingListIndex = listIndex;
			this.bindingListObject = listObject;
		}

		#region Properties

		/// <summary>
		/// Gets or sets the key that identifies the owner; activities find their owner by it.
		/// </summary>
		public string Key
		{
			get { return this.key; }
			set
			{
				if ( value != this.key )
				{
					this.key = value;
					this.WriteMember( OwnersDataBindingPropertyId.KeyMember, value );
					this.calendarInfo.Owners.BumpVersion( );

					// Shared1 tells the activities of this owner that its key changed.
					//
					this.NotifyPropChange( NotifyId.Shared1 );
				}
			}
		}

		/// <summary>
		/// Gets or sets the name of the owner.
		/// </summary>
		public string Name
		{
			get { return this.name; }
			set
			{
				if ( value != this.name )
				{
					this.name = value;
					this.WriteMember( OwnersDataBindingPropertyId.NameMember, value );
					this.NotifyPropChange( PropertyIds.Name );
				}
			}
		}

		/// <summary>
		/// Gets or sets the email address of the owner.
		/// </summary>
		public string EmailAddress
		{
			get { return this.emailAddress; }
			set
			{
				if ( value != this.emailAddress )
				{
					this.emailAddress = value;
					this.WriteMember( OwnersDataBindingPropertyId.EmailAddressMember, value );
					this.NotifyPropChange( PropertyIds.EmailAddress );
				}
			}
		}

		/// <summary>
		/// Gets or sets whether the owner and its activities are shown.
		/// </summary>
		public bool Visible
		{
			get { return this.visible; }
			set
			{
				if ( value != this.visible )
				{
					this.visible = value;
					this.WriteMember( OwnersDataBindingPropertyId.VisibleMember, value );
					this.NotifyPropChange( PropertyIds.Visible );
				}
			}
		}

		/// <summary>
		/// Gets or sets whether the activities of the owner are locked against editing.
		/// </summary>
		public bool Locked
		{
			get { return this.locked; }
			set
			{
				if ( value != this.locked )
				{
					this.locked = value;
					this.NotifyPropChange( PropertyIds.Locked );
				}
			}
		}

		/// <summary>
		/// Returns true for the owner of the activities that have no owner.
		/// </summary>
		[ Browsable( false ) ]
		public bool IsUnassigned
		{
			get { return this == this.calendarInfo.Owners.UnassignedOwner; }
		}

		/// <summary>
		/// Returns the owning CalendarInfo object.
		/// </summary>
		[ Browsable( false ) ]
		public UltraCalendarInfo CalendarInfo
		{
			get { return this.calendarInfo; }
		}

		#endregion Properties

		#region Binding

		private void WriteMember( OwnersDataBindingPropertyId memberId, object value )
		{
			if ( null != this.bindingListObject )
				this.calendarInfo.DataBindingsForOwners.WriteMember( this.bindingListObject, (int)memberId, value );
		}

		// Writes the AllPropertiesMember payload when one of the owner's values changed.
		//
		internal void OnThisObjectChanged( PropChangeInfo propChange )
		{
			if ( this.Disposed || null == this.bindingListObject )
				return;

			string payload = DataBindingsBase.WritePayload( "Owner",
				new string[] { "Key", "Name", "EmailAddress", "Visible", "Locked" },
				new object[] { this.key, this.name, this.emailAddress, this.visible, this.locked }, false );
			this.WriteMember( OwnersDataBindingPropertyId.AllPropertiesMember, payload );
		}

		object IDataBoundItem.ListObject
		{
			get { return this.bindingListObject; }
			set { this.bindingListObject = value; }
		}

		int IDataBoundItem.ListIndex
		{
			get { return this.bindingListIndex; }
			set { this.bindingListIndex = value; }
		}

		bool IDataBoundItem.DirtyItem( bool checkValidity )
		{
			OwnersDataBinding binding = this.calendarInfo.DataBindingsForOwners;
			object row = this.bindingListObject;

			// The payload first, then the members that are bound.
			//
			Hashtable payload = DataBindingsBase.ReadPayload(
				binding.ReadMember<string>( row, (int)OwnersDataBindingPropertyId.AllPropertiesMember, null ) );
			this.key = binding.PayloadValue( payload, "Key", this.key );
			this.name = binding.PayloadValue( payload, "Name", this.name );
			this.emailAddress = binding.PayloadValue( payload, "EmailAddress", this.emailAddress );
			this.visible = binding.PayloadValue( payload, "Visible", this.visible );
			this.locked = binding.PayloadValue( payload, "Locked", this.locked );

			this.key = binding.ReadMember( row, (int)OwnersDataBindingPropertyId.KeyMember, this.key );
			this.name = binding.ReadMember( row, (int)OwnersDataBindingPropertyId.NameMember, this.name );
			this.emailAddress = binding.ReadMember( row, (int)OwnersDataBindingPropertyId.EmailAddressMember, this.emailAddress );
			this.visible = binding.ReadMember( row, (int)OwnersDataBindingPropertyId.VisibleMember, this.visible );

			this.calendarInfo.Owners.BumpVersion( );

			return !checkValidity || ( null != this.key && this.key.Length > 0 );
		}

		object IDataBoundItem.CloneItem( )
		{
			Owner owner = new Owner( this.calendarInfo, this.bindingListIndex, this.bindingListObject );
			owner.key = this.key;
			owner.name = this.name;
			owner.emailAddress = this.emailAddress;
			owner.visible = this.visible;
			owner.locked = this.locked;
			return owner;
		}

		#endregion Binding
	}
}
