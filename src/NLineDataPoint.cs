/*
 * Computes the 3D placement of one point of a line series. UpdateBackpointers must run before
 * Calculate, because it caches the owning LineSeries and that series' line group, whose stack
 * group decides how Y is derived. Calculate reads the value and then fills X, Z and Y before
 * setting vertical orientation. Y is either a plain axis coordinate, a running stacked sum or a
 * fraction of the category total, depending on the group's stack mode. Default fill and border
 * come from the series' line settings.
 */
using System;
using System.Collections;
using System.ComponentModel;
using Xceed.Chart.GLCore;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
	[ EditorBrowsable( EditorBrowsableState.Never ) ]
	[ System.Runtime.InteropServices.ClassInterface( System.Runtime.InteropServices.ClassInterfaceType.AutoDual ) ]
	internal class NLineDataPoint : NXYScatterDataPoint
	{
		[ NonSerialized ]
		protected NLineGroup		m_LineGroup;
		[ NonSerialized ]
		protected LineSeries		m_LineSeries;

		public NLineDataPoint()
		{
		}

		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public override void UpdateBackpointers( IRebindableParent parent )
		{
			base.UpdateBackpointers( parent );
			// The cast requires the owning series to be a LineSeries, and its line group must
			// already be assigned.
			m_LineSeries = (LineSeries)m_Series;
			m_LineGroup = m_LineSeries.m_LineGroup;
		}

		public override void Calculate()
		{
			// The value must be read first, since the Y step uses m_dCurValue.
			m_dCurValue = CommonFunctions.ToDouble( m_Values.GetValueForIndex( m_nIndex ) );
			CalculateXDimCoordinates();
			CalculateZDimCoordinates();
			CalculateYDimCoordinates();
			DetermineVertOrientation();
		}

		public override void CalculateZDimCoordinates()
		{
			// The depth axis gives this series' slot, begin being the larger Z; it is then narrowed
			// by the share not taken by the line depth, e.g. size 10 at 80 percent loses 2, 1 on
			// each side.
			m_Series.m_DepthAxis.GetSeriesBeginEnd( m_Series.GetSeriesIndex() , ref m_fZBegin , ref m_fZEnd );
			float fDepth = GetAbsZSize() * ( 100-m_LineSeries.m_nDepthPercent) / 100;
			m_fZBegin -= fDepth / 2;
			m_fZEnd += fDepth / 2;			
		}

		public override void CalculateYDimCoordinates()
		{
			// The group's mode is the one set by the last series added in NLineGroup.Rebuild. Any
			// mode not listed here leaves Y as it was.
			switch( m_LineGroup.m_StackGroup.m_StackMode )
			{
					// No Stacking
				case StackMode.None:
					// Begin and end are equal because a line point has no vertical extent of its
					// own.
					m_fYBegin = m_fYEnd = m_LineSeries.m_VerticalAxis.GetValueCoordinate( m_dCurValue );
					break;
					// Stack mode
				case StackMode.Stack:
					CalculateYDimCoordinatesForStackedLine();
					break;
					// Percent stack mode
				case StackMode.StackPercent:
					CalculateYDimCoordinatesForStackedPercentLine();
					break;
			}
		}

		public override void DetermineFillAppearance()
		{
			if( m_Series.m_Appearance.m_FillMode == AppearanceFillMode.Default )
			{
				m_FillEffect = m_LineSeries.m_LineFillEffect;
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
				m_LineProps = m_LineSeries.m_LineBorder;
			}
			else
			{
				base.DetermineLineAppearance();
			}
		}

		public override float GetMarkerDepth()
		{
			float fDepth = 0;

			// Only the Tape, Tube and Ellipsoid styles give markers the series line depth. Line
			// and any unlisted style get 0.
			switch(m_LineSeries.m_LineStyle)
			{
				case LineSeriesStyle.Line:
					fDepth = 0;
					break;
				case LineSeriesStyle.Tape:
				case LineSeriesStyle.Tube:
				case LineSeriesStyle.Ellipsoid:
					fDepth = m_LineSeries.GetLineDepth();
					break;
				default:
					break;
			}

			return fDepth;
		}

		protected void CalculateYDimCoordinatesForStackedLine()
		{
			// initialise values
			double dPositiveValues = 0, dNegativeValues = 0;

			// Get the positive and negative values up to but not including the index
			m_LineGroup.m_StackGroup.GetPosNegSumForCategoryUptoIndex( m_nIndex , m_LineSeries.m_nLineIndexInGroup , ref dPositiveValues , ref dNegativeValues );

			// Positive values stack onto the positives below them and negative values onto the
			// negatives. For example, with earlier sums of 5 and -3, a value of 2 lands at 7 and a
			// value of -1 lands at -4.
			if( m_dCurValue >= 0 )
			{
				dPositiveValues += m_dCurValue;
				m_fYEnd = m_fYBegin = m_Series.m_VerticalAxis.GetValueCoordinate( dPositiveValues );
			}
			else
			{
				dNegativeValues += m_dCurValue;
				m_fYEnd = m_fYBegin = m_Series.m_VerticalAxis.GetValueCoordinate( dNegativeValues );
			}
		}

		protected void CalculateYDimCoordinatesForStackedPercentLine()
		{

			double dPositiveTotal = 0, dNegativeTotal = 0 , dTotal = 0;
			double dPositiveValues = 0, dNegativeValues = 0;
			double dStackValue = 0;
			NStackGroup stackGroup = m_LineGroup.m_StackGroup;

			// Get positive and negative totals
			stackGroup.GetPosNegSumForCategory( m_nIndex , ref dPositiveTotal , ref dNegativeTotal );
			// Get positive and negative values up to but not including index
			stackGroup.GetPosNegSumForCategoryUptoIndex( m_nIndex , m_LineSeries.m_nLineIndexInGroup , ref dPositiveValues , ref dNegativeValues );

			// Magnitudes are used throughout, so the result is a fraction of the whole, not a
			// percent. For example, totals of 6 and -4 give 10. Earlier sums of 3 and -1 plus a
			// current value of 2 give 6, so the point plots at axis value 0.6.
			dTotal = Math.Abs(dPositiveTotal) + Math.Abs(dNegativeTotal);
			// Calculate current relative stack value
			dStackValue = Math.Abs( dPositiveValues ) + Math.Abs( dNegativeValues ) + Math.Abs( m_dCurValue );
			m_fYEnd = m_fYBegin = m_LineSeries.m_VerticalAxis.GetValueCoordinate( dStackValue / dTotal );
		}
	}
}
