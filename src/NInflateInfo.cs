/*
 * Tracks how far an axis range must be widened so that series elements fit, as drawing-size
 * margins (m_fSize*) and scale-unit margins (m_dScale*). Each Inflate* method reacts to one axis
 * kind and grows the margins through the private Apply helpers. AccumulateMinMax merges another
 * instance field by field, and GetSizeMinMaxInflate converts the size margins into scale units for
 * an axis.
 */
using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.InteropServices;

namespace Xceed.Chart.Core
{
	[ EditorBrowsableAttribute( EditorBrowsableState.Never ) ]
	[ ClassInterface( ClassInterfaceType.AutoDual ) ]
	internal class NInflateInfo
	{
		public float m_fSizeMin;
		public float m_fSizeMax;
		public double m_dScaleMin;
		public double m_dScaleMax;

		public NInflateInfo()
		{
		}

		public void Reset()
		{
			m_fSizeMin = 0;
			m_fSizeMax = 0;
			m_dScaleMin = 0;
			m_dScaleMax = 0;
		}
		public bool HasInflate()
		{
			return ( m_fSizeMin != 0 || m_fSizeMax != 0 || m_dScaleMin != 0 || m_dScaleMax != 0 );
		}

		/// <summary>
		/// A value not above m_dScaleMax is ignored; a larger one sets both ends to it, keeping the
		/// margin symmetric.
		/// </summary>
		private void ApplyEqualScaleInflate( double dScaleInflate )
		{
			if ( dScaleInflate > m_dScaleMax )
			{
				m_dScaleMax = dScaleInflate;
				m_dScaleMin = dScaleInflate;
			}
		}

		private void ApplyEqualSizeInflate( float fSizeInflate )
		{
			if ( fSizeInflate > m_fSizeMax )
			{
				m_fSizeMax = fSizeInflate;
				m_fSizeMin = fSizeInflate;
			}
		}
		public void InflateWithPercentWidth( Axis axis, Series series, int nWidthPercent )
		{
			if ( ! ( axis is NHorizontalAxis ) )
				return;

			if ( axis.ScaleMode != AxisScaleMode.Dimension )
			{
				float fCellSize = axis.GetCellSize( );
				// Gives half of the percent of one cell per side: cell size 2 at 50 percent gives
				// 2*50/200 = 0.5.
				ApplyEqualScaleInflate( fCellSize * nWidthPercent / 200f );
				return;
			}
			AxisScaleDimension dim = (AxisScaleDimension)axis.Scale;
			// In dimension mode the percent alone is used, so 50 percent gives 0.25. This is
			// skipped when points sit between ticks or m_dMax is at most 1.
			if ( ! dim.m_bDisplayDataPointsBetweenTicks && dim.m_dMax > 1 )
				ApplyEqualScaleInflate( nWidthPercent / 200f );

		}
		public void InflateWithPercentDepth( Axis axis, Series series, int nDepthPercent )
		{
			if ( ! ( axis is NDepthAxis ) )
				return;

			if ( axis.ScaleMode != AxisScaleMode.Dimension )
			{
				float fCellSize = axis.GetCellSize( );
				ApplyEqualScaleInflate( fCellSize * nDepthPercent / 200f );
				return;
			}

			int nSerieIndex = series.GetSeriesIndex();

			AxisScaleDimension dim = (AxisScaleDimension)axis.Scale;
			if ( ! dim.m_bDisplayDataPointsBetweenTicks )
			{
				// Only the series at index 0 or at m_dMax - 1 inflate the depth range.
				if ( nSerieIndex == 0 || nSerieIndex == dim.m_dMax - 1 )
					ApplyEqualScaleInflate( nDepthPercent / 200f );
			}
		}
		public void InflateWithSizeWidth( Axis axis, float fSize )
		{
			if ( !(axis is NHorizontalAxis ) )
				return;

			if ( axis.ScaleMode != AxisScaleMode.Dimension )
			{
				ApplyEqualSizeInflate( fSize / 2f );
				return;
			}
			AxisScaleDimension dim	= (AxisScaleDimension)axis.Scale;

			if ( dim.m_bDisplayDataPointsBetweenTicks )
			{

				float fCellSize		= axis.GetCellSize( );

				// With points between ticks, only the part wider than a cell counts: size 30 in a
				// cell of 20 adds (30 - 20) / 2 = 5 per side.
				if ( fSize > fCellSize )
					ApplyEqualSizeInflate( ( fSize - fCellSize ) / 2f );
			}
			else
				ApplyEqualSizeInflate( fSize / 2f );
		}

		public void InflateWithSizeHeight( Axis axis, float fSize )
		{
			if ( ! ( axis is VerticalAxis ) )
				return;

			if ( axis.ScaleMode != AxisScaleMode.Dimension )
			{
				ApplyEqualSizeInflate( fSize / 2f );
				return;
			}

			AxisScaleDimension dim	= (AxisScaleDimension)axis.Scale;

			if ( dim.m_bDisplayDataPointsBetweenTicks )
			{

				float fCellSize		= axis.GetCellSize( );

				if ( fSize > fCellSize )
					ApplyEqualSizeInflate( ( fSize - fCellSize ) / 2f );
			}
			else
				ApplyEqualSizeInflate( fSize / 2f );
		}

		public void InflateWithSizeDepth( Axis axis, float fSize )
		{
			if ( !(axis is NDepthAxis ) )
				return;

			if ( axis.ScaleMode != AxisScaleMode.Dimension )
			{
				ApplyEqualSizeInflate( fSize / 2f );
				return;
			}
			AxisScaleDimension dim	= (AxisScaleDimension)axis.Scale;

			if ( dim.m_bDisplayDataPointsBetweenTicks )
			{

				float fCellSize			= axis.GetCellSize( );

				if ( fSize > fCellSize )
					ApplyEqualSizeInflate( ( fSize - fCellSize ) / 2f );
			}
			else
				ApplyEqualSizeInflate( fSize / 2f );

		}

		/// <summary>
		/// Takes the larger value per field, so merging several sources keeps the widest margin on
		/// each side.
		/// </summary>
		public void AccumulateMinMax( NInflateInfo src )
		{
			if ( m_fSizeMin < src.m_fSizeMin )
				m_fSizeMin = src.m_fSizeMin;
			if ( m_fSizeMax < src.m_fSizeMax )
				m_fSizeMax = src.m_fSizeMax;
			if ( m_dScaleMin < src.m_dScaleMin )
				m_dScaleMin = src.m_dScaleMin;
			if ( m_dScaleMax < src.m_dScaleMax )
				m_dScaleMax = src.m_dScaleMax;
		}

		public void GetSizeMinMaxInflate( Axis axis, ref double dScaleMinInf, ref double dScaleMaxInf )
		{
			dScaleMinInf = 0;
			dScaleMaxInf = 0;
			// A zero total leaves both outputs at zero and avoids dividing by it.
			if ( axis.Scale.GetTotal() == 0 )
				return;

			double dWidthPerUnit;
			float fDrawingZoneLen = axis.Ruler.GetSize();
			// When the margins fill the ruler length there is no room left, so both outputs stay
			// zero.
			if ( fDrawingZoneLen <= ( m_fSizeMin + m_fSizeMax ) )
				return;
			float fAvailableWidth = fDrawingZoneLen - ( m_fSizeMin + m_fSizeMax );
			// Example: ruler 100, margins 10 and 10, total 8 gives 80 available, 10 per unit, so 1
			// scale unit at each end.
			dWidthPerUnit = fAvailableWidth / axis.Scale.GetTotal();
			dScaleMinInf = (float)( m_fSizeMin / dWidthPerUnit );
			dScaleMaxInf = (float)( m_fSizeMax / dWidthPerUnit );
		}
	}
}
