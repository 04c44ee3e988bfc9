using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Xml;

using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// The binding engine: keeps the items of a calendar collection in step with the rows of a data source.
	/// </summary>
	public abstract class DataBindingsBase : SubObjectBase
	{
		#region Private Vars

		private UltraCalendarInfo ownerCalendarInfo = null;
		private object dataSource = null;
		private string dataMember = null;
		private string[] propertyNames = null;
		private PropertyDescriptor[] propertyDescriptors = null;
		private IList boundList = null;
		private bool isWired = false;
		private bool showErrorMessageBox = true;

		#endregion Private Vars

		#region Constructor

		internal DataBindingsBase( UltraCalendarInfo calendarInfo, int count )
		{
			// Both arrays are indexed by the binding's PropertyId enum cast to int, one slot per
			// member.
			this.ownerCalendarInfo = calendarInfo;
			this.propertyNames = new string[ count ];
			this.propertyDescriptors = new PropertyDescriptor[ count ];
		}

		#endregion Constructor

		#region Properties

		internal UltraCalendarInfo OwnerCalendarInfo
		{
			get { return this.ownerCalendarInfo; }
		}

		/// <summary>
		/// Gets or sets the data source: a DataTable, a DataView, a DataSet (with <see cref="DataMember"/>) or an IBindingList.
		/// </summary>
		[ LocalizedCategory( "LC_Data" ) ]
		[ DefaultValue( null ) ]
		public object DataSource
		{
			get { return this.dataSource; }
			set
			{
				if ( value != this.dataSource )
				{
					this.dataSource = value;
					this.Bind( );
				}
			}
		}

		/// <summary>
		/// Gets or sets the list of the data source to bind to, such as a table of a DataSet.
		/// </summary>
		[ LocalizedCategory( "LC_Data" ) ]
		[ DefaultValue( null ) ]
		public string DataMember
		{
			get { return this.dataMember; }
			set
			{
				if ( value != this.dataMember )
				{
					this.dataMember = value;
					this.Bind( );
				}
			}
		}

		/// <summary>
		/// Gets or sets whether a message box shows the first data error.
		/// </summary>
		[ DefaultValue( true ) ]
		public bool ShowErrorMessageBox
		{
			get { return this.showErrorMessageBox; }
			set { this.showErrorMessageBox = value; }
		}

		// The member names, one slot a member.
		//
		internal string[] PropertyNames
		{
			get { return this.propertyNames; }
		}

		// The descriptors of the members in the bound list's items, null where a member is not set.
		//
		internal PropertyDescriptor[] PropertyDescriptors
		{
			get { return this.propertyDescriptors; }
		}

		internal abstract DataBoundItemsBase ItemList { get; }

		#endregion Properties

		#region Abstract Members

		internal abstract IDataBoundItem DataBoundItemCreator( int listIndex, object listObject, out bool isValidItem );

		/// <summary>
		/// Returns a descriptor for a member that the bound list's items don't have.
		/// </summary>
		protected abstract PropertyDescriptor ItemPropertyDescriptorCreator( Type type, string name );

		#endregion Abstract Members

		#region Binding

		private void Bind( )
		{
			// This must run before boundList is replaced, because WireDataSource unhooks
			// this.boundList; afterwards the handler would stay on the old list.
			this.WireDataSource( false );

			this.boundList = null;
			if ( null != this.dataSource )
				this.boundList = ListBindingHelper.GetList( this.dataSource, this.dataMember ) as IList;

			// Descriptors are resolved before items are created, because item creation reads the
			// members.
			this.ResolvePropertyDescriptors( );
			this.FullSynchronization( this.ItemList, this.boundList );
			this.WireDataSource( true );
		}

		private void ResolvePropertyDescriptors( )
		{
			PropertyDescriptorCollection properties = null;
			if ( null != this.boundList )
				properties = ListBindingHelper.GetListItemProperties( this.boundList );

			for ( int i = 0; i < this.propertyNames.Length; i++ )
			{
				string name = this.propertyNames[ i ];
				PropertyDescriptor pd = null;

				// A null name leaves the member unbound, and reads then keep the current value.
				if ( null != properties && null != name )
				{
					// The lookup ignores case.
					pd = properties.Find( name, true );
					if ( null == pd )
						pd = this.ItemPropertyDescriptorCreator( ListBindingHelper.GetListItemType( this.boundList ), name );
				}

				this.propertyDescriptors[ i ] = pd;
			}
		}

		internal void InitializePropertyDescriptors( )
		{
			this.ResolvePropertyDescriptors( );
			this.ItemList.DirtyList( true );
		}

		/// <summary>
		/// Clears the items, then creates one item a row of the bound list and keeps the valid ones.
		/// </summary>
		protected virtual void FullSynchronization( IList itemList, IList boundList )
		{
			itemList.Clear( );

			if ( null != boundList )
			{
				for ( int i = 0; i < boundList.Count; i++ )
					this.AddItem( i );
			}

			this.ItemList.DirtyList( false );
		}

		private void AddItem( int listIndex )
		{
			bool isValidItem;
			IDataBoundItem item = this.DataBoundItemCreator( listIndex, this.boundList[ listIndex ], out isValidItem );

			// Invalid rows get no item, so a position in ItemList differs from the row index;
			// FindItem searches by ListIndex for this reason.
			if ( isValidItem )
				this.ItemList.Add( item );
		}

		internal void WireDataSource( bool wire )
		{
			IBindingList bindingList = this.boundList as IBindingList;
			// No count is kept: a repeated call does nothing, and one wire undoes any number of
			// unwires.
			if ( null == bindingList || wire == this.isWired )
				return;

			if ( wire )
			{
				bindingList.ListChanged += new ListChangedEventHandler( this.OnListChanged );

				// A write made while unwired may have moved its row (a sorted view): its item takes the row's index again.
				//
				foreach ( IDataBoundItem item in this.ItemList )
				{
					// IndexOf gives -1 when the row has left the list.
					if ( item.ListIndex >= this.boundList.Count || this.boundList[ item.ListIndex ] != item.ListObject )
						item.ListIndex = this.boundList.IndexOf( item.ListObject );
				}
			}
			else
				bindingList.ListChanged -= new ListChangedEventHandler( this.OnListChanged );

			this.isWired = wire;
		}

		private void OnListChanged( object sender, ListChangedEventArgs e )
		{
			switch ( e.ListChangedType )
			{
				case ListChangedType.ItemAdded:
					// The shift comes before the add, so the new item is not shifted. When a row
					// is inserted at 2, the items at 2 and 3 become 3 and 4, and the new item
					// takes 2.
					this.ShiftListIndices( e.NewIndex, 1 );
					this.AddItem( e.NewIndex );
					break;
				case ListChangedType.ItemDeleted:
					// The removal comes first; after the shift, the next row's item would also sit
					// at NewIndex.
					this.RemoveItem( e.NewIndex );
					this.ShiftListIndices( e.NewIndex, -1 );
					break;
				case ListChangedType.ItemMoved:
					// The row leaves OldIndex and takes NewIndex; the rows between shift, then it is read again.
					//
					int moved = this.FindItem( e.OldIndex );
					this.ShiftListIndices( e.OldIndex + 1, -1 );
					this.ShiftListIndices( e.NewIndex, 1 );
					if ( moved >= 0 )
						( (IDataBoundItem)this.ItemList[ moved ] ).ListIndex = e.NewIndex;
					// A moved row is read again like a changed one.
					goto case ListChangedType.ItemChanged;
				case ListChangedType.ItemChanged:
					int index = this.FindItem( e.NewIndex );
					// A row that had no item, because it was invalid, may be valid now.
					if ( index < 0 )
						this.AddItem( e.NewIndex );
					else
					{
						IDataBoundItem item = (IDataBoundItem)this.ItemList[ index ];
						// The row object at that index may be a new instance.
						item.ListObject = this.boundList[ e.NewIndex ];
						// A row that has become invalid loses its item.
						if ( !item.DirtyItem( true ) )
							this.ItemList.RemoveAt( index );
					}
					break;
				case ListChangedType.Reset:
					this.FullSynchronization( this.ItemList, this.boundList );
					// FullSynchronization already calls DirtyList.
					return;
				case ListChangedType.PropertyDescriptorAdded:
				case ListChangedType.PropertyDescriptorDeleted:
				case ListChangedType.PropertyDescriptorChanged:
					this.InitializePropertyDescriptors( );
					return;
				default:
					return;
			}

			this.ItemList.DirtyList( false );
		}

		// Returns the position in ItemList of the item of the row at listIndex, or -1.
		//
		private int FindItem( int listIndex )
		{
			// The scan is linear, so each list event costs one pass over the items.
			for ( int i = 0; i < this.ItemList.Count; i++ )
			{
				if ( ( (IDataBoundItem)this.ItemList[ i ] ).ListIndex == listIndex )
					return i;
			}

			return -1;
		}

		private void RemoveItem( int listIndex )
		{
			int index = this.FindItem( listIndex );
			if ( index >= 0 )
				this.ItemList.RemoveAt( index );
		}

		private void ShiftListIndices( int fromListIndex, int offset )
		{
			foreach ( IDataBoundItem item in this.ItemList )
			{
				if ( item.ListIndex >= fromListIndex )
					item.ListIndex += offset;
			}
		}

		#endregion Binding

		#region Helpers

		internal static void BeginEdit( object listObject )
		{
			IEditableObject editableObject = listObject as IEditableObject;
			if ( null != editableObject )
				editableObject.BeginEdit( );
		}

		internal static void EndEdit( object listObject )
		{
			IEditableObject editableObject = listObject as IEditableObject;
			if ( null != editableObject )
				editableObject.EndEdit( );
		}

		internal object ConvertHelper( object value, Type type )
		{
			bool handlePropertyException = false;
			return DataBindingUtils.DataBindConvert( value, type, CultureInfo.InvariantCulture, null, null,
				ref handlePropertyException );
		}

		// Returns the value of a member of the row as T: the current value when the member is not
		// bound, the default of T when the row holds no value.
		//
		internal T ReadMember<T>( object listObject, int memberIndex, T currentValue )
		{
			PropertyDescriptor pd = this.propertyDescriptors[ memberIndex ];
			if ( null == pd || null == listObject )
				return currentValue;

			object value = pd.GetValue( listObject );
			// An int member holding DBNull reads 0; a string member reads null.
			if ( null == value || DBNull.Value == value )
				return default( T );

			return (T)this.ConvertHelper( value, typeof( T ) );
		}

		// Writes a value to a member of the row, unless the member is not bound.
		//
		internal void WriteMember( object listObject, int memberIndex, object value )
		{
			PropertyDescriptor pd = this.propertyDescriptors[ memberIndex ];
			if ( null == pd || null == listObject )
				return;

			// Make sure the datasource is not wired while we are modifying it.
			//
			this.WireDataSource( false );
			BeginEdit( listObject );

			try
			{
				// Null is stored as DBNull so data columns accept it.
				pd.SetValue( listObject, null == value ? DBNull.Value : value );
			}
			finally
			{
				// This runs even when SetValue throws, so the row leaves edit mode and the list is
				// wired again; wiring also reindexes items whose row moved.
				EndEdit( listObject );
				this.WireDataSource( true );
			}
		}

		// The AllPropertiesMember payload: XML text with one attribute a value, dates in UTC or local time.
		//
		internal static string WritePayload( string itemName, string[] names, object[] values, bool universalTime )
		{
			StringWriter text = new StringWriter( CultureInfo.InvariantCulture );
			XmlTextWriter writer = new XmlTextWriter( text );
			writer.WriteStartElement( itemName );

			for ( int i = 0; i < names.Length; i++ )
			{
				object value = values[ i ];
				// UTC dates carry a "Z"; local dates carry their offset.
				if ( value is DateTime && universalTime )
					value = XmlConvert.ToString( ( (DateTime)value ).ToUniversalTime( ), XmlDateTimeSerializationMode.Utc );
				else if ( value is DateTime )
					value = XmlConvert.ToString( (DateTime)value, XmlDateTimeSerializationMode.Local );

				// A null value writes no attribute, so PayloadValue later keeps the item's current
				// value instead of null.
				if ( null != value )
					writer.WriteAttributeString( names[ i ], Convert.ToString( value, CultureInfo.InvariantCulture ) );
			}

			writer.WriteEndElement( );
			writer.Close( );
			return text.ToString( );
		}

		// Returns the values of a payload by name, or null when the payload is empty.
		//
		internal static Hashtable ReadPayload( string payload )
		{
			// A null payload makes every PayloadValue return the current value.
			if ( null == payload || 0 == payload.Length )
				return null;

			XmlDocument document = new XmlDocument( );
			// Malformed text throws from LoadXml and is not caught here.
			document.LoadXml( payload );

			Hashtable values = new Hashtable( );
			foreach ( XmlAttribute attribute in document.DocumentElement.Attributes )
				values[ attribute.Name ] = attribute.Value;

			return values;
		}

		// Returns a value of a payload as T, or the current value when the payload doesn't hold it.
		//
		internal T PayloadValue<T>( Hashtable payload, string name, T currentValue )
		{
			if ( null == payload || !payload.ContainsKey( name ) )
				return currentValue;

			return (T)this.ConvertHelper( payload[ name ], typeof( T ) );
		}

		#endregion Helpers

		#region ShouldSerialize

		/// <summary>
		/// Returns true if a data source or data member is set.
		/// </summary>
		public bool ShouldSerialize( )
		{
			return null != this.dataSource || null != this.dataMember;
		}

		#endregion ShouldSerialize

		#region Reset

		/// <summary>
		/// Unbinds the data source and resets the settings.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public virtual void Reset( )
		{
			// Setting DataSource to null rebinds, which clears the items.
			this.DataSource = null;
			this.DataMember = null;
			this.ShowErrorMessageBox = true;
		}

		#endregion Reset
	}
}
