using System;
using System.Drawing;
using Xceed.Chart.GLCore;
using Xceed.Chart.Standard;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// Slices around the chart's origin, each taking its share of the total angle; detachments
	/// move slices out along their middle angle.
	/// </summary>
	internal class PieSeries : Series
	{
		internal DataSeries m_Detachments = new DataSeries();
		internal int m_nBeginAngle = 0;
		internal int m_nTotalAngle = 360;
		internal double m_dTotal;
		internal float m_fRadius = 30;
		internal float m_fDepth = 10;
		internal double m_dMaxXDetachment;
		internal FillEffect m_PieFillEffect = new FillEffect( Color.Gold );
		internal LineProperties m_PieBorder = new LineProperties();
		internal PieStyle m_PieStyle = PieStyle.Pie;
		internal PieLabelMode m_LabelMode = PieLabelMode.Rim;

		public PieSeries()
		{
			SetDataPoint( new NPieDataPoint(), m_PieFillEffect, m_PieBorder );
		}

		internal DataSeries Detachments
		{
			get { return m_Detachments; }
		}

		internal override SeriesType GetSeriesType()
		{
			return SeriesType.Pie;
		}

		/// <summary>
		/// The radius of the torus tube's centre line.
		/// </summary>
		internal float GetTorusRadius1()
		{
			return m_fRadius - m_fDepth / 2;
		}

		/// <summary>
		/// The sum of the values' magnitudes, DBNull left out, as the data points count them.
		/// </summary>
		void CalculateTotal()
		{
			m_dTotal = 0;
			foreach( object value in m_Values )
			{
				if( value != DBNull.Value )
					m_dTotal += Math.Abs( CommonFunctions.ToDouble( value ) );
			}
		}

		internal override void Render( ChartControlScene scene )
		{
			CalculateTotal();
			base.Render( scene );
		}

		internal override void RenderDataPoint( ChartControlScene scene, NDataPoint dataPoint )
		{
			NPieDataPoint piePoint = (NPieDataPoint)dataPoint;
			if( !piePoint.m_bNeedDraw )
				return;
			float fInnerRadius = 0;
			string sStyle = "pie";
			if( m_PieStyle == PieStyle.SmoothEdgePie )
				sStyle = "smooth edge pie";
			else if( m_PieStyle == PieStyle.Torus )
			{
				sStyle = "torus";
				fInnerRadius = GetTorusRadius1() - m_fDepth / 2;
			}
			bool bBorder = ( m_RenderMode == RenderMode.Border );
			if( bBorder && !( piePoint.m_LineProps != null && piePoint.m_LineProps.CanRender() ) )
				return;
			if( bBorder )
				piePoint.m_LineProps.Activate( scene );
			else
				piePoint.m_FillEffect.Activate( scene );
			scene.RenderPieSlice( sStyle, piePoint.m_vecCenter, fInnerRadius, m_fRadius, m_fDepth, piePoint.m_fBeginAngle, piePoint.m_fEndAngle, bBorder );
		}

		/// <summary>
		/// Spider labels line up past the largest X detachment, found over all points first.
		/// </summary>
		internal override void RenderDataLabels( ChartControlScene scene )
		{
			CalculateTotal();
			m_dMaxXDetachment = 0;
			for( int i = 0; i < m_Values.Count; i++ )
				m_dMaxXDetachment = Math.Max( m_dMaxXDetachment, ( (NPieDataPoint)CalculateDataPoint( i ) ).GetDetachmentAbsX() );
			base.RenderDataLabels( scene );
		}

		/// <summary>
		/// Center mode puts the text on the slice; Rim and Spider draw the arrow out of the rim
		/// (and on to the spider point) first.
		/// </summary>
		internal override void RenderDataLabel( ChartControlScene scene, NDataPoint dataPoint, string sText )
		{
			NPieDataPoint piePoint = (NPieDataPoint)dataPoint;
			if( m_LabelMode != PieLabelMode.Center )
				RenderLabelArrow( scene, piePoint.GetArrowBeginPoint(), piePoint.GetArrowEndPoint() );
			if( m_LabelMode == PieLabelMode.Spider )
				RenderLabelArrow( scene, piePoint.GetArrowEndPoint(), piePoint.GetSpiderPoint() );
			m_DataLabels.m_Text.Render( scene, m_Chart.Camera, piePoint.GetTextPoint(), sText );
		}
	}
}
