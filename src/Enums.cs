using System;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Identifies the property that changed in a SubObjectPropChanged notification.
	/// </summary>
	public enum PropertyIds
	{
		/// <summary>
		/// The Appearance property.
		/// </summary>
		Appearance,

		/// <summary>
		/// The Locked property.
		/// </summary>
		Locked,

		/// <summary>
		/// The Visible property.
		/// </summary>
		Visible,

		/// <summary>
		/// The Description property.
		/// </summary>
		Description,

		/// <summary>
		/// The Day property.
		/// </summary>
		Day,

		/// <summary>
		/// The Date property.
		/// </summary>
		Date,

		/// <summary>
		/// The Owner property.
		/// </summary>
		Owner,

		/// <summary>
		/// The DataKey property.
		/// </summary>
		DataKey,

		/// <summary>
		/// The Note property.
		/// </summary>
		Note,

		/// <summary>
		/// The Notes property.
		/// </summary>
		Notes,

		/// <summary>
		/// The SelectedDays property.
		/// </summary>
		SelectedDays,

		/// <summary>
		/// The Appointment property.
		/// </summary>
		Appointment,

		/// <summary>
		/// The KeyMember property.
		/// </summary>
		KeyMember,

		/// <summary>
		/// The NameMember property.
		/// </summary>
		NameMember,

		/// <summary>
		/// The EmailAddressMember property.
		/// </summary>
		EmailAddressMember,

		/// <summary>
		/// The VisibleMember property.
		/// </summary>
		VisibleMember,

		/// <summary>
		/// The AllPropertiesMember property.
		/// </summary>
		AllPropertiesMember,

		/// <summary>
		/// The DateMember property.
		/// </summary>
		DateMember,

		/// <summary>
		/// The StartDateTimeMember property.
		/// </summary>
		StartDateTimeMember,

		/// <summary>
		/// The EndDateTimeMember property.
		/// </summary>
		EndDateTimeMember,

		/// <summary>
		/// The SubjectMember property.
		/// </summary>
		SubjectMember,

		/// <summary>
		/// The DescriptionMember property.
		/// </summary>
		DescriptionMember,

		/// <summary>
		/// The AllDayEventMember property.
		/// </summary>
		AllDayEventMember,

		/// <summary>
		/// The ReminderEnabledMember property.
		/// </summary>
		ReminderEnabledMember,

		/// <summary>
		/// The ReminderIntervalMember property.
		/// </summary>
		ReminderIntervalMember,

		/// <summary>
		/// The ReminderUnitsMember property.
		/// </summary>
		ReminderUnitsMember,

		/// <summary>
		/// The OwnerKeyMember property.
		/// </summary>
		OwnerKeyMember,

		/// <summary>
		/// The DataKeyMember property.
		/// </summary>
		DataKeyMember,

		/// <summary>
		/// The RecurrenceMember property.
		/// </summary>
		RecurrenceMember,

		/// <summary>
		/// The RecurrenceIdMember property.
		/// </summary>
		RecurrenceIdMember,

		/// <summary>
		/// The OriginalStartDateTimeMember property.
		/// </summary>
		OriginalStartDateTimeMember,

		/// <summary>
		/// The DateTimeFormatString property.
		/// </summary>
		DateTimeFormatString,

		/// <summary>
		/// The DateTimeFormatInfo property.
		/// </summary>
		DateTimeFormatInfo,

		/// <summary>
		/// The Name property.
		/// </summary>
		Name,

		/// <summary>
		/// The EmailAddress property.
		/// </summary>
		EmailAddress,

		/// <summary>
		/// The StartDateTime property.
		/// </summary>
		StartDateTime,

		/// <summary>
		/// The EndDateTime property.
		/// </summary>
		EndDateTime,

		/// <summary>
		/// The Subject property.
		/// </summary>
		Subject,

		/// <summary>
		/// The AllDayEvent property.
		/// </summary>
		AllDayEvent,

		/// <summary>
		/// The ReminderEnabled property.
		/// </summary>
		ReminderEnabled,

		/// <summary>
		/// The ReminderInterval property.
		/// </summary>
		ReminderInterval,

		/// <summary>
		/// The ReminderUnits property.
		/// </summary>
		ReminderUnits
	}

	/// <summary>
	/// Identifies a setting of the AppointmentsDataBinding; the members come first, one slot each, the other settings last.
	/// </summary>
	public enum AppointmentsDataBindingPropertyId
	{
		/// <summary>
		/// The StartDateTimeMember setting.
		/// </summary>
		StartDateTimeMember,

		/// <summary>
		/// The EndDateTimeMember setting.
		/// </summary>
		EndDateTimeMember,

		/// <summary>
		/// The SubjectMember setting.
		/// </summary>
		SubjectMember,

		/// <summary>
		/// The DescriptionMember setting.
		/// </summary>
		DescriptionMember,

		/// <summary>
		/// The AllDayEventMember setting.
		/// </summary>
		AllDayEventMember,

		/// <summary>
		/// The ReminderEnabledMember setting.
		/// </summary>
		ReminderEnabledMember,

		/// <summary>
		/// The ReminderIntervalMember setting.
		/// </summary>
		ReminderIntervalMember,

		/// <summary>
		/// The ReminderUnitsMember setting.
		/// </summary>
		ReminderUnitsMember,

		/// <summary>
		/// The OwnerKeyMember setting.
		/// </summary>
		OwnerKeyMember,

		/// <summary>
		/// The DataKeyMember setting.
		/// </summary>
		DataKeyMember,

		/// <summary>
		/// The RecurrenceMember setting.
		/// </summary>
		RecurrenceMember,

		/// <summary>
		/// The RecurrenceIdMember setting.
		/// </summary>
		RecurrenceIdMember,

		/// <summary>
		/// The OriginalStartDateTimeMember setting.
		/// </summary>
		OriginalStartDateTimeMember,

		/// <summary>
		/// The AllPropertiesMember setting.
		/// </summary>
		AllPropertiesMember,

		/// <summary>
		/// The DateTimeFormatString setting.
		/// </summary>
		DateTimeFormatString,

		/// <summary>
		/// The DateTimeFormatInfo setting.
		/// </summary>
		DateTimeFormatInfo,

		/// <summary>
		/// The AllPropertiesMemberSerializationMode setting.
		/// </summary>
		AllPropertiesMemberSerializationMode,

		/// <summary>
		/// The DateMembersSerializationMode setting.
		/// </summary>
		DateMembersSerializationMode
	}

	/// <summary>
	/// Identifies a member of the OwnersDataBinding.
	/// </summary>
	public enum OwnersDataBindingPropertyId
	{
		/// <summary>
		/// The KeyMember.
		/// </summary>
		KeyMember,

		/// <summary>
		/// The NameMember.
		/// </summary>
		NameMember,

		/// <summary>
		/// The EmailAddressMember.
		/// </summary>
		EmailAddressMember,

		/// <summary>
		/// The VisibleMember.
		/// </summary>
		VisibleMember,

		/// <summary>
		/// The AllPropertiesMember.
		/// </summary>
		AllPropertiesMember
	}

	/// <summary>
	/// Identifies a member of the NotesDataBinding.
	/// </summary>
	public enum NotesDataBindingPropertyId
	{
		/// <summary>
		/// The DateMember.
		/// </summary>
		DateMember,

		/// <summary>
		/// The DescriptionMember.
		/// </summary>
		DescriptionMember,

		/// <summary>
		/// The OwnerKeyMember.
		/// </summary>
		OwnerKeyMember,

		/// <summary>
		/// The DataKeyMember.
		/// </summary>
		DataKeyMember,

		/// <summary>
		/// The AllPropertiesMember.
		/// </summary>
		AllPropertiesMember
	}

	/// <summary>
	/// The bound properties of a note.
	/// </summary>
	[ Flags ]
	public enum NotePropIds
	{
		/// <summary>
		/// The Date property.
		/// </summary>
		Date = 1,

		/// <summary>
		/// The Description property.
		/// </summary>
		Description = 2,

		/// <summary>
		/// The OwnerKey property.
		/// </summary>
		OwnerKey = 4,

		/// <summary>
		/// The DataKey property.
		/// </summary>
		DataKey = 8,

		/// <summary>
		/// All the bound properties.
		/// </summary>
		All = 15
	}

	/// <summary>
	/// How dates are stored in a data source.
	/// </summary>
	public enum DateSerializationMode
	{
		/// <summary>
		/// Dates are stored in local time.
		/// </summary>
		SerializeDatesAsLocalTime,

		/// <summary>
		/// Dates are stored in universal time (UTC) and read back as local time.
		/// </summary>
		SerializeDatesAsUniversalTime
	}

	/// <summary>
	/// The type of an activity that can be edited.
	/// </summary>
	public enum ActivityTypeEnum
	{
		/// <summary>
		/// A note.
		/// </summary>
		Note
	}

	/// <summary>
	/// The units of an appointment's reminder interval.
	/// </summary>
	public enum ReminderUnits
	{
		/// <summary>
		/// Minutes.
		/// </summary>
		Minutes,

		/// <summary>
		/// Hours.
		/// </summary>
		Hours,

		/// <summary>
		/// Days.
		/// </summary>
		Days
	}
}
