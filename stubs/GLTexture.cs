// Stand-in for the OpenGL layer: a texture made from an image; it records the planes it would
// be mapped with. No OpenGL is called.
using System.Drawing;

namespace Xceed.Chart.GLCore
{
	internal class GLTexture
	{
		GLDevice m_Device;
		internal Image m_Image;

		internal GLTexture( GLDevice device, Image image )
		{
			m_Device = device;
			m_Image = image;
		}

		internal void SetTextureGenerationPlanes( ref GLVector v1, ref GLVector v2, ref GLVector v3 )
		{
			m_Device.Record( "texture planes " + v1 + " " + v2 + " " + v3 );
		}
	}
}
