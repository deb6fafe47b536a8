// Stand-in for the OpenGL layer: a line between v1 and v2, recorded on its device. No OpenGL is
// called.
namespace Xceed.Chart.GLCore
{
	internal class GLLine
	{
		public GLVector v1;
		public GLVector v2;
		GLDevice m_Device;

		internal GLLine( GLDevice device )
		{
			m_Device = device;
		}

		internal void RenderBorder()
		{
			m_Device.Record( "line " + v1 + " " + v2 + " line=" + m_Device.m_sLine );
		}

		internal void RenderBorderOverlap()
		{
			m_Device.Record( "line overlap " + v1 + " " + v2 + " line=" + m_Device.m_sLine );
		}
	}
}
