// Stand-in for the OpenGL layer: a two-sided quad v1..v4, recorded on its device. No OpenGL is
// called.
namespace Xceed.Chart.GLCore
{
	internal class GLQuad
	{
		public GLVector v1;
		public GLVector v2;
		public GLVector v3;
		public GLVector v4;
		GLDevice m_Device;

		internal GLQuad( GLDevice device )
		{
			m_Device = device;
		}

		internal void Render()
		{
			m_Device.Record( "quad " + v1 + " " + v2 + " " + v3 + " " + v4 + " fill=" + m_Device.m_sFill );
		}

		internal void RenderBorder()
		{
			m_Device.Record( "quad border " + v1 + " " + v2 + " " + v3 + " " + v4 + " line=" + m_Device.m_sLine );
		}
	}
}
