using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Xceed.Chart.Utilities;
using Xceed.Chart.Standard;

namespace Xceed.Chart.Core
{
	[ EditorBrowsable( EditorBrowsableState.Never )]
	internal class NPaletteUserControl : UserControlBase
	{
		protected Palette m_Palette;
		private System.Data.DataView DataView;
		private System.Windows.Forms.DataGrid DataGrid;

		#region class overrides

		/// <summary>
		/// Updates a new Palette object based on internal palette
		/// </summary>
		public override void UpdateObject( ref object obj )
		{
			// A null target is left alone and the grid is not read back.
			if( obj == null )
				return;

			UpdatePaletteFromGrid();
			// A clone is handed out so later grid edits do not reach the caller's palette.
			obj = m_Palette.Clone();
		}

		/// <summary>
		/// Updates the internal palette based on a Palette given as argument
		/// </summary>
		/// <param name="obj"></param>
		public override void UpdateFromObject( Object obj )
		{
			if( obj == null )
				return;

			// Working on a clone keeps the caller's palette untouched until UpdateObject.
			m_Palette = (Palette)((Palette)obj).Clone();
			UpdatePaletteGrid();
		}
		#endregion
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public NPaletteUserControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// Create a default palette
			m_Palette = new Palette();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.DataView = new System.Data.DataView();
			this.DataGrid = new System.Windows.Forms.DataGrid();
			((System.ComponentModel.ISupportInitialize)(this.DataView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.DataGrid)).BeginInit();
			this.SuspendLayout();
			// 
			// DataGrid
			// 
			this.DataGrid.CaptionVisible = false;
			this.DataGrid.DataMember = "";
			this.DataGrid.DataSource = this.DataView;
			this.DataGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.DataGrid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.DataGrid.Name = "DataGrid";
			this.DataGrid.Size = new System.Drawing.Size(366, 236);
			this.DataGrid.TabIndex = 0;
			// 
			// NPaletteUserControl
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.DataGrid});
			this.Name = "NPaletteUserControl";
			this.Size = new System.Drawing.Size(366, 236);
			((System.ComponentModel.ISupportInitialize)(this.DataView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.DataGrid)).EndInit();
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Creates and Updates a Palette Grid based on the internal palette
		/// </summary>
		private void UpdatePaletteGrid()
		{
			// Define a data table and its schema
			DataTable paletteTable = new DataTable( "Palette" );
			// The column names double as mapping names for the column styles below and must stay
			// equal to them.
			DataColumn column = paletteTable.Columns.Add( "Value" , typeof( System.Double ) );
			column.DefaultValue = 0.0F;
			column = paletteTable.Columns.Add( "Color" , typeof( System.Drawing.Color ) );
			column.DefaultValue = Color.Red;

			// Load the values into the rows
			IDictionaryEnumerator arrEnumerator = m_Palette.m_arrEntries.GetEnumerator();
			// Each palette entry becomes one row of value and colour, in the order the entry table
			// enumerates them.
			while( arrEnumerator.MoveNext() )
				paletteTable.Rows.Add( new object[2] {arrEnumerator.Key , arrEnumerator.Value} );

			// Finished building Data Table

			// Load the data contents in the Data View Object
			DataView.Table = paletteTable;

			// Prepare User Control for Display
			DataGrid.TableStyles.Clear();
			DataGridTableStyle tableStyle = new DataGridTableStyle();

			DataGridColumnStyle columnStyle = new DataGridTextBoxColumn();
			columnStyle.HeaderText = "Value";
			columnStyle.MappingName = "Value";
			tableStyle.GridColumnStyles.Add( columnStyle );

			columnStyle = new DataGridColorColumnStyle();
			columnStyle.HeaderText = "Color";
			columnStyle.MappingName = "Color";
			tableStyle.GridColumnStyles.Add( columnStyle );

			tableStyle.DataGrid = DataGrid;
			// Must equal the DataTable name "Palette" or the grid ignores this style.
			tableStyle.MappingName = "Palette";
			this.DataGrid.TableStyles.Add( tableStyle );
		}

		/// <summary>
		/// Updates the internal palette -  based on the current grid values.
		/// </summary>
		private void UpdatePaletteFromGrid()
		{
			// Clear internal palette
			m_Palette.Clear();

			// Update from grid
			for( int i = 0 ; i < DataView.Table.Rows.Count ; i++ )
			{
				// Columns are read by position, 0 value and 1 colour, so reordering the table
				// schema breaks this; the palette is cleared first, so rows fully replace it.
				m_Palette.Add( (double)DataView.Table.Rows[i][0] , (Color)DataView.Table.Rows[i][1] );
			}
		}
	}
}
