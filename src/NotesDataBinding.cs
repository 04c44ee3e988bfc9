using System;
using System.ComponentModel;

using Infragistics.Shared;

using System.Collections;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// This class handles the mapping between the notes in the IList returned by the DataSource and 
	/// the Notes that are contained in the calendar's Notes collection.
	/// </summary>
	[TypeConverter( typeof( ExpandableObjectConverter ) )]
	public class NotesDataBinding : DataBindingsBase
	{
		#region NotesAdapter

		private class NotesAdapter : DataBoundItemsBase
		{
			private NotesCollection notes;

			public NotesAdapter( NotesCollection notes )
			{
				this.notes = notes;
			}

			public override void DirtyList( bool dirtyEveryItem )
			{
				if ( dirtyEveryItem )
				{
					foreach ( IDataBoundItem note in this.notes )
					{
						if ( null != note.ListObject )
							note.DirtyItem( false );
					}
				}

				this.notes.CollectionChanged( );
			}

			public override void Clear()
			{
				this.notes.ClearHelper( );
			}

			public override int Add( object value )
			{
				return this.notes.Add( value as Note );
			}

			public override int Count
			{
				get
				{
					return this.notes.Count;
				}
			}

			public override void RemoveAt( int index )
			{
				this.notes.Remove( this.notes[ index ] );
			}

			public override object this[ int index ]
			{
				get
				{
					return this.notes[ index ];
				}
			}

			public override IEnumerator GetEnumerator()
			{
				return this.notes.GetEnumerator();
			}
		}

		#endregion NotesAdapter

		#region data member

		// The sorted list of notifications that this DataBinding object sends upon changes to its 
		// child objects' property change notifications
		private static PropertyIds[] notificationMapping = new PropertyIds[] {
			PropertyIds.DateMember,
			PropertyIds.DescriptionMember,
			PropertyIds.OwnerKeyMember,
			PropertyIds.DataKeyMember,
			PropertyIds.AllPropertiesMember,
		};

		private NotesAdapter notesAdapter = null;
		private DateSerializationMode allPropertiesMemberSerializationMode = DateSerializationMode.SerializeDatesAsUniversalTime;
		private DateSerializationMode dateMembersSerializationMode = DateSerializationMode.SerializeDatesAsLocalTime;

		#endregion data member

		#region constructor

		internal NotesDataBinding( UltraCalendarInfo ownerCalendarInfo ) : base( ownerCalendarInfo, Enum.GetNames( typeof( NotesDataBindingPropertyId ) ).Length )
		{
			this.notesAdapter = new NotesAdapter( this.OwnerCalendarInfo.Notes );
		}

		#endregion constructor

		#region ItemList

		internal override DataBoundItemsBase ItemList
		{
			get
			{
				return this.notesAdapter;
			}
		}

		#endregion ItemList

		#region ItemPropertyDescriptorCreator

		protected override PropertyDescriptor ItemPropertyDescriptorCreator( Type type, string name )
		{
			throw new Exception( SR.GetString( "LE_NotesDataBinding_CannotBind" ) );
		}

		#endregion ItemPropertyDescriptorCreator

		#region DataBoundItemCreator

		internal override IDataBoundItem DataBoundItemCreator( int listIndex, object listObject, out bool isValidItem )
		{
			Note newNote = new Note( this.OwnerCalendarInfo, listIndex, listObject );
			isValidItem = ((IDataBoundItem)newNote).DirtyItem( true );

			// register prop change notifications on this new note object
			newNote.SubObjectPropChanged += new SubObjectPropChangeEventHandler( newNote.OnThisObjectChanged );
			return newNote;
		}

		#endregion DataBoundItemCreator

		#region ConvertDateTimeHelper

		internal object ConvertDateTimeHelper( object source, Type destinationType )
		{
			return this.ConvertHelper( source, destinationType );
		}

		#endregion ConvertDateTimeHelper

		#region GetPropertyName

		private string GetPropertyName( NotesDataBindingPropertyId currentPropertyId )
		{
			return this.PropertyNames[ (int)currentPropertyId ];
		}

		#endregion GetPropertyName

		#region SetPropertyName

		private void SetPropertyName( string name, NotesDataBindingPropertyId currentPropertyId )
		{
			string strippedName = DataBindingUtils.StripMember( name );

			if ( strippedName == this.PropertyNames[ (int)currentPropertyId ] )
				return;

			this.PropertyNames[ (int)currentPropertyId ] = strippedName;

			this.InitializePropertyDescriptors( );

			this.NotifyPropChange( notificationMapping[ (int)currentPropertyId ] );
		}

		#endregion SetPropertyName

		#region DateMember

		/// <summary>
		/// Gets or sets the DataSource member that will be used to populate the note Date property.
		/// </summary>
		[Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing")]
		[LocalizedDescription("LD_NotesDataBinding_P_DateMember")]
		[LocalizedCategory("LC_Data")]
		[DefaultValue( null )]
		public string DateMember
		{
			get
			{
				return this.GetPropertyName( NotesDataBindingPropertyId.DateMember );
			}
			set
			{
				this.SetPropertyName( value, NotesDataBindingPropertyId.DateMember );
			}
		}

		#endregion DateMember

		#region DescriptionMember

		/// <summary>
		/// Gets or sets the DataSource member that will be used to populate the note Description property.
		/// </summary>
		[Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing")]
		[LocalizedDescription("LD_NotesDataBinding_P_DescriptionMember")]
		[LocalizedCategory("LC_Data")]
		[DefaultValue( null )]
		public string DescriptionMember
		{
			get
			{
				return this.GetPropertyName( NotesDataBindingPropertyId.DescriptionMember );
			}
			set
			{
				this.SetPropertyName( value, NotesDataBindingPropertyId.DescriptionMember );
			}
		}

		#endregion DescriptionMember

		#region OwnerKeyMember

		/// <summary>
		/// Gets or sets the DataSource member that will be used to determine the Owner of the note.
		/// </summary>
		[Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing")]
		[LocalizedDescription("LD_NotesDataBinding_P_OwnerKeyMember")]
		[LocalizedCategory("LC_Data")]
		[DefaultValue( null )]
		public string OwnerKeyMember
		{
			get
			{
				return this.GetPropertyName( NotesDataBindingPropertyId.OwnerKeyMember );
			}
			set
			{
				this.SetPropertyName( value, NotesDataBindingPropertyId.OwnerKeyMember );
			}
		}

		#endregion OwnerKeyMember

		#region DataKeyMember

		/// <summary>
		/// Gets or sets the DataSource member that will be used to determine the note DataKey property.
		/// </summary>
		[Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing")]
		[LocalizedDescription("LD_NotesDataBinding_P_DataKeyMember")]
		[LocalizedCategory("LC_Data")]
		[DefaultValue( null )]
		public string DataKeyMember
		{
			get
			{
				return this.GetPropertyName( NotesDataBindingPropertyId.DataKeyMember );
			}
			set
			{
				this.SetPropertyName( value, NotesDataBindingPropertyId.DataKeyMember );
			}
		}

		#endregion DataKeyMember

		#region AllPropertiesMember

		/// <summary>
		/// Identifies the member that will serve as the Serialization Payload: a byte[] member that holds the note's <see cref="Note.Save(bool)"/> bytes.
		/// </summary>
		[Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing")]
		[LocalizedDescription("LD_NotesDataBinding_P_AllPropertiesMember")]
		[LocalizedCategory("LC_Data")]
		[DefaultValue( null )]
		public string AllPropertiesMember
		{
			get
			{
				return this.GetPropertyName( NotesDataBindingPropertyId.AllPropertiesMember );
			}
			set
			{
				this.SetPropertyName( value, NotesDataBindingPropertyId.AllPropertiesMember );
			}
		}

		#endregion AllPropertiesMember

		#region AllPropertiesMemberSerializationMode

		/// <summary>
		/// Gets or sets the date serialization mode used when saving the note to the <see cref="AllPropertiesMember"/>.
		/// </summary>
		[LocalizedDescription("LD_AppointmentsAdapter_P_AllPropertiesMemberSerializationMode")]
		[LocalizedCategory("LC_Data")]
		[DefaultValue( DateSerializationMode.SerializeDatesAsUniversalTime )]
		public DateSerializationMode AllPropertiesMemberSerializationMode
		{
			get
			{
				return this.allPropertiesMemberSerializationMode;
			}
			set
			{
				this.allPropertiesMemberSerializationMode = value;
			}
		}

		#endregion AllPropertiesMemberSerializationMode

		#region DateMembersSerializationMode

		/// <summary>
		/// Gets or sets the date serialization mode of the <see cref="DateMember"/>.
		/// </summary>
		[LocalizedDescription("LD_AppointmentsAdapter_P_DateMembersSerializationMode")]
		[LocalizedCategory("LC_Data")]
		[DefaultValue( DateSerializationMode.SerializeDatesAsLocalTime )]
		public DateSerializationMode DateMembersSerializationMode
		{
			get
			{
				return this.dateMembersSerializationMode;
			}
			set
			{
				this.dateMembersSerializationMode = value;
			}
		}

		#endregion DateMembersSerializationMode

		#region ShouldSerialize

		/// <summary>
		/// Returns true if this object has been changed from its default value.
		/// </summary>
		public new bool ShouldSerialize( )
		{
			if ( null != this.DateMember ||
				null != this.DescriptionMember ||
				null != this.OwnerKeyMember ||
				null != this.DataKeyMember ||
				null != this.AllPropertiesMember ||

				DateSerializationMode.SerializeDatesAsUniversalTime != this.allPropertiesMemberSerializationMode ||
				DateSerializationMode.SerializeDatesAsLocalTime != this.dateMembersSerializationMode ||

				base.ShouldSerialize( ) 
				)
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
			this.AllPropertiesMember = string.Empty;
			this.AllPropertiesMemberSerializationMode = DateSerializationMode.SerializeDatesAsUniversalTime;
			this.DataKeyMember = string.Empty;
			this.DateMember = string.Empty;
			this.DateMembersSerializationMode = DateSerializationMode.SerializeDatesAsLocalTime;
			this.DescriptionMember = string.Empty;
			this.OwnerKeyMember = string.Empty;

			base.Reset( );
		}

		#endregion Reset
	}
}
