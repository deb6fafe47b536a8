/*
 * A TypedArrayList built for AxisConstLine items, whose read-only indexer returns each entry cast
 * to AxisConstLine.
 */
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
	internal class AxisConstLineCollection : TypedArrayList
	{
		public AxisConstLineCollection() : base( typeof( AxisConstLine ) )
		{
		}

		public new AxisConstLine this[ int index ]
		{
			get { return (AxisConstLine)base[ index ]; }
		}
	}
}
