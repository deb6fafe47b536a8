/*
 * Draws a series as points of one style and size. The constructor gives the series a point data
 * point template carrying the series fill and border, Inflate widens all three axes by m_fSize,
 * and each point is drawn with the style's primitive centred on its calculated centre, in that
 * point's own fill and border.
 */
using System.Drawing;
using Xceed.Chart.GLCore;
using Xceed.Chart.Standard;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// Points of a given size; with Z values they are placed in depth by them.
	/// </summary>
	internal class PointSeries : Series
	{
		internal DataSeries m_ZValues = new DataSeries();
		internal float m_fSize = 5;
		internal bool m_bUseZValues;
		internal FillEffect m_PointFillEffect = new FillEffect( Color.MediumPurple );
		internal LineProperties m_PointBorder = new LineProperties();
		internal PointStyle m_PointStyle = PointStyle.Sphere;

		public PointSeries()
		{
			SetDataPoint( new NPointDataPoint(), m_PointFillEffect, m_PointBorder );
		}

		internal override SeriesType GetSeriesType()
		{
			return SeriesType.Point;
		}

		internal override void Inflate( Axis axis, NInflateInfo info )
		{
			info.InflateWithSizeWidth( axis, m_fSize );
			info.InflateWithSizeHeight( axis, m_fSize );
			info.InflateWithSizeDepth( axis, m_fSize );
		}

		internal override void RenderDataPoint( ChartControlScene scene, NDataPoint dataPoint )
		{
			GLVector center = new GLVector(), size = new GLVector();
			dataPoint.GetCenter( ref center );
			// The size is the same in X, Y and Z, so the default m_fSize of 5 gives a 5 by 5 by 5
			// primitive.
			size.SetXYZ( m_fSize, m_fSize, m_fSize );
			RenderPrimitive( scene, scene.GetPrimitiveFromPointStyle( m_PointStyle ), center, size, dataPoint.m_FillEffect, dataPoint.m_LineProps );
		}
	}
}
