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
		/// <summary>
		/// The row the edit box was last filled for; -1 when no edit is open.
		/// </summary>
		int m_nEditRow = -1;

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

		/// <summary>
		/// The edit box starts with the cell's colour as a name or #RRGGBB.
		/// </summary>
		protected override void Edit( CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string displayText, bool cellIsVisible )
		{
			base.Edit( source, rowNum, bounds, readOnly, displayText, cellIsVisible );
			m_nEditRow = rowNum;
			object value = GetColumnValueAtRow( source, rowNum );
			if( string.IsNullOrEmpty( displayText ) && value is Color )
				TextBox.Text = ColorTranslator.ToHtml( (Color)value );
		}

		/// <summary>
		/// An empty edit box, or one filled for another row, keeps the cell's colour.
		/// </summary>
		protected override bool Commit( CurrencyManager dataSource, int rowNum )
		{
			bool bEdited = ( rowNum == m_nEditRow );
			m_nEditRow = -1;
			if( !bEdited || TextBox.Text.Trim().Length == 0 )
				return true;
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
