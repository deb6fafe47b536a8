using System.Windows.Forms;

namespace Xceed.Chart.Utilities
{
	/// <summary>
	/// A control that edits an object: UpdateFromObject shows it, UpdateObject hands back the
	/// edited result.
	/// </summary>
	internal abstract class UserControlBase : UserControl
	{
		public abstract void UpdateObject( ref object obj );

		public abstract void UpdateFromObject( object obj );
	}
}
