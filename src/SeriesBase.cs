namespace Xceed.Chart.Core
{
	internal abstract class SeriesBase
	{
		internal bool m_bVisible = true;
		internal string m_sName = "";

		public bool Visible
		{
			get { return m_bVisible; }
			set { m_bVisible = value; }
		}

		public string Name
		{
			get { return m_sName; }
			set { m_sName = value; }
		}

		internal abstract SeriesType GetSeriesType();

		/// <summary>
		/// A range whose min equals its max grows by half a unit on each side.
		/// </summary>
		internal void GetEqualMinMaxInflate( ref double rMin, ref double rMax )
		{
			if( rMin == rMax )
			{
				rMin -= 0.5;
				rMax += 0.5;
			}
		}
	}
}
