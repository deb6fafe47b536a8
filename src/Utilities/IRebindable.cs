namespace Xceed.Chart.Utilities
{
	/// <summary>
	/// An object whose back-pointers (parent, chart, scene) are not serialized and are set again
	/// from its parent after loading or cloning.
	/// </summary>
	internal interface IRebindable
	{
		void UpdateBackpointers( IRebindableParent parent );
		void ClearBackpointers();
		void CreateNonSerializedObjects();
		IRebindableParent GetParent();
		void SetParent( IRebindableParent parent );
	}
}
