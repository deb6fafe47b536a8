/*
 * Opens a modal NLegendCollectionForm on a LegendCollection. It returns the form's m_CollectionOut
 * when the dialog is not cancelled, or the original collection on Cancel. The using block disposes
 * the form in both cases.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;

namespace Xceed.Chart.Core 
{
	[ EditorBrowsableAttribute( EditorBrowsableState.Never ) ]
	internal class NLegendCollectionEditor : System.Drawing.Design.UITypeEditor 
	{
		public NLegendCollectionEditor() 
		{
		}

		public override UITypeEditorEditStyle GetEditStyle( ITypeDescriptorContext context ) 
		{
			return UITypeEditorEditStyle.Modal;
		}

		public override object EditValue( ITypeDescriptorContext context, IServiceProvider provider, object inObj ) 
		{
			using ( NLegendCollectionForm form = new NLegendCollectionForm( true ) )
			{
				form.m_CollectionIn	= (LegendCollection)inObj;
				if ( form.ShowDialog() == DialogResult.Cancel )
					return inObj;
				else
					return form.m_CollectionOut;
			}
		}
	}
}
