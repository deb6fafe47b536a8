/*
 * Drives the editors and user controls as a user would, by clicking buttons, selecting rows and
 * setting cells. Each test then checks what the editor hands back and whether the object it was
 * given is left alone. An editor's EditValue shows its form modally and blocks until the form
 * closes, so the clicks are queued beforehand with WhenShown and run from inside the modal loop.
 * Find and FindItem look up controls and property grid rows by type or label.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Xceed.Chart.Core;
using Xceed.Chart.Utilities;
using Xunit;

namespace Chart.Tests
{
	public class EditorTests
	{
		/// <summary>
		/// Runs the action on the first open form of type T once the modal loop of the editor
		/// under test is idle.
		/// </summary>
		static void WhenShown<T>( Action<T> action ) where T : Form
		{
			EventHandler handler = null;
			handler = delegate
			{
				foreach( Form form in Application.OpenForms )
				{
					if( form is T && form.Visible )
					{
						// The handler is unhooked before the action runs, so the action cannot run
						// twice; until a visible form of type T exists, the handler just waits for
						// the next Idle.
						Application.Idle -= handler;
						action( (T)form );
						return;
					}
				}
			};
			Application.Idle += handler;
		}

		static T Find<T>( Control parent ) where T : Control
		{
			foreach( Control child in parent.Controls )
			{
				// The search is depth-first: a child is checked before its own children, and the
				// first match in control order wins.
				T found = ( child as T ) ?? Find<T>( child );
				if( found != null )
					return found;
			}
			return null;
		}

		[Fact]
		public void LegendCollectionEditorReturnsANewCollectionOnOkAndTheOldOneOnCancel()
		{
			ChartControlBase control = TestChart.NewControl();
			LegendCollection legends = control.m_Legends;
			string[] arrNames = null;
			// Starting from one legend, two Adds give three rows; deleting the first leaves two,
			// whose names then show positions 0 and 1.
			WhenShown<NLegendCollectionForm>( form =>
			{
				form.m_AddButton.PerformClick();
				form.m_AddButton.PerformClick();
				form.m_ItemList.Items[ 0 ].Selected = true;
				form.m_DeleteButton.PerformClick();
				arrNames = new[] { form.m_ItemList.Items[ 0 ].Text, form.m_ItemList.Items[ 1 ].Text };
				form.m_OKButton.PerformClick();
			} );

			LegendCollection edited = (LegendCollection)new NLegendCollectionEditor().EditValue( null, null, legends );

			// OK gives a new collection of two legends, while the original still holds its one
			// legend.
			Assert.Equal( new[] { "Legend - 0", "Legend - 1" }, arrNames );
			Assert.NotSame( legends, edited );
			Assert.Equal( 2, edited.Count );
			Assert.Single( legends );

			// Cancel hands back the very collection that came in, with no legend added.
			WhenShown<NLegendCollectionForm>( form =>
			{
				form.m_AddButton.PerformClick();
				form.m_CancelButton.PerformClick();
			} );
			Assert.Same( legends, new NLegendCollectionEditor().EditValue( null, null, legends ) );
			Assert.Single( legends );
		}

		[Fact]
		public void LegendDataItemEditorEditsCopiesOfTheItems()
		{
			LegendDataItemCollection items = new LegendDataItemCollection();
			LegendDataItem item = new LegendDataItem( "Old", null );
			items.Add( item );
			WhenShown<LegendDataItemCollectionForm>( form =>
			{
				form.m_ItemList.Items[ 0 ].Selected = true;
				// The value is set on the working copy m_arrItems[0] through the grid's descriptor
				// for Text, as an edit in the grid would do.
				form.m_PropertyGrid.SelectedGridItem.Parent.GridItems[ "Text" ].PropertyDescriptor.SetValue( form.m_arrItems[ 0 ], "New" );
				form.m_OKButton.PerformClick();
			} );

			LegendDataItemCollection edited = (LegendDataItemCollection)new NLegendDataItemCollectionEditor().EditValue( null, null, items );

			// The returned item has the new text while the original item keeps Old, so the form
			// edited a copy.
			Assert.Equal( "New", ( (LegendDataItem)edited[ 0 ] ).m_sText );
			Assert.Equal( "Old", item.m_sText );
		}

		[Fact]
		public void LegendControlAppliesEachPredefinedStyle()
		{
			Legend legend = new Legend();
			NLegendUserControl legendControl = new NLegendUserControl();
			legendControl.UpdateFromObject( legend );
			ComboBox combo = Find<ComboBox>( legendControl );

			// The combo index equals the PredefinedLegendStyle value, and each choice sets both
			// the position and the layout.
			combo.SelectedIndex = (int)PredefinedLegendStyle.Bottom;
			Assert.Equal( new PointF( 50, 95 ), legend.m_Position );
			Assert.Equal( LegendLayout.Row, legend.m_Layout );

			combo.SelectedIndex = (int)PredefinedLegendStyle.TopLeft;
			Assert.Equal( new PointF( 5, 5 ), legend.m_Position );
			Assert.Equal( LegendLayout.Column, legend.m_Layout );
			Assert.Same( legend, Find<PropertyGrid>( legendControl ).SelectedObject );
		}

		[Fact]
		public void PaletteControlHandsBackAnEditedCopyAndLeavesTheOriginal()
		{
			Palette palette = new Palette();
			palette.Add( 0, Color.Blue );
			palette.Add( 100, Color.Red );
			NPaletteUserControl paletteControl = new NPaletteUserControl();
			paletteControl.UpdateFromObject( palette );
			DataTable table = ( (DataView)Find<DataGrid>( paletteControl ).DataSource ).Table;

			// Column 0 holds the value and column 1 the colour: row 0's colour becomes Green, and
			// row 1's value moves from 100 to 50.
			table.Rows[ 0 ][ 1 ] = Color.Green;
			table.Rows[ 1 ][ 0 ] = 50.0;
			object result = palette;
			paletteControl.UpdateObject( ref result );

			Palette edited = (Palette)result;
			// UpdateObject replaces result with a new palette whose keys, 0 and 50, stay sorted;
			// the original still has Blue at 0.
			Assert.NotSame( palette, edited );
			Assert.Equal( new object[] { 0.0, 50.0 }, new object[] { edited.m_arrEntries.GetKey( 0 ), edited.m_arrEntries.GetKey( 1 ) } );
			Assert.Equal( Color.Green, edited.m_arrEntries[ 0.0 ] );
			Assert.Equal( Color.Blue, palette.m_arrEntries[ 0.0 ] );
		}

		[Fact]
		public void ColourCellsTakeATypedHtmlColourAndKeepTheirOwnOtherwise()
		{
			Palette palette = new Palette();
			palette.Add( 0, Color.Blue );
			palette.Add( 100, Color.Red );
			NPaletteUserControl paletteControl = new NPaletteUserControl();
			paletteControl.UpdateFromObject( palette );
			using( Form form = new Form() )
			{
				form.Controls.Add( paletteControl );
				form.Show();
				DataGrid grid = Find<DataGrid>( paletteControl );
				DataGridTextBoxColumn colorColumn = (DataGridTextBoxColumn)grid.TableStyles[ 0 ].GridColumnStyles[ 1 ];

				// While editing, a colour cell shows the colour's name. The first cell is given an
				// HTML colour, and the second is ended without a change.
				grid.BeginEdit( colorColumn, 0 );
				Assert.Equal( "Blue", colorColumn.TextBox.Text );
				colorColumn.TextBox.Text = "#00FF00";
				grid.EndEdit( colorColumn, 0, false );
				grid.EndEdit( colorColumn, 1, false );
			}
			object result = palette;
			paletteControl.UpdateObject( ref result );

			// The colours are compared by ToArgb because Color equality also compares whether a
			// colour is named, so a parsed colour need not equal Color.FromArgb with the same
			// channels; the unedited Red stays Color.Red itself.
			Assert.Equal( new object[] { Color.FromArgb( 0, 255, 0 ).ToArgb(), Color.Red }, new object[] { ( (Color)( (Palette)result ).m_arrEntries[ 0.0 ] ).ToArgb(), ( (Palette)result ).m_arrEntries[ 100.0 ] } );
		}

		[Fact]
		public void ImageExportDialogStaysOpenWithoutAFileNameThenSavesTheChosenFormatAndSize()
		{
			ChartControlBase control = TestChart.NewControl();
			// A fresh temporary file name, which is deleted at the end.
			string sFile = Path.Combine( Path.GetTempPath(), Guid.NewGuid() + ".bmp" );
			string sMessage = null;
			WhenShown<NImageExportDialog>( dialog =>
			{
				// The first OK, with no file name, must show a message and leave the dialog open,
				// so the fields can be filled in and OK clicked again.
				dialog.m_OKButton.PerformClick();
				sMessage = dialog.m_MessageLabel.Text;
				dialog.m_FileNameText.Text = sFile;
				dialog.m_FormatCombo.SelectedIndex = 0;
				dialog.m_WidthUpDown.Value = 50;
				dialog.m_HeightUpDown.Value = 40;
				dialog.m_OKButton.PerformClick();
			} );

			// The editor hands back the same ImageExport object, and the saved bitmap has the
			// chosen size of 50 by 40 and the BMP format.
			Assert.Same( control.ImageExport, new NImageExportTypeEditor().EditValue( null, null, control.ImageExport ) );

			Assert.NotEmpty( sMessage );
			using( Bitmap saved = new Bitmap( sFile ) )
			{
				Assert.Equal( new Size( 50, 40 ), saved.Size );
				Assert.Equal( ImageFormat.Bmp.Guid, saved.RawFormat.Guid );
			}
			File.Delete( sFile );
		}

		[Fact]
		public void AppearanceExpandsInAPropertyGridWithoutItsDataSeriesProperties()
		{
			ChartControlBase control = TestChart.NewControl();
			LineSeries line = TestChart.Add<LineSeries>( control, 1.0 );
			PropertyGrid grid = new PropertyGrid();
			grid.SelectedObject = line;

			GridItem root = grid.SelectedGridItem;
			// SelectedGridItem may be a child row, so the loop walks up to the root to search all
			// properties.
			while( root.Parent != null )
				root = root.Parent;
			GridItem appearance = FindItem( root, "Appearance" );

			Assert.IsType<NAppearanceConverter>( appearance.PropertyDescriptor.Converter );
			Assert.NotNull( FindItem( appearance, "FillMode" ) );
			Assert.Null( FindItem( appearance, "FillEffects" ) );
		}

		static GridItem FindItem( GridItem parent, string sLabel )
		{
			foreach( GridItem item in parent.GridItems )
			{
				if( item.Label == sLabel )
					return item;
				GridItem found = FindItem( item, sLabel );
				// A match found below a category row counts, since categories only group
				// properties. Matches inside an expanded property are skipped, so FillEffects is
				// looked for only among Appearance's direct rows.
				if( found != null && item.GridItemType == GridItemType.Category )
					return found;
			}
			return null;
		}
	}
}
