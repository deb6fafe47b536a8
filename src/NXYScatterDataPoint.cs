namespace Xceed.Chart.Core
{
	/// <summary>
	/// The common base of the data points placed by X and Y values (line, high-low, point).
	/// </summary>
	internal class NXYScatterDataPoint : NDataPoint
	{
	}
}
