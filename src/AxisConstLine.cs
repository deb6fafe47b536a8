using System.Drawing;
using Xceed.Chart.Standard;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// A line or plane across the chart at a value of its axis; with m_bEnableBeginEnd it spans
	/// only the begin and end values of another axis.
	/// </summary>
	internal class AxisConstLine
	{
		internal LineProperties m_LineProps = new LineProperties();
		internal FillEffect m_FillEffect = new FillEffect( Color.LightBlue );
		internal double m_dValue;
		internal bool m_bEnableBeginEnd;
		internal int m_BeginEndAxisId = ChartAxis.LeftAxis;
		internal double m_dBeginValue;
		internal double m_dEndValue;
		internal ConstLineStyle m_Style = ConstLineStyle.Line;

		internal ConstLineStyle Style
		{
			get { return m_Style; }
		}
	}
}
