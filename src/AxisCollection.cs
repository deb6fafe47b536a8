using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// A chart's axes, indexed by their ChartAxis id.
	/// </summary>
	internal class AxisCollection : TypedArrayList
	{
		public AxisCollection() : base( typeof( Axis ) )
		{
		}

		public new Axis this[ int index ]
		{
			get { return (Axis)base[ index ]; }
		}

		internal Axis GetAxis( AxisType type )
		{
			return this[ ChartAxis.PolarAxis ];
		}
	}
}
