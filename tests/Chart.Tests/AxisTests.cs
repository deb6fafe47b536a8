/*
 * Checks the drawing and geometry of the axes of a line chart, either by refreshing it and
 * searching the recorded drawing calls or by asking an axis for coordinates. xUnit builds a new
 * instance for each test, so every test starts from the chart made in the constructor. The
 * expected numbers follow from the mapping in the class summary: category n sits at x 50n, and a
 * left-axis value v sits at y 12v.
 */
using Xceed.Chart.Core;
using Xunit;

namespace Chart.Tests
{
	/// <summary>
	/// A line series with values 1, 4, 5 gives a bottom axis of 3 categories on ticks (0..2 over
	/// x 0..100) and a left axis of 0..5 over y 0..60.
	/// </summary>
	public class AxisTests
	{
		ChartControlBase m_Control = TestChart.NewControl();
		Axis m_Bottom, m_Left;

		public AxisTests()
		{
			TestChart.Add<LineSeries>( m_Control, 1.0, 4.0, 5.0 );
			m_Bottom = TestChart.FirstChart( m_Control ).Axis( ChartAxis.BottomAxis );
			m_Left = TestChart.FirstChart( m_Control ).Axis( ChartAxis.LeftAxis );
		}

		[Fact]
		public void BottomAxisDrawsTicksAndTextsPerCategoryAndGivesEachItsSpan()
		{
			var calls = TestChart.Refresh( m_Control );

			Assert.Contains( "line (-2,-2,32) (102,-2,32) line=Black", calls );
			foreach( string sX in new[] { "0", "50", "100" } )
			{
				Assert.Contains( "line overlap (" + sX + ",-1.5,32.5) (" + sX + ",0.5,32.5) line=Black", calls );
				Assert.Contains( "line overlap (" + sX + ",-2.5,32.5) (" + sX + ",-4.5,32.5) line=Black", calls );
			}
			Assert.Contains( "text \"2\" at (100,-5.5,32.5) color=Black", calls );
			// Category 1 sits at x 50 and spans half the 50-unit gap on either side, giving 25 to
			// 75.
			float fBegin = 0, fEnd = 0;
			( (NHorizontalAxis)m_Bottom ).GetCategoryBeginEnd( 1, ref fBegin, ref fEnd );
			Assert.Equal( new[] { 25f, 75f }, new[] { fBegin, fEnd } );
		}

		[Fact]
		public void AnInvertedRulerStillGivesCategoriesBeginBeforeEnd()
		{
			m_Bottom.m_AxisRuler.m_bInverted = true;
			TestChart.Refresh( m_Control );

			// When the ruler is inverted, category 0 maps to x 100, and its span of 75 to 125
			// still comes back with the smaller value first.
			float fBegin = 0, fEnd = 0;
			( (NHorizontalAxis)m_Bottom ).GetCategoryBeginEnd( 0, ref fBegin, ref fEnd );
			Assert.Equal( new[] { 75f, 125f }, new[] { fBegin, fEnd } );
		}

		[Fact]
		public void StaggeredTextsStepDownOnABottomAxisAndUpOnATopAxis()
		{
			m_Bottom.m_bStaggerTexts = true;
			m_Bottom.m_nStaggerLevels = 2;
			Axis top = TestChart.FirstChart( m_Control ).Axis( ChartAxis.TopAxis );
			top.m_bVisible = true;
			top.m_bStaggerTexts = true;
			top.m_nStaggerLevels = 2;

			var calls = TestChart.Refresh( m_Control );

			// With two levels the middle category steps 4 units further out, from y -5.5 to -9.5;
			// on the top axis the step goes upward, above y 60.
			Assert.Contains( "text \"0\" at (0,-5.5,32.5) color=Black", calls );
			Assert.Contains( "text \"1\" at (50,-9.5,32.5) color=Black", calls );
			Assert.Contains( "text \"2\" at (100,-5.5,32.5) color=Black", calls );
			Assert.Contains( "text \"1\" at (50,67.5,32.5) color=Black", calls );
		}

		[Fact]
		public void ConstLinesAreLimitedToLeftAxisValuesOrSpanTheDepthAsPlanes()
		{
			AxisConstLine limited = new AxisConstLine();
			limited.m_dValue = 1;
			limited.m_bEnableBeginEnd = true;
			limited.m_dBeginValue = -3;
			limited.m_dEndValue = 4;
			m_Bottom.m_AxisConstlines.Add( limited );
			AxisConstLine plane = new AxisConstLine();
			plane.m_dValue = 2;
			plane.m_Style = ConstLineStyle.Plane;
			m_Bottom.m_AxisConstlines.Add( plane );
			AxisConstLine outside = new AxisConstLine();
			outside.m_dValue = 3;
			m_Bottom.m_AxisConstlines.Add( outside );

			// The limited line at x 50 is clipped to left values 0 to 4: -3 lies below the axis
			// and gives y 0, and 4 maps to y 48. The plane at value 2 (x 100) covers depth 30 to 0
			// and height 0 to 60. Value 3 would fall at x 150, outside the axis, so nothing is
			// drawn there.
			var calls = TestChart.Refresh( m_Control );

			Assert.Contains( "line (50,0,30) (50,48,30) line=Black", calls );
			Assert.Contains( "quad border (100,0,30) (100,0,0) (100,60,0) (100,60,30) line=Black", calls );
			Assert.Contains( "quad (100,0,30) (100,0,0) (100,60,0) (100,60,30) fill=LightBlue", calls );
			Assert.Single( TestChart.Matching( calls, "quad (50," ) );
			Assert.DoesNotContain( calls, s => s.Contains( "(150," ) );
		}

		[Fact]
		public void CustomLabelSitsAtItsAngleAndOffsetWithALeaderLine()
		{
			AxisLabel label = new AxisLabel();
			label.m_sText = "Mid";
			label.m_dValue = 1;
			label.m_nAngle = 0;
			m_Bottom.m_AxisCustomLabels.Add( label );
			m_Bottom.m_AxisCustomLabels.Add( new AxisLabel() );

			// The label for value 1 starts at x 50, and its text sits 10 units along at angle 0,
			// joined to it by a leader line; the default label added second must not draw another
			// leader from x 50.
			var calls = TestChart.Refresh( m_Control );

			Assert.Contains( "line (50,-2,32) (60,-2,32) line=Black", calls );
			Assert.Contains( "text \"Mid\" at (60,-2,32) color=Black", calls );
			Assert.Single( TestChart.Matching( calls, "line (50,-2,32)" ) );
		}

		[Fact]
		public void AnActiveLeftAxisPositionMovesTheAxisToItsClampedValuePlusTheOffset()
		{
			NAxisPosition pos = (NAxisPosition)m_Bottom.m_arrAxisPositions[ 0 ];
			pos.m_bActive = true;
			pos.m_dValue = 2;
			m_Bottom.m_fPositionOffset = 1;
			// Left value 2 maps to y 24, and the offset of 1 gives 25.
			TestChart.Refresh( m_Control );
			Assert.Equal( 25f, m_Bottom.m_CenterVector.y );

			// Value 9 is clamped to the top value 5, y 60, and the offset then gives 61.
			pos.m_dValue = 9;
			TestChart.Refresh( m_Control );
			Assert.Equal( 61f, m_Bottom.m_CenterVector.y );
		}

		[Fact]
		public void DepthAxisGivesEachSeriesItsSlotAndDrawsItsTextsAlongZ()
		{
			TestChart.Add<LineSeries>( m_Control, 2.0 );
			NDepthAxis depth = (NDepthAxis)TestChart.FirstChart( m_Control ).Axis( ChartAxis.DepthAxis );

			var calls = TestChart.Refresh( m_Control );

			// Each series gets a 20-unit slot along Z, the first from 35 to 15 and the second from
			// 15 to -5; the depth texts sit at the slot centres, so label 1 is at z 5.
			float fBegin0 = 0, fEnd0 = 0, fBegin1 = 0, fEnd1 = 0;
			depth.GetSeriesBeginEnd( 0, ref fBegin0, ref fEnd0 );
			depth.GetSeriesBeginEnd( 1, ref fBegin1, ref fEnd1 );
			Assert.Equal( new[] { 35f, 15f, 15f, -5f }, new[] { fBegin0, fEnd0, fBegin1, fEnd1 } );
			Assert.Contains( "line (102,-2,32) (102,-2,-2) line=Black", calls );
			Assert.Contains( "text \"1\" at (102,-5.5,5) color=Black", calls );
		}

		[Fact]
		public void DepthConstLineRunsAcrossTheFloorAtItsSeriesValue()
		{
			NDepthAxis depth = (NDepthAxis)TestChart.FirstChart( m_Control ).Axis( ChartAxis.DepthAxis );
			AxisConstLine line = new AxisConstLine();
			line.m_bEnableBeginEnd = true;
			line.m_dBeginValue = 1;
			line.m_dEndValue = 9;
			depth.m_AxisConstlines.Add( line );

			// The line for series 0 sits at z 15; its begin value 1 maps to y 12, and its end
			// value 9 is clamped to the top, y 60.
			var calls = TestChart.Refresh( m_Control );

			Assert.Contains( "line (100,12,15) (100,60,15) line=Black", calls );
			Assert.Contains( "quad (0,12,15) (100,12,15) (100,60,15) (0,60,15) fill=LightBlue", calls );
		}
	}
}
