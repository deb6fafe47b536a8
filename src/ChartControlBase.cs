using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using Xceed.Chart.GLCore;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// The chart control: owns the background, watermarks, charts, legends and labels and the
	/// scene that renders them. The tree below it is bound when it is created and on Refresh.
	/// </summary>
	public class ChartControlBase : UserControl, IRebindableParent
	{
		internal Background m_Background = new Background();
		internal WatermarkCollection m_Watermarks = new WatermarkCollection();
		internal ChartCollection m_Charts = new ChartCollection();
		internal LegendCollection m_Legends = new LegendCollection();
		internal LabelCollection m_Labels = new LabelCollection();
		internal ImageExport m_ImageExport = new ImageExport();
		internal ChartControlScene m_Scene = new ChartControlScene();

		public ChartControlBase()
		{
			m_Charts.Add( new Chart() );
			m_Legends.Add( new Legend() );
			m_ImageExport.m_BaseControl = this;
			UpdateBackpointers();
		}

		public object ConvertTo( Type type )
		{
			return type.IsInstanceOfType( this ) ? this : null;
		}

		void UpdateBackpointers()
		{
			new ReflectorReplicator().UpdateBackpointers( this, null );
		}

		[Editor( typeof( NLegendCollectionEditor ), typeof( UITypeEditor ) )]
		public object Legends
		{
			get { return m_Legends; }
			set { m_Legends = (LegendCollection)value; }
		}

		[Editor( typeof( NImageExportTypeEditor ), typeof( UITypeEditor ) )]
		[TypeConverter( typeof( ExpandableObjectConverter ) )]
		public object ImageExport
		{
			get { return m_ImageExport; }
		}

		/// <summary>
		/// Binds the tree again and renders with the auto legends rebuilt, then repaints.
		/// </summary>
		public override void Refresh()
		{
			UpdateBackpointers();
			m_Scene.Refresh();
			base.Refresh();
		}

		/// <summary>
		/// A repaint binds the tree and renders the scene keeping the legends' items.
		/// </summary>
		protected override void OnPaint( PaintEventArgs e )
		{
			base.OnPaint( e );
			UpdateBackpointers();
			( (GLDevice)m_Scene ).Refresh();
		}
	}
}
