/*
 * Axis positions, each tied to an axis id and marked active or not. The getters return the first
 * active position tied to the bottom or top axis for X, to the left or right axis for Y, and to
 * the depth axis for Z.
 */
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
	internal class NAxisPositionCollection : TypedArrayList
	{
		public NAxisPositionCollection() : base( typeof( NAxisPosition ) )
		{
		}

		internal void Add( NAxisPosition pos )
		{
			base.Add( pos );
		}

		internal NAxisPosition GetActiveXAxis()
		{
			return GetActive( ChartAxis.BottomAxis, ChartAxis.TopAxis );
		}

		internal NAxisPosition GetActiveYAxis()
		{
			return GetActive( ChartAxis.LeftAxis, ChartAxis.RightAxis );
		}

		internal NAxisPosition GetActiveZAxis()
		{
			// There is only one depth axis id, so it is passed twice.
			return GetActive( ChartAxis.DepthAxis, ChartAxis.DepthAxis );
		}

		/// <summary>
		/// The first active position synced to one of the two axis ids, or null.
		/// </summary>
		NAxisPosition GetActive( int nAxisId1, int nAxisId2 )
		{
			// List order decides: the first active match wins, inactive positions are skipped, and
			// the result is null when nothing matches.
			foreach( NAxisPosition pos in this )
			{
				if( pos.m_bActive && ( pos.m_SyncAxisId == nAxisId1 || pos.m_SyncAxisId == nAxisId2 ) )
					return pos;
			}
			return null;
		}
	}
}
