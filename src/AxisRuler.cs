using System;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// The coordinates an axis spans: begin and end are set by the chart from its box and the
	/// start and end percents.
	/// </summary>
	internal class AxisRuler
	{
		internal int m_nPositionStartPercent;
		internal int m_nPositionEndPercent;
		internal float m_fBegin;
		internal float m_fEnd;
		internal bool m_bInverted;
		[NonSerialized]
		internal Axis m_Axis;

		public AxisRuler( Axis axis )
		{
			m_Axis = axis;
			m_nPositionStartPercent = 0;
			m_nPositionEndPercent = 100;
		}

		internal bool Inverted
		{
			get { return m_bInverted; }
		}

		internal float GetSize()
		{
			return Math.Abs( m_fEnd - m_fBegin );
		}

		/// <summary>
		/// Maps a value linearly from the scale's begin..end onto begin..end (end..begin when
		/// inverted); with an empty scale, the middle of the ruler.
		/// </summary>
		internal float GetValueCoordinate( double dValue )
		{
			AxisScale scale = m_Axis.Scale;
			double dTotal = scale.GetTotal();
			if( dTotal == 0 )
				return ( m_fBegin + m_fEnd ) / 2;

			float fFrom = m_bInverted ? m_fEnd : m_fBegin;
			float fTo = m_bInverted ? m_fBegin : m_fEnd;
			return (float)( fFrom + ( dValue - scale.m_dBegin ) * ( fTo - fFrom ) / dTotal );
		}

		/// <summary>
		/// Sets begin and end from the percents of the span from fFrom to fTo.
		/// </summary>
		internal void SetSpan( float fFrom, float fTo )
		{
			m_fBegin = fFrom + ( fTo - fFrom ) * m_nPositionStartPercent / 100f;
			m_fEnd = fFrom + ( fTo - fFrom ) * m_nPositionEndPercent / 100f;
		}
	}
}
