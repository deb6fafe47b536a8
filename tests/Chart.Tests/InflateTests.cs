/*
 * Checks how series sizes widen axis scale ranges when the control refreshes. Each test adds
 * series to a fresh 400x300 control and refreshes it. It then reads the axis scale's begin and
 * end, or builds an NInflateInfo against one axis to see the margin that would be asked for. Float
 * bars test the category and depth scales, and points test numeric and cell-based sizing.
 */
using Xceed.Chart.Core;
using Xunit;

namespace Chart.Tests
{
	public class InflateTests
	{
		/// <summary>
		/// xUnit builds a new instance for each test, so every test starts from its own empty
		/// control.
		/// </summary>
		ChartControlBase m_Control = TestChart.NewControl();

		Axis Axis( int nId )
		{
			return TestChart.FirstChart( m_Control ).Axis( nId );
		}

		FloatBarSeries AddFloatBars()
		{
			FloatBarSeries bars = TestChart.Add<FloatBarSeries>( m_Control, 1.0, 2.0, 3.0 );
			// These pair with the begin values 1, 2 and 3, so each bar spans one unit above its
			// start.
			bars.m_EndValues.AddRange( new object[] { 2.0, 3.0, 4.0 } );
			return bars;
		}

		[Fact]
		public void BarsWidenADimensionScaleByHalfTheirWidthOnTicksButNotBetweenTicks()
		{
			AddFloatBars();
			TestChart.Refresh( m_Control );
			// Three categories sit at 0 to 2, and with bars on the ticks the range grows by 0.4 at
			// each end.
			Assert.Equal( new[] { -0.4, 2.4 }, new[] { Axis( ChartAxis.BottomAxis ).Scale.m_dBegin, Axis( ChartAxis.BottomAxis ).Scale.m_dEnd }, new RoundedComparer() );

			( (AxisScaleDimension)Axis( ChartAxis.BottomAxis ).Scale ).m_bDisplayDataPointsBetweenTicks = true;
			// Once data points sit between ticks, the range grows by a whole half cell to -0.5 and
			// 2.5, and is compared exactly.
			TestChart.Refresh( m_Control );
			Assert.Equal( new[] { -0.5, 2.5 }, new[] { Axis( ChartAxis.BottomAxis ).Scale.m_dBegin, Axis( ChartAxis.BottomAxis ).Scale.m_dEnd } );
		}

		[Fact]
		public void PointSizeWidensANumericScaleBySizeTurnedIntoScaleUnits()
		{
			TestChart.Add<PointSeries>( m_Control, 5.0 );
			TestChart.Refresh( m_Control );

			// Ruler 60, 2.5 of size at each end: 55 left for the 5 units, so 2.5 / 11 per end.
			Axis left = Axis( ChartAxis.LeftAxis );
			Assert.Equal( new[] { -2.5 / 11, 5 + 2.5 / 11 }, new[] { left.Scale.m_dBegin, left.Scale.m_dEnd }, new RoundedComparer() );
		}

		[Fact]
		public void APointLargerThanItsCellBetweenTicksAsksOnlyForTheOverflow()
		{
			TestChart.Add<PointSeries>( m_Control, 1.0, 2.0 ).m_fSize = 70;
			( (AxisScaleDimension)Axis( ChartAxis.BottomAxis ).Scale ).m_bDisplayDataPointsBetweenTicks = true;
			TestChart.Refresh( m_Control );

			NInflateInfo info = new NInflateInfo();
			// Asks the axis directly for the margin of a 70-wide point instead of reading the
			// refreshed scale.
			info.InflateWithSizeWidth( Axis( ChartAxis.BottomAxis ), 70 );
			float fCell = Axis( ChartAxis.BottomAxis ).GetCellSize();
			Assert.True( fCell > 0 && fCell < 70 );
			// Only the part wider than the cell counts, split over both ends; a cell of 50 would
			// ask for (70 - 50) / 2 = 10.
			Assert.Equal( ( 70 - fCell ) / 2, info.m_fSizeMax, 3 );
		}

		[Fact]
		public void OnlyTheFirstAndLastSeriesWidenTheDepthScale()
		{
			FloatBarSeries first = AddFloatBars(), middle = AddFloatBars(), last = AddFloatBars();
			TestChart.Refresh( m_Control );
			Axis depth = Axis( ChartAxis.DepthAxis );
			// Three series on the depth axis span 0 to 2, widened by 0.25 at each end.
			Assert.Equal( new[] { -0.25, 2.25 }, new[] { depth.Scale.m_dBegin, depth.Scale.m_dEnd } );

			NInflateInfo info = new NInflateInfo();
			// At 50 percent the middle series still leaves no inflate, because it is neither first
			// nor last.
			info.InflateWithPercentDepth( depth, middle, 50 );
			Assert.False( info.HasInflate() );
		}

		[Fact]
		public void SizeMarginsFillingTheRulerGiveNoScaleInflate()
		{
			TestChart.Add<PointSeries>( m_Control, 5.0 );
			TestChart.Refresh( m_Control );
			NInflateInfo info = new NInflateInfo();
			// A size of 60 equals the whole ruler, so the margins leave no room for the values.
			info.InflateWithSizeHeight( Axis( ChartAxis.LeftAxis ), 60 );

			// Both start at 1, so the assertion shows they are overwritten with zero and not left
			// untouched.
			double dMin = 1, dMax = 1;
			info.GetSizeMinMaxInflate( Axis( ChartAxis.LeftAxis ), ref dMin, ref dMax );
			Assert.Equal( new[] { 0.0, 0.0 }, new[] { dMin, dMax } );
		}
	}

	class RoundedComparer : System.Collections.Generic.IEqualityComparer<double>
	{
		public bool Equals( double a, double b )
		{
			// The 1e-5 tolerance absorbs rounding between float coordinates and double
			// expectations.
			return System.Math.Abs( a - b ) < 1e-5;
		}

		public int GetHashCode( double d )
		{
			// A constant hash keeps values that are equal within tolerance consistent with Equals;
			// the comparer only serves element-wise Equal.
			return 0;
		}
	}
}
