// Stand-in: a small replacement for part of the maker's Infragistics.Shared assembly,
// written from this project's calls.
using System.Collections;

namespace Infragistics.Shared
{
	/// <summary>
	/// Looks up the texts of the library: error messages, categories and descriptions.
	/// </summary>
	public sealed class SR
	{
		#region Texts

		private static readonly Hashtable texts = new Hashtable( )
		{
			{ "LC_Behavior", "Behavior" },
			{ "LC_Data", "Data" },
			{ "LD_AppointmentsAdapter_P_AllPropertiesMemberSerializationMode", "The date serialization mode used for the dates of the AllPropertiesMember payload." },
			{ "LD_AppointmentsAdapter_P_DateMembersSerializationMode", "The date serialization mode used for the dates of the date members." },
			{ "LD_AppointmentsDataBinding_P_AllDayEventMember", "The DataSource member that will be used to populate the appointment AllDayEvent property." },
			{ "LD_AppointmentsDataBinding_P_AllPropertiesMember", "The DataSource member that will serve as the serialization payload of the appointment." },
			{ "LD_AppointmentsDataBinding_P_DataKeyMember", "The DataSource member that will be used to determine the appointment DataKey property." },
			{ "LD_AppointmentsDataBinding_P_DateTimeFormatString", "The format string used to format the date and time strings." },
			{ "LD_AppointmentsDataBinding_P_DescriptionMember", "The DataSource member that will be used to populate the appointment Description property." },
			{ "LD_AppointmentsDataBinding_P_EndDateTimeMember", "The DataSource member that will be used to populate the appointment EndDateTime property." },
			{ "LD_AppointmentsDataBinding_P_OriginalStartDateTimeMember", "The DataSource member that will serve as the OriginalStartDateTime." },
			{ "LD_AppointmentsDataBinding_P_OwnerKeyMember", "The DataSource member that will be used to determine the Owner of the appointment." },
			{ "LD_AppointmentsDataBinding_P_RecurrenceIdMember", "The DataSource member that will serve as the unique identifier of the recurrence." },
			{ "LD_AppointmentsDataBinding_P_RecurrenceMember", "The DataSource member that will serve as the recurrence rule string." },
			{ "LD_AppointmentsDataBinding_P_ReminderEnabledMember", "The DataSource member that will be used to populate the appointment ReminderEnabled property." },
			{ "LD_AppointmentsDataBinding_P_ReminderIntervalMember", "The DataSource member that will be used to populate the appointment ReminderInterval property." },
			{ "LD_AppointmentsDataBinding_P_ReminderUnitsMember", "The DataSource member that will be used to populate the appointment ReminderUnits property." },
			{ "LD_AppointmentsDataBinding_P_StartDateTimeMember", "The DataSource member that will be used to populate the appointment StartDateTime property." },
			{ "LD_AppointmentsDataBinding_P_SubjectMember", "The DataSource member that will be used to populate the appointment Subject property." },
			{ "LD_DataBinding_P_FormatProvider", "An object that controls formatting the dates and times." },
			{ "LD_NotesDataBinding_P_AllPropertiesMember", "The DataSource member that will serve as the serialization payload of the note." },
			{ "LD_NotesDataBinding_P_DataKeyMember", "The DataSource member that will be used to determine the note DataKey property." },
			{ "LD_NotesDataBinding_P_DateMember", "The DataSource member that will be used to populate the note Date property." },
			{ "LD_NotesDataBinding_P_DescriptionMember", "The DataSource member that will be used to populate the note Description property." },
			{ "LD_NotesDataBinding_P_OwnerKeyMember", "The DataSource member that will be used to determine the Owner of the note." },
			{ "LD_OwnersDataBinding_P_AllPropertiesMember", "The DataSource member that will serve as the serialization payload of the owner." },
			{ "LD_OwnersDataBinding_P_EmailAddressMember", "The DataSource member that will be used to determine the Owner EmailAddress property." },
			{ "LD_OwnersDataBinding_P_KeyMember", "The DataSource member that will be used to determine the Owner Key property." },
			{ "LD_OwnersDataBinding_P_NameMember", "The DataSource member that will be used to determine the Owner Name property." },
			{ "LD_OwnersDataBinding_P_VisibleMember", "The DataSource member that will be used to determine whether the Owner is visible." },
			{ "LE_AppointmentsDataBinding_CannotBind", "Cannot bind appointments: the data source has no member of the name given." },
			{ "LE_ArgumentNullException_7", "owningCalendarInfo" },
			{ "LE_ArgumentNullException_9", "Day cannot be set to null." },
			{ "LE_ArgumentNullException_21", "Day" },
			{ "LE_ArgumentNullException_28", "destinationType" },
			{ "LE_Exception_13", "The date cannot be offset by that time span." },
			{ "LE_Note_NoteDataError", "A required member of the data source holds no value for the note." },
			{ "LE_Note_NoteDataError_MessageBox_Title", "Note Data Error" },
			{ "LE_NotesDataBinding_CannotBind", "Cannot bind notes: the data source has no member of the name given." },
			{ "LE_OwnersDataBinding_CannotBind", "Cannot bind owners: the data source has no member of the name given." },
		};

		#endregion Texts

		#region GetString

		/// <summary>
		/// Returns the text of the name given, or the name itself when it has none.
		/// </summary>
		public static string GetString( string name )
		{
			string text = texts[ name ] as string;
			return null != text ? text : name;
		}

		#endregion GetString
	}
}
