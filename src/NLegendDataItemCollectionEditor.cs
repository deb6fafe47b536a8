/*
 * Opens a modal LegendDataItemCollectionForm on a LegendDataItemCollection. Cancel returns the
 * original object and any other result returns m_CollectionOut. The form is disposed when the
 * using block exits.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
	[ EditorBrowsableAttribute( EditorBrowsableState.Never ) ]
	internal class NLegendDataItemCollectionEditor : System.Drawing.Design.UITypeEditor
	{
		public NLegendDataItemCollectionEditor()
		{
		}

		public override UITypeEditorEditStyle GetEditStyle( ITypeDescriptorContext context )
		{
			return UITypeEditorEditStyle.Modal;
		}

		public override object EditValue( ITypeDescriptorContext context, IServiceProvider provider, object inObj )
		{
			using ( LegendDataItemCollectionForm form = new LegendDataItemCollectionForm( true ) )
			{
				form.m_CollectionIn					= (LegendDataItemCollection)inObj;
				if ( form.ShowDialog() == DialogResult.Cancel )
					return inObj;
				else
					return form.m_CollectionOut;
			}
		}
	}
}
