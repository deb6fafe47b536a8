using System;

namespace Xceed.Chart.Utilities
{
	internal class CommonFunctions
	{
		/// <summary>
		/// The number held by value; DBNull and null give 0.
		/// </summary>
		public static double ToDouble( object value )
		{
			if( value == null || value == DBNull.Value )
				return 0;
			return Convert.ToDouble( value, System.Globalization.CultureInfo.InvariantCulture );
		}
	}
}
