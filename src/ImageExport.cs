/*
 * Draws the control into a new bitmap of the asked size through DrawToBitmap and saves it in the
 * given format; m_BaseControl must be set before SaveToFile and is not serialized.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// Saves the control's image to a file.
	/// </summary>
	internal class ImageExport
	{
		[NonSerialized]
		internal ChartControlBase m_BaseControl;

		internal void SaveToFile( string sFileName, ImageFormat format, int nWidth, int nHeight )
		{
			// The using block disposes the bitmap even when Save throws.
			using( Bitmap bitmap = new Bitmap( nWidth, nHeight ) )
			{
				m_BaseControl.DrawToBitmap( bitmap, new Rectangle( 0, 0, nWidth, nHeight ) );
				bitmap.Save( sFileName, format );
			}
		}

		public override string ToString()
		{
			return "Image Export";
		}
	}
}
