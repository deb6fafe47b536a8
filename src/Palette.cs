/*
 * Keeps colours keyed by value in a SortedList, so entries stay in ascending value order and
 * adding a value already present replaces its colour; Clone gives a palette with its own list.
 */
using System;
using System.Collections;
using System.Drawing;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// Colours by value, sorted by value.
	/// </summary>
	internal class Palette : ICloneable
	{
		internal SortedList m_arrEntries = new SortedList();

		internal void Add( double dValue, Color color )
		{
			m_arrEntries[ dValue ] = color;
		}

		internal void Clear()
		{
			m_arrEntries.Clear();
		}

		public object Clone()
		{
			Palette palette = new Palette();
			palette.m_arrEntries = (SortedList)m_arrEntries.Clone();
			return palette;
		}
	}
}
