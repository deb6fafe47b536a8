namespace Xceed.Chart.Standard
{
	internal class CommonFunctions
	{
		/// <summary>
		/// Small depth shift that keeps a line from being stippled by the polygon it lies on.
		/// </summary>
		public static float s_fStippleFixPL = 0.01f;
	}
}
