using System.ComponentModel;
using Xceed.Chart.Standard;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// The value texts of a series' data points, each at the end of an arrow from the point.
	/// </summary>
	[TypeConverter( typeof( ExpandableObjectConverter ) )]
	internal class DataLabels
	{
		internal bool m_bVisible;
		internal VerticalAlign m_VerticalAlign = VerticalAlign.Top;
		internal float m_fArrowLength = 3;
		internal float m_fArrowPointerLength = 2;
		internal LineProperties m_LineProps = new LineProperties();
		internal TextProperties m_Text = new TextProperties();

		public bool Visible
		{
			get { return m_bVisible; }
			set { m_bVisible = value; }
		}

		internal float ArrowPointerLength
		{
			get { return m_fArrowPointerLength; }
		}
	}
}
