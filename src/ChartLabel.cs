using System.Drawing;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// A text at a position of the control.
	/// </summary>
	internal class ChartLabel
	{
		internal string m_sText = "";
		internal TextProperties m_TextProps = new TextProperties();
		internal PointF m_Position;
	}
}
