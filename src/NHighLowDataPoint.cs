/*
 * Computes one high-low data point: its y span between the series' high values (m_Values) and low
 * values, its z depth within the series slot, and whether it points up or down. That direction
 * selects the series' high or low fill and border by default. Calculate fills the values, the
 * orientation and then the x/y coordinates, in that order. CalculateForAppearance fills only the
 * values and the orientation, so appearance can be chosen without geometry. UpdateBackpointers
 * must run first, since all of these read m_HighLowSeries.
 */
using System;
using Xceed.Chart.Utilities;
using Xceed.Chart.GLCore;
using Xceed.Chart.Standard;

namespace Xceed.Chart.Core
{
  [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  internal class NHighLowDataPoint : NXYScatterDataPoint
  {
    [NonSerialized]
    protected HighLowSeries m_HighLowSeries;

    protected double m_dEndValue;

    public NHighLowDataPoint() : base()
    {      
    }

    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public override void UpdateBackpointers(IRebindableParent parent)
    {
      base.UpdateBackpointers (parent);

      // Initialize shorter reference to series
      this.m_HighLowSeries = (HighLowSeries) this.m_Series;
    }

    public override void Calculate()
    {
      // Initialize current & prev value
      this.m_dCurValue = CommonFunctions.ToDouble(this.m_HighLowSeries.m_Values.GetValueForIndex(this.m_nIndex));
      this.m_dEndValue = CommonFunctions.ToDouble(this.m_HighLowSeries.m_LowValues.GetValueForIndex(this.m_nIndex));

      // Determine vert orientation
      this.DetermineVertOrientation();

      // Calculate dims
      this.CalculateXDimCoordinates();
      this.CalculateYDimCoordinates();
    }
    
    public override void CalculateYDimCoordinates()
    {
      // The high value's coordinate goes to m_fYEnd and the low value's to m_fYBegin.
      this.m_fYEnd = this.m_Series.m_VerticalAxis.GetValueCoordinate(CommonFunctions.ToDouble(this.m_Values.GetValueForIndex(this.m_nIndex)));
      this.m_fYBegin = this.m_Series.m_VerticalAxis.GetValueCoordinate(CommonFunctions.ToDouble(this.m_HighLowSeries.m_LowValues.GetValueForIndex(this.m_nIndex)));

    }
    
    public override void CalculateZDimCoordinates()
    {
      this.m_Series.m_DepthAxis.GetSeriesBeginEnd(this.m_Series.GetSeriesIndex(), ref this.m_fZBegin, ref this.m_fZEnd);
      
      // Trims the slot's z span to m_nDepthPercent around its center. A span of 20 at 80 percent
      // loses 2 from each side.
      float absDepth = this.GetAbsZSize() * (100 - this.m_HighLowSeries.m_nDepthPercent) / 100.0f;

      this.m_fZBegin -= absDepth/2.0f;
      this.m_fZEnd   += absDepth/2.0f;
    }

    public override void DetermineFillAppearance()
    {
      if(this.m_Series.m_Appearance.m_FillMode == AppearanceFillMode.Default)
      {
        if(this.m_VertOrientation == VerticalOrientation.Up)
        {
          this.m_FillEffect = this.m_HighLowSeries.m_HighFillEffect;
        }
        else
        {
          this.m_FillEffect = this.m_HighLowSeries.m_LowFillEffect;
        }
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
        if(this.m_VertOrientation == VerticalOrientation.Up)
        {
          this.m_LineProps = this.m_HighLowSeries.m_HighBorder;
        }
        else
        {
          this.m_LineProps = this.m_HighLowSeries.m_LowBorder;
        }
      }
      else
      {
        base.DetermineLineAppearance();
      }

    }
    
    public override void DetermineVertOrientation()
    {
      // The point is Down only when the high value is below the low value. Equal values count as
      // Up.
      if(this.m_dCurValue < this.m_dEndValue)
      {
        this.m_VertOrientation = VerticalOrientation.Down;
      }
      else
      {
        this.m_VertOrientation = VerticalOrientation.Up;
      }

    }

    /// <summary>
    /// Whatever the base decides, this always reports the appearance as usable.
    /// </summary>
    public override bool DetermineAppearance()
    {
      base.DetermineAppearance();

      return true;
    }
    
    public override GLVector GetLabelBeginVector()
    {
      GLVector vecBegin = new GLVector();
      
      vecBegin.x = this.GetXCenter();
      vecBegin.z = this.GetZCenter();

      // Bottom anchors the label at m_fYEnd (the high value's coordinate) and Top at m_fYBegin
      // (the low value's). An alignment not listed leaves y at 0 from the new vector.
      switch(this.m_Series.m_DataLabels.m_VerticalAlign)
      {
        case VerticalAlign.Center:
        {
          vecBegin.y = this.GetYCenter();
          break;
        }
        
        case VerticalAlign.Bottom:
        {
          vecBegin.y = this.m_fYEnd;
          break;
        }
        
        case VerticalAlign.Top:
        {
          vecBegin.y = this.m_fYBegin;
          break;
        }
      }

      return vecBegin;
    }

    public override void CalculateForAppearance()
    {
      // Initialize current & prev value
      this.m_dCurValue = CommonFunctions.ToDouble(this.m_HighLowSeries.m_Values.GetValueForIndex(this.m_nIndex));
      this.m_dEndValue = CommonFunctions.ToDouble(this.m_HighLowSeries.m_LowValues.GetValueForIndex(this.m_nIndex));

      // Determine vert orientation
      this.DetermineVertOrientation();
    }

    public override bool IsDataPointEmpty()
    {
      if(base.IsDataPointEmpty())
      {
        return true;
      }

      // A DBNull low value makes the point empty even when its high value is present.
      if(m_HighLowSeries.m_LowValues[this.m_nIndex] == System.DBNull.Value)
      {
        return true;
      }

      return false;
    }

    public override bool CanRenderDataPoint()
    {
      if(!base.CanRenderDataPoint())
      {
        return false;
      }

      // The same low-value check applies to rendering, after the base's own checks.
      if(m_HighLowSeries.m_LowValues.GetValueForIndex(this.m_nIndex) == System.DBNull.Value)
      {
        return false;
      }
          
      return true;
    }
  }
}
