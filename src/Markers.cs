using System.ComponentModel;
using System.Drawing;
using Xceed.Chart.Standard;

namespace Xceed.Chart.Core
{
	[TypeConverter( typeof( ExpandableObjectConverter ) )]
	internal class Markers
	{
		internal bool m_bVisible;
		internal FillEffect m_FillEffect = new FillEffect( Color.Yellow );
		internal LineProperties m_LineProps = new LineProperties();
		internal PointStyle m_Style = PointStyle.Bar;
		internal float m_fSize = 3;
		internal bool m_bAutoDepth = true;

		public bool Visible
		{
			get { return m_bVisible; }
			set { m_bVisible = value; }
		}

		/// <summary>
		/// Without auto depth, markers are as deep as they are large.
		/// </summary>
		internal float Depth
		{
			get { return m_fSize; }
		}
	}
}
