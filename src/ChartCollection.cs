/*
 * A TypedArrayList built for Chart items, with an indexer that casts to Chart.
 */
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
	internal class ChartCollection : TypedArrayList
	{
		public ChartCollection() : base( typeof( Chart ) )
		{
		}

		public new Chart this[ int index ]
		{
			get { return (Chart)base[ index ]; }
		}
	}
}
