using System.Drawing;
using System.Windows.Forms;
using Xceed.Chart.Standard;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// The fill behind everything and the frame around the control.
	/// </summary>
	internal class Background
	{
		internal FillEffect m_FillEffect = new FillEffect( Color.White );
		internal LineProperties m_FrameLineProps = new LineProperties( Color.Gray, 1 );

		/// <summary>
		/// The control's client area, from the scene's back-pointer to its control.
		/// </summary>
		static void SetClientQuad( ChartControlScene scene )
		{
			Size size = ( (Control)scene.GetParent() ).ClientSize;
			scene.Quad2S.v1.SetXYZ( 0, 0, 0 );
			scene.Quad2S.v2.SetXYZ( size.Width, 0, 0 );
			scene.Quad2S.v3.SetXYZ( size.Width, size.Height, 0 );
			scene.Quad2S.v4.SetXYZ( 0, size.Height, 0 );
		}

		internal void Render( ChartControlScene scene )
		{
			SetClientQuad( scene );
			m_FillEffect.Activate( scene );
			scene.Quad2S.Render();
		}

		internal void RenderFrame( ChartControlScene scene )
		{
			if( !m_FrameLineProps.CanRender() )
				return;
			SetClientQuad( scene );
			m_FrameLineProps.Activate( scene );
			scene.Quad2S.RenderBorder();
		}
	}
}
