using System.ComponentModel;
using System.Drawing;
using Xceed.Chart.GLCore;

namespace Xceed.Chart.Standard
{
	/// <summary>
	/// The colour and width of a line or an outline.
	/// </summary>
	[TypeConverter( typeof( ExpandableObjectConverter ) )]
	internal class LineProperties
	{
		internal Color m_Color;
		internal float m_fWidth;

		public LineProperties() : this( Color.Black, 1 )
		{
		}

		public LineProperties( Color color, float fWidth )
		{
			m_Color = color;
			m_fWidth = fWidth;
		}

		public Color Color
		{
			get { return m_Color; }
			set { m_Color = value; }
		}

		public float Width
		{
			get { return m_fWidth; }
			set { m_fWidth = value; }
		}

		internal bool CanRender()
		{
			return m_fWidth > 0 && m_Color.A != 0;
		}

		internal void Activate( GLDevice device )
		{
			device.m_sLine = m_Color.Name;
			device.Record( "set line " + m_Color.Name + " width " + m_fWidth );
		}

		/// <summary>
		/// As Activate, with polygon offset on so the line shows over a polygon in the same plane.
		/// </summary>
		internal void ActivateOffset( GLDevice device )
		{
			device.m_sLine = m_Color.Name;
			device.Record( "set line " + m_Color.Name + " width " + m_fWidth + " offset" );
		}

		public override string ToString()
		{
			return m_Color.Name + ", " + m_fWidth;
		}
	}
}
