namespace Xceed.Chart.Core
{
	/// <summary>
	/// The left and right value axes: a numeric scale along Y, with no geometry of their own.
	/// </summary>
	internal class VerticalAxis : Axis
	{
	}
}
