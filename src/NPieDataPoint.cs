using System;
using System.ComponentModel;
using Xceed.Chart.GLCore;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
	[ EditorBrowsable( EditorBrowsableState.Never ) ]
	[ System.Runtime.InteropServices.ClassInterface( System.Runtime.InteropServices.ClassInterfaceType.AutoDual ) ]
	internal class NPieDataPoint : NDataPoint
	{
		//Derived Information
		public GLVector 	m_vecCenter;
		public float		m_fBeginAngle;
		public float		m_fEndAngle;
		public float		m_fMiddleAngle;
		[ NonSerialized ]
		protected PieSeries	m_PieSeries;
		public double		m_dDetachment;
		public bool			m_bNeedDraw;

		public NPieDataPoint()
		{
		}

		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public override void UpdateBackpointers( IRebindableParent parent )
		{
			base.UpdateBackpointers( parent );
			m_PieSeries = (PieSeries)m_Series;
		}

		public override bool CanRenderDataLabel()
		{
			return true;
		}

		public override void Calculate()
		{
			// calculate the begin angle and end angle for the pie piece
			double dBeginValue;
			// Negative values take their magnitude, matching GetPieBeginValue, so slices never run
			// backwards.
			m_dCurValue = Math.Abs(CommonFunctions.ToDouble( m_Values.GetValueForIndex( m_nIndex ) ) );

			if (m_nIndex < m_PieSeries.m_Detachments.Count)
				m_dDetachment = CommonFunctions.ToDouble( m_PieSeries.m_Detachments.GetValueForIndex(m_nIndex) );
			else
				m_dDetachment = 0.0;

			// A zero slice has equal begin and end angles and is skipped when drawing.
			m_bNeedDraw = !(m_dCurValue == 0.0);

			dBeginValue = GetPieBeginValue( m_nIndex );
			// Angles scale with the running total: begin angle 0, total angle 360, total 10, prior
			// values 5 and this value 2 give 180 to 252 degrees. A total of zero divides by zero.
			m_fBeginAngle = (float)(m_PieSeries.m_nBeginAngle + m_PieSeries.m_nTotalAngle*dBeginValue/m_PieSeries.m_dTotal);
			m_fEndAngle = (float)( m_fBeginAngle + m_PieSeries.m_nTotalAngle * m_dCurValue/m_PieSeries.m_dTotal);

			// find the middle angle. It is the angle that is used to place the center of the piece
			m_fMiddleAngle = (m_fBeginAngle + m_fEndAngle)/2;
			// Only wraps down; a middle angle below zero stays as is.
			while (m_fMiddleAngle > 360)
				m_fMiddleAngle -= 360;
			double dAngle = m_fMiddleAngle*Math.PI/180;
			// The detachment moves the whole slice outward along its middle angle.
			m_vecCenter.x = (float)(Math.Cos(dAngle)*m_dDetachment);
			m_vecCenter.y = (float)(Math.Sin(dAngle)*m_dDetachment);

			// X and Y sit on the rim along the middle angle.
			m_fXBegin = m_fXEnd = m_vecCenter.x + m_PieSeries.m_fRadius*(float)Math.Cos(dAngle);
			m_fYBegin = m_fYEnd = m_vecCenter.y + m_PieSeries.m_fRadius*(float)Math.Sin(dAngle);

			// The slice spans the pie depth centred on the centre's Z.
			m_fZBegin = m_vecCenter.z - m_PieSeries.m_fDepth / 2;
			m_fZEnd = m_vecCenter.z + m_PieSeries.m_fDepth / 2;

			DetermineInteractivity();
		}

		public override bool CanRenderDataPoint()
		{
			if( ! base.CanRenderDataPoint() )
				return false;
			if( m_nIndex >= m_PieSeries.m_Detachments.Count )
				return true;
			return ! ( m_PieSeries.Detachments.GetValueForIndex( m_nIndex ) == System.DBNull.Value );
		}

		public override bool IsDataPointEmpty()
		{
			if( base.IsDataPointEmpty() )
				return true;
			if( m_nIndex >= m_PieSeries.m_Detachments.Count )
				return false;
			return ( m_PieSeries.Detachments[m_nIndex] == System.DBNull.Value );
		}

		public override void DetermineFillAppearance()
		{
			if( m_Series.m_Appearance.m_FillMode == AppearanceFillMode.Default )
			{
				m_FillEffect = m_PieSeries.m_PieFillEffect;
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
				m_LineProps = m_PieSeries.m_PieBorder;
			}
			else
			{
				base.DetermineLineAppearance();
			}
		}

		#region Pie Data Labels Support

		// This method returns the proper Pie Center Point to use when rendering the current
		// Pie data point.
		public GLVector GetCenterPoint()
		{
			float fRadius = 0;

			switch( m_PieSeries.m_PieStyle )
			{
				case PieStyle.Pie:
				case PieStyle.SmoothEdgePie:
					// Plain pies put the label halfway along the radius from the slice centre,
					// which already holds the detachment; a torus uses its own radius; other
					// styles put it at the slice centre.
					fRadius = m_PieSeries.m_fRadius / 2;
					break;
				case PieStyle.Torus:
					fRadius = m_PieSeries.GetTorusRadius1();
					break;
			}

			// GLVector is assigned by value here, so the slice centre is not moved.
			GLVector vecCenter = m_vecCenter;

			double dAngle = m_fMiddleAngle*Math.PI/180;
			vecCenter.x += (float)(fRadius*Math.Cos(dAngle));
			vecCenter.y += (float)(fRadius*Math.Sin(dAngle));
			return vecCenter;
		}

		// This method returns the begin point for the Pie Data Label Arrow Pointer when
		// the ArrowPointerStyle = Arrow
		public GLVector GetArrowBeginPoint()
		{
			GLVector vecArrowPoint = m_vecCenter;

			double dAngle = m_fMiddleAngle*Math.PI/180;
			vecArrowPoint.x += (float)(m_PieSeries.m_fRadius*Math.Cos(dAngle));
			vecArrowPoint.y += (float)(m_PieSeries.m_fRadius*Math.Sin(dAngle));
			return vecArrowPoint;
		}

		// This method returns the end point for the Pie Data Label Arrow Pointer when
		// the ArrowPointerStyle = Arrow
		public GLVector GetArrowEndPoint()
		{
			GLVector vecArrowPoint = GetArrowBeginPoint();

			double dAngle = m_fMiddleAngle*Math.PI/180;
			vecArrowPoint.x += (float)(m_PieSeries.m_DataLabels.m_fArrowLength*Math.Cos(dAngle));
			vecArrowPoint.y += (float)(m_PieSeries.m_DataLabels.m_fArrowLength*Math.Sin(dAngle));
			return vecArrowPoint;
		}

		// This method returns the end point for the Pie Data Label Text Pointer when
		// the LabelMode = Spider
		public GLVector GetSpiderPoint()
		{
			GLVector vecSpiderPoint = GetArrowEndPoint();
			float fDistance = m_PieSeries.m_fRadius;
			fDistance += m_PieSeries.m_DataLabels.m_fArrowLength;
			fDistance += (float)(m_PieSeries.m_dMaxXDetachment);

			// Slices pointing left, between 90 and 270 degrees, put the spider end left of centre.
			// The distance includes the largest detachment, so all labels on one side line up.
			if( ( m_fMiddleAngle > 90 ) && ( m_fMiddleAngle <= 270 ) )
				vecSpiderPoint.x = m_vecCenter.x - fDistance;
			else
				vecSpiderPoint.x = m_vecCenter.x + fDistance;
			return vecSpiderPoint;
		}

		// This method returns the End Point for the Pie Data Label Text String. It is used
		// when rendering the data label.
		public GLVector GetTextPoint()
		{
			GLVector vecTextPoint = new GLVector();

			switch ( m_PieSeries.m_LabelMode )
			{
				case PieLabelMode.Center:
					vecTextPoint = GetCenterPoint( );
					break;
				case PieLabelMode.Rim:
					vecTextPoint = GetArrowEndPoint();
					// The text is pushed away from the pie on the same side as the slice.
					if( ( m_fMiddleAngle > 90 ) && ( m_fMiddleAngle <= 270 ) )
						vecTextPoint.x += -m_PieSeries.DataLabels.ArrowPointerLength;
					else
						vecTextPoint.x += m_PieSeries.DataLabels.ArrowPointerLength;
					break;
				case PieLabelMode.Spider:
					vecTextPoint = GetSpiderPoint();
					if( ( m_fMiddleAngle > 90 ) && ( m_fMiddleAngle <= 270 ) )
						vecTextPoint.x += -m_PieSeries.DataLabels.ArrowPointerLength;
					else
						vecTextPoint.x += m_PieSeries.DataLabels.ArrowPointerLength;
					break;
			}

			return vecTextPoint;
		}

		public double GetDetachmentAbsX()
		{
			double dAngle = m_fMiddleAngle*Math.PI/180;
			return Math.Abs(m_dDetachment*Math.Cos(dAngle));
		}

		#endregion

		public double GetPieBeginValue( int nCat )
		{
			double dValue = 0;
			// Sums magnitudes of earlier values only, skipping DBNull, so empty points take no
			// angle.
			for( int i = 0 ; i < nCat ; i++ )
			{
				object value = m_Values.GetValueForIndex( i );
				if( value != System.DBNull.Value )
					dValue += Math.Abs(CommonFunctions.ToDouble( value ));
			}
			return dValue;
		}
	}
}
