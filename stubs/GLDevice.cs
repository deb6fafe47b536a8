// Stand-in for the OpenGL layer: instead of drawing, the device keeps one line of text per call
// that would draw or change drawing state, so a reader can follow a frame. No OpenGL is called.
using System.Collections.Generic;
using System.Globalization;

namespace Xceed.Chart.GLCore
{
	/// <summary>
	/// Refresh empties m_arrCalls and then calls OnRender, which does nothing here unless
	/// overridden, so the list holds only the calls made during the last OnRender. Pie slices are
	/// formatted with the invariant culture and at most two decimals, and each shape primitive is
	/// made once in the constructor and shared through its property.
	/// </summary>
	public class GLDevice
	{
		/// <summary>
		/// The calls of the last frame, in order; Refresh clears it.
		/// </summary>
		internal List<string> m_arrCalls = new List<string>();
		internal string m_sFill = "none";
		internal string m_sLine = "none";

		GLAxisParallelPrimitive m_Bar, m_Cylinder, m_Cone, m_InvertedCone, m_Pyramid, m_InvertedPyramid;
		GLAxisParallelPrimitive m_Sphere, m_SmoothEdgeBar, m_CutEdgeBar, m_Ellipse, m_Cross, m_DiagonalCross, m_Star;
		GLLine m_Line;
		GLQuad m_Quad2S;
		GLTexture m_CurrentTexture;

		public GLDevice()
		{
			m_Bar = new GLAxisParallelPrimitive( this, "bar" );
			m_Cylinder = new GLAxisParallelPrimitive( this, "cylinder" );
			m_Cone = new GLAxisParallelPrimitive( this, "cone" );
			m_InvertedCone = new GLAxisParallelPrimitive( this, "inverted cone" );
			m_Pyramid = new GLAxisParallelPrimitive( this, "pyramid" );
			m_InvertedPyramid = new GLAxisParallelPrimitive( this, "inverted pyramid" );
			m_Sphere = new GLAxisParallelPrimitive( this, "sphere" );
			m_SmoothEdgeBar = new GLAxisParallelPrimitive( this, "smooth edge bar" );
			m_CutEdgeBar = new GLAxisParallelPrimitive( this, "cut edge bar" );
			m_Ellipse = new GLAxisParallelPrimitive( this, "ellipse" );
			m_Cross = new GLAxisParallelPrimitive( this, "cross" );
			m_DiagonalCross = new GLAxisParallelPrimitive( this, "diagonal cross" );
			m_Star = new GLAxisParallelPrimitive( this, "star" );
			m_Line = new GLLine( this );
			m_Quad2S = new GLQuad( this );
		}

		public virtual void OnRender()
		{
		}

		internal void Refresh()
		{
			m_arrCalls.Clear();
			OnRender();
		}

		internal void Record( string sCall )
		{
			m_arrCalls.Add( sCall );
		}

		internal void Activate2DRendering()
		{
			Record( "2D on" );
		}

		internal void Deactivate2DRendering()
		{
			Record( "2D off" );
		}

		internal void FlushArrays()
		{
			Record( "flush" );
		}

		internal void RenderText( GLVector pos, string sText, string sColor )
		{
			Record( "text \"" + sText + "\" at " + pos + " color=" + sColor );
		}

		/// <summary>
		/// A pie, smooth edge pie or torus slice between two angles in degrees, around the Z axis.
		/// </summary>
		internal void RenderPieSlice( string sStyle, GLVector centre, float fInnerRadius, float fOuterRadius, float fDepth, float fBeginAngle, float fEndAngle, bool bBorder )
		{
			Record( string.Format( CultureInfo.InvariantCulture, "{0} slice{1} centre {2} radius {3:0.##}-{4:0.##} depth {5:0.##} angles {6:0.##}-{7:0.##} {8}",
				sStyle, bBorder ? " border" : "", centre, fInnerRadius, fOuterRadius, fDepth, fBeginAngle, fEndAngle, bBorder ? "line=" + m_sLine : "fill=" + m_sFill ) );
		}

		internal GLAxisParallelPrimitive Bar { get { return m_Bar; } }
		internal GLAxisParallelPrimitive Cylinder { get { return m_Cylinder; } }
		internal GLAxisParallelPrimitive Cone { get { return m_Cone; } }
		internal GLAxisParallelPrimitive InvertedCone { get { return m_InvertedCone; } }
		internal GLAxisParallelPrimitive Pyramid { get { return m_Pyramid; } }
		internal GLAxisParallelPrimitive InvertedPyramid { get { return m_InvertedPyramid; } }
		internal GLAxisParallelPrimitive Sphere { get { return m_Sphere; } }
		internal GLAxisParallelPrimitive SmoothEdgeBar { get { return m_SmoothEdgeBar; } }
		internal GLAxisParallelPrimitive CutEdgeBar { get { return m_CutEdgeBar; } }
		internal GLAxisParallelPrimitive Ellipse { get { return m_Ellipse; } }
		internal GLAxisParallelPrimitive Cross { get { return m_Cross; } }
		internal GLAxisParallelPrimitive DiagonalCross { get { return m_DiagonalCross; } }
		internal GLAxisParallelPrimitive Star { get { return m_Star; } }
		internal GLLine Line { get { return m_Line; } }
		internal GLQuad Quad2S { get { return m_Quad2S; } }

		internal GLTexture CurrentTexture
		{
			get { return m_CurrentTexture; }
			set { m_CurrentTexture = value; }
		}
	}
}
