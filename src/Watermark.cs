using System.Drawing;
using Xceed.Chart.Standard;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// An image over a rectangle of the control, drawn behind the charts or in front of them.
	/// </summary>
	internal class Watermark
	{
		internal FillEffect m_FillEffect = new FillEffect( Color.White );
		internal Rectangle m_Rect;
		internal bool m_bFront;
	}
}
