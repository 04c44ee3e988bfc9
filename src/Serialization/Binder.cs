using System;

using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSchedule.Serialization
{
	/// <summary>
	/// Binds a serialized type name to the type of that name in this library or the assembly it uses,
	/// whatever assembly version the stream names.
	/// </summary>
	public class Binder : System.Runtime.Serialization.SerializationBinder
	{
		/// <summary>
		/// Returns the type of the name given, or null to let the formatter bind it.
		/// </summary>
		public override Type BindToType( string assemblyName, string typeName )
		{
			Type type = typeof( Binder ).Assembly.GetType( typeName );
			if ( null == type )
				type = typeof( SubObjectBase ).Assembly.GetType( typeName );

			return type;
		}
	}
}
