using UnityEngine;
using System;


namespace Prime31
{
	public static class Utils
	{
		/// <summary>
		/// converts the object to pretty printed json and sends it to the log
		/// </summary>
		/// <param name="obj">Object.</param>
		public static void logObject( object obj )
		{
			var json = Json.encode( obj );
			prettyPrintJson( json );
		}

		
		/// <summary>
		/// pretty prints the json
		/// </summary>
		/// <param name="json">Json.</param>
		public static void prettyPrintJson( string json )
		{
			string prettyJson = string.Empty;

			// Null input still logs, as an empty string.
			if( json != null )
				prettyJson = JsonFormatter.prettyPrint( json );

			// Debug.Log can throw when the engine's log is unreachable, so the same text goes to
			// the console instead.
			try
			{
				Debug.Log( prettyJson );
			}
			catch( System.Exception )
			{
				Console.WriteLine( prettyJson );
			}
		}
	}
}
