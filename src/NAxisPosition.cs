namespace Xceed.Chart.Core
{
	/// <summary>
	/// Places an axis at a value of another axis (its sync axis) while active.
	/// </summary>
	internal class NAxisPosition
	{
		internal int m_SyncAxisId;
		internal double m_dValue;
		internal bool m_bActive;
	}
}
