/*
 * Computes the 3D box of one floating bar, whose y runs between the series' begin and end values,
 * and picks its default fill and border from the series. UpdateBackpointers must run first,
 * because every other member reads m_FloatBarSeries, which is set there and is not serialized.
 */
using System;
using Xceed.Chart.Utilities;
using Xceed.Chart.GLCore;

namespace Xceed.Chart.Core
{
  [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  internal class NFloatBarDataPoint : NDataPoint
  {
    [NonSerialized]
    protected FloatBarSeries m_FloatBarSeries;
    public NFloatBarDataPoint() : base()
    {
      
    }

    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public override void UpdateBackpointers(IRebindableParent parent)
    {
      base.UpdateBackpointers (parent);

      // Initialize shorter reference to series
      this.m_FloatBarSeries = (FloatBarSeries) this.m_Series;
    }

    public override void CalculateXDimCoordinates()
    {
      base.CalculateXDimCoordinates();

      // Shrinks the slot to m_nWidthPercent, keeping it centered. A size of 10 at 70 percent gives
      // absWidth 3, so begin moves +1.5 and end -1.5, leaving a width of 7.
      float absWidth = this.GetAbsXSize() * (100 - this.m_FloatBarSeries.m_nWidthPercent) / 100.0f;
      
      this.m_fXBegin += absWidth/2.0f;
      this.m_fXEnd   -= absWidth/2.0f;
    }

    public override void CalculateYDimCoordinates()
    {
      this.m_fYBegin = this.m_FloatBarSeries.m_VerticalAxis.GetValueCoordinate(CommonFunctions.ToDouble(this.m_FloatBarSeries.m_BeginValues.GetValueForIndex(this.m_nIndex)));
      this.m_fYEnd   = this.m_FloatBarSeries.m_VerticalAxis.GetValueCoordinate(CommonFunctions.ToDouble(this.m_FloatBarSeries.m_EndValues.GetValueForIndex(this.m_nIndex)));

    }
    
    public override void CalculateZDimCoordinates()
    {
      // GetSeriesBeginEnd returns begin >= end, so subtracting from begin and adding to end
      // shrinks the span toward its center. A depth of 20 at 50 percent trims 5 from each side.
      this.m_FloatBarSeries.m_DepthAxis.GetSeriesBeginEnd(this.m_Series.GetSeriesIndex(), ref this.m_fZBegin, ref this.m_fZEnd);
      
      float absDepth = this.GetAbsZSize() * (100 - this.m_FloatBarSeries.m_nDepthPercent) / 100.0f;

      this.m_fZBegin -= absDepth/2.0f;
      this.m_fZEnd   += absDepth/2.0f;
    }

    public override void DetermineFillAppearance()
    {
      if(this.m_Series.m_Appearance.m_FillMode == AppearanceFillMode.Default)
      {
        this.m_FillEffect = this.m_FloatBarSeries.m_FloatBarFillEffect;
      }
      else
      {
        base.DetermineFillAppearance();
      }
    }

    public override void DetermineLineAppearance()
    {
      if(this.m_Series.m_Appearance.m_LineMode == AppearanceLineMode.Default)
      {
        this.m_LineProps = this.m_FloatBarSeries.m_FloatBarBorder;
      }
      else
      {
        base.DetermineLineAppearance();
      }
    }

    public override void DetermineVertOrientation()
    {
      // The point is Up when the end value's coordinate is above the begin value's. Equal
      // coordinates count as Down.
      this.m_VertOrientation = this.m_fYEnd > this.m_fYBegin? 
        VerticalOrientation.Up : VerticalOrientation.Down;
    }

    public override bool CanRenderDataPoint()
    {
      if(!base.CanRenderDataPoint())
      {
        return false;
      }

      // A DBNull end value makes the point unrenderable even when the base accepts it.
      if(this.m_FloatBarSeries.EndValues.GetValueForIndex(this.m_nIndex) == System.DBNull.Value)
      {
        return false;
      }
          
      return true;
    }

    public override bool IsDataPointEmpty()
    {
      if(base.IsDataPointEmpty())
      {
        return true;
      }

      if(m_FloatBarSeries.EndValues[this.m_nIndex] == System.DBNull.Value)
      {
        return true;
      }

      return false;
    }
  }
}
