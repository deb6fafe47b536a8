using Xceed.Chart.Standard;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// A text at a value of its axis, moved by an offset along an angle in degrees, with a leader
	/// line back to the axis.
	/// </summary>
	internal class AxisLabel
	{
		internal string m_sText = "";
		internal double m_dValue;
		internal int m_nAngle = 90;
		internal float m_fOffset = 10;
		internal TextProperties m_TextProps = new TextProperties();
		internal LineProperties m_LineProps = new LineProperties();

		internal TextProperties TextProps
		{
			get { return m_TextProps; }
		}

		internal LineProperties LineProps
		{
			get { return m_LineProps; }
		}
	}
}
