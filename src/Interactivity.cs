using System.Collections;
using System.ComponentModel;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// The cursor and tooltip of each data point: per index where given, else the defaults.
	/// </summary>
	[TypeConverter( typeof( ExpandableObjectConverter ) )]
	internal class Interactivity
	{
		internal CursorType m_DefaultCursor = CursorType.Default;
		internal string m_sDefaultTooltip = "";
		internal ArrayList m_arrCursors = new ArrayList();
		internal ArrayList m_arrTooltips = new ArrayList();

		internal CursorType GetCursorForIndex( int nIndex )
		{
			return ( nIndex < m_arrCursors.Count ) ? (CursorType)m_arrCursors[ nIndex ] : m_DefaultCursor;
		}

		internal string GetTooltipForIndex( int nIndex )
		{
			return ( nIndex < m_arrTooltips.Count ) ? (string)m_arrTooltips[ nIndex ] : m_sDefaultTooltip;
		}
	}
}
