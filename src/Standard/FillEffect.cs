using System.ComponentModel;
using System.Drawing;
using Xceed.Chart.Core;
using Xceed.Chart.GLCore;

namespace Xceed.Chart.Standard
{
	/// <summary>
	/// A fill colour with an optional image.
	/// </summary>
	[TypeConverter( typeof( ExpandableObjectConverter ) )]
	internal class FillEffect
	{
		internal Color m_Color;
		internal Image m_Image;

		public FillEffect() : this( Color.White )
		{
		}

		public FillEffect( Color color )
		{
			m_Color = color;
		}

		public Color Color
		{
			get { return m_Color; }
			set { m_Color = value; }
		}

		public Image Image
		{
			get { return m_Image; }
			set { m_Image = value; }
		}

		/// <summary>
		/// Normal is the fill pass and Border the outline pass: a fully transparent colour is
		/// skipped in the fill pass, nothing in the outline pass.
		/// </summary>
		internal bool MustBeSkippedInPass( RenderMode mode )
		{
			return mode == RenderMode.Normal && m_Color.A == 0;
		}

		internal void Activate( GLDevice device )
		{
			device.m_sFill = m_Color.Name;
			device.CurrentTexture = ( m_Image == null ) ? null : new GLTexture( device, m_Image );
			device.Record( "set fill " + m_Color.Name + ( m_Image == null ? "" : " image " + m_Image.Width + "x" + m_Image.Height ) );
		}

		public override string ToString()
		{
			return m_Color.Name;
		}
	}
}
