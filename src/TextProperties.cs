using System.ComponentModel;
using System.Drawing;
using Xceed.Chart.GLCore;

namespace Xceed.Chart.Core
{
	[TypeConverter( typeof( ExpandableObjectConverter ) )]
	internal class TextProperties
	{
		internal Color m_Color = Color.Black;

		public Color Color
		{
			get { return m_Color; }
			set { m_Color = value; }
		}

		/// <summary>
		/// Hands the text and its position to the renderer; the camera is the one the position is
		/// given in.
		/// </summary>
		internal void Render( ChartControlScene scene, GLCamera camera, GLVector pos, string sText )
		{
			scene.RenderText( pos, sText, m_Color.Name );
		}

		public override string ToString()
		{
			return m_Color.Name;
		}
	}
}
