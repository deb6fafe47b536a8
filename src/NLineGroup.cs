/*
 * Holds the stack group shared by line series that are drawn together, and rebuilds its membership
 * from the chart's series list. Rebuild walks the line series in order and adds each index, and
 * the group's stack mode follows the most recently added series. It also reports the position of
 * the requested series within the group. IsGroupVisible reports whether any member series is
 * visible.
 */
using System;
using System.ComponentModel;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
	[ EditorBrowsable( EditorBrowsableState.Never ) ]
	[ System.Runtime.InteropServices.ClassInterface( System.Runtime.InteropServices.ClassInterfaceType.AutoDual ) ]
	internal class NLineGroup : ICloneable
	{
		public NStackGroup m_StackGroup;

		public NLineGroup()
		{
			m_StackGroup = new NStackGroup();
		}

		#region ICloneable Members

		public object Clone()
		{
			ReflectorReplicator rr = new ReflectorReplicator();
			return rr.Replicate( this );
		}

		#endregion

		/// <summary>
		/// A Series-mode line acts as a group boundary. Before the target is found, it discards the
		/// group and starts a new one with itself; after the target is found, it ends the walk. For
		/// example, with A Stacked, B Series, C Stacked and a target of C, the result is group [B,
		/// C] in Stack mode with index 1. nLineIndexInGroup is left untouched if the target is
		/// never met.
		/// </summary>
		public void Rebuild( Series series , SeriesCollection arrSeries , ref int nLineIndexInGroup )
		{
			m_StackGroup.m_ChartSeries = arrSeries;
			LineSeries seriesCur;
			bool bFound = false;

			RemoveAll();
			for( int nIndex = arrSeries.GetFirstFromType( SeriesType.Line ); nIndex != -1 ; 
				 nIndex = arrSeries.GetNextFromType( SeriesType.Line, nIndex ) )
			{
				seriesCur = (LineSeries)arrSeries[nIndex];
				switch( seriesCur.MultiLineMode )
				{
					case MultiLineMode.Series:
						if( ! bFound )
						{
							RemoveAll();
							AddOverlapedLine( nIndex );
						}
						else
							return;
						break;
					case MultiLineMode.Overlaped:
						AddOverlapedLine( nIndex );
						break;
					case MultiLineMode.Stacked:
						AddStackedLine( nIndex );
						break;
					case MultiLineMode.StackedPercent:
						AddStackedPercentLine( nIndex );
						break;
				}
				if( !bFound )
				{
					// The target is always the series just added, so its position is the last slot
					// of the member list.
					bFound = ( seriesCur == series );
					if( bFound )
						nLineIndexInGroup = m_StackGroup.m_arrSeries.Count - 1;
				}
			}

		}

		public void RemoveAll()
		{
			m_StackGroup.m_arrSeries.Clear();
			m_StackGroup.m_StackMode = StackMode.None;
		}

		public bool IsGroupVisible()
		{
			for( int i = 0 ; i < m_StackGroup.m_arrSeries.Count ; i++ )
			{
				// Members are stored as indices into m_ChartSeries, which Rebuild sets.
				SeriesBase series = m_StackGroup.m_ChartSeries[(int)m_StackGroup.m_arrSeries[i]];
				if( series.m_bVisible )
					return true;
			}
			return false;
		}

		private void AddOverlapedLine( int nLineIndex )
		{
			m_StackGroup.m_arrSeries.Add(nLineIndex);
			m_StackGroup.m_StackMode = StackMode.None;
		}

		private void AddStackedLine( int nLineIndex )
		{
			m_StackGroup.m_arrSeries.Add(nLineIndex);
			m_StackGroup.m_StackMode = StackMode.Stack;
		}

		private void AddStackedPercentLine( int nLineIndex )
		{
			m_StackGroup.m_arrSeries.Add(nLineIndex);
			m_StackGroup.m_StackMode = StackMode.StackPercent;
		}
	}
}
