namespace Xceed.Chart.Core
{
	/// <summary>
	/// Lets the Core files that import both Utilities and Standard call CommonFunctions.ToDouble
	/// unqualified.
	/// </summary>
	internal class CommonFunctions : Utilities.CommonFunctions
	{
	}
}
