/*
 * A TypedArrayList built for AxisLabel items; its read-only indexer casts each entry to AxisLabel.
 */
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
	internal class AxisLabelCollection : TypedArrayList
	{
		public AxisLabelCollection() : base( typeof( AxisLabel ) )
		{
		}

		public new AxisLabel this[ int index ]
		{
			get { return (AxisLabel)base[ index ]; }
		}
	}
}
