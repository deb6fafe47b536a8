using System.ComponentModel;
using System.Drawing;
using Xceed.Chart.Standard;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// How empty (DBNull) data points show: as the others (Normal), with their own fill and line
	/// (DifferentAppearance), or as a marker only (Marker).
	/// </summary>
	[TypeConverter( typeof( ExpandableObjectConverter ) )]
	internal class EmptyDataPointsAppearance
	{
		internal EmptyDataPointsAppearanceMode m_Mode = EmptyDataPointsAppearanceMode.Normal;
		internal FillEffect m_FillEffect = new FillEffect( Color.LightGray );
		internal LineProperties m_LineProps = new LineProperties( Color.Gray, 1 );
		internal Markers m_Markers = new Markers();

		public EmptyDataPointsAppearance()
		{
			m_Markers.m_bVisible = true;
			m_Markers.m_FillEffect = new FillEffect( Color.Gray );
		}

		public EmptyDataPointsAppearanceMode Mode
		{
			get { return m_Mode; }
			set { m_Mode = value; }
		}
	}
}
