// Stand-in: a small replacement for part of the maker's Infragistics.Win assembly,
// written from this project's calls.
using System;
using System.ComponentModel;
using System.Globalization;

namespace Infragistics.Win
{
	/// <summary>
	/// Converts a culture name to and from an IFormatProvider.
	/// </summary>
	public class FormatProviderTypeConverter : TypeConverter
	{
		/// <summary>
		/// True for a string.
		/// </summary>
		public override bool CanConvertFrom( ITypeDescriptorContext context, Type sourceType )
		{
			return typeof( string ) == sourceType || base.CanConvertFrom( context, sourceType );
		}

		/// <summary>
		/// Returns the culture of the name given, or null for an empty name.
		/// </summary>
		public override object ConvertFrom( ITypeDescriptorContext context, CultureInfo culture, object value )
		{
			if ( value is string )
			{
				string name = ( (string)value ).Trim( );
				return 0 == name.Length ? null : CultureInfo.GetCultureInfo( name );
			}

			return base.ConvertFrom( context, culture, value );
		}

		/// <summary>
		/// Returns the name of a culture.
		/// </summary>
		public override object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType )
		{
			if ( typeof( string ) == destinationType && value is CultureInfo )
				return ( (CultureInfo)value ).Name;

			return base.ConvertTo( context, culture, value, destinationType );
		}
	}
}
