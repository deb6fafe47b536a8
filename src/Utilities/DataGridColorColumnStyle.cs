using System.Drawing;
using System.Windows.Forms;

namespace Xceed.Chart.Utilities
{
	/// <summary>
	/// A grid column of colours: each cell shows a swatch and the colour's name, and takes a typed
	/// colour name or #RRGGBB.
	/// </summary>
	internal class DataGridColorColumnStyle : DataGridTextBoxColumn
	{
		protected override void Paint( Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight )
		{
			object value = GetColumnValueAtRow( source, rowNum );
			g.FillRectangle( backBrush, bounds );
			if( !( value is Color ) )
				return;
			Color color = (Color)value;
			Rectangle swatch = new Rectangle( bounds.X + 2, bounds.Y + 2, bounds.Height - 4, bounds.Height - 4 );
			using( Brush brush = new SolidBrush( color ) )
				g.FillRectangle( brush, swatch );
			g.DrawRectangle( Pens.Black, swatch );
			g.DrawString( ColorTranslator.ToHtml( color ), DataGridTableStyle.DataGrid.Font, foreBrush, swatch.Right + 4, bounds.Y + 2 );
		}

		protected override bool Commit( CurrencyManager dataSource, int rowNum )
		{
			try
			{
				SetColumnValueAtRow( dataSource, rowNum, ColorTranslator.FromHtml( TextBox.Text.Trim() ) );
			}
			catch( System.Exception )
			{
				return false;
			}
			return true;
		}
	}
}
