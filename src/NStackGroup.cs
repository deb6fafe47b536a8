using System;
using System.Collections;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// The line series stacked together: indices into the chart's series, and how they stack.
	/// </summary>
	internal class NStackGroup
	{
		[NonSerialized]
		internal SeriesCollection m_ChartSeries;
		internal ArrayList m_arrSeries = new ArrayList();
		internal StackMode m_StackMode;

		internal void GetPosNegSumForCategory( int nCategory, ref double rdPositive, ref double rdNegative )
		{
			GetPosNegSumForCategoryUptoIndex( nCategory, m_arrSeries.Count, ref rdPositive, ref rdNegative );
		}

		/// <summary>
		/// Sums the values at the category of the group's series before position nIndex, zero
		/// and above into rdPositive, below zero into rdNegative.
		/// </summary>
		internal void GetPosNegSumForCategoryUptoIndex( int nCategory, int nIndex, ref double rdPositive, ref double rdNegative )
		{
			rdPositive = 0;
			rdNegative = 0;
			for( int i = 0; i < nIndex; i++ )
			{
				DataSeries values = ( (Series)m_ChartSeries[ (int)m_arrSeries[ i ] ] ).m_Values;
				if( nCategory >= values.Count )
					continue;
				double dValue = CommonFunctions.ToDouble( values[ nCategory ] );
				if( dValue >= 0 )
					rdPositive += dValue;
				else
					rdNegative += dValue;
			}
		}
	}
}
