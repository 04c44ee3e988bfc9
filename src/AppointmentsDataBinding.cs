using System;
using System.ComponentModel;
using System.Security;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Soap;

using Infragistics.Shared;

using System.Collections;
using System.Globalization;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// This class handles the mapping between the appointments in the IList returned by the DataSource and 
	/// the Appointments that are contained in the Owners' Appointment collections.
	/// </summary>
    [TypeConverter( typeof( ExpandableObjectConverter ) )]
	public class AppointmentsDataBinding : DataBindingsBase
	{
		#region AppointmentsAdapter

		/// <summary>
		/// This exposes the calendar's Appointments collection through the DataBoundItemsBase
		/// interface. The binding base can then clear, add, remove, index and enumerate
		/// appointments without knowing the collection type.
		/// </summary>
		private class AppointmentsAdapter : DataBoundItemsBase
		{
			private AppointmentsCollection appointments;

			public AppointmentsAdapter( AppointmentsCollection appointments )
			{
				this.appointments = appointments;
			}

			/// <summary>
			/// When dirtyEveryItem is set, every appointment is marked dirty first. The version
			/// bump and the property notification happen in every case, so list consumers always
			/// see a new version.
			/// </summary>
			public override void DirtyList( bool dirtyEveryItem )
			{
				if ( dirtyEveryItem )
					this.appointments.DirtyAllAppointments( false );

				this.appointments.BumpVersionNumber();

				this.appointments.NotifyPropChange( PropertyIds.Appointment );
			}

			public override void Clear()
			{
				this.appointments.ClearHelper( false );
			}

			public override int Add( object value )
			{
				// Anything that is not an Appointment reaches the helper as null. The returned
				// index is whatever AddAppointmentHelper reports.
				return this.appointments.AddAppointmentHelper( value as Appointment, false );
			}

			public override int Count
			{
				get
				{
					return this.appointments.Count;
				}
			}

			public override void RemoveAt( int index )
			{
				// The appointment is looked up by position and then removed by reference, so index
				// must be within 0 to Count - 1.
				this.appointments.RemoveHelper( this.appointments[ index ], false );
			}

			public override object this[ int index ]
			{
				get
				{
					return this.appointments[ index ];
				}
			}

			public override IEnumerator GetEnumerator()
			{
				return this.appointments.GetEnumerator();
			}
		}

		#endregion AppointmentsAdapter

		#region data member

		// The sorted list of notifications that this DataBinding object sends upon changes to its 
		// child objects' property change notifications
		private static PropertyIds[] notificationMapping = new PropertyIds[] {
			PropertyIds.StartDateTimeMember,
			PropertyIds.EndDateTimeMember,
			PropertyIds.SubjectMember,
			PropertyIds.DescriptionMember,
			PropertyIds.AllDayEventMember,
			PropertyIds.ReminderEnabledMember,
			PropertyIds.ReminderIntervalMember,
			PropertyIds.ReminderUnitsMember,
			PropertyIds.OwnerKeyMember,
			PropertyIds.DataKeyMember,
			PropertyIds.RecurrenceMember,
			PropertyIds.RecurrenceIdMember,
			PropertyIds.OriginalStartDateTimeMember,
			PropertyIds.AllPropertiesMember,
		};

		private string dateTimeFormatString = null;
		private IFormatProvider dateTimeFormatInfo = null;
		private AppointmentsAdapter appointmentsAdapter = null;

		#endregion data member

		#region constructor

		/// <summary>
		/// The base receives four fewer slots than the enum has names. Every id cast to int in
		/// GetPropertyName and SetPropertyName must stay below that count, because it indexes
		/// PropertyNames directly.
		/// </summary>
		internal AppointmentsDataBinding( UltraCalendarInfo ownerCalendarInfo ) : base( ownerCalendarInfo, Enum.GetNames( typeof( AppointmentsDataBindingPropertyId ) ).Length - 4 )
		{
			// The adapter wraps the Appointments collection obtained at construction time.
			this.appointmentsAdapter = new AppointmentsAdapter( this.OwnerCalendarInfo.Appointments );
		}

		#endregion constructor

		#region ItemList



		internal override DataBoundItemsBase ItemList
		{
			get
			{
				return this.appointmentsAdapter;
			}
		}

		#endregion ItemList

		#region ItemPropertyDescriptorCreator

		protected override PropertyDescriptor ItemPropertyDescriptorCreator( Type type, string name )
		{
			// Binding individual item properties through descriptors is not supported here. This
			// always throws.
			throw new Exception( SR.GetString( "LE_AppointmentsDataBinding_CannotBind" ) );
		}

		#endregion ItemPropertyDescriptorCreator

		#region DataBoundItemCreator

		/// <summary>
		/// This turns one row of the bound list into an Appointment that keeps the row's index and
		/// object. isValidItem carries whatever DirtyItem(true) reports after the item's values are
		/// first read.
		/// </summary>
		internal override IDataBoundItem DataBoundItemCreator( int listIndex, object listObject, out bool isValidItem )
		{
			Appointment newAppt = new Appointment(this.OwnerCalendarInfo, listIndex, listObject);
			// The change handler is subscribed after the validity check. The appointment forwards
			// its own sub-object changes to itself.
			isValidItem = ((IDataBoundItem)newAppt).DirtyItem( true );

			// register prop change notifications on this new appointment object
			newAppt.SubObjectPropChanged += new SubObjectPropChangeEventHandler( newAppt.OnThisObjectChanged );
			return newAppt;
		}

		#endregion DataBoundItemCreator

		#region ConvertDateTimeHelper

		/// <summary>
		/// Conversion always uses the invariant culture together with the current
		/// DateTimeFormatString and DateTimeFormatInfo. The exception flag is local and its result
		/// is not used.
		/// </summary>
		internal object ConvertDateTimeHelper( object source, Type destinationType )
		{
			bool handlePropertyException = false;
			return DataBindingUtils.DataBindConvert( source, 
				destinationType, CultureInfo.InvariantCulture, this.dateTimeFormatString, this.dateTimeFormatInfo, 
				ref handlePropertyException );
		}

		#endregion ConvertDateTimeHelper



		#region GetPropertyName

		private string GetPropertyName( AppointmentsDataBindingPropertyId currentPropertyId )
		{
			return this.PropertyNames[ (int)currentPropertyId ];
		}

		#endregion GetPropertyName

		#region SetPropertyName

		private void SetPropertyName( string name, AppointmentsDataBindingPropertyId currentPropertyId )
		{
			// The name is stripped before it is compared or stored, so two spellings that strip to
			// the same member count as equal.
			string strippedName = DataBindingUtils.StripMember( name );

			// The stored value is always the stripped form, so setting the same name again is a
			// no-op. In that case the descriptors are not rebuilt and no notification is raised.
			if ( strippedName == this.PropertyNames[ (int)currentPropertyId ] )
				return;

			this.PropertyNames[ (int)currentPropertyId ] = strippedName;

			// The descriptors are rebuilt before the notification goes out, so listeners reacting
			// to it already see descriptors for the new member name.
			this.InitializePropertyDescriptors( );

		
			// notificationMapping is indexed by the numeric value of the property id, so its order
			// must follow the enum's order exactly. A new member needs its entry inserted at the
			// matching position, or a different notification is raised.
			this.NotifyPropChange( notificationMapping[ (int)currentPropertyId ] );
		}

		#endregion SetPropertyName

		#region StartDateTimeMember

        /// <summary>
        /// Gets or sets the DataSource member that will be used to populate the appointment StartDateTime property.
        /// </summary>		
        [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing")]
        [LocalizedCategory("LC_Data")]
        [LocalizedDescription("LD_AppointmentsDataBinding_P_StartDateTimeMember")]
		[DefaultValue( null )]
		public string StartDateTimeMember
		{
			get
			{
				return this.GetPropertyName( AppointmentsDataBindingPropertyId.StartDateTimeMember );
			}
			set
			{
				this.SetPropertyName( value, AppointmentsDataBindingPropertyId.StartDateTimeMember );
			}
		}

		#endregion StartDateTimeMember

		#region EndDateTimeMember

        /// <summary>
        /// Gets or sets the DataSource member that will be used to populate the appointment EndDateTime property.
        /// </summary>
        [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing")]
        [LocalizedDescription("LD_AppointmentsDataBinding_P_EndDateTimeMember")]
        [LocalizedCategory("LC_Data")]
		[DefaultValue( null )]
		public string EndDateTimeMember
		{
			get
			{
				return this.GetPropertyName( AppointmentsDataBindingPropertyId.EndDateTimeMember );
			}
			set
			{
				this.SetPropertyName( value, AppointmentsDataBindingPropertyId.EndDateTimeMember );
			}
		}

		#endregion EndDateTimeMember

		#region SubjectMember

        /// <summary>
        /// Gets or sets the DataSource member that will be used to populate the appointment Subject property.
        /// </summary>
        [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing")]
        [LocalizedDescription("LD_AppointmentsDataBinding_P_SubjectMember")]
        [LocalizedCategory("LC_Data")]
		[DefaultValue( null )]
		public string SubjectMember
		{
			get
			{
				return this.GetPropertyName( AppointmentsDataBindingPropertyId.SubjectMember );
			}
			set
			{
				this.SetPropertyName( value, AppointmentsDataBindingPropertyId.SubjectMember );
			}
		}

		#endregion SubjectMember

		#region DescriptionMember

        /// <summary>
        /// Gets or sets the DataSource member that will be used to populate the appointment Description property.
        /// </summary>
        [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing")]
        [LocalizedDescription("LD_AppointmentsDataBinding_P_DescriptionMember")]
        [LocalizedCategory("LC_Data")]
		[DefaultValue( null )]
		public string DescriptionMember
		{
			get
			{
				return this.GetPropertyName( AppointmentsDataBindingPropertyId.DescriptionMember );
			}
			set
			{
				this.SetPropertyName( value, AppointmentsDataBindingPropertyId.DescriptionMember );
			}
		}

		#endregion DescriptionMember

		#region AllDayEventMember
        
        /// <summary>
        /// Gets or sets the DataSource member that will be used to populate the appointment AllDayEvent property.
        /// </summary>
        [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing")]
        [LocalizedDescription("LD_AppointmentsDataBinding_P_AllDayEventMember")]
        [LocalizedCategory("LC_Data")]
		[DefaultValue( null )]
		public string AllDayEventMember
		{
			get
			{
				return this.GetPropertyName( AppointmentsDataBindingPropertyId.AllDayEventMember );
			}
			set
			{
				this.SetPropertyName( value, AppointmentsDataBindingPropertyId.AllDayEventMember );
			}
		}

		#endregion AllDayEventMember

		#region ReminderEnabledMember
        
        /// <summary>
        /// Gets or sets the DataSource member that will be used to populate the Appointment ReminderEnabled property.
        /// </summary>
        [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing")]
        [LocalizedDescription("LD_AppointmentsDataBinding_P_ReminderEnabledMember")]
        [LocalizedCategory("LC_Data")]
		[DefaultValue( null )]
		public string ReminderEnabledMember
		{
			get
			{
				return this.GetPropertyName( AppointmentsDataBindingPropertyId.ReminderEnabledMember );
			}
			set
			{
				this.SetPropertyName( value, AppointmentsDataBindingPropertyId.ReminderEnabledMember );
			}
		}

		#endregion ReminderEnabledMember

		#region ReminderIntervalMember

        /// <summary>
        /// Gets or sets the DataSource member that will be used to populate the Appointment ReminderInterval property.
        /// </summary>
        [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing")]
        [LocalizedDescription("LD_AppointmentsDataBinding_P_ReminderIntervalMember")]
        [LocalizedCategory("LC_Data")]
		[DefaultValue( null )]
		public string ReminderIntervalMember
		{
			get
			{
				return this.GetPropertyName( AppointmentsDataBindingPropertyId.ReminderIntervalMember );
			}
			set
			{
				this.SetPropertyName( value, AppointmentsDataBindingPropertyId.ReminderIntervalMember );
			}
		}

		#endregion ReminderIntervalMember

		#region ReminderUnitsMember
   
        /// <summary>
        /// Gets or sets the DataSource member that will be used to populate the Appointment ReminderUnits property.
        /// </summary>
        [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing")]
        [LocalizedDescription("LD_AppointmentsDataBinding_P_ReminderUnitsMember")]
        [LocalizedCategory("LC_Data")]
		[DefaultValue( null )]
		public string ReminderUnitsMember
		{
			get
			{
				return this.GetPropertyName( AppointmentsDataBindingPropertyId.ReminderUnitsMember );
			}
			set
			{
				this.SetPropertyName( value, AppointmentsDataBindingPropertyId.ReminderUnitsMember );
			}
		}

		#endregion ReminderUnitsMember

		#region OwnerKeyMember

        /// <summary>
        /// Gets or sets the DataSource member that will be used to determine the Owner of the Appointment.
        /// </summary>
        [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing")]
        [LocalizedDescription("LD_AppointmentsDataBinding_P_OwnerKeyMember")]
        [LocalizedCategory("LC_Data")]
		[DefaultValue( null )]
		public string OwnerKeyMember
		{
			get
			{
				return this.GetPropertyName( AppointmentsDataBindingPropertyId.OwnerKeyMember );
			}
			set
			{
				this.SetPropertyName( value, AppointmentsDataBindingPropertyId.OwnerKeyMember );
			}
		}

		#endregion OwnerKeyMember

		#region DataKeyMember

        /// <summary>
        /// Gets or sets the DataSource member that will be used to determine the Appointment DataKey property.
        /// </summary>
        [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing")]
        [LocalizedDescription("LD_AppointmentsDataBinding_P_DataKeyMember")]
        [LocalizedCategory("LC_Data")]
		[DefaultValue( null )]
		public string DataKeyMember
		{
			get
			{
				return this.GetPropertyName( AppointmentsDataBindingPropertyId.DataKeyMember );
			}
			set
			{
				this.SetPropertyName( value, AppointmentsDataBindingPropertyId.DataKeyMember );
			}
		}

		#endregion DataKeyMember

		#region RecurrenceMember

		/// <summary>
		/// Identifies the member that will serve as the RecurrenceRule string.
		/// </summary>
        [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing")]
        [LocalizedDescription("LD_AppointmentsDataBinding_P_RecurrenceMember")]
        [LocalizedCategory("LC_Data")]
        [DefaultValue( null )]
		public string RecurrenceMember
		{
			get
			{
				return this.GetPropertyName( AppointmentsDataBindingPropertyId.RecurrenceMember );
			}
			set
			{
				this.SetPropertyName( value, AppointmentsDataBindingPropertyId.RecurrenceMember );
			}
		}

		#endregion RecurrenceMember

		#region RecurrenceIdMember

		/// <summary>
		/// Identifies the member that will serve as the unique identifier for this recurrence.
		/// </summary>
        [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing")]
        [LocalizedDescription("LD_AppointmentsDataBinding_P_RecurrenceIdMember")]
        [LocalizedCategory("LC_Data")]
		[DefaultValue( null )]
		public string RecurrenceIdMember
		{
			get
			{
				return this.GetPropertyName( AppointmentsDataBindingPropertyId.RecurrenceIdMember );
			}
			set
			{
				this.SetPropertyName( value, AppointmentsDataBindingPropertyId.RecurrenceIdMember );
			}
		}

		#endregion RecurrenceIdMember

		#region OriginalStartDateTimeMember

		/// <summary>
		/// Identifies the member that will serve as the OriginalStartDateTime.
		/// </summary>
		/// <remarks>
		/// Required in order to move an occurrence to another day within a recurring appointment.
		/// </remarks>
        [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing")]
        [LocalizedDescription("LD_AppointmentsDataBinding_P_OriginalStartDateTimeMember")]
        [LocalizedCategory("LC_Data")]
		[DefaultValue( null )]
		public string OriginalStartDateTimeMember
		{
			get
			{
				return this.GetPropertyName( AppointmentsDataBindingPropertyId.OriginalStartDateTimeMember );
			}
			set
			{
				this.SetPropertyName( value, AppointmentsDataBindingPropertyId.OriginalStartDateTimeMember );
			}
		}

		#endregion OriginalStartDateTimeMember
        		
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
        [LocalizedDescription("LD_AppointmentsDataBinding_P_AllPropertiesMember")]
        [LocalizedCategory("LC_Data")]
		[DefaultValue( null )]
		public string AllPropertiesMember
		{
			get
			{
				return this.GetPropertyName( AppointmentsDataBindingPropertyId.AllPropertiesMember );
			}
			set
			{
				this.SetPropertyName( value, AppointmentsDataBindingPropertyId.AllPropertiesMember );
			}
		}

		#endregion // AllPropertiesMember

		#region DateTimeFormatString Property

        /// <summary>
        /// Gets or sets the format string used to format the date and time strings.
        /// </summary>
        [LocalizedDescription("LD_AppointmentsDataBinding_P_DateTimeFormatString")]
        [LocalizedCategory("LC_Data")]
		[DefaultValue( null )]
		public string DateTimeFormatString
		{
			get
			{
				return this.dateTimeFormatString;
			}
			set
			{
				// Strings compare by value, so assigning an equal string raises no notification.
				if ( value != this.dateTimeFormatString )
				{
					this.dateTimeFormatString = value;

					this.NotifyPropChange( PropertyIds.DateTimeFormatString );
				}
			}
		}

		#endregion

		#region DateTimeFormatInfo Property

        /// <summary>
        /// Determines whether to serialize the <see cref="DateTimeFormatInfo"/> property.
        /// </summary>
        protected bool ShouldSerializeDateTimeFormatInfo()
        {
            // The provider is persisted only when one has been assigned; null is the default.
            return null != this.dateTimeFormatInfo;
        }
        /// <summary>
        /// Resets the <see cref="DateTimeFormatInfo"/> property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetDateTimeFormatInfo()
        {
            // Going through the property setter raises the change notification when a provider was
            // set.
            this.DateTimeFormatInfo = null;
        }

        /// <summary>
		/// Returns or sets an object that controls formatting the dates and times.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_DataBinding_P_FormatProvider")]
		[TypeConverter(typeof(FormatProviderTypeConverter))]
		[Editor(typeof(FormatProviderEditor), typeof(UITypeEditor))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public IFormatProvider DateTimeFormatInfo 
		{
			get
			{
				return this.dateTimeFormatInfo;
			}
			set
			{
				// The provider is compared by reference. A different instance with identical
				// settings still counts as a change and raises a notification.
				if (object.ReferenceEquals( value, this.dateTimeFormatInfo) == false)
				{
					this.dateTimeFormatInfo = value;
					this.NotifyPropChange( PropertyIds.DateTimeFormatInfo );
				}
			}
		}
		#endregion // DateTimeFormatInfo Property

		#region ShouldSerialize

		/// <summary>
		/// Returns true if this object is <see cref="DataBindingsBase.IsDirty"/> or has been changed from its default value.
		/// </summary>
		/// <returns></returns>
		public bool ShouldSerialize( )
		{
			// The serialization modes count as changed only when they differ from the defaults set
			// on their fields. The member names count as changed when they are not null.
			if ( null != this.StartDateTimeMember || 
				null != this.EndDateTimeMember || 
				null != this.SubjectMember || 
				null != this.DescriptionMember || 
				null != this.AllDayEventMember || 
				null != this.ReminderEnabledMember || 
				null != this.ReminderIntervalMember || 
				null != this.ReminderUnitsMember || 
				null != this.OwnerKeyMember || 
				null != this.DataKeyMember || 
				null != this.RecurrenceMember || 
				null != this.RecurrenceIdMember || 
				null != this.OriginalStartDateTimeMember ||
				null != this.AllPropertiesMember || 
				null != this.DateTimeFormatString || 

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
			// Uninitialize all the string members
			this.AllPropertiesMember = string.Empty;
			// This restores the same default as the field initializer, so ShouldSerialize stops
			// reporting this mode.
			this.AllPropertiesMemberSerializationMode = DateSerializationMode.SerializeDatesAsUniversalTime;
			this.DataKeyMember = string.Empty;
			// This restores the same default as the field initializer, so ShouldSerialize stops
			// reporting this mode.
			this.DateMembersSerializationMode = DateSerializationMode.SerializeDatesAsLocalTime;
			this.DateTimeFormatInfo = null;
			this.DateTimeFormatString = null;
			this.DescriptionMember = string.Empty;
			this.EndDateTimeMember = string.Empty;
			this.OriginalStartDateTimeMember = string.Empty;
			this.OwnerKeyMember = string.Empty;
			this.RecurrenceIdMember = string.Empty;
			this.RecurrenceMember = string.Empty;
			this.ReminderEnabledMember = string.Empty;
			this.ReminderIntervalMember = string.Empty;
			this.ReminderUnitsMember = string.Empty;
			this.StartDateTimeMember = string.Empty;
			this.SubjectMember = string.Empty;

			// Own members are reset first, so each setter's change notification fires before the
			// base state is reset.
			base.Reset( );
		}

		#endregion // Reset

		#region AllPropertiesMemberSerializationMode

		
		/// <summary>
		/// Gets or sets the date serialization mode used during serialization when serializing
		/// the date strings for the serialize payload.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// <i>AllPropertiesMemberSerializationMode</i> specifies the date serialization mode that is
		/// used when serializing the string representing all properties (<see cref="AllPropertiesMember"/>).
		/// </p>
		/// </remarks>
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

		#endregion

		#region DateMembersSerializationMode

		
		/// <summary>
		/// Gets or sets the date serialization mode used during serialization when serializing
		/// the date(s) payload to its members, specifically the StartDateTimeMember and
		/// EndDateTimeMember members.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// <i>DateMembersSerializationMode</i> specifies the date serialization mode that is
		/// used when serializing from the dates represented by the string semantics 
		/// to the underlying dates represented by the members.  This is relevant when
		/// <see cref="DataBindingsBase.Serializer">Serializer property</see> is set on the instance of DataBinding 
		/// object and Serialize is called in order to reconstruct the internal objects.
		/// </p>
		/// </remarks>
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

		#endregion

		#region Data Member

		/// <summary>
		/// These defaults must agree with the DefaultValue attributes, the comparisons in
		/// ShouldSerialize and the values Reset assigns. If one changes alone, the designer
		/// persists or drops the value incorrectly.
		/// </summary>
		private DateSerializationMode allPropertiesMemberSerializationMode = DateSerializationMode.SerializeDatesAsUniversalTime;
		private DateSerializationMode dateMembersSerializationMode = DateSerializationMode.SerializeDatesAsLocalTime;

		#endregion // Data Member
	}
}
