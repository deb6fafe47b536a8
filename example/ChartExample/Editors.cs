// The "editors" part of the example: a form with property grids on the control and on a line
// series, a legend control and a palette control, as a designer would show them.
using System;
using System.Drawing;
using System.Windows.Forms;
using Xceed.Chart.Core;

namespace ChartExample
{
	static class Editors
	{
		/// <summary>
		/// Shows the control itself and its first chart's first series in two property grids, the
		/// first legend in a legend control, and a three-entry palette in a palette control, then
		/// blocks until the form is closed.
		/// </summary>
		internal static void Show( ChartControlBase control )
		{
			Form form = new Form();
			form.Text = "Chart editors";
			form.ClientSize = new Size( 1000, 560 );

			PropertyGrid controlGrid = new PropertyGrid();
			controlGrid.SetBounds( 0, 0, 330, 280 );
			controlGrid.SelectedObject = control;
			PropertyGrid seriesGrid = new PropertyGrid();
			seriesGrid.SetBounds( 0, 280, 330, 280 );
			// Indexes chart 0 and series 0 directly, so the control must hold at least one chart
			// with at least one series or this throws.
			seriesGrid.SelectedObject = control.m_Charts[ 0 ].Series[ 0 ];
			seriesGrid.ExpandAllGridItems();

			NLegendUserControl legendControl = new NLegendUserControl();
			legendControl.SetBounds( 340, 0, 320, 280 );
			legendControl.UpdateFromObject( control.m_Legends[ 0 ] );

			// Three entries keyed 0, 50 and 100, coloured blue, yellow and red.
			Palette palette = new Palette();
			palette.Add( 0, Color.Blue );
			palette.Add( 50, Color.Yellow );
			palette.Add( 100, Color.Red );
			NPaletteUserControl paletteControl = new NPaletteUserControl();
			paletteControl.SetBounds( 670, 0, 320, 280 );
			paletteControl.UpdateFromObject( palette );

			Button closeButton = new Button();
			closeButton.Text = "Close";
			closeButton.SetBounds( 910, 520, 80, 28 );
			closeButton.Click += delegate { form.Close(); };
			form.Controls.AddRange( new Control[] { controlGrid, seriesGrid, legendControl, paletteControl, closeButton } );
			// On closing, the edits in the two user controls are written back. UpdateObject takes
			// the object by ref, so the result is read from the variable afterwards and not from
			// the object first passed in.
			form.FormClosing += delegate
			{
				object legend = control.m_Legends[ 0 ];
				legendControl.UpdateObject( ref legend );
				Legend l = (Legend)legend;
				Console.WriteLine( "legend: position " + l.m_Position + ", layout " + l.m_Layout );
				object edited = palette;
				paletteControl.UpdateObject( ref edited );
				// Entries are read as DictionaryEntry pairs whose values are cast to Color, so
				// every value in m_arrEntries must be a Color.
				foreach( System.Collections.DictionaryEntry entry in ( (Palette)edited ).m_arrEntries )
					Console.WriteLine( "palette: " + entry.Key + " " + ( (Color)entry.Value ).Name );
			};
			// Application.Run returns only after the form closes, so Show blocks its caller until
			// then.
			Application.Run( form );
		}
	}
}
