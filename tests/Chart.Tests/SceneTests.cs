/*
 * Checks the order and state of a full refresh through the scene's recorded calls. One test places
 * the background, back watermark, series, tick text, legend, front watermark, title and frame in
 * sequence. Others cover how a refresh rebuilds legends while a repaint keeps them, what an
 * invisible chart draws, and how bar and point styles map to primitives.
 */
using System.Drawing;
using Xceed.Chart.Core;
using Xunit;

namespace Chart.Tests
{
	public class SceneTests
	{
		[Fact]
		public void RefreshDrawsBackgroundWatermarksChartsTextsLegendsLabelsAndFrameInOrder()
		{
			ChartControlBase control = TestChart.NewControl();
			TestChart.Add<LineSeries>( control, 1.0, 2.0 ).m_sName = "Line";
			Watermark behind = new Watermark();
			behind.m_FillEffect = new Xceed.Chart.Standard.FillEffect( Color.Aqua );
			control.m_Watermarks.Add( behind );
			Watermark front = new Watermark();
			front.m_FillEffect = new Xceed.Chart.Standard.FillEffect( Color.Pink );
			front.m_bFront = true;
			control.m_Watermarks.Add( front );
			ChartLabel label = new ChartLabel();
			label.m_sText = "Title";
			control.m_Labels.Add( label );

			var calls = TestChart.Refresh( control );

			// The background quad covers the whole 400x300 control in white.
			int background = calls.IndexOf( "quad (0,0,0) (400,0,0) (400,300,0) (0,300,0) fill=White" );
			int back = calls.FindIndex( s => s.EndsWith( "fill=Aqua" ) );
			int seriesLine = calls.FindIndex( s => s.EndsWith( "line=Navy" ) );
			int tickText = calls.FindIndex( s => s.StartsWith( "text \"0\"" ) );
			int legend = calls.FindIndex( s => s.StartsWith( "text \"Line\"" ) );
			int frontMark = calls.FindIndex( s => s.EndsWith( "fill=Pink" ) );
			int title = calls.FindIndex( s => s.StartsWith( "text \"Title\"" ) );
			int frame = calls.IndexOf( "quad border (0,0,0) (400,0,0) (400,300,0) (0,300,0) line=Gray" );
			// Index 1 means exactly one call comes before the background fill.
			Assert.Equal( 1, background );
			// On failure the message lists every recorded call, one per line.
			Assert.True( background < back && back < seriesLine && seriesLine < tickText && tickText < legend && legend < frontMark && frontMark < title && title < frame, string.Join( "\n", calls ) );
		}
	
		[Fact]
		public void RefreshRebuildsAutoLegendsAndARepaintKeepsThem()
		{
			ChartControlBase control = TestChart.NewControl();
			TestChart.Add<LineSeries>( control, 1.0 ).m_sName = "First";
			Legend manual = new Legend();
			manual.m_bAutoPopulate = false;
			manual.m_DataItems.Add( new LegendDataItem( "Kept", null ) );
			control.m_Legends.Add( manual );
			// This first refresh fills the automatic legend with "First" only.
			control.Refresh();
			FloatBarSeries second = TestChart.Add<FloatBarSeries>( control, 2.0 );
			second.m_sName = "Second";
			second.m_EndValues.Add( 3.0 );

			// Drawing to a bitmap repaints without a refresh: the new float bar is drawn, but the
			// legend still holds a single item.
			control.DrawToBitmap( new Bitmap( 40, 30 ), new Rectangle( 0, 0, 40, 30 ) );
			Assert.Single( TestChart.Matching( control.m_Scene.m_arrCalls, "bar centre" ) );
			Assert.Single( control.m_Legends[ 0 ].m_DataItems );

			// A refresh rebuilds the automatic legend with both names, while the manual legend,
			// with auto populate off, keeps its one item.
			control.Refresh();
			Assert.Equal( new[] { "First", "Second" }, new[] { ( (LegendDataItem)control.m_Legends[ 0 ].m_DataItems[ 0 ] ).m_sText, ( (LegendDataItem)control.m_Legends[ 0 ].m_DataItems[ 1 ] ).m_sText } );
			Assert.Single( manual.m_DataItems );
		}

		[Fact]
		public void AnInvisibleChartDrawsNothingAndGivesNoLegendItems()
		{
			ChartControlBase control = TestChart.NewControl();
			TestChart.Add<LineSeries>( control, 1.0, 2.0 );
			TestChart.FirstChart( control ).m_bVisible = false;

			var calls = TestChart.Refresh( control );

			Assert.DoesNotContain( calls, s => s.StartsWith( "line " ) || s.StartsWith( "text " ) );
			// The default legend at index 0 gets no items from a hidden chart.
			Assert.Empty( control.m_Legends[ 0 ].m_DataItems );
		}

		[Fact]
		public void BarAndPointStylesPickTheirPrimitives()
		{
			ChartControlBase control = TestChart.NewControl();
			FloatBarSeries bars = TestChart.Add<FloatBarSeries>( control, 1.0 );
			bars.m_EndValues.Add( 2.0 );
			bars.m_BarStyle = BarStyle.Ellipsoid;
			PointSeries points = TestChart.Add<PointSeries>( control, 1.0 );
			points.m_PointStyle = PointStyle.Star;

			var calls = TestChart.Refresh( control );

			// Ellipsoid bars draw with the sphere primitive and star points with the star
			// primitive.
			Assert.Single( TestChart.Matching( calls, "sphere centre" ) );
			Assert.Single( TestChart.Matching( calls, "star centre" ) );
			ChartControlScene scene = control.m_Scene;
			// An unknown bar style falls back to the plain bar primitive, while an unknown point
			// style gives null.
			Assert.Same( scene.Bar, scene.GetPrimitiveFromBarStyle( (BarStyle)99 ) );
			Assert.Null( scene.GetPrimitiveFromPointStyle( (PointStyle)99 ) );
		}
	}
}
