using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Security;

using System.Collections;

using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// This class handles the mapping between the Owners in the IList returned by the DataSource and the Owners
	/// that are contained in the Owners collection.
	/// </summary>
    [TypeConverter( typeof( ExpandableObjectConverter ) )]
	public class OwnersDataBinding: DataBindingsBase
	{
		#region OwnersAdapter

		private class OwnersAdapter : DataBoundItemsBase
		{
			private OwnersCollection owners;

			public OwnersAdapter( OwnersCollection owners )
			{
				this.owners = owners;
			}

			public override void DirtyList( bool dirtyEveryItem )
			{
				if ( dirtyEveryItem )
					this.owners.DirtyAllOwners( );

				this.owners.BumpVersion();

				this.owners.NotifyPropChange( PropertyIds.Owner );
			}

			public override void Clear()
			{
				this.owners.ClearHelper( false );
			}

			public override int Add(object value)
			{
				return this.owners.AddOwnerHelper(value as Owner);
			}

			public override int Count
			{
				get
				{
					return this.owners.Count;
				}
			}

			public override void RemoveAt(int index)
			{
				this.owners.RemoveHelper(this.owners[index]);
			}

			public override object this[int index]
			{
				get
				{
					return this.owners[index];
				}
			}

			public override IEnumerator GetEnumerator()
			{
				return this.owners.GetEnumerator();
			}
		}

		#endregion OwnersAdapter

		#region data members

		// The sorted list of notifications that this DataBinding object sends upon changes to its 
		// child objects' property change notifications
		private static PropertyIds[] notificationMapping = new PropertyIds[] 
		{
			PropertyIds.KeyMember,
			PropertyIds.NameMember,
			PropertyIds.EmailAddressMember,
			PropertyIds.VisibleMember,
			PropertyIds.AllPropertiesMember,
		};

		private OwnersAdapter ownersAdapter = null;

		#endregion // data members

		#region constructor

		internal OwnersDataBinding( UltraCalendarInfo ownerCalendarInfo ) : base( ownerCalendarInfo, Enum.GetNames( typeof( OwnersDataBindingPropertyId ) ).Length )
		{
			this.ownersAdapter = new OwnersAdapter( this.OwnerCalendarInfo.Owners );
		}

		#endregion // constructor

		#region ItemList

		internal override DataBoundItemsBase ItemList
		{
			get
			{
				return this.ownersAdapter;
			}
		}

		#endregion ItemList

		#region ItemPropertyDescriptorCreator

		protected override PropertyDescriptor ItemPropertyDescriptorCreator( Type type, string name )
		{
			throw new Exception( SR.GetString( "LE_OwnersDataBinding_CannotBind" ) );
		}

		#endregion ItemPropertyDescriptorCreator

		#region FullSynchronization

		protected override void FullSynchronization( IList itemList, IList boundList )
		{
			base.FullSynchronization( itemList, boundList );
			// We have to wipe all the existing items out otherwise, the owners would most likely 
			// still have the appts.
			this.OwnerCalendarInfo.Appointments.RemoveAllAppointmentsForOwnerInternal(null);
			this.OwnerCalendarInfo.Notes.RemoveAllNotesForOwnerInternal(null);
			this.OwnerCalendarInfo.Appointments.DirtyAllAppointments( true );
		}

		#endregion FullSynchronization

		#region DataBoundItemCreator

		internal override IDataBoundItem DataBoundItemCreator( int listIndex, object listObject, out bool isValidItem )
		{
			Owner newOwner = new Owner(this.OwnerCalendarInfo, listIndex, listObject);
			isValidItem = ((IDataBoundItem)newOwner).DirtyItem( true );

			// register prop change notifications on this new owner object
			newOwner.SubObjectPropChanged += new SubObjectPropChangeEventHandler(newOwner.OnThisObjectChanged);
			return newOwner;
		}

		#endregion DataBoundItemCreator

		#region Helper Functions

		private string GetPropertyName( OwnersDataBindingPropertyId currentPropertyId )
		{
			return this.PropertyNames[ (int)currentPropertyId ];
		}

		private void SetPropertyName( string name, OwnersDataBindingPropertyId currentPropertyId )
		{
			string strippedName = DataBindingUtils.StripMember( name );

			if ( strippedName == this.PropertyNames[ (int)currentPropertyId ] )
				return;

			this.PropertyNames[ (int)currentPropertyId ] = strippedName;

			this.InitializePropertyDescriptors( );

			this.NotifyPropChange( notificationMapping[ (int)currentPropertyId ] );
		}

		#endregion Helper Functions

		#region KeyMember

        /// <summary>
        /// Gets or sets the DataSource member that will be used to determine the Owner Key property.
        /// </summary>
        [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing")]
        [LocalizedDescription("LD_OwnersDataBinding_P_KeyMember")]
        [LocalizedCategory("LC_Data")]
		[DefaultValue( null )]
		public string KeyMember
		{
			get
			{
				return this.GetPropertyName( OwnersDataBindingPropertyId.KeyMember );
			}
			set
			{
				this.SetPropertyName( value, OwnersDataBindingPropertyId.KeyMember );
			}
		}

		#endregion KeyMember

		#region NameMember

        /// <summary>
        /// Gets or sets the DataSource member that will be used to determine the Owner Name property.
        /// </summary>
        [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing")]
        [LocalizedDescription("LD_OwnersDataBinding_P_NameMember")]
        [LocalizedCategory("LC_Data")]
		[DefaultValue( null )]
		public string NameMember
		{
			get
			{
				return this.GetPropertyName( OwnersDataBindingPropertyId.NameMember );
			}
			set
			{
				this.SetPropertyName( value, OwnersDataBindingPropertyId.NameMember );
			}
		}

		#endregion NameMember

		#region EmailAddressMember

        /// <summary>
        /// Gets or sets the DataSource member that will be used to determine the Owner Email Address property.
        /// </summary>
        [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing")]
        [LocalizedDescription("LD_OwnersDataBinding_P_EmailAddressMember")]
        [LocalizedCategory("LC_Data")]
		[DefaultValue( null )]
		public string EmailAddressMember
		{
			get
			{
				return this.GetPropertyName( OwnersDataBindingPropertyId.EmailAddressMember );
			}
			set
			{
				this.SetPropertyName( value, OwnersDataBindingPropertyId.EmailAddressMember );
			}
		}

		#endregion EmailAddressMember

		#region VisibleMember

        /// <summary>
        /// Gets or sets the DataSource member that will be used to determine whether the Owner is Visible.
        /// </summary>
        [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing")]
        [LocalizedDescription("LD_OwnersDataBinding_P_VisibleMember")]
        [LocalizedCategory("LC_Data")]
		[DefaultValue( null )]
		public string VisibleMember
		{
			get
			{
				return this.GetPropertyName( OwnersDataBindingPropertyId.VisibleMember );
			}
			set
			{
				this.SetPropertyName( value, OwnersDataBindingPropertyId.VisibleMember );
			}
		}

		#endregion VisibleMember
        		
		#region AllPropertiesMember

		/// <summary>
		/// Identifies the member that will serve as the Serialization Payload.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// <b>AllPropertiesMember</b> defines the String that represents the members payload, i.e. the data returned
		/// by the <see cref="Serializer.Serialize()"/> operation. The value for this member must be a settable string property.
		/// </para>
		/// </remarks>		
        [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing")]
        [LocalizedDescription("LD_OwnersDataBinding_P_AllPropertiesMember")]
        [LocalizedCategory("LC_Data")]
		[DefaultValue( null )]
		public string AllPropertiesMember
		{
			get
			{
				return this.GetPropertyName( OwnersDataBindingPropertyId.AllPropertiesMember );
			}
			set
			{
				this.SetPropertyName( value, OwnersDataBindingPropertyId.AllPropertiesMember );
			}
		}

		#endregion // AllPropertiesMember

		#region ShouldSerialize

		/// <summary>
		/// Returns true if this object is <see cref="DataBindingsBase.IsDirty"/> or has been changed from its default value.
		/// </summary>
		/// <returns></returns>
		public bool ShouldSerialize( )
		{
			if ( KeyMember != null
				|| NameMember != null
				|| EmailAddressMember != null
				|| VisibleMember != null
				|| AllPropertiesMember != null
			    || base.ShouldSerialize( ) )
				return true;

			return false;
		}

		#endregion ShouldSerialize

		#region Reset

		/// <summary>
		/// Resets all the properties on this object.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public override void Reset( )
		{	
			// Uninitialize all the members
			this.AllPropertiesMember = string.Empty;
			this.EmailAddressMember = string.Empty;
			this.KeyMember = string.Empty;
			this.NameMember = string.Empty;
			this.VisibleMember = string.Empty;
            
			base.Reset( );
		}

		#endregion Reset
	}
}
