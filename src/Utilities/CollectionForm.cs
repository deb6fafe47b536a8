/*
 * Shows a list of working items beside a property grid; the grid edits whichever item is selected,
 * and every grid change rebuilds the list so the names follow the edits. Subclasses choose what
 * Add creates, which collection OK returns, and each row's name and icon. The rows are always
 * rebuilt from m_arrItems in order, so a row index is the index of its item, which GetSelectedItem
 * relies on. m_CollectionIn is only read; the result is put in m_CollectionOut, which only OK
 * sets.
 */
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Xceed.Chart.Utilities
{
	/// <summary>
	/// Edits a collection: the working items (copies of m_CollectionIn's) in a list, Add and
	/// Delete, a property grid on the selected item; OK puts the items, in order, into
	/// m_CollectionOut = CreateCollection().
	/// </summary>
	internal class CollectionForm : Form
	{
		internal object m_CollectionIn;
		internal object m_CollectionOut;
		/// <summary>
		/// Tooltips are set here and again in OnLoad, so texts assigned after construction still
		/// show.
		/// </summary>
		internal string m_sAddButtonTooltip = "Add";
		internal string m_sDeleteButtonTooltip = "Delete";
		internal ArrayList m_arrItems = new ArrayList();
		internal ListView m_ItemList = new ListView();
		internal PropertyGrid m_PropertyGrid = new PropertyGrid();
		internal Button m_AddButton = new Button();
		internal Button m_DeleteButton = new Button();
		internal Button m_OKButton = new Button();
		internal Button m_CancelButton = new Button();
		ToolTip m_ToolTip = new ToolTip();

		public CollectionForm( string sTitle, bool bTopLevel )
		{
			Text = sTitle;
			TopLevel = bTopLevel;
			ClientSize = new Size( 520, 340 );

			// Four blank 16 by 16 images give GetImageIndex overrides the indices 0 to 3.
			ImageList images = new ImageList();
			for( int i = 0; i < 4; i++ )
				images.Images.Add( new Bitmap( 16, 16 ) );
			m_ItemList.SmallImageList = images;
			m_ItemList.View = View.List;
			m_ItemList.MultiSelect = false;
			m_ItemList.HideSelection = false;
			m_ItemList.SetBounds( 8, 8, 200, 280 );
			// With no row selected, GetSelectedItem gives null, which empties the grid.
			m_ItemList.SelectedIndexChanged += delegate { m_PropertyGrid.SelectedObject = GetSelectedItem(); };

			m_PropertyGrid.SetBounds( 216, 8, 296, 280 );
			m_PropertyGrid.PropertyValueChanged += delegate { UpdateList(); };

			m_AddButton.Text = "Add";
			m_AddButton.SetBounds( 8, 300, 60, 28 );
			m_AddButton.Click += delegate
			{
				// The new item goes at the end, so after the rebuild its row is the last one;
				// selecting that row shows the item in the grid.
				m_arrItems.Add( OnAddButtonClicked() );
				UpdateList();
				m_ItemList.Items[ m_arrItems.Count - 1 ].Selected = true;
			};
			m_DeleteButton.Text = "Delete";
			m_DeleteButton.SetBounds( 76, 300, 60, 28 );
			m_DeleteButton.Click += delegate
			{
				object item = GetSelectedItem();
				if( item == null )
					return;
				m_arrItems.Remove( item );
				UpdateList();
				// The grid is emptied after UpdateList has restored the selection by index, so it
				// no longer shows the removed item.
				m_PropertyGrid.SelectedObject = null;
			};
			m_ToolTip.SetToolTip( m_AddButton, m_sAddButtonTooltip );
			m_ToolTip.SetToolTip( m_DeleteButton, m_sDeleteButtonTooltip );

			m_OKButton.Text = "OK";
			m_OKButton.SetBounds( 356, 300, 75, 28 );
			m_OKButton.Click += delegate
			{
				// CreateCollection's result must implement IList or this cast throws; the items go
				// in in list order.
				IList collection = (IList)CreateCollection();
				foreach( object item in m_arrItems )
					collection.Add( item );
				m_CollectionOut = collection;
				DialogResult = DialogResult.OK;
			};
			m_CancelButton.Text = "Cancel";
			// Cancel only closes the form: m_CollectionOut is left as it was, and the incoming
			// items were never changed.
			m_CancelButton.DialogResult = DialogResult.Cancel;
			m_CancelButton.SetBounds( 437, 300, 75, 28 );
			AcceptButton = m_OKButton;
			CancelButton = m_CancelButton;

			Controls.AddRange( new Control[] { m_ItemList, m_PropertyGrid, m_AddButton, m_DeleteButton, m_OKButton, m_CancelButton } );
		}

		/// <summary>
		/// Takes copies of the incoming items, so Cancel leaves them as they were.
		/// </summary>
		protected override void OnLoad( System.EventArgs e )
		{
			base.OnLoad( e );
			m_ToolTip.SetToolTip( m_AddButton, m_sAddButtonTooltip );
			m_ToolTip.SetToolTip( m_DeleteButton, m_sDeleteButtonTooltip );
			// Emptied first so that a second load does not keep the items of the first.
			m_arrItems.Clear();
			if( m_CollectionIn != null )
			{
				ReflectorReplicator replicator = new ReflectorReplicator();
				foreach( object item in (IEnumerable)m_CollectionIn )
					m_arrItems.Add( replicator.Replicate( item ) );
			}
			UpdateList();
		}

		object GetSelectedItem()
		{
			if( m_ItemList.SelectedIndices.Count == 0 )
				return null;
			return m_arrItems[ m_ItemList.SelectedIndices[ 0 ] ];
		}

		void UpdateList()
		{
			// The selected index is read before Items.Clear drops it, and it is restored only if
			// still in range. For example, deleting the selected last row of three leaves index 2
			// with two items, so no row is selected.
			int nSelected = m_ItemList.SelectedIndices.Count == 0 ? -1 : m_ItemList.SelectedIndices[ 0 ];
			m_ItemList.BeginUpdate();
			m_ItemList.Items.Clear();
			for( int i = 0; i < m_arrItems.Count; i++ )
				m_ItemList.Items.Add( GetObjectName( m_arrItems[ i ], i ), GetImageIndex( m_arrItems[ i ], i ) );
			m_ItemList.EndUpdate();
			if( nSelected >= 0 && nSelected < m_arrItems.Count )
				m_ItemList.Items[ nSelected ].Selected = true;
		}

		protected virtual object OnAddButtonClicked()
		{
			// Whatever this returns is appended as the new item.
			return null;
		}

		protected virtual object CreateCollection()
		{
			// Must give an IList that OK can fill.
			return new ArrayList();
		}

		protected virtual string GetObjectName( object obj, int index )
		{
			return obj.ToString();
		}

		protected virtual int GetImageIndex( object obj, int index )
		{
			// An index into the four images set up in the constructor.
			return 0;
		}
	}
}
