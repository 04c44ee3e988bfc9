// Stand-in: a small replacement for part of the maker's Infragistics.Win assembly,
// written from this project's calls.
using System;
using System.Globalization;

namespace Infragistics.Win
{
	/// <summary>
	/// Helpers for binding to the members of a data source.
	/// </summary>
	public sealed class DataBindingUtils
	{
		#region StripMember

		/// <summary>
		/// Returns the last part of a member name ("Table.Column" gives "Column"), or null for null or "".
		/// </summary>
		public static string StripMember( string member )
		{
			if ( null == member || 0 == member.Length )
				return null;

			return member.Substring( member.LastIndexOf( '.' ) + 1 );
		}

		#endregion StripMember

		#region DataBindConvert

		/// <summary>
		/// Converts a value of a data source to the type given; DBNull and null pass through.
		/// </summary>
		public static object DataBindConvert( object value, Type type, CultureInfo culture, string format,
			IFormatProvider formatInfo, ref bool handlePropertyException )
		{
			if ( null == value || DBNull.Value == value || typeof( object ) == type || type.IsInstanceOfType( value ) )
				return value;

			IFormatProvider provider = null != formatInfo ? formatInfo : culture;

			if ( typeof( DateTime ) == type && value is string )
			{
				if ( null != format && format.Length > 0 )
					return DateTime.ParseExact( (string)value, format, provider );

				return DateTime.Parse( (string)value, provider );
			}

			if ( typeof( string ) == type && value is DateTime && null != format && format.Length > 0 )
				return ( (DateTime)value ).ToString( format, provider );

			if ( type.IsEnum )
			{
				if ( value is string )
					return Enum.Parse( type, (string)value, true );

				return Enum.ToObject( type, value );
			}

			return Convert.ChangeType( value, type, provider );
		}

		#endregion DataBindConvert
	}
}
