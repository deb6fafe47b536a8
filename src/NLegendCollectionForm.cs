/*
 * Adapts CollectionForm to legends by setting the window title and button tooltips. It supplies a
 * new Legend for Add, a new LegendCollection when the base form needs a collection, the display
 * name "Legend - n" from the item index, and image index 2 for every item.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Xceed.Chart.Standard;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
	[ EditorBrowsableAttribute( EditorBrowsableState.Never ) ]
	internal class NLegendCollectionForm : CollectionForm
	{
		public NLegendCollectionForm( bool bTopLevel ) : base( "Legend Collection Editor", bTopLevel )
		{
			m_sAddButtonTooltip		= "Add Legend";
			m_sDeleteButtonTooltip	= "Delete Legend";
		}

		protected override object OnAddButtonClicked( )
		{
			return new Legend();
		}

		protected override object CreateCollection( )
		{
			return new LegendCollection();
		}

		protected override string GetObjectName( object obj , int index )
		{
			return "Legend - "+index.ToString();
		}

		protected override int GetImageIndex( object obj, int index )
		{
			return 2;
		}
	}
}
