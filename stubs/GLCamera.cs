// Stand-in for the OpenGL layer: a camera keeps its settings; activating it changes no drawing
// here. No OpenGL is called.
namespace Xceed.Chart.GLCore
{
	internal enum GLProjectionType
	{
		GLProjectionPerspective,
		GLProjectionOrthographic2D
	}

	public class GLCamera
	{
		internal GLProjectionType m_Projection = GLProjectionType.GLProjectionPerspective;
		internal bool m_bUseJittering = true;
		internal bool m_bUseViewportMargins = true;

		internal GLProjectionType Projection
		{
			set { m_Projection = value; }
		}

		internal bool UseJittering
		{
			set { m_bUseJittering = value; }
		}

		internal bool UseViewportMargins
		{
			set { m_bUseViewportMargins = value; }
		}

		internal void Activate()
		{
		}
	}
}
