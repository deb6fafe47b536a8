using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
	internal class LegendCollection : TypedArrayList
	{
		public LegendCollection() : base( typeof( Legend ) )
		{
		}

		public new Legend this[ int index ]
		{
			get { return (Legend)base[ index ]; }
		}

		/// <summary>
		/// Empties the legends that fill themselves from the charts.
		/// </summary>
		internal void ClearItemsFromAutoLegends()
		{
			foreach( Legend legend in this )
			{
				if( legend.m_bAutoPopulate )
					legend.m_DataItems.Clear();
			}
		}
	}
}
