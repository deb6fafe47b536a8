using System;
using System.Collections;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// The values an axis spans, with its major and minor ticks (doubles). This is the numeric
	/// scale: begin and end are round multiples of the major step.
	/// </summary>
	internal class AxisScale
	{
		internal double m_dBegin;
		internal double m_dEnd;
		internal ArrayList m_arrMajorTicks = new ArrayList();
		internal ArrayList m_arrMinorTicks = new ArrayList();

		internal double GetTotal()
		{
			return m_dEnd - m_dBegin;
		}

		/// <summary>
		/// Takes the range of the data, 0 included, out to a round step of about five majors; the
		/// minor ticks lie halfway between the majors.
		/// </summary>
		internal virtual void Calculate( double dMin, double dMax )
		{
			dMin = Math.Min( dMin, 0 );
			dMax = Math.Max( dMax, 0 );
			if( dMin == dMax )
				dMax = dMin + 1;

			double dRough = ( dMax - dMin ) / 5;
			double dMagnitude = Math.Pow( 10, Math.Floor( Math.Log10( dRough ) ) );
			double dStep = dMagnitude * ( dRough <= dMagnitude ? 1 : dRough <= 2 * dMagnitude ? 2 : dRough <= 5 * dMagnitude ? 5 : 10 );

			m_dBegin = Math.Floor( dMin / dStep ) * dStep;
			m_dEnd = Math.Ceiling( dMax / dStep ) * dStep;
			m_arrMajorTicks.Clear();
			m_arrMinorTicks.Clear();
			for( int i = 0; m_dBegin + i * dStep <= m_dEnd + dStep / 1000; i++ )
			{
				m_arrMajorTicks.Add( m_dBegin + i * dStep );
				if( i > 0 )
					m_arrMinorTicks.Add( m_dBegin + ( i - 0.5 ) * dStep );
			}
		}
	}
}
