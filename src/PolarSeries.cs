using System.Drawing;
using Xceed.Chart.Standard;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// Points placed by value and angle on the chart's polar axis, joined by lines.
	/// </summary>
	internal class PolarSeries : Series
	{
		internal DataSeries m_Angles = new DataSeries();
		internal FillEffect m_PolarFillEffect = new FillEffect( Color.CornflowerBlue );
		internal LineProperties m_PolarBorder = new LineProperties( Color.DarkBlue, 1 );

		public PolarSeries()
		{
			SetDataPoint( new NPolarDataPoint(), m_PolarFillEffect, m_PolarBorder );
		}

		internal override SeriesType GetSeriesType()
		{
			return SeriesType.Polar;
		}

		internal override bool SupportsMarkers()
		{
			return true;
		}

		/// <summary>
		/// A small depth step per series, so polar series lie apart.
		/// </summary>
		internal float GetPolarSeriesZOffset()
		{
			return GetSeriesIndex() * 0.1f;
		}

		internal override NSegment CreateSegment()
		{
			return new NSegment();
		}
	}
}
