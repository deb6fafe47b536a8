namespace Xceed.Chart.Core
{
	/// <summary>
	/// A scale of categories (or of series, in depth): m_dMax of them, a major tick on each.
	/// </summary>
	internal class AxisScaleDimension : AxisScale
	{
		internal bool m_bDisplayDataPointsBetweenTicks;
		internal double m_dMax;

		/// <summary>
		/// dMax is the count; on ticks the scale runs from 0 to count - 1, between ticks half a
		/// unit further on each side.
		/// </summary>
		internal override void Calculate( double dMin, double dMax )
		{
			m_dMax = dMax;
			double dShift = m_bDisplayDataPointsBetweenTicks ? 0.5 : 0;
			m_dBegin = -dShift;
			m_dEnd = m_dMax - 1 + dShift;
			m_arrMajorTicks.Clear();
			m_arrMinorTicks.Clear();
			for( int i = 0; i < m_dMax; i++ )
				m_arrMajorTicks.Add( (double)i );
		}
	}
}
