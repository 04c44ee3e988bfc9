// Stand-in: a small replacement for part of the maker's Infragistics.Shared assembly,
// written from this project's calls.
using System;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.Serialization;

namespace Infragistics.Shared.Serialization
{
	/// <summary>
	/// Helpers that write and read properties of ISerializable objects.
	/// </summary>
	public sealed class Utils
	{
		/// <summary>
		/// Adds a property value to the serialization info.
		/// </summary>
		public static void SerializeProperty( SerializationInfo info, string name, object value )
		{
			info.AddValue( name, value );
		}

		/// <summary>
		/// Returns the value of a serialization entry as the type given, or the default value when it can't be converted.
		/// </summary>
		public static object DeserializeProperty( SerializationEntry entry, Type type, object defaultValue )
		{
			object value = entry.Value;

			if ( null == value || type.IsInstanceOfType( value ) )
				return null == value && type.IsValueType ? defaultValue : value;

			try
			{
				// A formatter such as SOAP may hand the value back as a string.
				//
				if ( value is string )
					return TypeDescriptor.GetConverter( type ).ConvertFromInvariantString( (string)value );

				return Convert.ChangeType( value, type, CultureInfo.InvariantCulture );
			}
			catch ( Exception )
			{
				return defaultValue;
			}
		}
	}
}
