/*
 * A legend keeps a list of data items and a flag that Chart.PopulateLegend checks before adding
 * series items. The public properties expose these to a property grid, with DataItems edited
 * through NLegendDataItemCollectionEditor. SetPredefinedLegendStyle sets preset positions and
 * layouts, and Render turns the percent position into pixels of the scene's parent control.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using Xceed.Chart.GLCore;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// A box of data items (a colour and a text each) at a position given in percent of the
	/// control, laid out in a row or a column.
	/// </summary>
	internal class Legend
	{
		internal LegendDataItemCollection m_DataItems = new LegendDataItemCollection();
		internal bool m_bAutoPopulate = true;
		/// <summary>
		/// The default, (95, 5) laid out as a column, matches the TopRight preset.
		/// </summary>
		internal PointF m_Position = new PointF( 95, 5 );
		internal LegendLayout m_Layout = LegendLayout.Column;
		internal float m_fItemSize = 12;

		[Editor( typeof( NLegendDataItemCollectionEditor ), typeof( UITypeEditor ) )]
		public LegendDataItemCollection DataItems
		{
			get { return m_DataItems; }
			set { m_DataItems = value; }
		}

		public bool AutoPopulate
		{
			get { return m_bAutoPopulate; }
			set { m_bAutoPopulate = value; }
		}

		/// <summary>
		/// In percent of the control's width and height.
		/// </summary>
		public PointF Position
		{
			get { return m_Position; }
			set { m_Position = value; }
		}

		public LegendLayout Layout
		{
			get { return m_Layout; }
			set { m_Layout = value; }
		}

		/// <summary>
		/// A style not listed in the switch leaves both the position and the layout unchanged.
		/// </summary>
		internal void SetPredefinedLegendStyle( PredefinedLegendStyle style )
		{
			switch( style )
			{
				case PredefinedLegendStyle.Top:
					m_Position = new PointF( 50, 5 );
					m_Layout = LegendLayout.Row;
					break;
				case PredefinedLegendStyle.Bottom:
					m_Position = new PointF( 50, 95 );
					m_Layout = LegendLayout.Row;
					break;
				case PredefinedLegendStyle.Left:
					m_Position = new PointF( 5, 50 );
					m_Layout = LegendLayout.Column;
					break;
				case PredefinedLegendStyle.Right:
					m_Position = new PointF( 95, 50 );
					m_Layout = LegendLayout.Column;
					break;
				case PredefinedLegendStyle.TopRight:
					m_Position = new PointF( 95, 5 );
					m_Layout = LegendLayout.Column;
					break;
				case PredefinedLegendStyle.TopLeft:
					m_Position = new PointF( 5, 5 );
					m_Layout = LegendLayout.Column;
					break;
			}
		}

		/// <summary>
		/// Each item's colour box, with its text beside it.
		/// </summary>
		internal void Render( ChartControlScene scene )
		{
			// The scene's parent must be a Control. On a 400 by 300 client area, (95, 5) puts the
			// first box at (380, 15). With the default item size of 12, the text sits 18 to the
			// right, and the next item moves 18 down in a column or 72 right in a row. An item
			// with a null fill is drawn with the fill that was last activated.
			Size size = ( (Control)scene.GetParent() ).ClientSize;
			float fX = size.Width * m_Position.X / 100, fY = size.Height * m_Position.Y / 100;
			foreach( LegendDataItem item in m_DataItems )
			{
				if( item.m_FillEffect != null )
					item.m_FillEffect.Activate( scene );
				scene.Quad2S.v1.SetXYZ( fX, fY, 0 );
				scene.Quad2S.v2.SetXYZ( fX + m_fItemSize, fY, 0 );
				scene.Quad2S.v3.SetXYZ( fX + m_fItemSize, fY + m_fItemSize, 0 );
				scene.Quad2S.v4.SetXYZ( fX, fY + m_fItemSize, 0 );
				scene.Quad2S.Render();
				GLVector textPos = new GLVector();
				textPos.SetXYZ( fX + m_fItemSize * 1.5f, fY, 0 );
				item.m_TextProps.Render( scene, null, textPos, item.m_sText );
				if( m_Layout == LegendLayout.Column )
					fY += m_fItemSize * 1.5f;
				else
					fX += m_fItemSize * 6;
			}
		}
	}
}
