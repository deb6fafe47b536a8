/*
 * Checks how series turn their values into data points and drawing calls. Most tests read the
 * recorded calls and pick a fill or line colour from the text after the last '=' or space. Others
 * ask CalculateDataPoint for a point's geometry and compare it with the axes' GetValueCoordinate,
 * so they do not depend on fixed coordinates. A series' main values go through TestChart.Add, and
 * extra value lists such as end, low or Z values are filled in afterwards, one entry per point.
 */
using System;
using System.Drawing;
using Xceed.Chart.Core;
using Xceed.Chart.GLCore;
using Xceed.Chart.Standard;
using Xunit;

namespace Chart.Tests
{
	public class DataPointTests
	{
		ChartControlBase m_Control = TestChart.NewControl();

		/// <summary>
		/// The begin values go through TestChart.Add; the end values are added to m_EndValues in
		/// the same order, one per bar.
		/// </summary>
		FloatBarSeries AddFloatBars( object[] begins, object[] ends )
		{
			FloatBarSeries bars = TestChart.Add<FloatBarSeries>( m_Control, begins );
			bars.m_EndValues.AddRange( ends );
			return bars;
		}

		[Fact]
		public void FillModesGiveTheSeriesFillPerPointFillsOrPredefinedColours()
		{
			// Without any settings, all three bars take the series fill, Orange.
			FloatBarSeries bars = AddFloatBars( new object[] { 1.0, 1.0, 1.0 }, new object[] { 2.0, 2.0, 2.0 } );
			Assert.Equal( 3, TestChart.Matching( TestChart.Refresh( m_Control ), "bar centre" ).FindAll( s => s.EndsWith( "fill=Orange" ) ).Count );

			// With two fills for three points, points past the list reuse the last fill, giving
			// Red, Blue, Blue.
			bars.m_Appearance.m_FillMode = AppearanceFillMode.DataPoints;
			bars.m_Appearance.m_arrFillEffects.AddRange( new[] { new FillEffect( Color.Red ), new FillEffect( Color.Blue ) } );
			var fills = TestChart.Matching( TestChart.Refresh( m_Control ), "bar centre" ).ConvertAll( s => s.Substring( s.LastIndexOf( '=' ) + 1 ) );
			Assert.Equal( new[] { "Red", "Blue", "Blue" }, fills );

			// Predefined mode gives each point its own colour (Red, Green, Blue), and predefined
			// lines give every border a colour other than Black.
			bars.m_Appearance.m_FillMode = AppearanceFillMode.Predefined;
			bars.m_Appearance.m_LineMode = AppearanceLineMode.Predefined;
			var calls = TestChart.Refresh( m_Control );
			Assert.Equal( new[] { "Red", "Green", "Blue" }, TestChart.Matching( calls, "bar centre" ).ConvertAll( s => s.Substring( s.LastIndexOf( '=' ) + 1 ) ) );
			Assert.Equal( 3, TestChart.Matching( calls, "bar border" ).FindAll( s => !s.EndsWith( "line=Black" ) ).Count );
		}

		[Fact]
		public void SeriesModeDrawsEachPointWithTheSeriesOwnFillAndLine()
		{
			FloatBarSeries bars = AddFloatBars( new object[] { 1.0, 2.0 }, new object[] { 3.0, 4.0 } );
			bars.m_Appearance.m_FillMode = AppearanceFillMode.Series;
			// The axis runs 0 to 4 over 60 units, so values 1 and 3 give y 15 and 45; the bar's
			// centre is at y 30 and its height is 30, and its depth is the full 30.
			Assert.Contains( "bar centre (22.22,30,15) size (44.44,30,30) fill=Orange", TestChart.Refresh( m_Control ) );

			m_Control = TestChart.NewControl();
			LineSeries line = TestChart.Add<LineSeries>( m_Control, 1.0, 2.0, 3.0 );
			line.m_Markers.m_bVisible = true;
			line.m_Appearance.m_FillMode = AppearanceFillMode.Series;
			line.m_Appearance.m_LineMode = AppearanceLineMode.Series;
			// For values 1, 2 and 3 the axis runs 0 to 3 over 60 units, so 1 and 2 give y 20 and
			// 40, and the line sits mid-depth at z 15.
			var calls = TestChart.Refresh( m_Control );
			Assert.Contains( "line (0,20,15) (50,40,15) line=Navy", calls );
			Assert.Contains( calls, s => s.StartsWith( "bar centre (0,20,15) " ) && s.EndsWith( "fill=Yellow" ) );
		}

		[Theory]
		[InlineData( (int)EmptyDataPointsAppearanceMode.Normal, "line=Navy", 0 )]
		[InlineData( (int)EmptyDataPointsAppearanceMode.DifferentAppearance, "line=Gray", 0 )]
		[InlineData( (int)EmptyDataPointsAppearanceMode.Marker, "line=Navy", 1 )]
		public void EmptyPointsShowByTheirMode( int nMode, string sSegmentLine, int nEmptyMarkers )
		{
			EmptyDataPointsAppearanceMode mode = (EmptyDataPointsAppearanceMode)nMode;
			LineSeries line = TestChart.Add<LineSeries>( m_Control, 1.0, DBNull.Value, 3.0 );
			line.m_EmptyDataPointsAppearance.m_Mode = mode;

			var calls = TestChart.Refresh( m_Control );

			// In every mode the empty middle point still joins its neighbours with two segments.
			// Only DifferentAppearance draws those segments Gray, and only Marker mode adds a flat
			// Gray marker at x 50, y 0.
			var segments = calls.FindAll( s => s.StartsWith( "line (" ) && s.Contains( ",15) line=" ) );
			Assert.Equal( 2, segments.Count );
			Assert.All( segments, s => Assert.EndsWith( sSegmentLine, s ) );
			Assert.Equal( nEmptyMarkers, calls.FindAll( s => s == "bar centre (50,0,15) size (3,3,0) fill=Gray" ).Count );
		}

		[Fact]
		public void MarkersTakeTheirStyleAndTheLineDepthOrTheirOwnSize()
		{
			LineSeries line = TestChart.Add<LineSeries>( m_Control, 1.0 );
			line.m_Markers.m_bVisible = true;
			line.m_Markers.m_Style = PointStyle.Cylinder;
			line.m_LineStyle = LineSeriesStyle.Tape;
			// The single point sits at x 50 and, as the top value, at y 60. With a tape line and
			// auto depth, the marker takes the line's depth of 30; otherwise it takes its own size
			// of 3.
			Assert.Contains( "cylinder centre (50,60,15) size (3,3,30) fill=Yellow", TestChart.Refresh( m_Control ) );

			line.m_Markers.m_bAutoDepth = false;
			Assert.Contains( "cylinder centre (50,60,15) size (3,3,3) fill=Yellow", TestChart.Refresh( m_Control ) );
		}

		[Fact]
		public void DataLabelArrowsGoAwayFromThePointAsAlignedAndOriented()
		{
			FloatBarSeries bars = AddFloatBars( new object[] { 1.0, 4.0 }, new object[] { 4.0, 1.0 } );
			bars.m_DataLabels.m_bVisible = true;
			var calls = TestChart.Refresh( m_Control );
			float fFour = TestChart.FirstChart( m_Control ).Axis( ChartAxis.LeftAxis ).GetValueCoordinate( 4 );
			float fOne = TestChart.FirstChart( m_Control ).Axis( ChartAxis.LeftAxis ).GetValueCoordinate( 1 );

			// The rising bar (1 to 4) ends its label arrow 3 units above value 4, and the falling
			// bar (4 to 1) ends it 3 units below value 1; the falling bar's text is drawn at that
			// lower end.
			GLVector up = bars.CalculateDataPoint( 0 ).GetLabelEndVector(), down = bars.CalculateDataPoint( 1 ).GetLabelEndVector();
			Assert.Equal( fFour + 3, up.y );
			Assert.Equal( fOne - 3, down.y );
			Assert.Contains( calls, s => s.StartsWith( "text \"4\" at (" ) && s.Contains( "," + ( fOne - 3 ).ToString( "0.##" ) + "," ) );

			// Bottom alignment flips the falling bar's arrow so it ends above 4, and Center gives
			// an arrow of no length.
			bars.m_DataLabels.m_VerticalAlign = VerticalAlign.Bottom;
			Assert.Equal( fFour + 3, bars.CalculateDataPoint( 1 ).GetLabelEndVector().y );
			bars.m_DataLabels.m_VerticalAlign = VerticalAlign.Center;
			Assert.Equal( bars.CalculateDataPoint( 1 ).GetLabelBeginVector(), bars.CalculateDataPoint( 1 ).GetLabelEndVector() );
		}

		[Fact]
		public void PointsOutsideTheRulersGetNoDataLabel()
		{
			TestChart.Add<LineSeries>( m_Control, 1.0 );
			PointSeries points = TestChart.Add<PointSeries>( m_Control, 10.0, 20.0 );
			points.m_ZValues.AddRange( new object[] { 0.0, 5.0 } );
			points.m_bUseZValues = true;
			points.m_DataLabels.m_bVisible = true;

			var calls = TestChart.Refresh( m_Control );

			// Of the two points, only the one with Z 0 gets a label; the one with Z 5 gets none.
			Assert.Single( TestChart.Matching( calls, "text \"10\"" ) );
			Assert.Empty( TestChart.Matching( calls, "text \"20\"" ) );
		}

		[Fact]
		public void InteractivityGivesEachPointItsCursorAndTooltipOrTheDefaults()
		{
			FloatBarSeries bars = AddFloatBars( new object[] { 1.0, 1.0 }, new object[] { 2.0, 2.0 } );
			bars.m_Interactivity.m_arrCursors.Add( CursorType.Hand );
			bars.m_Interactivity.m_arrTooltips.Add( "first" );
			bars.m_Interactivity.m_sDefaultTooltip = "other";
			TestChart.Refresh( m_Control );

			NDataPoint first = bars.CalculateDataPoint( 0 ), second = bars.CalculateDataPoint( 1 );

			// The cursor and tooltip lists give point 0 their entries. Point 1, past both lists,
			// falls back to Default and the default tooltip rather than reusing the last entry as
			// fill lists do.
			Assert.Equal( new object[] { CursorType.Hand, "first", CursorType.Default, "other" }, new object[] { first.m_Cursor, first.m_sTooltip, second.m_Cursor, second.m_sTooltip } );
		}

		[Fact]
		public void FloatBarSpansBeginToEndNarrowedByWidthAndDepthPercent()
		{
			FloatBarSeries bars = AddFloatBars( new object[] { 1.0, 4.0 }, new object[] { 4.0, 1.0 } );
			bars.m_nWidthPercent = 50;
			TestChart.Refresh( m_Control );
			NDataPoint down = bars.CalculateDataPoint( 1 );
			Axis left = TestChart.FirstChart( m_Control ).Axis( ChartAxis.LeftAxis );
			float fCategoryBegin = 0, fCategoryEnd = 0;
			( (NHorizontalAxis)TestChart.FirstChart( m_Control ).Axis( ChartAxis.BottomAxis ) ).GetCategoryBeginEnd( 1, ref fCategoryBegin, ref fCategoryEnd );

			// A bar running from 4 down to 1 points Down, with YBegin at value 4 and YEnd at value
			// 1. Its 50 percent width makes it half its category's span wide, and its depth is 30.
			Assert.Equal( VerticalOrientation.Down, down.m_VertOrientation );
			Assert.Equal( new[] { left.GetValueCoordinate( 4 ), left.GetValueCoordinate( 1 ) }, new[] { down.m_fYBegin, down.m_fYEnd } );
			Assert.Equal( ( fCategoryEnd - fCategoryBegin ) / 2, down.GetAbsXSize(), 3 );
			Assert.Equal( 30f, down.GetAbsZSize(), 3 );
			Assert.Equal( VerticalOrientation.Up, bars.CalculateDataPoint( 0 ).m_VertOrientation );
		}

		[Fact]
		public void HighLowBandsTakeTheHighOrLowAppearanceByDirectionAtEachEnd()
		{
			HighLowSeries highLow = TestChart.Add<HighLowSeries>( m_Control, 5.0, 2.0 );
			highLow.m_LowValues.AddRange( new object[] { 3.0, 4.0 } );

			var calls = TestChart.Refresh( m_Control );

			// The first pair (high 5, low 3) gives the LightGreen band, and the second (high 2,
			// low 4) gives the Salmon one; each direction also draws exactly one line in its own
			// colour.
			Assert.Equal( new[] { "fill=LightGreen", "fill=Salmon" }, TestChart.Matching( calls, "quad (" ).FindAll( s => s.Contains( ",15)" ) ).ConvertAll( s => s.Substring( s.LastIndexOf( ' ' ) + 1 ) ) );
			Assert.Single( calls.FindAll( s => s.StartsWith( "line (" ) && s.EndsWith( "line=DarkGreen" ) ) );
			Assert.Single( calls.FindAll( s => s.StartsWith( "line (" ) && s.EndsWith( "line=DarkRed" ) ) );
		}

		[Fact]
		public void AnEmptyHighLowEndGivesBothHalvesTheEmptyAppearanceUnlessNormal()
		{
			HighLowSeries highLow = TestChart.Add<HighLowSeries>( m_Control, 5.0, 6.0 );
			highLow.m_LowValues.AddRange( new object[] { 3.0, DBNull.Value } );
			highLow.m_EmptyDataPointsAppearance.m_Mode = EmptyDataPointsAppearanceMode.DifferentAppearance;
			// With the second low empty, both quads take the empty fill LightGray; in Normal mode
			// no LightGray is drawn at all.
			Assert.Equal( 2, TestChart.Refresh( m_Control ).FindAll( s => s.StartsWith( "quad (" ) && s.EndsWith( "fill=LightGray" ) ).Count );

			highLow.m_EmptyDataPointsAppearance.m_Mode = EmptyDataPointsAppearanceMode.Normal;
			Assert.Empty( TestChart.Refresh( m_Control ).FindAll( s => s.EndsWith( "fill=LightGray" ) ) );
		}

		[Fact]
		public void PointsHaveTheirSizeAndDepthFromZValuesAndAMissingZHidesOne()
		{
			TestChart.Add<LineSeries>( m_Control, 1.0 );
			PointSeries points = TestChart.Add<PointSeries>( m_Control, 1.0, 2.0, 3.0 );
			points.m_ZValues.AddRange( new object[] { 0.0, DBNull.Value, 1.0 } );
			points.m_bUseZValues = true;
			TestChart.FirstChart( m_Control ).Axis( ChartAxis.LeftAxis ).m_AxisRuler.m_bInverted = true;

			// The point with no Z value is not drawn, leaving two spheres of the default size 5. Z
			// values are mapped through the depth axis, and with the left ruler inverted, YBegin
			// lies 5 above YEnd.
			var spheres = TestChart.Matching( TestChart.Refresh( m_Control ), "sphere centre" );

			NDataPoint first = points.CalculateDataPoint( 0 ), last = points.CalculateDataPoint( 2 );
			Axis depth = TestChart.FirstChart( m_Control ).Axis( ChartAxis.DepthAxis );
			Assert.Equal( 2, spheres.Count );
			Assert.EndsWith( " size (5,5,5) fill=MediumPurple", spheres[ 0 ] );
			Assert.Equal( new[] { depth.GetValueCoordinate( 0 ), depth.GetValueCoordinate( 1 ) }, new[] { first.m_fZBegin, last.m_fZBegin } );
			Assert.Equal( 5f, first.m_fYBegin - first.m_fYEnd, 3 );
		}

		[Fact]
		public void PointsPastTheLastZValueAreDrawnAtDepthZero()
		{
			TestChart.Add<PointSeries>( m_Control, 2.0 );
			PointSeries points = TestChart.Add<PointSeries>( m_Control, 1.0, 2.0, 3.0 );
			points.m_ZValues.Add( 1.0 );
			points.m_bUseZValues = true;

			var calls = TestChart.Refresh( m_Control );

			// The one-point series has no Z values, and the other has one Z value for three
			// points; all four points are drawn, and those past the Z list sit at z 0.
			Assert.Equal( 4, TestChart.Matching( calls, "sphere centre" ).Count );
			Assert.Contains( "sphere centre (50,39.17,0) size (5,5,5) fill=MediumPurple", calls );
		}

		[Fact]
		public void ACloneKeepsItsCoordinatesAndIsBoundToTheSameSeries()
		{
			LineSeries line = TestChart.Add<LineSeries>( m_Control, 1.0, 2.0 );
			TestChart.Refresh( m_Control );
			NLineDataPoint point = (NLineDataPoint)line.CalculateDataPoint( 1 );

			// The clone keeps the computed X and its parent, so after value 1 is changed to 3, its
			// Calculate reads the new value and lands at value 3's coordinate.
			NLineDataPoint clone = (NLineDataPoint)point.Clone();
			line.m_Values[ 1 ] = 3.0;
			clone.Calculate();

			Assert.NotSame( point, clone );
			Assert.Equal( point.m_fXBegin, clone.m_fXBegin );
			Assert.Same( line, clone.GetParent() );
			Assert.Equal( TestChart.FirstChart( m_Control ).Axis( ChartAxis.LeftAxis ).GetValueCoordinate( 3 ), clone.m_fYBegin );
		}
	}
}
