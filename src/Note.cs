using System;
using System.Text;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using System.Globalization;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Security.Permissions;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Soap;
using System.Runtime.Serialization.Formatters.Binary;
using System.ComponentModel.Design.Serialization;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Represents a note to be shown on a calendar.
	/// </summary>
	[ Serializable() ]
	[ TypeConverter( typeof( Note.NoteTypeConverter ) ) ]
	public partial class Note : SubObjectBase, ISerializable, ISelectableItem, IEditableActivity, ICloneable, IDeserializationCallback, IDataBoundItem
	{
		#region Private Vars

		/// <summary>
		/// Stores the owner key for the note.
		/// </summary>
		private string ownerKey;

		/// <summary>
		/// Stores the owner that the note is associated with.
		/// </summary>
		private Owner owner;

		/// <summary>
		/// Stores the current version of the owners collection.
		/// </summary>
		private int ownersCollectionVersion;

		#region Old Private Vars

		private UltraCalendarInfo owningCalendarInfo = null;

		private AppearanceHolder appearanceHolder = null;

		private Day day = null;

		/// <summary>
		/// Evaluated once, when the type is initialized. In a process that runs past midnight, the
		/// default date and the test in ResetDay both still use the earlier day.
		/// </summary>
		private static DateTime dateDefault = DateTime.Today;

		private DateTime date = dateDefault;

		private static string descriptionDefault = string.Empty;

		private string description = descriptionDefault;

		private bool locked = false;
		private const bool lockedDefault = false;

		private bool visible = true;
		private const bool visibleDefault = true;
		
		// serialized
		//
		private const string serializeAppearance		= "Appearance";
		private const string serializeTag				= "Tag";
		private const string serializeDescription		= "Description";
		private const string serializeLocked			= "Locked";
		private const string serializeVisible			= "Visible";
		private const string serializeDay				= "Date";

		// These are members for edit mode, we don't need to clone these
		//
		private UltraScheduleControlBase editModeControl = null;
		private object editorContext = null;

		private int bindingListIndex		= -1;
		private object bindingListObject	= null;

		private bool isBeingRemoved			= false;
				
		#endregion Old Private Vars

		private System.Object dataKey = null;

		/// <summary>
		/// Starts fully dirty, so the first get of each bound property pulls its value from the
		/// list object instead of using the field default.
		/// </summary>
		private NotePropIds bindingDirtyProps = NotePropIds.All;
		private bool usedAllProperties = false;

		private int originalIndex = 0;

		private bool isInBoundPropertyGet = false;

		internal static readonly int EDIT_MODE_RECT_WIDTH = 200;
		internal static readonly int EDIT_MODE_RECT_HEIGHT = 100;
		internal static readonly int MAX_TOOLTIPTEXT_LENGTH = 1024;

		#endregion Private Vars

		#region Public Methods

		/// <summary>
		/// Initializes a new instance of the Note class.
		/// </summary>
		/// <param name="date">The date the note is represents.</param>
		public Note( DateTime date )
		{
			// Only the date part is kept; a value of 14:30 on a day becomes midnight of that day.
			this.date = date.Date;
		}
		
		// Constructor that takes in an UltraCalendarInfo instance so the appearance
		// of the note gets properly resolved.
		// 
		internal Note( UltraCalendarInfo owningCalendarInfo, DateTime date )
		{
			this.owningCalendarInfo = owningCalendarInfo;
			this.date = UltraCalendarInfo.RemoveTime( date );
		}

		internal Note( UltraCalendarInfo owningCalendarInfo, DateTime date, string description )
		{
			this.owningCalendarInfo = owningCalendarInfo;
			this.date = UltraCalendarInfo.RemoveTime( date );
			this.description = description;
		}

		internal Note( UltraCalendarInfo owningCalendarInfo, int listIndex, object listObject )
		{
			GC.SuppressFinalize( this );
			// Reset runs before the list object and calendar info are stored. The setters it calls
			// go through BoundPropertySet, which returns early while either is null, so the
			// defaults are never written back into the data source row.
			Reset();

			this.owningCalendarInfo = owningCalendarInfo;
			this.bindingListIndex = listIndex;
			this.bindingListObject = listObject;
		}

		/// <summary>
		/// Resets all properties to their default values. To directly access and reset the 
		/// day use the <see cref="ResetDay"/> method.
		/// </summary>
		public void Reset( )
		{
			ResetAppearance( );
			ResetDescription( );
			ResetTag( );
			ResetLocked( );
			ResetVisible( );
			ResetDay( );

			ResetOwnerKey( );

			ResetDataKey( );
		}

		/// <summary>
		/// Returns true if any properties are set, false otherwise.
		/// </summary>
		/// <returns>True if any properties are set, false otherwise.</returns>
		public bool ShouldSerialize( )
		{
			return ShouldSerializeAppearance( ) ||
				ShouldSerializeLocked() || ShouldSerializeTag() || ShouldSerializeVisible() ||
				ShouldSerializeDescription( ) || ShouldSerializeDay( );
		}

		#endregion Public Methods

		#region Serialization Support

		/// <summary>
		/// Initializes a new instance of the Note class.
		/// </summary>
		/// <param name="info">Serialization info.</param>
		/// <param name="context">Streaming context.</param>
		protected Note( SerializationInfo info, StreamingContext context )
		{
			// reset
			//
			this.owningCalendarInfo = null;

			this.appearanceHolder = null;

			this.day = null;

			this.date = dateDefault;

			this.description = descriptionDefault;

			this.locked = false;

			this.visible = true;

			// Edit mode members
			//
			this.editModeControl = null;
			this.editorContext = null;

			this.bindingListIndex	= -1;
			this.bindingListObject	= null;

			this.isBeingRemoved = false;

			this.dataKey = null;

			this.bindingDirtyProps = NotePropIds.All;
			this.usedAllProperties = false;

			this.originalIndex = 0;
			this.isInBoundPropertyGet = false;

			// No calendar info is set yet, so Reset cannot write into any data source. The
			// deserialized entries below then overwrite its defaults.
			this.Reset( );
			// end reset

			// de-serialize
			//
			foreach ( SerializationEntry entry in info ) 
			{
                switch (entry.Name)
                {
                    case "OriginalIndex":
                        this.originalIndex = (int)Utils.DeserializeProperty(entry, typeof(int), this.OriginalIndex);
                        break;
                    case serializeAppearance:
                        // The holder comes back without its change handler.
                        // IDeserializationCallback.OnDeserialization hooks it up once the whole
                        // graph exists.
                        this.appearanceHolder = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), this.appearanceHolder);
                        break;
                    case serializeTag:
                        this.DeserializeTag(entry);
                        break;
                    case serializeDescription:
                        this.description = (string)Utils.DeserializeProperty(entry, typeof(string), this.description);
                        break;
                    case serializeLocked:
                        this.locked = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.locked);
                        break;
                    case serializeVisible:
                        this.visible = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.visible);
                        break;
                    case serializeDay:
                        // Clearing the cached Day makes the getter resolve it again from the new
                        // date.
                        this.day = null;
                        this.date = UltraCalendarInfo.RemoveTime((DateTime)Utils.DeserializeProperty(entry, typeof(DateTime), this.date));
                        break;
                    case "OwnerKey":
                        this.ownerKey = (string)Utils.DeserializeProperty(entry, typeof(string), this.ownerKey);
                        break;
                    case "DataKey":
                        this.dataKey = Utils.DeserializeProperty(entry, typeof(object), this.dataKey);
                        break;
                    default:
                        // unrecognized items are ignored
                        break;
                }
			}
		}

		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			if ( this.ShouldSerializeAppearance( ) )
				info.AddValue( serializeAppearance, appearanceHolder );

			if ( this.ShouldSerializeLocked( ) )
				info.AddValue( serializeLocked, locked );

			if ( this.ShouldSerializeVisible( ) )
				info.AddValue( serializeVisible, visible );

			// this will ask the subclasses to serialize their Tag, this class will serialize
			// its tag member as well if someone overrides Tag
			//
			this.SerializeTag(info);

			if ( this.ShouldSerializeDescription( ) )
				info.AddValue( serializeDescription, description );

			if ( this.ShouldSerializeDay( ) )
				info.AddValue( serializeDay, date );

			// OriginalIndex and DataKey are written every time, even when they are 0 or null. The
			// date is also always written, because ShouldSerializeDay returns true.
			Utils.SerializeProperty( info, "OriginalIndex", this.OriginalIndex );

			string ownerKey = this.OwnerKey;
			if ( null != ownerKey && ownerKey.Length > 0 )
				Utils.SerializeProperty( info, "OwnerKey", ownerKey );

			Utils.SerializeProperty( info, "DataKey", this.dataKey );
 
			// this let's the descendents to serialize their stuff
			//		
			this.GetObjectData( info, context );
		}

		#endregion Serialization Support

		/// <summary>
		/// UltraCalendarInfo
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UltraCalendarInfo CalendarInfo
        {
            get { return this.owningCalendarInfo; }
        }

		#region IDeserializationCallback Members

		void IDeserializationCallback.OnDeserialization(object sender)
		{
			// When Deserializing we need to hook up the events again
			//
			if ( appearanceHolder != null )
			{
				appearanceHolder.SubObjectPropChanged += new PropChangeEventHandler(SubObjectPropChangeHandler);
			}
		}

		#endregion IDeserializationCallback Members

		#region OwningCalendarInfo

		internal void InitCalendarInfo(UltraCalendarInfo calendarInfo)
		{
			owningCalendarInfo = calendarInfo;

			// With no calendar info, the holder's collection is left unchanged.
			if ( owningCalendarInfo != null && appearanceHolder != null )
				appearanceHolder.Collection = owningCalendarInfo.Appearances;
		}

		// Overrode OnSubObjectPropChanged to handle changes that affect the existing
		// collections and/or types of subobjects
		//
		protected override void OnSubObjectPropChanged(Infragistics.Shared.PropChangeInfo propChange)
		{
			// ----------------------------------------------------------------------------------------
			if ( null != this.owner && propChange.Source == this.owner )
			{
				// unused shared mask for when owner changes (like when the key changes).
				//
				if ( propChange.PropId is NotifyId && ((NotifyId)propChange.PropId) == NotifyId.Shared1 )
					this.ownerKey = owner.Key;

				return;
			}
			// ----------------------------------------------------------------------------------------
			

			// Check source of PropChange to see if this this was generated by the Appearance
			// subobject
			//

			if ( this.HasAppearance )
			{
				// Only changes from the root appearance are passed on as an Appearance change.
				if ( this.appearanceHolder.RootAppearance == propChange.Source )
				{
					this.NotifyPropChange( PropertyIds.Appearance, propChange );
				}
			}
		}

		#endregion // OwningCalendarInfo

		#region Public Properties

		#region Appearance
		/// <summary>
		/// Gets or sets the appearance for the note
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		public AppearanceBase Appearance
		{
			get
			{
				// Hook up into the appearanceHolder if we need to.
				//
				if ( this.appearanceHolder == null )
				{
					// Need to have an appearance
					//
					this.appearanceHolder = new AppearanceHolder();

					// Hook the event 
					//
					this.appearanceHolder.SubObjectPropChanged += 
						new PropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				// If we have an owning scheduleinfo we need to update the appearance collection
				// with the owning scheduleinfo.  This way we can share the appearance from scheduleinfo
				//
				if ( this.CalendarInfo != null )
				{
					// Re-pointed on every get, so the note resolves named appearances against the
					// calendar's current Appearances collection.
					this.appearanceHolder.Collection = this.CalendarInfo.Appearances;
				}
				return appearanceHolder.Appearance;
			}
			set
			{
				// If we don't support an appearance or we do and it is a 
				// different appearance then set the appearance and notify
				//
				if ( this.appearanceHolder == null ||
					 !this.appearanceHolder.HasAppearance ||
					 value != this.appearanceHolder.Appearance  )
				{
					// Hook up into the appearanceHolder if we need to.
					//
					if ( this.appearanceHolder == null )
					{
						this.appearanceHolder = new AppearanceHolder();

						// Hook the event 
						//
						this.appearanceHolder.SubObjectPropChanged += 
							new PropChangeEventHandler(this.SubObjectPropChangeHandler);
					}

					// If we have an owning calendarinfo we need to update the appearancecollection
					// with the owning calendarinfo.  This way we can share the appearance from calendarinfo
					//
					if ( this.CalendarInfo != null )
					{
						this.appearanceHolder.Collection = this.CalendarInfo.Appearances;
					}

					this.appearanceHolder.Appearance = value;
					
					this.NotifyPropChange( PropertyIds.Appearance );
				}
			}
		}

		/// <summary>
		/// Indicates whether this instance has an Appearance object.
		/// </summary>
		[ Browsable(false), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden) ]
		public bool HasAppearance
		{
			get 
			{
				return this.appearanceHolder != null && this.appearanceHolder.HasAppearance; 
			}
		}
		
		/// <summary>
		/// Returns true if the Appearance property should be persisted. 
		/// </summary>
		/// <returns>True if the Appearance property should be persisted. </returns>
		protected bool ShouldSerializeAppearance( )
		{
			// Forward to the holder.
			//
			return this.HasAppearance && this.appearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the appearance back to default.  
		/// </summary>
		[
		EditorBrowsableAttribute(EditorBrowsableState.Never)
		]
        public void ResetAppearance()
        {
            if (this.HasAppearance)
            {
                // Forward the reset.
                //
                this.appearanceHolder.Reset();

                this.NotifyPropChange(PropertyIds.Appearance);
            }
        }
		#endregion Appearance

		#region Locked

        // Allows user to lock notes so the user can't edit them
        //
        /// <summary>
        /// If true the note is locked and can not be changed by the user
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool Locked
        {
            get { return this.locked; }
            set
            {
                if (this.locked != value)
                {
                    this.locked = value;

                    this.NotifyPropChange(PropertyIds.Locked);
                }
            }
        }

		/// <summary>
		/// Returns true if Locked property should be saved persisted.
		/// </summary>
		/// <returns>True if Locked property should be saved persisted.</returns>
		protected bool ShouldSerializeLocked( )
		{
			return this.locked != lockedDefault;
		}

		[ EditorBrowsableAttribute(EditorBrowsableState.Advanced) ]
		public void ResetLocked()
		{
			this.Locked = false;
		}

        /// <summary>
        /// Gets the resolved state for the given note taking in account the resolved calendar's Locked state
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool LockedResolved
        {
            // Locking an owner locks all of its notes, whatever each note's own flag says.
            get { return this.locked || (this.Owner != null && this.Owner.Locked); }
        }
        #endregion Locked

		#region Visible

		/// <summary>
		/// Determines whether the note is visible.
		/// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool Visible
        {
            get { return this.visible; }
            set
            {
                if (this.visible != value)
                {
                    this.visible = value;

                    this.NotifyPropChange( PropertyIds.Visible );
                }
            }
        }

		/// <summary>
		/// Returns true if Visible property should be saved persisted.
		/// </summary>
		/// <returns>True if Visible property should be saved persisted.</returns>
		protected bool ShouldSerializeVisible( )
		{
			return this.visible != visibleDefault;
		}

		[ EditorBrowsableAttribute(EditorBrowsableState.Advanced) ]
		public void ResetVisible()
		{
			this.Visible = true;
		}
		#endregion Visible

		#region Description

		/// <summary>
		/// The text that gets displayed in the calendar.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		public string Description
		{
			get
			{
				object boundValue;
				if ( this.IsBoundPropertyValueDirty( NotePropIds.Description ) )
				{
					if ( this.BoundPropertyGet( NotesDataBindingPropertyId.DescriptionMember, typeof( string ), out boundValue, false ) )
					{
						this.UndirtyBoundPropertyValue( NotePropIds.Description );
						this.description = (string)boundValue;
					}
				}

				return this.description;
			}
			set
			{
				// Null is stored as an empty string, which is also the default, so a null
				// description is never persisted.
				if ( null == value )
					value = string.Empty;

				if ( value != this.description )
				{
					this.description = value;

					this.BoundPropertySet( NotePropIds.Description, value );

					this.NotifyPropChange( PropertyIds.Description );
				}
			}
		}

		/// <summary>
		/// Returns true if Description property should be saved persisted.
		/// </summary>
		/// <returns>True if Description property should be saved persisted.</returns>
		protected bool ShouldSerializeDescription( )
		{
			// Goes through the getter, so checking for persistence can pull the bound value from
			// the data source.
			return Description != descriptionDefault;
		}

		[ EditorBrowsableAttribute(EditorBrowsableState.Advanced) ]
		public void ResetDescription()
		{
			this.Description = descriptionDefault;
		}
		#endregion Description

		#region Day

		/// <summary>
		/// Returns the <see cref="Infragistics.Win.UltraWinSchedule.Day"/> the note is
		/// associated with.
		/// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Day Day
        {
            get
            {
                if (this.day == null)
                {
                    if (this.CalendarInfo == null)
                        return null;
                    
                    this.day = this.CalendarInfo.GetDay(date, true);
                }

                return day;
            }
            set
            {
                
                if (value == null)	
                    throw new ArgumentNullException(Shared.SR.GetString("LE_ArgumentNullException_21"),
                        Shared.SR.GetString("LE_ArgumentNullException_9"));
                

                if ((this.day != value) || ((this.day == null) && (this.date != value.Date )))
                {
                    this.day = value;
                    // The note keeps only the date part of the Day's date.
                    this.date = value.Date.Date;

                    this.NotifyPropChange( PropertyIds.Day );
                }
            }
        }

		/// <summary>
		/// Returns true if Day property should be saved persisted.
		/// </summary>
		/// <returns>True if Day property should be saved persisted.</returns>
		protected bool ShouldSerializeDay( )
		{
			// We can't check to see if day exists as the day might not have been generated yet
			// and as a result it will never get serialized.
			//
			return true;
		}

		/// <summary>
		/// Resets the day to the default.  Returns DateTime.Today
		/// </summary>
		/// 
		[
		EditorBrowsableAttribute(EditorBrowsableState.Advanced)
		]
		public void ResetDay()
		{
			// The Date setter already clears the cached day and raises a Date notification, so a
			// reset raises both Date and Day.
			if ( Date != dateDefault )
			{
				Date = dateDefault;

				day = null;

				this.NotifyPropChange( PropertyIds.Day );
			}
		}

		#endregion Day

		#region IsSelected
		/// <summary>
		/// Returns true if the note is current selected.
		/// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsSelected
        {
            get
            {
                return this.owningCalendarInfo.SelectedNotes.Exists(this);
            }
        }
		#endregion IsSelected

		#region Date
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public System.DateTime Date 
		{
			get
			{
				object boundValue;
				if ( this.IsBoundPropertyValueDirty( NotePropIds.Date ) )
				{
					if ( this.BoundPropertyGet( NotesDataBindingPropertyId.DateMember, typeof( DateTime ), out boundValue, false ) )
					{
						this.UndirtyBoundPropertyValue( NotePropIds.Date );
						this.date = UltraCalendarInfo.RemoveTime( (DateTime)boundValue );
					}
				}

				return this.date; 
			}
			set
			{
				value = UltraCalendarInfo.RemoveTime( value );

				if ( value != this.date )
				{
					
					this.date = value;

					this.day = null;

					this.BoundPropertySet( NotePropIds.Date, value );

					this.NotifyPropChange( PropertyIds.Date );
				}
			}
		}

		// ---------------------------------------------------------------------
		// OffsetDate
		// ---------------------------------------------------------------------
		//
		public void OffsetDate( System.TimeSpan timeChange )
		{
			try
			{
				// Rounds to whole days with Math.Round's default round-half-to-even. For example,
				// 36 hours is 1.5 days and becomes 2, while 60 hours is 2.5 days and also becomes
				// 2.
				Date = date.AddDays( Math.Round( timeChange.TotalDays ) );
			}
			catch( ArgumentException e )
			{
				throw new Exception( Shared.SR.GetString( "LE_Exception_13" )
					, e);
			}
		}
		#endregion // Date


		// A Note can be treated as a selectable item.
		// 
		#region Selected

		/// <summary>
		/// Returns true if the note is currently selected. Setting this to true selects the note.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public virtual bool Selected
		{
			get
			{
				return this.CalendarInfo.SelectedNotes.Exists( this );
			}
			set
			{
				if ( value )
				{
					if ( !this.CalendarInfo.SelectedNotes.Exists( this ) )
						this.CalendarInfo.SelectedNotes.Add( this );
				}
				else
				{
					if ( this.CalendarInfo.SelectedNotes.Exists( this ) )
						this.CalendarInfo.SelectedNotes.Remove( this );
					
				}
			}
		}
	
		#endregion 

		#endregion Public Properties

		#region ISelectableItem Members

		bool ISelectableItem.IsSelectable
		{
			get
			{
				// Uses the note's own Visible flag, not VisibleResolved, so a note whose owner is
				// hidden can still be selectable.
				if ( !this.LockedResolved && this.Visible )
					return true;

				return false;
			}
		}

		bool ISelectableItem.IsTabStop
		{
			get { return true; }
		}

		bool ISelectableItem.IsDraggable
		{
			get
			{
				return true;
			}
		}

		bool ISelectableItem.IsSelected
		{
			get
			{
				return this.Selected;
			}
		}

		#endregion // ISelectableItem Members

		#region ICloneable Members

		object ICloneable.Clone()
		{
			return this.Clone();
		}

		// ================================== Code Start =======================================		
		// This methods is used by reccurence related code to make a copy of the passed in note.
		//
		/// <summary>
		/// Returns a copy of this note instance.
		/// </summary>
		internal Note Clone( )
		{
			// Reads Date and Description through their getters, so any pending bound values are
			// pulled first. Binding position, dirty state and edit-mode state are not copied.
			Note note = new Note( this.CalendarInfo, this.Date, this.Description );
			
			// copy all appearances
			//
			if ( null != appearanceHolder )
			{
				note.appearanceHolder = this.appearanceHolder.Clone();
				note.appearanceHolder.SubObjectPropChanged += new PropChangeEventHandler( note.SubObjectPropChangeHandler );
			}

			note.locked    = this.Locked;
			note.visible   = this.Visible;
			note.tagValue	= this.Tag;

			note.ownerKey = this.OwnerKey;
            
			note.dataKey = this.DataKey;

			return note;
		}
		// ================================== Code End ==========================================

		#endregion // ICloneable Members

		#region OriginalIndex

		internal int OriginalIndex
		{
			get
			{
				return this.originalIndex;
			}
			set
			{
				this.originalIndex = value;
			}
		}
		#endregion //OriginalIndex

		// Determines if the Description is a multiline string.
		// 
		#region IsDescriptionMultiline

		internal bool IsDescriptionMultiline
		{
			get
			{
				string str = this.Description;
				// Only '\n' counts as a line break; a lone '\r' does not make the text multiline.
				for ( int i = 0; i < str.Length; i++ )
				{
					if ( '\n' == str[i] )
						return true;
				}

				return false;
			}
		}

		#endregion // IsDescriptionMultiline
		
		#region IEditableActivity.ActivityType

		/// <summary>
		/// Notes as well as events can be edited using the IEmbeddableEditor interface and CellEditAppearance. This
		/// property returns the type of the activity.
		/// </summary>
		ActivityTypeEnum IEditableActivity.ActivityType
		{
			get { return ActivityTypeEnum.Note; }
		}

		#endregion // IEditableActivity.ActivityType

		#region IEditableActivity Implementation

		#region IsInEditMode

		bool IEditableActivity.IsInEditMode
		{
			get
			{
				return null != this.editModeControl;
			}
		}

		#endregion // IsInEditMode

		#region IsReadOnly

		bool IEditableActivity.IsReadOnly
		{
			get
			{
                return this.LockedResolved; 
			}
		}

		#endregion // IsReadOnly

		#region ResolveAppearance

		void IEditableActivity.ResolveAppearance( IEmbeddableEditorOwner infoProvider, ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps )
		{
			if ( null == infoProvider )
				return;

			bool isInEditMode = infoProvider.IsActivityInEditMode( this );

			infoProvider.ResolveEditAppearance( this, isInEditMode, ref appearance, ref requestedProps );
		}

		#endregion // ResolveAppearance

		#region EditModeControl
		
		UltraScheduleControlBase IEditableActivity.EditModeControl
		{
			get
			{
				return this.editModeControl;
			}
			set
			{
				this.editModeControl = value;
			}
		}

		#endregion // EditModeControl

		#region EditorContext

		object IEditableActivity.EditorContext
		{
			get
			{
				return this.editorContext;
			}
			set
			{
				this.editorContext = value;
			}
		}

		#endregion // EditorContext

		#endregion // IEditableActivity Implementation

		// Added GetObjectData so the derived classes can serialize them selves.
		// 
		#region GetObjectData

		/// <summary>
		/// Called when the note is serialized so derived classes can serialize their own data.
		/// </summary>
		protected virtual void GetObjectData( System.Runtime.Serialization.SerializationInfo info,
			System.Runtime.Serialization.StreamingContext context )
		{
		}

		#endregion // GetObjectData

		#region Owner

		#region Owner

		/// <summary>
		/// Returns or sets the owner of of the activity.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public Owner Owner
		{
			get
			{
				// Runs first so that a changed bound owner key drops the cached owner before it is
				// returned.
				this.OwnerKeyGetHelper( );

				if ( null == this.owner )
				{
					UltraCalendarInfo calendarInfo = this.CalendarInfo;

					// Get the new Owner.
					//
					if ( null != calendarInfo )
					{
						// A lookup by key happens only when the key is non-empty and the Owners
						// key version differs from the one last seen. A failed lookup is therefore
						// not repeated until the owners' keys change. OwnerKeySetHelper sets the
						// version to 0 to force a new lookup.
						if ( null != this.ownerKey && this.ownerKey.Length > 0 && calendarInfo.Owners.VersionOwnerKeys != this.ownersCollectionVersion )
						{
							this.ownersCollectionVersion = calendarInfo.Owners.VersionOwnerKeys;
							
							if ( null != this.ownerKey && this.ownerKey.Length > 0 )
							{							
								int index = calendarInfo.Owners.IndexOf( this.ownerKey );
								if ( index >= 0 )
								{
									this.owner = calendarInfo.Owners[ index ];
									// Caches the owner's own key so that OwnerKey and the owner
									// stay identical.
									this.ownerKey = this.owner.Key;
									// The subscription lets a key change on the owner
									// (NotifyId.Shared1) update ownerKey. Every path that drops
									// this.owner unsubscribes first.
									this.owner.SubObjectPropChanged += new PropChangeEventHandler( this.SubObjectPropChangeHandler );
									return this.owner;
								}
							}
						}

						// No match: the unassigned owner is returned but not cached. ownerKey is
						// kept, so the note attaches to the owner if one with that key turns up
						// later.
						return calendarInfo.Owners.UnassignedOwner;
					}
				}

				return this.owner;
			}
			set
			{
				// The comparison is against the resolved Owner, so assigning the unassigned owner
				// to a note that has none is a no-op.
				if ( this.Owner != value )
				{
					UltraCalendarInfo calendarInfo = this.CalendarInfo;
					if ( null != calendarInfo && null != value && calendarInfo != value.CalendarInfo )
						throw new ArgumentException( "Can't assign an Owner from a different CalendarInfo." );

					this.InternalSetOwner( value );

					this.NotifyPropChange( PropertyIds.Owner );
				}
			}
		}

		#endregion // Owner

		#region InternalSetOwner

		internal void InternalSetOwner( Owner newOwner )
		{
			if ( newOwner != this.owner )
			{
				if ( null != this.owner )
					this.owner.SubObjectPropChanged -= new PropChangeEventHandler( this.SubObjectPropChangeHandler );

				// The unassigned owner is never stored; it is kept as a null key and a null owner.
				if ( null == newOwner || newOwner.IsUnassigned )
				{
					this.ownerKey = null;
					this.owner = null;
				}
				else
				{
					this.ownerKey = newOwner.Key;
					this.owner = newOwner;
					this.owner.SubObjectPropChanged += new PropChangeEventHandler( this.SubObjectPropChangeHandler );
				}
			}
		}

		#endregion // InternalSetOwner
		
		#region OwnerKey

		/// <summary>
		/// Returns or sets the key of the owner of the activity.
		/// </summary>
		public string OwnerKey
		{
			get
			{
				this.OwnerKeyGetHelper( );

				// A resolved owner's current key takes precedence over the cached key.
				if ( null != this.owner )
					return this.owner.Key;
				
				// Never returns null; "no owner" reads as an empty string.
				return null == this.ownerKey ? string.Empty : this.ownerKey;
			}
			set
			{
				if ( this.OwnerKey != value )
				{
					// The unassigned-owner key string is stored as a null key.
					if ( value == "{unassigned_owner}" )
						this.ownerKey = null;
					else
						this.ownerKey = value;

					this.OwnerKeySetHelper( );
					this.BoundPropertySet( NotePropIds.OwnerKey, this.ownerKey );

					this.NotifyPropChange( PropertyIds.Owner );
				}
			}
		}

		/// <summary>
		/// Resets the owner to the default.
		/// </summary>
		[ EditorBrowsableAttribute( EditorBrowsableState.Never ) ]
		public void ResetOwnerKey( )
		{
			this.OwnerKey = null;
		}

		#endregion // OwnerKey

		#region VisibleResolved

		/// <summary>
		/// Indicates whether the activity is visible taking into account the visibility of 
		/// the owner as well.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), Browsable( false ) ]
		public bool VisibleResolved
		{
			get
			{
				if ( !this.visible )
					return false;

				Owner owner = this.Owner;
				// A null owner counts as visible; this happens only when there is no calendar
				// info.
				return null == owner || owner.Visible;
			}
		}

		#endregion // VisibleResolved

		#region IsAssociatedWithOwners

		internal bool IsAssociatedWithOwners( Owner[] owners )
		{
			// A null array matches every note, while an empty array matches none.
			if ( null == owners )
				return true;

			Owner owner = this.Owner;

			for ( int i = 0; i < owners.Length; i++ )
			{
				// This activity doesn't have an owner.
				//
				if ( null == owner )
				{
					// A note with no owner matches a null entry or the unassigned owner.
					if ( null == owners[i] || owners[i].IsUnassigned )
						return true;
				}
				else if ( null != owners[i] )
				{
					if ( owners[i] == owner )
						return true;
					// Two unassigned owners are treated as the same owner, even when they are
					// different instances.
					if ( owners[i].IsUnassigned && owner.IsUnassigned )
						return true;
				}
			}

			return false;
		}

		internal bool IsAssociatedWithOwner( Owner owner )
		{
			if ( null == owner )
				return this.IsAssociatedWithOwners( null );
			else
				return this.IsAssociatedWithOwners( new Owner[] { owner } );
		}

		#endregion // IsAssociatedWithOwners
		#endregion // Owner

		#region BindingListIndex

		/// <summary>
		///  Index of the note in binding list. Returns -1 if none.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public int BindingListIndex
		{
			get
			{
				return this.bindingListIndex;
			}
		}

		#endregion // BindingListIndex

		#region BindingListObject

		/// <summary>
		/// Corresponding item in data source. Returns null if none.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public object BindingListObject
		{
			get
			{
				return this.bindingListObject;
			}
		}

		#endregion // BindingListObject

		#region DataKey

		/// <summary>
		/// Returns or sets user custom data bound object.
		/// </summary>
		public object DataKey
		{
			get
			{
				object boundValue;
				if ( this.IsBoundPropertyValueDirty( NotePropIds.DataKey ) )
				{
					// A DBNull data key is ignored without raising an error, and the field keeps
					// its previous value.
					if ( this.BoundPropertyGet( NotesDataBindingPropertyId.DataKeyMember, typeof( object ), out boundValue, true ) )
					{
						this.UndirtyBoundPropertyValue( NotePropIds.DataKey );
						this.dataKey = boundValue;
					}
				}

				return this.dataKey; 
			}
			set
			{
				// An object comparison by reference: assigning a new boxed value equal to the
				// current one still counts as a change and is written to the data source.
				if ( value != this.dataKey )
				{
					this.dataKey = value;
					this.BoundPropertySet( NotePropIds.DataKey, value );

					this.NotifyPropChange( PropertyIds.DataKey );
				}
			}
		}

		/// <summary>
		/// Resets the DataKey member to its default value.
		/// </summary>
		[ EditorBrowsableAttribute( EditorBrowsableState.Never ) ]
		public void ResetDataKey( )
		{
			this.DataKey = null;
		}

		#endregion // DataKey
		
		#region OnThisObjectChanged

		internal void OnThisObjectChanged( Infragistics.Shared.PropChangeInfo propChange )
		{
			// Nothing is written back while the note is being removed or is not bound to a row.
			if ( this.Disposed || null == this.CalendarInfo || null == this.BindingListObject
				|| this.IsBeingRemoved )
				return;

			NotesDataBinding notesDataBinding = this.CalendarInfo.DataBindingsForNotes;
			PropertyDescriptor pd = notesDataBinding.PropertyDescriptors[ (int)NotesDataBindingPropertyId.AllPropertiesMember ];

			// If the all properties member was setup then set all the values (all the members).
			//
			if ( null != pd )
			{
				// First make sure all the values are loaded.
				//
				object loadedValue = this.Date;
				loadedValue = this.Description;
				loadedValue = this.OwnerKey;
				loadedValue = this.DataKey;

				// Make sure the datasource is not wired while we are modifying it.
				//
				notesDataBinding.WireDataSource( false );

				// Do all the property modification between the calls to BeginEdit and EndEdit.
				// 
				DataBindingsBase.BeginEdit( this.BindingListObject );

				// Call EndEdit even if an exception gets thrown while doing the binding.
				try
				{
                    object value;
					// Which blob format is written depends on the all-properties member's own
					// mode, not on DateMembersSerializationMode.
					if ( notesDataBinding.AllPropertiesMemberSerializationMode == DateSerializationMode.SerializeDatesAsUniversalTime )
						value = this.Save(true);
					else
						value = this.Save(false);

					pd.SetValue( this.BindingListObject, value );

					// Now that a all the data has been copied from the source, undirty all the properties.
					//
					this.UndirtyBoundPropertyValue( NotePropIds.All );
				}
				finally
				{
					DataBindingsBase.EndEdit( this.BindingListObject );
				}

				notesDataBinding.WireDataSource( true );
			}
		}
		#endregion // OnThisObjectChanged
		
		#region IsBeingRemoved
		
		internal bool IsBeingRemoved
		{
			get
			{
				return this.isBeingRemoved;
			}
			set
			{
				this.isBeingRemoved = value;
			}
		}
		#endregion // IsBeingRemoved

		#region Serialization/Deserializaion


		#region FromBinary

		/// <summary>
		/// Deserializes a byte[] and creates a Note from object graph.
		/// </summary>
		/// <param name="stream">Stream that contains the serialized data.</param>
		/// <returns>Returns a Notes deserialized from the stream. Returns null if something went wrong while
		/// deserializing the stream.</returns>
		public static Note FromBinary( System.IO.Stream stream )
		{
			BinaryFormatter formatter = new BinaryFormatter( );
			// Simple assembly names let data saved by one assembly version load in another.
			formatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
			formatter.Binder = new Serialization.Binder( );
			
			try
			{
				// Returns null both when deserialization throws and when the root object is not a
				// Note.
				return formatter.Deserialize( stream ) as Note;
			}
			catch ( System.Exception )
			{
				return null;
			}
		}
		#endregion FromBinary

		#region FromXML

		/// <summary>
		/// Deserializes a byte[] and creates a Note upon a graph.
		/// </summary>
		/// <param name="stream">Stream that contains the serialized data.</param>
		/// <returns>Returns a Notes deserialized from the stream. Returns null if something went wrong while
		/// deserializing the stream.</returns>
		public static Note FromXML( System.IO.Stream stream )
		{
			SoapFormatter formatter = new SoapFormatter( );
			formatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
			formatter.Binder = new Serialization.Binder( );

			try
			{
				return formatter.Deserialize( stream ) as Note;
			}
			catch ( System.Exception )
			{
				return null;
			}
		}
		#endregion FromXML

		#region FromBytes
		/// <summary>
		/// Deserializes a byte[] and creates a Note upon a graph.
		/// </summary>
		/// <param name="bytes">The byte array stream to deserialize.</param>
		/// <returns>Returns a Notes deserialized from the byte array. Returns null if something went wrong while
		/// deserializing the byte array.</returns>
		public static Note FromBytes( byte[] bytes )
		{
			System.IO.MemoryStream stream = new System.IO.MemoryStream( bytes );
			
			try { return FromBinary( stream ); }
			catch { return null; }
			finally { stream.Close( ); }
		}
		#endregion FromBytes

		#region Save
		/// <summary>
		/// Saves the Note to the specified <see cref="System.IO.Stream"/>.
		/// </summary>
		/// <param name="stream">The stream to save the object.</param>
		public void Save( System.IO.Stream stream )
		{
			this.Save( stream, false );
		}

		/// <summary>
		/// Saves the Note to the specified <see cref="System.IO.Stream"/>.
		/// </summary>
		/// <param name="stream">The stream to save the object.</param>
		/// <param name="serializeDatesAsUniversalTime">If set to true, all date and time members (at design time)
		/// of Note will be converted to the Universal time and then serialized. The serialized values will
		/// be valid within the time zone in which serialization occured. The values will get converted
		/// back to local time when deserialized.</param>
		public void Save( System.IO.Stream stream, bool serializeDatesAsUniversalTime )
		{
			BinaryFormatter formatter = new BinaryFormatter( null, 
				new StreamingContext( StreamingContextStates.Persistence, serializeDatesAsUniversalTime ) );
			formatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
			
			formatter.Serialize( stream, this );
		}

		/// <summary>
		/// Saves the note to an XML Stream.
		/// </summary>
		/// <param name="stream">The stream to save the object.</param>
		public void SaveAsXml( System.IO.Stream stream )
		{
			this.SaveAsXml( stream, false );
		}

		/// <summary>
		/// Saves the note to an XML Stream.
		/// </summary>
		/// <param name="stream">The stream to save the object.</param>
		/// <param name="serializeDatesAsUniversalTime">If set to true, all date and time members (at design time)
		/// of Note will be converted to the Universal time and then serialized. The serialized values will
		/// be valid within the time zone in which serialization occured. The values will get converted
		/// back to local time when deserialized.</param>
		public void SaveAsXml( System.IO.Stream stream, bool serializeDatesAsUniversalTime )
		{
			SoapFormatter formatter = new SoapFormatter( null, 
				new StreamingContext( StreamingContextStates.Persistence, serializeDatesAsUniversalTime ) );
			formatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
			
			formatter.Serialize( stream, this );
		}

		/// <summary>
		/// Serializes the Note to a byte[]
		/// </summary>
		/// <returns>Returns the byte[] given a Note graph.</returns>
		public byte[] Save( )
		{
			return this.Save( false );
		}

		/// <summary>
		/// Serializes the Note to a byte[]
		/// </summary>
		/// <param name="serializeDatesAsUniversalTime">If set to true, all date and time members (at design time)
		/// of Note will be converted to the Universal time and then serialized. The serialized values will
		/// be valid within the time zone in which serialization occured. The values will get converted
		/// back to local time when deserialized.</param>
		/// <returns>Returns the byte[] given a Note graph.</returns>
		public byte[] Save( bool serializeDatesAsUniversalTime )
		{
			System.IO.MemoryStream stream = new System.IO.MemoryStream( );

			try 
			{
				Save( stream, serializeDatesAsUniversalTime );
				return stream.ToArray( );
			}
			catch 
			{ 
				// Any failure while serializing yields null rather than an exception.
				return null; 
			}
			finally 
			{ 
				stream.Close( ); 
			}
		}
		#endregion Save

		#endregion Serialization/Deserializaion

		#region IsBoundPropertyValueDirty
		
		internal bool IsBoundPropertyValueDirty( NotePropIds notePropId )
		{
			// True only when every bit of notePropId is set. Passing NotePropIds.All therefore
			// asks whether all properties are still dirty, not whether any one is.
			return notePropId == ( this.bindingDirtyProps & notePropId );
		}
		#endregion // IsBoundPropertyValueDirty

		#region UndirtyBoundPropertyValue
		
		internal void UndirtyBoundPropertyValue( NotePropIds notePropId )
		{
			this.bindingDirtyProps &= ~notePropId;
		}
		#endregion // UndirtyBoundPropertyValue
		
		#region IDataBoundItem Members

		object IDataBoundItem.ListObject
		{
			get
			{
				return this.bindingListObject;
			}
			set
			{
				this.bindingListObject = value;
			}
		}

		int IDataBoundItem.ListIndex
		{
			get
			{
				return this.bindingListIndex;
			}
			set
			{
				this.bindingListIndex = value;
			}
		}

		bool IDataBoundItem.DirtyItem( bool checkValidity )
		{
			this.usedAllProperties = false;

			if ( !this.Disposed && null != this.CalendarInfo && null != this.BindingListObject )
			{
				NotesDataBinding notesDataBinding = this.CalendarInfo.DataBindingsForNotes;
				PropertyDescriptor pd = notesDataBinding.PropertyDescriptors[ (int)NotesDataBindingPropertyId.AllPropertiesMember ];

				if ( null != pd )
				{
					object value = pd.GetValue( this.BindingListObject );
					// DBNull in the blob column means there is no blob, and the fields keep their
					// values.
					if ( value != DBNull.Value )
					{
                        Note inflatedNotesObject = FromBytes((byte[])value);
						if ( null != inflatedNotesObject )
						{
							// afterSerializationCopy keeps this note's calendar info and binding
							// position. The deserialized copy has neither.
							this.InitializeFrom(inflatedNotesObject, true, false);

							this.usedAllProperties = true;
						}
					}
				}
			}

            this.CalendarInfo.OnNoteDataInitialized(new NoteDataInitializedEventArgs(this));


			// Marks everything dirty again after the blob has been applied. Each getter then reads
			// its own mapped column on next access, and a mapped column overrides the value that
			// came from the blob.
			this.bindingDirtyProps = NotePropIds.All;


			// On a validation failure the method returns before the notes collection is
			// invalidated and before the change notification is raised.
			if ( checkValidity && ! this.DirtyItemValidateHelper( ) )
			{
				return false;
			}


			// Invalidate the cached collections.
			//
			this.CalendarInfo.Notes.CollectionChanged( );

			this.NotifyPropChange( PropertyIds.Note );
			return true;
		}

		object IDataBoundItem.CloneItem( )
		{
			return this.Clone( );
		}

		/// <summary>
		/// Fails only when the Date or Description column is mapped and holds DBNull. Unmapped
		/// columns always pass.
		/// </summary>
		private bool DirtyItemValidateHelper( )
		{
			// The following 2 members are required members.
			//
			if ( !this.Disposed && null != this.CalendarInfo && null != this.BindingListObject )
			{
				NotesDataBinding notesDataBinding = this.CalendarInfo.DataBindingsForNotes;

				PropertyDescriptor pd = notesDataBinding.PropertyDescriptors[ (int)NotesDataBindingPropertyId.DateMember ];
				if ( null != pd )
				{
					object value = pd.GetValue( this.BindingListObject );
					if ( DBNull.Value == value )
						return false;
				}

				pd = notesDataBinding.PropertyDescriptors[ (int)NotesDataBindingPropertyId.DescriptionMember ];
				if ( null != pd )
				{
					object value = pd.GetValue( this.BindingListObject );
					if ( DBNull.Value == value )
						return false;
				}
			}

			return true;
		}

		#endregion

		#region InitializeFrom
		
		internal void InitializeFrom( Note source, bool afterSerializationCopy, bool copyBindingInformation )
		{
			if ( ! afterSerializationCopy )
				this.owningCalendarInfo = source.owningCalendarInfo;

			if ( null != this.appearanceHolder )
				this.appearanceHolder.SubObjectPropChanged -= new PropChangeEventHandler( this.SubObjectPropChangeHandler );

			// A null holder is copied as null. Otherwise it is cloned, so the two notes never
			// share a holder or its change handler.
			if ( null == source.appearanceHolder )
				this.appearanceHolder = source.appearanceHolder;
			else
			{
				this.appearanceHolder = source.appearanceHolder.Clone( );
				this.appearanceHolder.SubObjectPropChanged += new PropChangeEventHandler( this.SubObjectPropChangeHandler );
			}

			this.date = source.Date;
			this.description = source.Description;

			this.day = source.Day;

			this.locked = source.locked;
			this.visible = source.visible;
			this.editModeControl = source.editModeControl;
			this.editorContext = source.editorContext;

			// Assign the owner key and then nullify the direct owner so
			// it can be looked up on demand.
			//
			this.ownerKey = source.OwnerKey;
			// Forces the owner to be looked up again from the copied key on next access.
			this.ownersCollectionVersion = 0;
			if ( null != this.owner )
			{
				this.owner.SubObjectPropChanged -= new PropChangeEventHandler( this.SubObjectPropChangeHandler );
				this.owner = null;
			}

			// Binding position and dirty state are copied only for a plain copy with
			// copyBindingInformation set.
			if ( ! afterSerializationCopy )
			{
				if ( copyBindingInformation )
				{
					this.bindingListIndex = source.bindingListIndex;
					this.bindingListObject = source.bindingListObject;
					this.bindingDirtyProps = source.bindingDirtyProps;
					this.usedAllProperties = source.usedAllProperties;
				}
			}

			// Copy over the data key.
			// 
			this.dataKey = source.DataKey;

			this.originalIndex = source.originalIndex;
            this.tagValue = source.tagValue;
		}
		#endregion // InitializeFrom

		#region BoundPropertyGet
		
		internal bool BoundPropertyGet( NotesDataBindingPropertyId currentPropertyId, Type type, out object boundValue, bool ignoreDBNull )
		{
			boundValue = null;

			// Re-entrancy guard: while one bound read is in progress, a nested read returns false,
			// so the caller keeps its cached field and its dirty flag stays set.
			if ( this.isInBoundPropertyGet )
				return false;

			try
			{
				this.isInBoundPropertyGet = true;

				if ( !this.Disposed && null != this.CalendarInfo && null != this.BindingListObject && !this.IsBeingRemoved )
				{
					NotesDataBinding notesDataBinding = this.CalendarInfo.DataBindingsForNotes;

					PropertyDescriptor pd = notesDataBinding.PropertyDescriptors[ (int)currentPropertyId ];
					string errorString = Shared.SR.GetString( "LE_Note_NoteDataError" );
					string propertyName = string.Empty;

					if ( null != pd )
					{
						propertyName = pd.Name;

						// Wrap this with a try-catch just in case user sets an object that's not valid
						//
						object r = null;
						try
						{
							// Any exception from the descriptor is treated as "no value" rather
							// than passed on to the property getter.
							r = pd.GetValue( this.BindingListObject );
						}
						catch
						{
							return false;
						}

						// The cell's value is used unless it is DBNull. If ignoreDBNull is set, a
						// DBNull cell returns false without raising NoteDataError, so the field
						// keeps its value and the flag stays dirty, and the next get reads the
						// cell again.
						if ( r != DBNull.Value || ignoreDBNull )
						{
							if ( r != DBNull.Value )
							{
								// Special case for dates. In that case we want to convert to DateTime and then perform the
								// date/time specific conversions which takes into account serialization mode.
								// 
								if ( typeof( DateTime ) == type )
								{
									// Dates take their own conversion path because, in UTC mode,
									// the stored value must be shifted back to local time.
									boundValue = notesDataBinding.ConvertDateTimeHelper( r, type );
									if ( notesDataBinding.DateMembersSerializationMode == DateSerializationMode.SerializeDatesAsUniversalTime
										&& null != boundValue && boundValue is DateTime )
										boundValue = ((DateTime)boundValue).ToLocalTime( );
								}
								else
									boundValue = notesDataBinding.ConvertHelper( r, type );

								return true;
							}
							else
							{
								boundValue = DBNull.Value;

								return false;
							}
						}
						else
						{
							// Don't raise errors for the other data members when all properties were used.
							//
							if ( !this.usedAllProperties )
							{
								NoteDataErrorEventArgs ea = new NoteDataErrorEventArgs( this, currentPropertyId,
									notesDataBinding.ShowErrorMessageBox, propertyName, boundValue, errorString );
								this.CalendarInfo.OnNoteDataError( ea );
								if ( ea.ShowMessageBox )
								{
									// Uncheck the flag so we don't enter into this same block the next time
									// we are called.
									//
									notesDataBinding.ShowErrorMessageBox = false;

									MessageBox.Show( errorString, Shared.SR.GetString( "LE_Note_NoteDataError_MessageBox_Title" ) );
								}
							}
						}
					}
				}

				return false;
			}
			finally
			{
				this.isInBoundPropertyGet = false;
			}
		}
		#endregion // BoundPropertyGet
		
		#region BoundPropertySet
		
		internal void BoundPropertySet( NotePropIds propertyId, object newValue )
		{
			if ( !this.Disposed && null != this.CalendarInfo && null != this.BindingListObject && ! this.IsBeingRemoved )
			{
				NotesDataBinding notesDataBinding = this.CalendarInfo.DataBindingsForNotes;

				NotesDataBindingPropertyId currentPropertyId = GetMemberIdFromNotePropId( propertyId );
				PropertyDescriptor pd = notesDataBinding.PropertyDescriptors[ (int)currentPropertyId ];

				if ( null != pd )
				{
					// Make sure the datasource is not wired while we are modifying it.
					//
					notesDataBinding.WireDataSource( false );

					// Do all the property modification between the calls to BeginEdit and EndEdit.
					// 
					DataBindingsBase.BeginEdit( this.BindingListObject );

					try
					{
						// If we are supposed to store the dates as universal time, then we need to
						// convert back to UTC.
						// 
						if ( notesDataBinding.DateMembersSerializationMode == DateSerializationMode.SerializeDatesAsUniversalTime
							&& null != newValue && newValue is DateTime )
							newValue = ((DateTime)newValue).ToUniversalTime();

						// A null value is stored as DBNull.Value.
						if ( null == newValue )
							newValue = DBNull.Value;

						pd.SetValue( this.BindingListObject, newValue );

						this.UndirtyBoundPropertyValue( propertyId );
					}
					finally
					{
						DataBindingsBase.EndEdit( this.BindingListObject );
					}

					notesDataBinding.WireDataSource( true );
				}
			}
		}

		private static NotesDataBindingPropertyId GetMemberIdFromNotePropId( NotePropIds propertyId )
		{
			switch ( propertyId )
			{
				case NotePropIds.DataKey:
					return NotesDataBindingPropertyId.DataKeyMember;
				case NotePropIds.Date:
					return NotesDataBindingPropertyId.DateMember;
				case NotePropIds.Description:
					return NotesDataBindingPropertyId.DescriptionMember;
				case NotePropIds.OwnerKey:
					return NotesDataBindingPropertyId.OwnerKeyMember;
				case NotePropIds.All:
					return NotesDataBindingPropertyId.AllPropertiesMember;
			}

			// Any id that has no column of its own is mapped to the all-properties member.
			return NotesDataBindingPropertyId.AllPropertiesMember;
		}
		#endregion // BoundPropertySet

		#region OwnerKeyGetHelper

		private void OwnerKeyGetHelper( )
		{
			if ( this.IsBoundPropertyValueDirty( NotePropIds.OwnerKey ) )
			{
				object boundValue = null;
				// With ignoreDBNull true, a DBNull cell makes BoundPropertyGet return false but
				// still leaves DBNull in boundValue. The second test catches that case, so an
				// empty owner column still counts as read.
				if ( this.BoundPropertyGet( NotesDataBindingPropertyId.OwnerKeyMember, typeof( string ), out boundValue, true )
					|| boundValue == DBNull.Value )
				{
					this.UndirtyBoundPropertyValue( NotePropIds.OwnerKey );

					// DBNull is treated as the unassigned owner.
					this.ownerKey = (boundValue != DBNull.Value) ? (string)boundValue : "{unassigned_owner}";
					this.OwnerKeySetHelper( );
				}
			}
		}
		#endregion // OwnerKeyGetHelper
		
		#region OwnerKeySetHelper

		private void OwnerKeySetHelper( )
		{
			this.ownersCollectionVersion = 0;
			if ( null != this.owner )
			{
				this.owner.SubObjectPropChanged -= new PropChangeEventHandler( this.SubObjectPropChangeHandler );
				this.owner = null;
			}
		}
		#endregion // OwnerKeySetHelper

		#region NoteTypeConverter
		
		/// <summary>
		/// Provides a type converter usually for design-time purposes.
		/// </summary>
		public sealed class NoteTypeConverter : TypeConverter
		{
			/// <summary>
			/// Overridden. Returns whether this converter can convert the object to the specified type.
			/// </summary>
			/// <param name="context">Describes the context information of a type.</param>
			/// <param name="destinationType">A <see cref="System.Type"/> that represents the type you want to convert to. </param>
			/// <returns>true if this converter can perform the conversion; otherwise, false.</returns>
			public override bool CanConvertTo( ITypeDescriptorContext context, Type destinationType )
			{
				if ( destinationType == typeof( InstanceDescriptor ) )
					return true;
				return base.CanConvertTo( context, destinationType );
			}

			/// <summary>
			/// Overridden. Converts the specified value object to the specified type.
			/// </summary>
			public override object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType )
			{
				if ( null == destinationType )
				{
					throw new ArgumentNullException(Shared.SR.GetString("LE_ArgumentNullException_28"));
				}

				// The designer rebuilds the note from its Date constructor. Passing false as
				// isComplete tells it to serialize the remaining properties separately.
				if ( destinationType == typeof( InstanceDescriptor ) && value is Note )
				{
					Note note = (Note)value;

					Type t = value.GetType( );
					ConstructorInfo info = t.GetConstructor( new Type[ ] { typeof( DateTime ) } );

					// A derived type without a public DateTime constructor falls back to the base
					// conversion.
					if ( null != info )
					{
						return new InstanceDescriptor( info, new object[ ] { note.date }, false );
					}
				}

				return base.ConvertTo( context, culture, value, destinationType );
			}

		}
		#endregion // NoteTypeConverter
	}
}
