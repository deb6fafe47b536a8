/*
 * Edits a Legend through a property grid above a drop-down of predefined legend styles.
 * UpdateFromObject keeps the given legend, shows it in the grid and clears the combo. Picking a
 * style applies it straight to that same legend and refreshes the grid. UpdateObject does nothing,
 * so all edits land on the shown object itself rather than on a copy.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
	[ EditorBrowsable( EditorBrowsableState.Never )]
	internal class NLegendUserControl : UserControlBase
	{
		protected Legend m_Legend;

		private System.Windows.Forms.PropertyGrid PropertyGrid;
		private System.Windows.Forms.Panel Panel;
		private System.Windows.Forms.ComboBox LegendStyleCombo;
		private System.Windows.Forms.Label label1;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public NLegendUserControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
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
			this.PropertyGrid = new System.Windows.Forms.PropertyGrid();
			this.Panel = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.LegendStyleCombo = new System.Windows.Forms.ComboBox();
			this.Panel.SuspendLayout();
			this.SuspendLayout();
			// 
			// PropertyGrid
			// 
			this.PropertyGrid.CommandsVisibleIfAvailable = true;
			this.PropertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.PropertyGrid.LargeButtons = false;
			this.PropertyGrid.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.PropertyGrid.Name = "PropertyGrid";
			this.PropertyGrid.Size = new System.Drawing.Size(312, 229);
			this.PropertyGrid.TabIndex = 4;
			this.PropertyGrid.Text = "PropertyGrid";
			this.PropertyGrid.ViewBackColor = System.Drawing.SystemColors.Window;
			this.PropertyGrid.ViewForeColor = System.Drawing.SystemColors.WindowText;
			// 
			// Panel
			// 
			this.Panel.Controls.AddRange(new System.Windows.Forms.Control[] {
																				this.label1,
																				this.LegendStyleCombo});
			this.Panel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.Panel.Location = new System.Drawing.Point(0, 229);
			this.Panel.Name = "Panel";
			this.Panel.Size = new System.Drawing.Size(312, 40);
			this.Panel.TabIndex = 5;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(7, 14);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(151, 16);
			this.label1.TabIndex = 1;
			this.label1.Text = "Set Predefined Legend Style:";
			// 
			// LegendStyleCombo
			// 
			this.LegendStyleCombo.Anchor = ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right ) );
			this.LegendStyleCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.LegendStyleCombo.ItemHeight = 13;
			this.LegendStyleCombo.Items.AddRange(new object[] {
																  "Top",
																  "Bottom",
																  "Left",
																  "Right",
																  "TopRight",
																  "TopLeft"});
			this.LegendStyleCombo.Location = new System.Drawing.Point(161, 9);
			this.LegendStyleCombo.Name = "LegendStyleCombo";
			this.LegendStyleCombo.Size = new System.Drawing.Size(142, 21);
			this.LegendStyleCombo.TabIndex = 0;
			this.LegendStyleCombo.SelectedIndexChanged += new System.EventHandler(this.LegendStyleCombo_SelectedIndexChanged);
			// 
			// NLegendUserControl
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.PropertyGrid,
																		  this.Panel});
			this.Name = "NLegendUserControl";
			this.Size = new System.Drawing.Size(312, 269);
			this.Load += new System.EventHandler(this.NLegendUserControl_Load);
			this.Panel.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		private void NLegendUserControl_Load( object sender , System.EventArgs e )
		{
		
		}

		public override void UpdateObject( ref object obj )
		{
		}

		public override void UpdateFromObject( object obj )
		{
			m_Legend = (Legend)obj;
			PropertyGrid.SelectedObject = m_Legend;
			// Clearing the selection means no style is shown as current. If this changes the
			// index, the handler sees -1 and only refreshes the grid.
			LegendStyleCombo.SelectedIndex = -1;
		}

		private void LegendStyleCombo_SelectedIndexChanged( object sender , System.EventArgs e )
		{
			// The combo index is cast directly to PredefinedLegendStyle, so the item order Top,
			// Bottom, Left, Right, TopRight, TopLeft must match that enum's values (for example,
			// item 4 becomes value 4).
			if( ( m_Legend != null ) && ( LegendStyleCombo.SelectedIndex != -1 ) )
				m_Legend.SetPredefinedLegendStyle( (PredefinedLegendStyle)LegendStyleCombo.SelectedIndex );

			// Runs even when nothing was applied, so the grid reflects any properties the
			// predefined style changed.
			PropertyGrid.Refresh();
		}
	}
}
