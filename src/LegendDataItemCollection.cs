/*
 * A TypedArrayList built for LegendDataItem entries.
 */
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
	internal class LegendDataItemCollection : TypedArrayList
	{
		public LegendDataItemCollection() : base( typeof( LegendDataItem ) )
		{
		}
	}
}
