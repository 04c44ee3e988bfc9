using System;
using System.Collections;
using System.ComponentModel;

using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// An appointment of the calendar, bound to a row of the appointments data source.
	/// </summary>
	public class Appointment : SubObjectBase, IDataBoundItem
	{
		#region Private Vars

		private UltraCalendarInfo calendarInfo = null;
		private int bindingListIndex = -1;
		private object bindingListObject = null;

		private DateTime startDateTime;
		private DateTime endDateTime;
		private string subject = string.Empty;
		private string description = string.Empty;
		private bool allDayEvent = false;
		private bool reminderEnabled = false;
		private int reminderInterval = 0;
		private ReminderUnits reminderUnits = ReminderUnits.Minutes;
		private string ownerKey = null;
		private Owner owner = null;
		private object dataKey = null;

		#endregion Private Vars

		/// <summary>
		/// listObject may be null; then WriteMember and WriteDate skip every write and the values
		/// live only on this object.
		/// </summary>
		internal Appointment( UltraCalendarInfo calendarInfo, int listIndex, object listObject )
		{
			this.calendarInfo = calendarInfo;
			this.bindingListIndex = listIndex;
			this.bindingListObject = listObject;
		}

		#region Properties

		/// <summary>
		/// Gets or sets the date and time the appointment starts.
		/// </summary>
		public DateTime StartDateTime
		{
			get { return this.startDateTime; }
			set
			{
				// Equal values return early, so an unchanged value is neither written back to the
				// row nor announced.
				if ( value != this.startDateTime )
				{
					this.startDateTime = value;
					// The row is written before the change is announced, so handlers of the
					// notification read the new value from the row.
					this.WriteDate( AppointmentsDataBindingPropertyId.StartDateTimeMember, value );
					this.NotifyPropChange( PropertyIds.StartDateTime );
				}
			}
		}

		/// <summary>
		/// Gets or sets the date and time the appointment ends.
		/// </summary>
		public DateTime EndDateTime
		{
			get { return this.endDateTime; }
			set
			{
				if ( value != this.endDateTime )
				{
					this.endDateTime = value;
					this.WriteDate( AppointmentsDataBindingPropertyId.EndDateTimeMember, value );
					this.NotifyPropChange( PropertyIds.EndDateTime );
				}
			}
		}

		/// <summary>
		/// Gets or sets the subject of the appointment.
		/// </summary>
		public string Subject
		{
			get { return this.subject; }
			set
			{
				if ( value != this.subject )
				{
					this.subject = value;
					this.WriteMember( AppointmentsDataBindingPropertyId.SubjectMember, value );
					this.NotifyPropChange( PropertyIds.Subject );
				}
			}
		}

		/// <summary>
		/// Gets or sets the description of the appointment.
		/// </summary>
		public string Description
		{
			get { return this.description; }
			set
			{
				if ( value != this.description )
				{
					this.description = value;
					this.WriteMember( AppointmentsDataBindingPropertyId.DescriptionMember, value );
					this.NotifyPropChange( PropertyIds.Description );
				}
			}
		}

		/// <summary>
		/// Gets or sets whether the appointment takes whole days.
		/// </summary>
		public bool AllDayEvent
		{
			get { return this.allDayEvent; }
			set
			{
				if ( value != this.allDayEvent )
				{
					this.allDayEvent = value;
					this.WriteMember( AppointmentsDataBindingPropertyId.AllDayEventMember, value );
					this.NotifyPropChange( PropertyIds.AllDayEvent );
				}
			}
		}

		/// <summary>
		/// Gets or sets whether a reminder is shown before the appointment.
		/// </summary>
		public bool ReminderEnabled
		{
			get { return this.reminderEnabled; }
			set
			{
				if ( value != this.reminderEnabled )
				{
					this.reminderEnabled = value;
					this.WriteMember( AppointmentsDataBindingPropertyId.ReminderEnabledMember, value );
					this.NotifyPropChange( PropertyIds.ReminderEnabled );
				}
			}
		}

		/// <summary>
		/// Gets or sets how many <see cref="ReminderUnits"/> before the start the reminder is shown.
		/// </summary>
		public int ReminderInterval
		{
			get { return this.reminderInterval; }
			set
			{
				if ( value != this.reminderInterval )
				{
					this.reminderInterval = value;
					this.WriteMember( AppointmentsDataBindingPropertyId.ReminderIntervalMember, value );
					this.NotifyPropChange( PropertyIds.ReminderInterval );
				}
			}
		}

		/// <summary>
		/// Gets or sets the units of the reminder interval.
		/// </summary>
		public ReminderUnits ReminderUnits
		{
			get { return this.reminderUnits; }
			set
			{
				if ( value != this.reminderUnits )
				{
					this.reminderUnits = value;
					this.WriteMember( AppointmentsDataBindingPropertyId.ReminderUnitsMember, value );
					this.NotifyPropChange( PropertyIds.ReminderUnits );
				}
			}
		}

		/// <summary>
		/// Gets or sets the key of the owner of the appointment.
		/// </summary>
		public string OwnerKey
		{
			// A resolved owner's key wins over the stored key, so a rekeyed owner is reported by
			// its current key.
			get { return null != this.owner ? this.owner.Key : this.ownerKey; }
			set
			{
				// This compares against the getter, not the field, so the test uses the resolved
				// owner's key.
				if ( value != this.OwnerKey )
				{
					this.ownerKey = value;
					// The cached owner is dropped so the getter looks up the new key.
					this.owner = null;
					this.WriteMember( AppointmentsDataBindingPropertyId.OwnerKeyMember, value );
					this.NotifyPropChange( PropertyIds.Owner );
				}
			}
		}

		/// <summary>
		/// Gets or sets the owner of the appointment, found by its key; the unassigned owner when none has it.
		/// </summary>
		[ Browsable( false ) ]
		public Owner Owner
		{
			get
			{
				if ( null == this.owner )
				{
					// A null or unknown key yields the unassigned owner without caching it, so
					// each read repeats the lookup and finds an owner added later under that key.
					int index = null == this.ownerKey ? -1 : this.calendarInfo.Owners.IndexOf( this.ownerKey );
					if ( index < 0 )
						return this.calendarInfo.Owners.UnassignedOwner;

					this.owner = this.calendarInfo.Owners[ index ];
				}

				return this.owner;
			}
			set
			{
				// Null and the unassigned owner both store a null key.
				this.OwnerKey = null == value || value.IsUnassigned ? null : value.Key;
			}
		}

		/// <summary>
		/// Gets or sets user data bound to the appointment.
		/// </summary>
		public object DataKey
		{
			get { return this.dataKey; }
			set
			{
				if ( value != this.dataKey )
				{
					this.dataKey = value;
					this.WriteMember( AppointmentsDataBindingPropertyId.DataKeyMember, value );
					this.NotifyPropChange( PropertyIds.DataKey );
				}
			}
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

		private void WriteMember( AppointmentsDataBindingPropertyId memberId, object value )
		{
			if ( null != this.bindingListObject )
				this.calendarInfo.DataBindingsForAppointments.WriteMember( this.bindingListObject, (int)memberId, value );
		}

		// Writes a date in the member's own type (text in DateTimeFormatString), as UTC when the
		// binding stores dates as universal time.
		//
		private void WriteDate( AppointmentsDataBindingPropertyId memberId, DateTime value )
		{
			AppointmentsDataBinding binding = this.calendarInfo.DataBindingsForAppointments;
			PropertyDescriptor pd = binding.PropertyDescriptors[ (int)memberId ];
			// An unbound member or a missing row leaves the row untouched; the field was already
			// set by the caller.
			if ( null == pd || null == this.bindingListObject )
				return;

			// With a UTC+2 clock, local 10:00 is stored as 08:00; ReadDate turns it back into
			// 10:00.
			if ( binding.DateMembersSerializationMode == DateSerializationMode.SerializeDatesAsUniversalTime )
				value = value.ToUniversalTime( );

			this.WriteMember( memberId, binding.ConvertDateTimeHelper( value, pd.PropertyType ) );
		}

		// Reads a date member; returns false when the member is not bound or holds no date.
		//
		private bool ReadDate( AppointmentsDataBindingPropertyId memberId, ref DateTime date )
		{
			AppointmentsDataBinding binding = this.calendarInfo.DataBindingsForAppointments;
			PropertyDescriptor pd = binding.PropertyDescriptors[ (int)memberId ];
			if ( null == pd )
				return false;

			// DBNull or unconvertible content makes this return false and leaves date, and so the
			// field passed by ref, as it was.
			object value = binding.ConvertDateTimeHelper( pd.GetValue( this.bindingListObject ), typeof( DateTime ) );
			if ( !( value is DateTime ) )
				return false;

			date = (DateTime)value;
			if ( binding.DateMembersSerializationMode == DateSerializationMode.SerializeDatesAsUniversalTime )
				date = date.ToLocalTime( );

			return true;
		}

		// Writes the AllPropertiesMember payload when one of the appointment's values changed.
		//
		internal void OnThisObjectChanged( PropChangeInfo propChange )
		{
			if ( this.Disposed || null == this.bindingListObject )
				return;

			AppointmentsDataBinding binding = this.calendarInfo.DataBindingsForAppointments;
			// The values must stay in the order of PayloadNames, one value per name.
			string payload = DataBindingsBase.WritePayload( "Appointment", PayloadNames, new object[] {
				this.startDateTime, this.endDateTime, this.subject, this.description, this.allDayEvent,
				this.reminderEnabled, this.reminderInterval, this.reminderUnits, this.OwnerKey, this.dataKey },
				binding.AllPropertiesMemberSerializationMode == DateSerializationMode.SerializeDatesAsUniversalTime );
			this.WriteMember( AppointmentsDataBindingPropertyId.AllPropertiesMember, payload );
		}

		/// <summary>
		/// These names are also the keys DirtyItem reads back, so renaming one orphans stored
		/// payloads.
		/// </summary>
		private static readonly string[] PayloadNames = new string[] { "StartDateTime", "EndDateTime", "Subject",
			"Description", "AllDayEvent", "ReminderEnabled", "ReminderInterval", "ReminderUnits", "OwnerKey", "DataKey" };

		// Reads the values from the payload and the bound members again; with dropOwner the
		// owner is looked up again by its key.
		//
		internal bool DirtyItem( bool checkValidity, bool dropOwner )
		{
			AppointmentsDataBinding binding = this.calendarInfo.DataBindingsForAppointments;
			object row = this.bindingListObject;

			if ( dropOwner )
				this.owner = null;

			// The key is taken before the payload and the members overwrite ownerKey, so a real
			// key change can be detected.
			string previousOwnerKey = this.ownerKey;

			// The payload is read first and bound members second, so a bound member wins over the
			// payload, while an unbound one keeps the payload's value. A bound member holding
			// DBNull gives the type's default, which also overrides the payload.
			Hashtable payload = DataBindingsBase.ReadPayload(
				binding.ReadMember<string>( row, (int)AppointmentsDataBindingPropertyId.AllPropertiesMember, null ) );
			// A payload that holds both dates is enough for validity, even when no date member is
			// bound.
			bool hasDates = null != payload && payload.ContainsKey( "StartDateTime" ) && payload.ContainsKey( "EndDateTime" );
			this.startDateTime = binding.PayloadValue( payload, "StartDateTime", this.startDateTime );
			this.endDateTime = binding.PayloadValue( payload, "EndDateTime", this.endDateTime );
			this.subject = binding.PayloadValue( payload, "Subject", this.subject );
			this.description = binding.PayloadValue( payload, "Description", this.description );
			this.allDayEvent = binding.PayloadValue( payload, "AllDayEvent", this.allDayEvent );
			this.reminderEnabled = binding.PayloadValue( payload, "ReminderEnabled", this.reminderEnabled );
			this.reminderInterval = binding.PayloadValue( payload, "ReminderInterval", this.reminderInterval );
			this.reminderUnits = binding.PayloadValue( payload, "ReminderUnits", this.reminderUnits );
			this.ownerKey = binding.PayloadValue( payload, "OwnerKey", this.ownerKey );
			this.dataKey = binding.PayloadValue( payload, "DataKey", this.dataKey );

			// When ReadDate fails, the field keeps the value it got from the payload.
			bool hasStart = this.ReadDate( AppointmentsDataBindingPropertyId.StartDateTimeMember, ref this.startDateTime );
			bool hasEnd = this.ReadDate( AppointmentsDataBindingPropertyId.EndDateTimeMember, ref this.endDateTime );
			this.subject = binding.ReadMember( row, (int)AppointmentsDataBindingPropertyId.SubjectMember, this.subject );
			this.description = binding.ReadMember( row, (int)AppointmentsDataBindingPropertyId.DescriptionMember, this.description );
			this.allDayEvent = binding.ReadMember( row, (int)AppointmentsDataBindingPropertyId.AllDayEventMember, this.allDayEvent );
			this.reminderEnabled = binding.ReadMember( row, (int)AppointmentsDataBindingPropertyId.ReminderEnabledMember, this.reminderEnabled );
			this.reminderInterval = binding.ReadMember( row, (int)AppointmentsDataBindingPropertyId.ReminderIntervalMember, this.reminderInterval );
			this.reminderUnits = binding.ReadMember( row, (int)AppointmentsDataBindingPropertyId.ReminderUnitsMember, this.reminderUnits );
			this.dataKey = binding.ReadMember( row, (int)AppointmentsDataBindingPropertyId.DataKeyMember, this.dataKey );

			this.ownerKey = binding.ReadMember( row, (int)AppointmentsDataBindingPropertyId.OwnerKeyMember, this.ownerKey );
			// The cache is cleared only when the key really changed; with dropOwner it is already
			// null.
			if ( this.ownerKey != previousOwnerKey )
				this.owner = null;

			// Without checkValidity this is always true. Otherwise both dates must come from the
			// payload, or both from bound members. A start from a member with the end only in the
			// payload gives false.
			return !checkValidity || hasDates || ( hasStart && hasEnd );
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

		/// <summary>
		/// The cached owner is kept here; only the internal overload can drop it.
		/// </summary>
		bool IDataBoundItem.DirtyItem( bool checkValidity )
		{
			return this.DirtyItem( checkValidity, false );
		}

		object IDataBoundItem.CloneItem( )
		{
			// The clone shares the row and index, so its writes reach the same row.
			Appointment appointment = new Appointment( this.calendarInfo, this.bindingListIndex, this.bindingListObject );
			appointment.startDateTime = this.startDateTime;
			appointment.endDateTime = this.endDateTime;
			appointment.subject = this.subject;
			appointment.description = this.description;
			appointment.allDayEvent = this.allDayEvent;
			appointment.reminderEnabled = this.reminderEnabled;
			appointment.reminderInterval = this.reminderInterval;
			appointment.reminderUnits = this.reminderUnits;
			// Only the key is copied, so the clone resolves its owner again from the key.
			appointment.ownerKey = this.OwnerKey;
			appointment.dataKey = this.dataKey;
			return appointment;
		}

		#endregion Binding
	}
}
