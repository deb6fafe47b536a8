/*
 * Chooses the fill and border for both ends of a high-low segment. When both data points are
 * non-empty, or when empty points use Normal mode, each end keeps its own point's appearance.
 * Otherwise both ends take the series' empty data point appearance.
 */
using Xceed.Chart.Standard;

namespace Xceed.Chart.Core
{
  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  internal class NHighLowSegment : NSegment
  {
    internal FillEffect m_CurDataPointFE;
    internal LineProperties m_CurDataPointLP;

    internal FillEffect m_PrevDataPointFE;
    internal LineProperties m_PrevDataPointLP;

    public NHighLowSegment()
    {
    }

    public override bool DetermineAppearance()
    {
      bool bRegularAppearance = false;

      // Regular appearance mode
      if((m_CurDataPoint.IsDataPointEmpty() == false) && 
       (m_PrevDataPoint.IsDataPointEmpty() == false))
      {
        bRegularAppearance = true;
      }
      else
      {
        // Marker mode leaves bRegularAppearance false, so it ends up the same as
        // DifferentAppearance, using the empty appearance.
        switch(m_Series.EmptyDataPointsAppearance.Mode)
        {
          case EmptyDataPointsAppearanceMode.Marker:
          {
            break;
          }
          
          case EmptyDataPointsAppearanceMode.DifferentAppearance:
          {
            bRegularAppearance = false;
            break;
          }
                      
          case EmptyDataPointsAppearanceMode.Normal:
          {
            bRegularAppearance = true;
            break;
          }
        }
      }

      if(bRegularAppearance == true)
      {
        this.m_CurDataPointFE  = this.m_CurDataPoint.m_FillEffect;
        this.m_CurDataPointLP  = this.m_CurDataPoint.m_LineProps;

        this.m_PrevDataPointFE = this.m_PrevDataPoint.m_FillEffect;
        this.m_PrevDataPointLP = this.m_PrevDataPoint.m_LineProps;
      }
      else
      {
        this.m_CurDataPointFE  = this.m_Series.EmptyDataPointsAppearance.m_FillEffect;
        this.m_CurDataPointLP  = this.m_Series.EmptyDataPointsAppearance.m_LineProps;
        
        this.m_PrevDataPointFE = this.m_Series.EmptyDataPointsAppearance.m_FillEffect;
        this.m_PrevDataPointLP = this.m_Series.EmptyDataPointsAppearance.m_LineProps;
      }

      // Always returns true: unlike NSegment, no render-pass check is made.
      return true;
    }
  }
}
