/*
 * Provides a modal design-time editor for an ImageExport value: EditValue opens an
 * NImageExportDialog on the object and its m_BaseControl, then disposes the dialog and hands back
 * the same object.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using Xceed.Chart.GLCore;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
	[ EditorBrowsableAttribute( EditorBrowsableState.Never ) ]
	internal class NImageExportTypeEditor : System.Drawing.Design.UITypeEditor
	{
		public NImageExportTypeEditor()
		{
		}

		public override UITypeEditorEditStyle GetEditStyle( ITypeDescriptorContext context )
		{
			return UITypeEditorEditStyle.Modal;
		}

		public override object EditValue( ITypeDescriptorContext context, IServiceProvider provider, object inObj )
		{
			ImageExport imageExport = (ImageExport)inObj;
			NImageExportDialog dialog = new NImageExportDialog( imageExport, imageExport.m_BaseControl );
			dialog.StartPosition = FormStartPosition.CenterParent;

			// The call blocks until the dialog closes and its result is ignored, so any edits must
			// be made on the passed instance itself.
			dialog.ShowDialog();
			dialog.Dispose();

			return inObj;
		}
	}
}
