/*
 * A float bar series takes its begin values from the series' Values and keeps its end values in a
 * list of their own; its value range covers both lists. When axes are inflated it asks for 80
 * percent of a cell in width and 50 percent in depth. Each data point is drawn as the primitive
 * for m_BarStyle, from the point's center and dimensions, with the point's own fill and border.
 */
using System.Drawing;
using Xceed.Chart.GLCore;
using Xceed.Chart.Standard;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// Bars from a begin value (the series' Values) to an end value.
	/// </summary>
	internal class FloatBarSeries : Series
	{
		internal int m_nWidthPercent = 80;
		internal int m_nDepthPercent = 50;
		internal DataSeries m_BeginValues;
		internal DataSeries m_EndValues = new DataSeries();
		internal FillEffect m_FloatBarFillEffect = new FillEffect( Color.Orange );
		internal LineProperties m_FloatBarBorder = new LineProperties();
		internal BarStyle m_BarStyle = BarStyle.Bar;

		public FloatBarSeries()
		{
			// m_BeginValues is taken from m_Values after the base constructor has created it, so
			// begin values are added through Values.
			m_BeginValues = m_Values;
			// Data points start from an orange fill and a default border.
			SetDataPoint( new NFloatBarDataPoint(), m_FloatBarFillEffect, m_FloatBarBorder );
		}

		internal DataSeries EndValues
		{
			get { return m_EndValues; }
		}

		internal override SeriesType GetSeriesType()
		{
			return SeriesType.FloatBar;
		}

		/// <summary>
		/// The base range is widened by the end values as well; with begins 1, 6, 2 and ends 4, 3,
		/// 5 the range covers 1 to 6.
		/// </summary>
		internal override void GetValueRange( ref double rdMin, ref double rdMax )
		{
			base.GetValueRange( ref rdMin, ref rdMax );
			m_EndValues.GetRange( ref rdMin, ref rdMax );
		}

		internal override void Inflate( Axis axis, NInflateInfo info )
		{
			info.InflateWithPercentWidth( axis, this, m_nWidthPercent );
			info.InflateWithPercentDepth( axis, this, m_nDepthPercent );
		}

		internal override void RenderDataPoint( ChartControlScene scene, NDataPoint dataPoint )
		{
			GLVector center = new GLVector(), size = new GLVector();
			dataPoint.GetCenter( ref center );
			dataPoint.GetDimensions( ref size );
			RenderPrimitive( scene, scene.GetPrimitiveFromBarStyle( m_BarStyle ), center, size, dataPoint.m_FillEffect, dataPoint.m_LineProps );
		}
	}
}
