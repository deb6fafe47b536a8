namespace Xceed.Chart.Utilities
{
	public interface IRebindableParent
	{
		/// <summary>
		/// Returns this object when it is of the given type, else asks its own parent; null at the
		/// top.
		/// </summary>
		object ConvertTo( System.Type type );
	}
}
