/*
 * Holds only Watermark items and, on each call, draws those on one side of the charts, so a caller
 * draws the back ones and the front ones in separate passes.
 */
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
	internal class WatermarkCollection : TypedArrayList
	{
		public WatermarkCollection() : base( typeof( Watermark ) )
		{
		}

		/// <summary>
		/// Draws, as textured quads, the watermarks in front (bFront) or behind the charts.
		/// </summary>
		internal void Render( ChartControlScene scene, bool bFront )
		{
			foreach( Watermark watermark in this )
			{
				if( watermark.m_bFront != bFront )
					continue;
				// The fill is activated before the quad is drawn, so the quad takes this
				// watermark's fill; the corners run left-top, right-top, right-bottom, left-bottom
				// at depth 0.
				watermark.m_FillEffect.Activate( scene );
				scene.Quad2S.v1.SetXYZ( watermark.m_Rect.Left, watermark.m_Rect.Top, 0 );
				scene.Quad2S.v2.SetXYZ( watermark.m_Rect.Right, watermark.m_Rect.Top, 0 );
				scene.Quad2S.v3.SetXYZ( watermark.m_Rect.Right, watermark.m_Rect.Bottom, 0 );
				scene.Quad2S.v4.SetXYZ( watermark.m_Rect.Left, watermark.m_Rect.Bottom, 0 );
				scene.Quad2S.Render();
			}
		}
	}
}
