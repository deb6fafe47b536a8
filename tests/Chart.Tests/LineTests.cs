/*
 * Tests how line series combine in each multi-line mode. NLineGroup.Rebuild gathers a run of
 * series that starts at a Series-mode line. On refresh, stacked lines plot at running sums,
 * percent lines at shares of the category total, and overlapped lines at their own values. Helpers
 * read a point's Y and convert values through the left axis, so assertions compare device
 * coordinates.
 */
using Xceed.Chart.Core;
using Xunit;

namespace Chart.Tests
{
	public class LineTests
	{
		ChartControlBase m_Control = TestChart.NewControl();

		LineSeries AddLine( MultiLineMode mode, params object[] values )
		{
			LineSeries line = TestChart.Add<LineSeries>( m_Control, values );
			line.m_MultiLineMode = mode;
			return line;
		}

		float Y( LineSeries line, int nIndex )
		{
			// The calculated data point's begin Y is the plotted coordinate that Coordinate
			// produces for the expected value.
			return line.CalculateDataPoint( nIndex ).m_fYBegin;
		}

		float Coordinate( double dValue )
		{
			return TestChart.FirstChart( m_Control ).Axis( ChartAxis.LeftAxis ).GetValueCoordinate( dValue );
		}

		[Fact]
		public void RebuildGroupsLinesUntilTheNextSeriesModeLine()
		{
			LineSeries first = AddLine( MultiLineMode.Series ), stacked = AddLine( MultiLineMode.Stacked );
			LineSeries second = AddLine( MultiLineMode.Series ), overlapped = AddLine( MultiLineMode.Overlaped ), percent = AddLine( MultiLineMode.StackedPercent );
			SeriesCollection all = TestChart.FirstChart( m_Control ).Series;
			NLineGroup group = new NLineGroup();
			int nIndex = -1;

			// Rebuilding from the stacked line collects series 0 and 1: the run starts at the
			// Series-mode line before it and stops before the next Series-mode line.
			group.Rebuild( stacked, all, ref nIndex );
			Assert.Equal( new object[] { 0, 1 }, group.m_StackGroup.m_arrSeries.ToArray() );
			Assert.Equal( StackMode.Stack, group.m_StackGroup.m_StackMode );
			Assert.Equal( 1, nIndex );

			// The second run covers series 2 to 4, and one percent member makes the whole group
			// stack by percent, even with an overlapped line in between.
			group.Rebuild( overlapped, all, ref nIndex );
			Assert.Equal( new object[] { 2, 3, 4 }, group.m_StackGroup.m_arrSeries.ToArray() );
			Assert.Equal( StackMode.StackPercent, group.m_StackGroup.m_StackMode );
			Assert.Equal( 1, nIndex );

			stacked.m_MultiLineMode = MultiLineMode.Overlaped;
			// After the stacked line turns overlapped, the first group has no stacking member
			// left, so it does not stack.
			group.Rebuild( first, all, ref nIndex );
			Assert.Equal( StackMode.None, group.m_StackGroup.m_StackMode );
			Assert.Equal( 0, nIndex );
		}

		[Fact]
		public void StackedLinesSitAtTheRunningSumsOfTheirGroup()
		{
			LineSeries first = AddLine( MultiLineMode.Series, 1.0, 2.0, 3.0 );
			LineSeries second = AddLine( MultiLineMode.Stacked, 4.0, 5.0, 6.0 );

			var calls = TestChart.Refresh( m_Control );

			// The stacked line sits at 1+4, 2+5 and 3+6, while the first line, as the base, keeps
			// its own value.
			Assert.Equal( new[] { Coordinate( 5 ), Coordinate( 7 ), Coordinate( 9 ) }, new[] { Y( second, 0 ), Y( second, 1 ), Y( second, 2 ) } );
			Assert.Equal( Coordinate( 1 ), Y( first, 0 ) );
			// The axis range reaches past the stacked top of 9, not just the largest single value
			// of 6.
			Assert.Equal( 10, TestChart.FirstChart( m_Control ).Axis( ChartAxis.LeftAxis ).Scale.m_dEnd );
			// The recorded segment joins the first two stacked points at x 0 and 50, at depth 5,
			// in Navy.
			Assert.Contains( "line (0," + Coordinate( 5 ).ToString( "0.##" ) + ",5) (50," + Coordinate( 7 ).ToString( "0.##" ) + ",5) line=Navy", calls );
		}

		[Fact]
		public void NegativeValuesStackApartFromPositiveOnes()
		{
			AddLine( MultiLineMode.Series, 3.0 );
			AddLine( MultiLineMode.Stacked, -2.0 );
			LineSeries positive = AddLine( MultiLineMode.Stacked, 4.0 ), negative = AddLine( MultiLineMode.Stacked, -1.0 );
			TestChart.Refresh( m_Control );

			// Positives and negatives keep separate sums: 3 + 4 = 7 and -2 + -1 = -3.
			Assert.Equal( new[] { Coordinate( 7 ), Coordinate( -3 ) }, new[] { Y( positive, 0 ), Y( negative, 0 ) } );
		}

		[Fact]
		public void StackedPercentLinesSitAtTheirShareOfTheCategoryTotal()
		{
			LineSeries first = AddLine( MultiLineMode.Series, 1.0, 3.0 );
			LineSeries second = AddLine( MultiLineMode.StackedPercent, 3.0, -1.0 );
			TestChart.Refresh( m_Control );

			// A percent group scales the axis to end at 1, that is, the whole total.
			Assert.Equal( 1, TestChart.FirstChart( m_Control ).Axis( ChartAxis.LeftAxis ).Scale.m_dEnd );
			// Category 0 totals 1 + 3 = 4, so the first line sits at 0.25 and the second at its
			// top of 1. Category 1 totals 3 + |-1| = 4, which puts the first line at 0.75.
			Assert.Equal( new[] { Coordinate( 0.25 ), Coordinate( 1 ), Coordinate( 0.75 ) }, new[] { Y( first, 0 ), Y( second, 0 ), Y( first, 1 ) } );
		}

		[Fact]
		public void OverlappedLinesKeepTheirOwnValues()
		{
			AddLine( MultiLineMode.Series, 1.0 );
			LineSeries overlapped = AddLine( MultiLineMode.Overlaped, 4.0 );
			TestChart.Refresh( m_Control );

			// The overlapped 4 ignores the base line's 1 beneath it.
			Assert.Equal( Coordinate( 4 ), Y( overlapped, 0 ) );
		}

		[Fact]
		public void ACloneOfALineGroupHasItsOwnStackGroup()
		{
			LineSeries line = AddLine( MultiLineMode.Stacked, 1.0 );
			TestChart.Refresh( m_Control );

			NLineGroup clone = (NLineGroup)line.m_LineGroup.Clone();
			// Clearing the original after cloning shows that the clone's stack group is separate.
			// The clone keeps series 0 and Stack mode but has no chart series reference.
			line.m_LineGroup.RemoveAll();

			Assert.Equal( new object[] { 0 }, clone.m_StackGroup.m_arrSeries.ToArray() );
			Assert.Equal( StackMode.Stack, clone.m_StackGroup.m_StackMode );
			Assert.Null( clone.m_StackGroup.m_ChartSeries );
		}
	}
}
