namespace Xceed.Chart.Core
{
	/// <summary>
	/// The ids of a chart's axes, its index in the chart's AxisCollection.
	/// </summary>
	internal class ChartAxis
	{
		public const int LeftAxis = 0;
		public const int BottomAxis = 1;
		public const int RightAxis = 2;
		public const int TopAxis = 3;
		public const int DepthAxis = 4;
		public const int PolarAxis = 5;
	}
}
