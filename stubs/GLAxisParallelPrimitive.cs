// Stand-in for the OpenGL layer: a box-shaped primitive (bar, cone, sphere, ...) that records
// where it would be drawn on its device. No OpenGL is called.
namespace Xceed.Chart.GLCore
{
	internal class GLAxisParallelPrimitive
	{
		GLDevice m_Device;
		string m_sName;

		internal GLAxisParallelPrimitive( GLDevice device, string sName )
		{
			m_Device = device;
			m_sName = sName;
		}

		internal void Render( GLVector centre, GLVector size )
		{
			m_Device.Record( m_sName + " centre " + centre + " size " + size + " fill=" + m_Device.m_sFill );
		}

		internal void RenderBorder( GLVector centre, GLVector size )
		{
			m_Device.Record( m_sName + " border centre " + centre + " size " + size + " line=" + m_Device.m_sLine );
		}
	}
}
