/*
 * Checks pie and polar geometry through the scene's recorded draw calls. Pies hide every axis and
 * show data labels, and slices are then read as centre, radius, depth and angle strings. Polar
 * series are checked by where their markers and connecting line land.
 */
using System;
using Xceed.Chart.Core;
using Xunit;

namespace Chart.Tests
{
	public class PieAndPolarTests
	{
		ChartControlBase m_Control = TestChart.NewControl();

		PieSeries AddPie( params object[] values )
		{
			foreach( Axis axis in TestChart.FirstChart( m_Control ).Axes )
				axis.m_bVisible = false;
			PieSeries pie = TestChart.Add<PieSeries>( m_Control, values );
			pie.m_DataLabels.m_bVisible = true;
			return pie;
		}

		[Fact]
		public void SlicesTakeTheirShareOfTheTotalAngleAndEmptyOrZeroValuesTakeNone()
		{
			AddPie( 1.0, 1.0, DBNull.Value, 2.0, 0.0 );

			// A total of 4 over 360 degrees gives 90 degrees per unit, so the slices span 0-90,
			// 90-180 and 180-360. DBNull and 0 produce no slice.
			var slices = TestChart.Matching( TestChart.Refresh( m_Control ), "pie slice centre" );

			Assert.Equal( new[] {
				"pie slice centre (0,0,0) radius 0-30 depth 10 angles 0-90 fill=Gold",
				"pie slice centre (0,0,0) radius 0-30 depth 10 angles 90-180 fill=Gold",
				"pie slice centre (0,0,0) radius 0-30 depth 10 angles 180-360 fill=Gold" }, slices );
		}

		[Fact]
		public void ADetachmentMovesTheSliceOutAlongItsMiddleAngleAndAnEmptyOneHidesIt()
		{
			PieSeries pie = AddPie( 1.0, 1.0, 2.0 );
			// The first slice moves 10 along its middle angle of 45 degrees to (7.07, 7.07).
			// DBNull hides the second slice, and the third, which has no entry, stays centred.
			pie.m_Detachments.AddRange( new object[] { 10.0, DBNull.Value } );

			var slices = TestChart.Matching( TestChart.Refresh( m_Control ), "pie slice centre" );

			Assert.Equal( new[] { "pie slice centre (7.07,7.07,0) radius 0-30 depth 10 angles 0-90 fill=Gold", "pie slice centre (0,0,0) radius 0-30 depth 10 angles 180-360 fill=Gold" }, slices );
			// The largest x offset is the x part of that move, 10·cos 45°.
			Assert.Equal( 10 * Math.Cos( Math.PI / 4 ), pie.m_dMaxXDetachment, 4 );

			pie.m_LabelMode = PieLabelMode.Center;
			// The centre label lies at half the radius, 15, plus the detachment of 10, giving 25
			// along 45°, that is (17.68, 17.68).
			Assert.Contains( "text \"1\" at (17.68,17.68,0) color=Black", TestChart.Refresh( m_Control ) );
		}

		[Theory]
		[InlineData( (int)PieLabelMode.Rim, "25.33,23.33", "-25.33,23.33" )]
		[InlineData( (int)PieLabelMode.Spider, "35,23.33", "-35,23.33" )]
		[InlineData( (int)PieLabelMode.Center, "10.61,10.61", "-10.61,10.61" )]
		public void LabelTextsSitByModeOnTheSideOfTheirSlice( int nMode, string sRight, string sLeft )
		{
			// Four equal slices put the first label's slice at 45 degrees on the right and the
			// second's at 135 degrees on the left.
			PieSeries pie = AddPie( 1.0, 1.0, 1.0, 1.0 );
			pie.m_LabelMode = (PieLabelMode)nMode;

			var texts = TestChart.Matching( TestChart.Refresh( m_Control ), "text \"1\"" );

			// In Center mode the label sits at 15 along 45°, which gives 10.61; the other modes
			// push it out further on the same side.
			Assert.Equal( "text \"1\" at (" + sRight + ",0) color=Black", texts[ 0 ] );
			Assert.Equal( "text \"1\" at (" + sLeft + ",0) color=Black", texts[ 1 ] );
		}

		[Fact]
		public void ATorusDrawsRingSlicesAndCentresLabelsOnItsTube()
		{
			PieSeries pie = AddPie( 1.0, 1.0, 1.0, 1.0 );
			pie.m_PieStyle = PieStyle.Torus;
			pie.m_LabelMode = PieLabelMode.Center;

			var calls = TestChart.Refresh( m_Control );

			// A torus slice is a ring from radius 20 to 30, and its centred label lies mid-tube at
			// 25 along 45°.
			Assert.Contains( "torus slice centre (0,0,0) radius 20-30 depth 10 angles 0-90 fill=Gold", calls );
			Assert.Contains( "text \"1\" at (17.68,17.68,0) color=Black", calls );
		}

		[Fact]
		public void PolarPointsSitAtTheirValueRadiusAndAngleTurnedByTheBeginAngle()
		{
			Xceed.Chart.Core.Chart polarChart = TestChart.FirstChart( m_Control );
			TestChart.Add<LineSeries>( m_Control ).m_bVisible = false;
			PolarSeries polar = TestChart.Add<PolarSeries>( m_Control, 10.0, 20.0 );
			polar.m_Angles.AddRange( new object[] { 0.0, 90.0 } );
			polar.m_Markers.m_bVisible = true;
			( (PolarAxis)polarChart.Axes.GetAxis( AxisType.Polar ) ).m_fBeginAngle = 30;

			var calls = TestChart.Refresh( m_Control );

			// Radii come out at 1.5 times the values, 15 and 30, and the begin angle of 30 turns 0
			// and 90 into 30 and 120 degrees. That gives 15·(cos 30, sin 30) = (12.99, 7.5) and
			// 30·(cos 120, sin 120) = (-15, 25.98).
			Assert.Contains( "bar centre (12.99,7.5,0.12) size (3,3,0) fill=Yellow", calls );
			Assert.Contains( "line (12.99,7.5,0.12) (-15,25.98,0.12) line=DarkBlue", calls );

			polar.m_Markers.m_bAutoDepth = false;
			// With auto depth off the marker gains a depth of 3, and its z moves by half of it,
			// from 0.12 to 1.62.
			Assert.Contains( "bar centre (-15,25.98,1.62) size (3,3,3) fill=Yellow", TestChart.Refresh( m_Control ) );
		}
	}
}
