using System.Drawing;
using Xceed.Chart.GLCore;
using Xceed.Chart.Standard;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// Bands from the low values to the high values (the series' Values), coloured by whether
	/// high is above low.
	/// </summary>
	internal class HighLowSeries : Series
	{
		internal DataSeries m_LowValues = new DataSeries();
		internal int m_nDepthPercent = 50;
		internal FillEffect m_HighFillEffect = new FillEffect( Color.LightGreen );
		internal FillEffect m_LowFillEffect = new FillEffect( Color.Salmon );
		internal LineProperties m_HighBorder = new LineProperties( Color.DarkGreen, 1 );
		internal LineProperties m_LowBorder = new LineProperties( Color.DarkRed, 1 );

		public HighLowSeries()
		{
			SetDataPoint( new NHighLowDataPoint(), m_HighFillEffect, m_HighBorder );
		}

		internal override SeriesType GetSeriesType()
		{
			return SeriesType.HighLow;
		}

		internal override void GetValueRange( ref double rdMin, ref double rdMax )
		{
			base.GetValueRange( ref rdMin, ref rdMax );
			m_LowValues.GetRange( ref rdMin, ref rdMax );
		}

		internal override void Inflate( Axis axis, NInflateInfo info )
		{
			info.InflateWithPercentDepth( axis, this, m_nDepthPercent );
		}

		/// <summary>
		/// The high-low data point leaves its depth to the series.
		/// </summary>
		internal override NDataPoint CalculateDataPoint( int nIndex )
		{
			NDataPoint dataPoint = base.CalculateDataPoint( nIndex );
			dataPoint.CalculateZDimCoordinates();
			return dataPoint;
		}

		internal override NSegment CreateSegment()
		{
			return new NHighLowSegment();
		}

		/// <summary>
		/// A line from low to high.
		/// </summary>
		internal override void RenderDataPoint( ChartControlScene scene, NDataPoint dataPoint )
		{
			GLVector low = new GLVector();
			low.SetXYZ( dataPoint.GetXCenter(), dataPoint.m_fYBegin, dataPoint.GetZCenter() );
			GLVector high = low;
			high.y = dataPoint.m_fYEnd;
			RenderLine( scene, low, high, dataPoint.m_LineProps );
		}

		/// <summary>
		/// Two quads: from the previous band to the middle with the previous point's appearance,
		/// and from the middle to the current band with the current one's.
		/// </summary>
		internal override void RenderSegment( ChartControlScene scene, NSegment segment )
		{
			NHighLowSegment band = (NHighLowSegment)segment;
			NDataPoint prev = band.m_PrevDataPoint, cur = band.m_CurDataPoint;
			float fMiddleX = ( prev.GetXCenter() + cur.GetXCenter() ) / 2;
			float fMiddleLow = ( prev.m_fYBegin + cur.m_fYBegin ) / 2;
			float fMiddleHigh = ( prev.m_fYEnd + cur.m_fYEnd ) / 2;
			RenderBandQuad( scene, prev.GetXCenter(), prev.m_fYBegin, prev.m_fYEnd, fMiddleX, fMiddleLow, fMiddleHigh, prev.GetZCenter(), band.m_PrevDataPointFE, band.m_PrevDataPointLP );
			RenderBandQuad( scene, fMiddleX, fMiddleLow, fMiddleHigh, cur.GetXCenter(), cur.m_fYBegin, cur.m_fYEnd, cur.GetZCenter(), band.m_CurDataPointFE, band.m_CurDataPointLP );
		}

		void RenderBandQuad( ChartControlScene scene, float fX1, float fLow1, float fHigh1, float fX2, float fLow2, float fHigh2, float fZ, FillEffect fill, LineProperties line )
		{
			GLQuad quad = scene.Quad2S;
			quad.v1.SetXYZ( fX1, fLow1, fZ );
			quad.v2.SetXYZ( fX2, fLow2, fZ );
			quad.v3.SetXYZ( fX2, fHigh2, fZ );
			quad.v4.SetXYZ( fX1, fHigh1, fZ );
			if( m_RenderMode == RenderMode.Normal )
			{
				fill.Activate( scene );
				quad.Render();
			}
			else if( line.CanRender() )
			{
				line.Activate( scene );
				quad.RenderBorder();
			}
		}
	}
}
