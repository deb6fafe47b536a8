/*
 * Links a current and a previous data point of a series and decides the fill and border the link
 * is drawn with, and whether it can be drawn. SetCurPrevDataPoints must supply the points and
 * UpdateBackpointers the series before DetermineAppearance, CanRenderSegment or IsSegmentEmpty
 * give useful answers. The points, series and parent are not serialized and have to be restored by
 * rebinding.
 */
using System;
using Xceed.Chart.Standard;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  internal class NSegment : IRebindable
  {
    internal FillEffect m_FillEffect;
    internal LineProperties m_LineProps;
    
    [NonSerialized]
    internal NDataPoint m_CurDataPoint;
    [NonSerialized]
    internal NDataPoint m_PrevDataPoint;
    [NonSerialized]
    internal Series m_Series;
    [NonSerialized]
    internal IRebindableParent m_Parent;

    public NSegment()
    {
      this.CreateNonSerializedObjects();
    }

    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public void UpdateBackpointers(IRebindableParent parent)
    {
      this.m_Parent = parent;

      // The parent is converted to its Series so the empty-point appearance and render mode can be
      // read later.
      this.m_Series = (Series) parent.ConvertTo(typeof(Series));

      ReflectorReplicator rr = new ReflectorReplicator();
      rr.UpdateBackpointers(this, parent);
    }

    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public void ClearBackpointers()
    {
      ReflectorReplicator rr = new ReflectorReplicator();
      rr.ClearBackpointers(this);
    }

    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public void CreateNonSerializedObjects()
    {
    }

    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public virtual IRebindableParent GetParent()
    {
      return this.m_Parent;
    }

    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public virtual void SetParent(IRebindableParent parent)
    {
      this.m_Parent = parent;
    }

    public void SetCurPrevDataPoints(NDataPoint cur, NDataPoint prev)
    {
     this.m_CurDataPoint = cur;
     this.m_PrevDataPoint = prev;
    }

    /// <summary>
    /// Without a previous point, nothing is chosen and true is returned. A non-empty segment, or an
    /// empty one in Normal mode, takes the previous point's appearance. DifferentAppearance takes
    /// the series' empty appearance, and Marker keeps whatever the fields already held. The result
    /// is false when the chosen fill must be skipped in the series' current render pass.
    /// </summary>
    public virtual bool DetermineAppearance()
    {
      if(this.m_PrevDataPoint == null)
      {
        return true;
      }

      if(this.IsSegmentEmpty() == false)
      {
        this.m_FillEffect = this.m_PrevDataPoint.m_FillEffect;
        this.m_LineProps = this.m_PrevDataPoint.m_LineProps;
      }
      else
      {
        switch(this.m_Series.EmptyDataPointsAppearance.Mode)
        {
          case EmptyDataPointsAppearanceMode.Marker:
          {
            break;
          }

          case EmptyDataPointsAppearanceMode.DifferentAppearance:
          {
            this.m_FillEffect = this.m_Series.EmptyDataPointsAppearance.m_FillEffect;
            this.m_LineProps = this.m_Series.EmptyDataPointsAppearance.m_LineProps;
            
            break;
          }
                 
          case EmptyDataPointsAppearanceMode.Normal:
          {
            this.m_FillEffect = this.m_PrevDataPoint.m_FillEffect;
            this.m_LineProps = this.m_PrevDataPoint.m_LineProps;
            break;
          }
        }
      }

      return !(this.m_FillEffect.MustBeSkippedInPass(this.m_Series.m_RenderMode));
    }
    
    public virtual bool CanRenderSegment()
    {
      if(this.m_CurDataPoint == null)
      {
        return false;
      }

      if(this.m_PrevDataPoint == null)
      {
        return false;
      }
      
      // Both points must exist, but one renderable end is enough to draw the segment.
      return this.m_CurDataPoint.CanRenderDataPoint() || this.m_PrevDataPoint.CanRenderDataPoint();
    }

    public virtual bool IsSegmentEmpty()
    {
      if(this.m_CurDataPoint == null)
      {
        return true;
      }

      if(this.m_PrevDataPoint == null)
      {
        return true;
      }

      // The segment is empty when either end is missing or empty.
      return (this.m_CurDataPoint.IsDataPointEmpty() || this.m_PrevDataPoint.IsDataPointEmpty());
    }
  }
}
