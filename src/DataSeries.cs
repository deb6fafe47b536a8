using System;
using System.Collections;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// The values of a series: numbers, or DBNull for an empty point.
	/// </summary>
	internal class DataSeries : ArrayList
	{
		internal object GetValueForIndex( int nIndex )
		{
			return this[ nIndex ];
		}

		/// <summary>
		/// Widens rdMin..rdMax to take in every value that is not DBNull.
		/// </summary>
		internal void GetRange( ref double rdMin, ref double rdMax )
		{
			foreach( object value in this )
			{
				if( value == DBNull.Value )
					continue;
				double dValue = CommonFunctions.ToDouble( value );
				rdMin = Math.Min( rdMin, dValue );
				rdMax = Math.Max( rdMax, dValue );
			}
		}
	}
}
