using System;
using System.ComponentModel;
using Xceed.Chart.GLCore;
using Xceed.Chart.Standard;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
	[ EditorBrowsable( EditorBrowsableState.Never ) ]
	internal class NPolarDataPoint : NDataPoint
	{
		/// <summary>
		/// A double representing the angle of the current data point.
		/// </summary>
		internal double					m_dCurAngle;

		[ NonSerialized ]
		protected PolarSeries			m_PolarSeries;
		[ NonSerialized ]
		protected DataSeries			m_Angles;

		#region Constructor

		public NPolarDataPoint()
		{
		}

		#endregion

		[ EditorBrowsable( EditorBrowsableState.Never ) ]		
		public override void UpdateBackpointers( IRebindableParent parent )
		{
			base.UpdateBackpointers( parent );
			m_PolarSeries = (PolarSeries)m_Series;
			m_Angles = m_PolarSeries.m_Angles;
		}

		#region Class overrides

		/// <summary>
		/// Return true if the datapoint can render its DataLabel
		/// </summary>
		/// <returns></returns>
		public override bool CanRenderDataLabel()
		{
			return true;
		}

		/// <summary>
		/// Overrided to calculate coordinates of the Polar datapoint.
		/// </summary>
		public override void Calculate() 
		{
			m_dCurValue =  Xceed.Chart.Utilities.CommonFunctions.ToDouble( m_Values.GetValueForIndex( m_nIndex ) );
			m_dCurAngle =  Xceed.Chart.Utilities.CommonFunctions.ToDouble( m_Angles.GetValueForIndex( m_nIndex ) );

			PolarAxis axis = (PolarAxis)m_PolarSeries.m_Chart.Axes.GetAxis(AxisType.Polar);

			// The axis begin angle rotates every point by the same amount.
			GLVector vecValue = axis.GetValueVector( m_dCurValue , m_dCurAngle + axis.m_fBeginAngle );
			m_fXBegin = m_fXEnd = vecValue.x;
			m_fYBegin = m_fYEnd = vecValue.y;

			// Calculate the depth
			// In case markers are displayed, the ZBegin and ZEnd must be equal. 
			if ( m_PolarSeries.Markers.Visible )
			{
				// if markers is not auto depth, markers depth is equal to their size
				if ( !m_PolarSeries.Markers.m_bAutoDepth )
				{
					// Without auto depth, the point sits at half the marker depth.
					vecValue.z = m_PolarSeries.Markers.Depth / 2;
				}

				// A small extra shift so the line is drawn in front of the markers and not
				// stippled by them.
				vecValue.z += Xceed.Chart.Standard.CommonFunctions.s_fStippleFixPL * 2;
			}

			// The per-series offset keeps polar series at separate depths.
			float fShift = m_PolarSeries.GetPolarSeriesZOffset();
			m_fZBegin = vecValue.z+fShift;
			m_fZEnd = vecValue.z+fShift;
			DetermineInteractivity();
		}

		/// <summary>
		/// Determines the proper line appearance for this datapoint
		/// </summary>
		public override void DetermineLineAppearance()
		{
			if( m_Series.m_Appearance.m_LineMode == AppearanceLineMode.Default )
			{
				m_LineProps = m_PolarSeries.m_PolarBorder;
			}
			else
			{
				base.DetermineLineAppearance();
			}
		}
		
		/// <summary>
		/// Determines the proper fill appearance for this datapoint
		/// </summary>
		public override void DetermineFillAppearance()
		{
			if( m_Series.m_Appearance.m_FillMode == AppearanceFillMode.Default )
			{
				m_FillEffect = m_PolarSeries.m_PolarFillEffect;
			}
			else
			{
				base.DetermineFillAppearance();
			}
		}

		public override bool CanRenderDataPoint()
		{
			if( ! base.CanRenderDataPoint() )
				return false;
			// A point without an angle cannot be placed, so it is not drawn.
			if( m_Angles.GetValueForIndex( m_nIndex ) == System.DBNull.Value )
				return false;
			return true;
		}

		public override bool IsDataPointEmpty()
		{
			if( base.IsDataPointEmpty() )
				return true;
			if( m_Angles[m_nIndex] == System.DBNull.Value )
				return true;
			return false;
		}

		#endregion
	}
}
