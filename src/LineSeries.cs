using System.Drawing;
using Xceed.Chart.GLCore;
using Xceed.Chart.Standard;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// Points joined by segments; lines are grouped with the other line series as their
	/// MultiLineMode says (overlapped, stacked, stacked percent).
	/// </summary>
	internal class LineSeries : Series
	{
		internal NLineGroup m_LineGroup = new NLineGroup();
		internal int m_nDepthPercent = 50;
		internal int m_nLineIndexInGroup;
		internal FillEffect m_LineFillEffect = new FillEffect( Color.SteelBlue );
		internal LineProperties m_LineBorder = new LineProperties( Color.Navy, 1 );
		internal LineSeriesStyle m_LineStyle = LineSeriesStyle.Line;
		internal MultiLineMode m_MultiLineMode = MultiLineMode.Series;

		public LineSeries()
		{
			SetDataPoint( new NLineDataPoint(), m_LineFillEffect, m_LineBorder );
		}

		public MultiLineMode MultiLineMode
		{
			get { return m_MultiLineMode; }
			set { m_MultiLineMode = value; }
		}

		internal override SeriesType GetSeriesType()
		{
			return SeriesType.Line;
		}

		internal override bool SupportsMarkers()
		{
			return true;
		}

		/// <summary>
		/// The series' depth slot times its depth percent.
		/// </summary>
		internal float GetLineDepth()
		{
			float fBegin = 0, fEnd = 0;
			m_DepthAxis.GetSeriesBeginEnd( GetSeriesIndex(), ref fBegin, ref fEnd );
			return ( fBegin - fEnd ) * m_nDepthPercent / 100f;
		}

		/// <summary>
		/// A stacked group shows the sums of its lines, a stacked percent group 0 to 1.
		/// </summary>
		internal override void GetValueRange( ref double rdMin, ref double rdMax )
		{
			m_LineGroup.Rebuild( this, m_Chart.Series, ref m_nLineIndexInGroup );
			NStackGroup stackGroup = m_LineGroup.m_StackGroup;
			switch( stackGroup.m_StackMode )
			{
				case StackMode.Stack:
					for( int i = 0; i < m_Values.Count; i++ )
					{
						double dPositive = 0, dNegative = 0;
						stackGroup.GetPosNegSumForCategory( i, ref dPositive, ref dNegative );
						rdMin = System.Math.Min( rdMin, dNegative );
						rdMax = System.Math.Max( rdMax, dPositive );
					}
					break;
				case StackMode.StackPercent:
					rdMax = System.Math.Max( rdMax, 1 );
					break;
				default:
					base.GetValueRange( ref rdMin, ref rdMax );
					break;
			}
		}

		internal override void Inflate( Axis axis, NInflateInfo info )
		{
			info.InflateWithPercentDepth( axis, this, m_nDepthPercent );
		}

		internal override void Render( ChartControlScene scene )
		{
			m_LineGroup.Rebuild( this, m_Chart.Series, ref m_nLineIndexInGroup );
			base.Render( scene );
		}

		internal override NSegment CreateSegment()
		{
			return new NSegment();
		}

		/// <summary>
		/// Styles other than Line also get a tape of the line depth in the Normal pass.
		/// </summary>
		internal override void RenderSegment( ChartControlScene scene, NSegment segment )
		{
			if( m_RenderMode == RenderMode.Normal && m_LineStyle != LineSeriesStyle.Line )
			{
				GLVector v1 = new GLVector(), v2 = new GLVector();
				segment.m_PrevDataPoint.GetCenter( ref v1 );
				segment.m_CurDataPoint.GetCenter( ref v2 );
				float fHalfDepth = GetLineDepth() / 2;
				segment.m_FillEffect.Activate( scene );
				scene.Quad2S.v1.SetXYZ( v1.x, v1.y, v1.z + fHalfDepth );
				scene.Quad2S.v2.SetXYZ( v1.x, v1.y, v1.z - fHalfDepth );
				scene.Quad2S.v3.SetXYZ( v2.x, v2.y, v2.z - fHalfDepth );
				scene.Quad2S.v4.SetXYZ( v2.x, v2.y, v2.z + fHalfDepth );
				scene.Quad2S.Render();
			}
			base.RenderSegment( scene, segment );
		}
	}
}
