/*
 * Holds a chart's series, taking only SeriesBase items, and walks them by index rather than with
 * an enumerator. Each Next method searches from the index after the one it is given and returns
 * the next visible series, or the next series of the given type. The First methods pass -1, so the
 * walk starts at index 0.
 */
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// A chart's series; the iterations return indices and end with -1.
	/// </summary>
	internal class SeriesCollection : TypedArrayList
	{
		public SeriesCollection() : base( typeof( SeriesBase ) )
		{
		}

		public new SeriesBase this[ int index ]
		{
			get { return (SeriesBase)base[ index ]; }
		}

		internal int GetFirstDisplayed()
		{
			return GetNextDisplayed( -1 );
		}

		internal int GetNextDisplayed( int nIndex )
		{
			for( int i = nIndex + 1; i < Count; i++ )
			{
				if( this[ i ].m_bVisible )
					return i;
			}
			return -1;
		}

		internal int GetFirstFromType( SeriesType type )
		{
			return GetNextFromType( type, -1 );
		}

		internal int GetNextFromType( SeriesType type, int nIndex )
		{
			for( int i = nIndex + 1; i < Count; i++ )
			{
				if( this[ i ].GetSeriesType() == type )
					return i;
			}
			return -1;
		}
	}
}
