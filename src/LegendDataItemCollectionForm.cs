/*
 * A collection editor form for legend data items. Add creates a blank item, a new
 * LegendDataItemCollection holds the edited list, and each entry is listed as "Item - " with its
 * index and text, for example "Item - 2 Sales", always with image 1.
 */
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
	internal class LegendDataItemCollectionForm : CollectionForm
	{
		public LegendDataItemCollectionForm( bool bTopLevel ) : base( "Legend Data Item Collection Editor", bTopLevel )
		{
			m_sAddButtonTooltip = "Add Legend Data Item";
			m_sDeleteButtonTooltip = "Delete Legend Data Item";
		}

		protected override object OnAddButtonClicked()
		{
			return new LegendDataItem();
		}

		protected override object CreateCollection()
		{
			return new LegendDataItemCollection();
		}

		protected override string GetObjectName( object obj, int index )
		{
			return "Item - " + index + " " + ( (LegendDataItem)obj ).m_sText;
		}

		protected override int GetImageIndex( object obj, int index )
		{
			return 1;
		}
	}
}
