/*
 * Places one point of a point series. The point gets a vertical size from the series' point size,
 * and its depth can optionally come from a separate Z value list. UpdateBackpointers caches the
 * PointSeries and its Z values, which the Z calculation, the render check and the emptiness check
 * then read. Default fill and border come from the series' point settings.
 */
using System;
using System.ComponentModel;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
	[ EditorBrowsable( EditorBrowsableState.Never ) ]
	[ System.Runtime.InteropServices.ClassInterface( System.Runtime.InteropServices.ClassInterfaceType.AutoDual ) ]
	internal class NPointDataPoint : NXYScatterDataPoint
	{
		[ NonSerialized ]
		protected DataSeries				m_ZValues;
		[ NonSerialized ]
		protected PointSeries				m_PointSeries;

		[ EditorBrowsable( EditorBrowsableState.Never ) ]			
		public NPointDataPoint()
		{
		}

		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public override void UpdateBackpointers( IRebindableParent parent )
		{
			base.UpdateBackpointers( parent );
			m_PointSeries = (PointSeries)m_Series;
			m_ZValues = m_PointSeries.m_ZValues;
		}

		public override void CalculateYDimCoordinates()
		{
			base.CalculateYDimCoordinates();
			// For example, size 10 gives an offset of 5, so a Y of 50 becomes begin 45 and end 55.
			// On an inverted ruler they become begin 55 and end 45.
			float fOffset = m_PointSeries.m_fSize / 2;
			// Subtract the offset if the scaling is inverted
			if( m_Series.m_VerticalAxis.Ruler.Inverted )
			{
				m_fYEnd -= fOffset;	
				m_fYBegin += fOffset;	
			}
			else
			{
				m_fYEnd += fOffset;	
				m_fYBegin -= fOffset;	
			}
		}
		public override void CalculateZDimCoordinates()
		{

			if( m_PointSeries.m_bUseZValues )
			{
				// Points beyond the end of the Z list get Z coordinate 0 instead of reading past
				// the list.
				if( m_nIndex < m_ZValues.Count )
				{
					double dValue = CommonFunctions.ToDouble( m_ZValues.GetValueForIndex( m_nIndex ) );
					m_fZBegin = m_fZEnd = m_Series.m_DepthAxis.GetValueCoordinate( dValue );
				}
				else
					m_fZBegin = m_fZEnd = 0;
			}
			else
			{
				base.CalculateZDimCoordinates();
			}
		}

		public override void DetermineFillAppearance()
		{
			if( m_Series.m_Appearance.m_FillMode == AppearanceFillMode.Default )
			{
				m_FillEffect = m_PointSeries.m_PointFillEffect;
			}
			else
			{
				base.DetermineFillAppearance();
			}
		}

		public override void DetermineLineAppearance()
		{
			if( m_Series.m_Appearance.m_LineMode == AppearanceLineMode.Default )
			{
				m_LineProps = m_PointSeries.m_PointBorder;
			}
			else
			{
				base.DetermineLineAppearance();
			}
		}

		public override bool CanRenderDataPoint()
		{
			if( ! base.CanRenderDataPoint() )
				return false;
			if( ! m_PointSeries.m_bUseZValues )
				return true;
			// A missing Z entry still allows rendering; only a DBNull Z entry blocks it.
			if( m_nIndex >= m_ZValues.Count )
				return true;
			return ! ( m_ZValues.GetValueForIndex( m_nIndex ) == System.DBNull.Value );
		}
		
		public override bool IsDataPointEmpty()
		{
			if( base.IsDataPointEmpty() )
				return true;
			if( ! m_PointSeries.m_bUseZValues )
				return false;
			// Consistent with the render check, a missing Z entry does not make the point empty.
			if( m_nIndex >= m_ZValues.Count )
				return false;
			return ( m_ZValues[m_nIndex] == System.DBNull.Value );
		}

		public override float GetMarkerDepth()
		{
			// The marker depth matches the point size used for the Y extent.
			return m_PointSeries.m_fSize;
		}
	}
}
