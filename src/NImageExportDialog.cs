/*
 * A fixed dialog that collects a file name, a format and a pixel size. OK calls Save, which checks
 * the name and passes everything to ImageExport.SaveToFile, while Cancel and Escape close the
 * dialog with DialogResult.Cancel. The format combo's index selects from s_arrFormats and also
 * sets the save dialog's filter, so the format array, the combo items and the filter must keep the
 * same order: Bmp, Png, Jpeg, Gif.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// Asks for a file, a format and a size, then saves the control's image through ImageExport.
	/// </summary>
	internal class NImageExportDialog : Form
	{
		/// <summary>
		/// The order must match the combo items and the SaveFileDialog filter, since one index
		/// serves all three.
		/// </summary>
		static readonly ImageFormat[] s_arrFormats = { ImageFormat.Bmp, ImageFormat.Png, ImageFormat.Jpeg, ImageFormat.Gif };

		ImageExport m_ImageExport;
		internal TextBox m_FileNameText = new TextBox();
		internal Button m_BrowseButton = new Button();
		internal ComboBox m_FormatCombo = new ComboBox();
		internal NumericUpDown m_WidthUpDown = new NumericUpDown();
		internal NumericUpDown m_HeightUpDown = new NumericUpDown();
		internal Label m_MessageLabel = new Label();
		internal Button m_OKButton = new Button();
		internal Button m_CancelButton = new Button();

		public NImageExportDialog( ImageExport imageExport, ChartControlBase control )
		{
			m_ImageExport = imageExport;
			Text = "Image Export";
			ClientSize = new Size( 400, 190 );
			FormBorderStyle = FormBorderStyle.FixedDialog;

			AddLabel( "File name:", 14 );
			m_FileNameText.SetBounds( 90, 10, 210, 22 );
			m_BrowseButton.Text = "Browse...";
			m_BrowseButton.SetBounds( 308, 9, 80, 24 );
			m_BrowseButton.Click += delegate
			{
				using( SaveFileDialog dialog = new SaveFileDialog() )
				{
					dialog.Filter = "Bitmap|*.bmp|PNG|*.png|JPEG|*.jpg|GIF|*.gif";
					// FilterIndex counts from 1, so the combo's default Png, at index 1, selects
					// the second filter.
					dialog.FilterIndex = m_FormatCombo.SelectedIndex + 1;
					if( dialog.ShowDialog( this ) == DialogResult.OK )
						m_FileNameText.Text = dialog.FileName;
				}
			};

			AddLabel( "Format:", 46 );
			m_FormatCombo.DropDownStyle = ComboBoxStyle.DropDownList;
			m_FormatCombo.Items.AddRange( new object[] { "Bmp", "Png", "Jpeg", "Gif" } );
			m_FormatCombo.SelectedIndex = 1;
			m_FormatCombo.SetBounds( 90, 42, 120, 22 );

			AddLabel( "Width:", 78 );
			// Width and height start from the control's size and are limited to 1 to 10000.
			SetupSize( m_WidthUpDown, 74, control.Width );
			AddLabel( "Height:", 110 );
			SetupSize( m_HeightUpDown, 106, control.Height );

			m_MessageLabel.SetBounds( 10, 158, 210, 22 );
			m_MessageLabel.ForeColor = Color.DarkRed;
			m_OKButton.Text = "OK";
			m_OKButton.SetBounds( 228, 154, 75, 28 );
			// OK does not set DialogResult itself; only a successful Save does, so the dialog
			// stays open when the file name is missing.
			m_OKButton.Click += delegate { Save(); };
			m_CancelButton.Text = "Cancel";
			m_CancelButton.DialogResult = DialogResult.Cancel;
			m_CancelButton.SetBounds( 313, 154, 75, 28 );
			// Makes Escape press the Cancel button.
			CancelButton = m_CancelButton;
			Controls.AddRange( new Control[] { m_FileNameText, m_BrowseButton, m_FormatCombo, m_WidthUpDown, m_HeightUpDown, m_MessageLabel, m_OKButton, m_CancelButton } );
		}

		void AddLabel( string sText, int nTop )
		{
			Label label = new Label();
			label.Text = sText;
			label.SetBounds( 10, nTop, 78, 20 );
			Controls.Add( label );
		}

		void SetupSize( NumericUpDown upDown, int nTop, int nValue )
		{
			upDown.Minimum = 1;
			upDown.Maximum = 10000;
			// Setting Value below Minimum throws ArgumentOutOfRangeException, so a control width
			// or height of 0 is raised to 1 first.
			upDown.Value = Math.Max( 1, nValue );
			upDown.SetBounds( 90, nTop, 80, 22 );
		}

		/// <summary>
		/// Saves and closes; without a file name it stays open and says so.
		/// </summary>
		void Save()
		{
			// A name made only of whitespace counts as empty; otherwise the name is trimmed before
			// saving.
			if( m_FileNameText.Text.Trim().Length == 0 )
			{
				m_MessageLabel.Text = "Please enter a file name.";
				return;
			}
			m_ImageExport.SaveToFile( m_FileNameText.Text.Trim(), s_arrFormats[ m_FormatCombo.SelectedIndex ], (int)m_WidthUpDown.Value, (int)m_HeightUpDown.Value );
			// Setting DialogResult on a form shown modally closes it.
			DialogResult = DialogResult.OK;
		}
	}
}
