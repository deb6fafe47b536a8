/*
 * Holds one point of a series and works out its geometry and appearance: begin and end coordinates
 * on the X, Y and Z axes, vertical orientation, fill, line, cursor and tooltip. A point is bound
 * to its series through UpdateBackpointers, given its category index by PrepareForCalculation, and
 * then filled in by Calculate. That fetches its value, maps it through the series' horizontal,
 * vertical and depth axes, and sets orientation and interactivity. DetermineAppearance then picks
 * fill and line and sets the skip flags for the current render pass. The remaining getters derive
 * sizes, centers and label anchor points from the stored coordinates. Every step is virtual, so
 * derived points can replace any part.
 */
using System;
using Xceed.Chart;
using Xceed.Chart.Utilities;
using Xceed.Chart.GLCore;
using Xceed.Chart.Standard;

namespace Xceed.Chart.Core
{
  [System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
    [System.Runtime.InteropServices.ClassInterfaceAttribute( System.Runtime.InteropServices.ClassInterfaceType.AutoDual )]
  internal class NDataPoint : ICloneable, IRebindable
  {

    // To clone
    public float  m_fZBegin;
    /// <summary>
    /// Begin and end pairs are axis coordinates; the base class leaves the Y begin and end equal.
    /// </summary>
    public float  m_fZEnd;
    public float  m_fXBegin;
    public float  m_fXEnd;
    public float  m_fYBegin;
    public float  m_fYEnd;

    public VerticalOrientation m_VertOrientation;
    /// <summary>
    /// Category index into the series values; it stays -1 until PrepareForCalculation sets it.
    /// </summary>
    public int m_nIndex;
    /// <summary>
    /// In Series mode DetermineFillAppearance and DetermineLineAppearance set the series' own fill
    /// or line, the ones its prototype data point starts with.
    /// </summary>
    public FillEffect m_FillEffect;
    /// <summary>
    /// Set by DetermineLineAppearance or by the empty-point settings; a line mode not listed there
    /// leaves it unchanged.
    /// </summary>
    public LineProperties m_LineProps;
    public CursorType m_Cursor;
    public string m_sTooltip;

    /// <summary>
    /// Skip flags are recomputed per render pass from the series' render mode.
    /// </summary>
    public bool m_bMustSkipDataPoint;
    public bool m_bMustSkipMarker;
    /// <summary>
    /// Set only when an empty point uses the Marker empty mode.
    /// </summary>
    public bool m_bMustSkipEmptyMarker;

    /// <summary>
    /// The series and its values are not serialized; UpdateBackpointers restores them from the
    /// parent.
    /// </summary>
    [NonSerialized]
    protected Series m_Series;
    [NonSerialized]
    protected DataSeries m_Values;

    [NonSerialized]
    protected IRebindableParent m_Parent = null;

    // To clone

    protected double m_dCurValue;

    // ----------------------------------------------------------
    public NDataPoint( )
    {
      m_fZBegin = 0;
      m_fZEnd = 0;
      m_fXBegin = 0;
      m_fXEnd = 0;
      m_fYBegin = 0;
      m_fYEnd = 0;
      m_VertOrientation = VerticalOrientation.Up;
      // -1 marks a point that has not yet been given a category.
      m_nIndex = -1;
      m_FillEffect = null;
      m_LineProps = null;

      CreateNonSerializedObjects();
    }


    #region IRebindable's methods

    // ----------------------------------------------------------
    [System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
    public virtual void UpdateBackpointers( IRebindableParent parent )
    {
      m_Parent = parent;

      // The parent must convert to a Series; its Values collection is cached for later index
      // lookups.
      m_Series = (Series)m_Parent.ConvertTo( typeof( Series ) );
      m_Values = m_Series.Values;
    }


    // ----------------------------------------------------------
    [System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
    public virtual void ClearBackpointers()
    {
      m_Parent = null;

      m_Series = null;
      m_Values = null;
    }


    // ----------------------------------------------------------
    [System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
    public virtual void CreateNonSerializedObjects()
    {
    }


    // ----------------------------------------------------------
    [System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
    public virtual IRebindableParent GetParent()
    {
      return m_Parent;
    }


    // ----------------------------------------------------------
    [System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
    public virtual void SetParent( IRebindableParent parent )
    {
      m_Parent = parent;
    }
    #endregion


    // ----------------------------------------------------------
    public object Clone( )
    {
      // The replicated clone is rebound to this point's parent, which sets its series and values
      // again.
      ReflectorReplicator r = new ReflectorReplicator();
      NDataPoint l_clone = (NDataPoint)r.Replicate( this );
      l_clone.UpdateBackpointers( m_Parent );
      return l_clone;
    }


    // ----------------------------------------------------------
    public virtual void PrepareForCalculation( int nCat )
    {
      m_nIndex = nCat;
    }


    // ----------------------------------------------------------
    public virtual void Calculate( )
    {
      // CalculateYDimCoordinates reads the value again rather than using m_dCurValue.
      m_dCurValue = CommonFunctions.ToDouble( m_Values.GetValueForIndex( m_nIndex ) );
      CalculateXDimCoordinates();
      CalculateYDimCoordinates();
      CalculateZDimCoordinates();

      DetermineVertOrientation();
      DetermineInteractivity();
    }


    // ----------------------------------------------------------
    public virtual void CalculateXDimCoordinates( )
    {
      // The X extent is the whole category slot for this index.
      m_Series.m_HorizontalAxis.GetCategoryBeginEnd( m_nIndex, ref this.m_fXBegin, ref this.m_fXEnd );
    }


    // ----------------------------------------------------------
    public virtual void CalculateYDimCoordinates( )
    {
      // Begin and end both equal the value's coordinate, so the base point has zero height.
      this.m_fYEnd = this.m_fYBegin = m_Series.m_VerticalAxis.GetValueCoordinate( CommonFunctions.ToDouble( m_Values.GetValueForIndex( m_nIndex ) ) );
    }


    // ----------------------------------------------------------
    public virtual void CalculateZDimCoordinates( )
    {
      // The Z extent is the depth slot of the whole series, so every point of a series shares it.
      m_Series.m_DepthAxis.GetSeriesBeginEnd( m_Series.GetSeriesIndex(), ref this.m_fZBegin, ref this.m_fZEnd );
    }


    // ----------------------------------------------------------
    public virtual void CalculateForAppearance( )
    {
    }


    // ----------------------------------------------------------
    public virtual bool DetermineEmptyAppearance( )
    {
      // In Normal mode an empty point looks like any other. In DifferentAppearance mode it takes
      // the series' empty fill and line. In Marker mode fill and line are left as they are, and
      // true is returned only if the empty marker is visible and not skipped in this pass. An
      // unlisted mode returns false.
      switch( m_Series.EmptyDataPointsAppearance.Mode )
      {
        case( EmptyDataPointsAppearanceMode.Normal ):
          DetermineFillAppearance();
          DetermineLineAppearance();
          return true;
        case( EmptyDataPointsAppearanceMode.DifferentAppearance ):
          m_FillEffect = m_Series.m_EmptyDataPointsAppearance.m_FillEffect;
          this.m_LineProps = m_Series.m_EmptyDataPointsAppearance.m_LineProps;
          return true;
        case( EmptyDataPointsAppearanceMode.Marker ):
          Markers l_Marker = m_Series.m_EmptyDataPointsAppearance.m_Markers;
          this.m_bMustSkipEmptyMarker = ( ( l_Marker.m_FillEffect.MustBeSkippedInPass( m_Series.m_RenderMode ) || !l_Marker.m_bVisible ) );
          return !m_bMustSkipEmptyMarker;
      }
      return false;
    }


    // ----------------------------------------------------------
    public virtual bool DetermineAppearance( )
    {
      // A false result here means the empty point draws nothing, and the skip flags below are not
      // updated.
      if( IsDataPointEmpty() )
      {
        if( !DetermineEmptyAppearance() )
          return false;
      }
      else
      {
        DetermineFillAppearance();
        DetermineLineAppearance();
      }

      // Markers are skipped when the series does not support them or they are hidden; otherwise
      // their fill decides for this pass.
      if( ( m_Series.SupportsMarkers() ) && ( m_Series.m_Markers.m_bVisible ) )
        m_bMustSkipMarker = m_Series.m_Markers.m_FillEffect.MustBeSkippedInPass( m_Series.m_RenderMode );
      else
        m_bMustSkipMarker = true;

      // This relies on m_FillEffect being set; in Marker empty mode it keeps whatever an earlier
      // call left.
      m_bMustSkipDataPoint = m_FillEffect.MustBeSkippedInPass( m_Series.m_RenderMode );

      // True if either the marker or the point itself is drawn in this pass. For example, a hidden
      // marker (skip true) with a fill not skipped gives true.
      return !m_bMustSkipMarker || !m_bMustSkipDataPoint;
    }


    // ----------------------------------------------------------
    public virtual void DetermineFillAppearance( )
    {
      // Series mode uses the prototype point's fill; the other two modes look it up per index. An
      // unlisted mode leaves the fill unchanged.
      switch( m_Series.m_Appearance.m_FillMode )
      {
        case( AppearanceFillMode.Series ):
          m_FillEffect = m_Series.m_DataPoint.m_FillEffect;
          break;

        case( AppearanceFillMode.DataPoints ):
        case( AppearanceFillMode.Predefined ):
          m_FillEffect = m_Series.m_Appearance.GetFillEffectForIndex( m_nIndex );
          break;
      }
    }


    // ----------------------------------------------------------
    public virtual void DetermineLineAppearance( )
    {
      switch( m_Series.m_Appearance.m_LineMode )
      {
        case AppearanceLineMode.Series :
          m_LineProps = m_Series.m_DataPoint.m_LineProps;
          break;
        case AppearanceLineMode.DataPoints :
        case AppearanceLineMode.Predefined :
          m_LineProps = m_Series.m_Appearance.GetLinePropsForIndex( m_nIndex );
          break;
      }
    }


    // ----------------------------------------------------------
    public virtual void DetermineVertOrientation( )
    {
      // The base point always points up; derived points may use the value to choose.
      this.m_VertOrientation = VerticalOrientation.Up;
    }


    // ----------------------------------------------------------
    public virtual VerticalOrientation GetDisplayVertOrientation( )
    {
      // With an inverted ruler, the displayed direction is flipped: Up is shown as Down and Down
      // as Up.
      if( m_Series.m_VerticalAxis.Ruler.Inverted )
      {
        // Compensate vert orientation in case of inverted
        return ( this.m_VertOrientation == VerticalOrientation.Up ) ? VerticalOrientation.Down : VerticalOrientation.Up;
      }
      else
      {
        return m_VertOrientation;
      }
    }


    // ----------------------------------------------------------
    public virtual void DetermineInteractivity( )
    {
      // Cursor and tooltip are looked up per category index.
      this.m_Cursor = m_Series.Interactivity.GetCursorForIndex( m_nIndex );
      this.m_sTooltip = m_Series.Interactivity.GetTooltipForIndex( m_nIndex );
    }


    // ----------------------------------------------------------
    public virtual float GetAbsXSize( )
    {
      // Sizes are absolute, so begin and end may come in either order.
      return Math.Abs( this.m_fXEnd - this.m_fXBegin );
    }


    // ----------------------------------------------------------
    public virtual float GetAbsYSize( )
    {
      return Math.Abs( this.m_fYEnd - this.m_fYBegin );
    }


    // ----------------------------------------------------------
    public virtual float GetAbsZSize( )
    {
      return Math.Abs( this.m_fZEnd - this.m_fZBegin );
    }


    // ----------------------------------------------------------
    public virtual float GetXCenter( )
    {
      // For example, begin 2 and end 6 give a center of 4.
      return ( this.m_fXBegin + this.m_fXEnd ) / 2;
    }


    // ----------------------------------------------------------
    public virtual float GetYCenter( )
    {
      return ( this.m_fYBegin + this.m_fYEnd ) / 2;
    }


    // ----------------------------------------------------------
    public virtual float GetZCenter( )
    {
      return ( this.m_fZBegin + this.m_fZEnd ) / 2;
    }


    // ----------------------------------------------------------
    public virtual void GetDimensions( ref GLVector vec )
    {
      vec.x = GetAbsXSize();
      vec.y = GetAbsYSize();
      vec.z = GetAbsZSize();
    }


    // ----------------------------------------------------------
    public virtual void GetCenter( ref GLVector vec )
    {
      vec.x = GetXCenter();
      vec.y = GetYCenter();
      vec.z = GetZCenter();
    }


    // ----------------------------------------------------------
    public virtual float GetMarkerDepth( )
    {
      // The marker takes the full depth of the point's Z slot.
      return GetAbsZSize();
    }


    // ----------------------------------------------------------
    public virtual GLVector GetLabelBeginVector( )
    {
      GLVector vec = new GLVector();

      vec.x = this.GetXCenter();
      vec.z = this.GetZCenter();
      // X and Z are the point's center; Y follows the labels' vertical alignment: the center, the
      // end (top) or the begin (bottom).
      switch( m_Series.m_DataLabels.m_VerticalAlign )
      {
        case VerticalAlign.Center :
          vec.y = this.GetYCenter();
          break;
        case VerticalAlign.Top :
          vec.y = this.m_fYEnd;
          break;
        case VerticalAlign.Bottom :
          vec.y = this.m_fYBegin;
          break;
      }
      return vec;
    }


    // ----------------------------------------------------------
    public virtual GLVector GetLabelEndVector( )
    {
      // Starts from the begin anchor and moves Y by the arrow length away from the point, using
      // the displayed orientation. For example, Top with Y end 10 and arrow 3 gives 13 when shown
      // Up, and 7 when an inverted ruler shows it Down.
      GLVector vec = this.GetLabelBeginVector();

      switch( m_Series.m_DataLabels.m_VerticalAlign )
      {
        case VerticalAlign.Top :
          if( this.GetDisplayVertOrientation() == VerticalOrientation.Up )
            vec.y += m_Series.m_DataLabels.m_fArrowLength;
          else
            vec.y -= m_Series.m_DataLabels.m_fArrowLength;
          break;
        case VerticalAlign.Bottom :
          if( this.GetDisplayVertOrientation() == VerticalOrientation.Up )
            vec.y -= m_Series.m_DataLabels.m_fArrowLength;
          else
            vec.y += m_Series.m_DataLabels.m_fArrowLength;
          break;
        case VerticalAlign.Center :
          break;
      }
      return vec;
    }


    // ----------------------------------------------------------
    public virtual bool CanRenderDataLabel( )
    {
      GLVector center = new GLVector();
      center.x = this.GetXCenter();
      center.y = this.GetYCenter();
      center.z = this.GetZCenter();

      // A label is drawn only when the point's center lies within all three rulers.
      if( !m_Series.m_VerticalAxis.IsCoordinateInRuler( center.y ) )
        return false;
      if( !m_Series.m_HorizontalAxis.IsCoordinateInRuler( center.x ) )
        return false;
      if( !m_Series.m_DepthAxis.IsCoordinateInRuler( center.z ) )
        return false;

      return true;
    }


    // ----------------------------------------------------------
    public virtual bool CanRenderDataPoint( )
    {
      // A DBNull value means there is nothing to draw for this index.
      return ( m_Values.GetValueForIndex( m_nIndex ) != System.DBNull.Value );
    }


    // ----------------------------------------------------------
    public virtual bool IsDataPointEmpty( )
    {
      // Uses the values indexer, while CanRenderDataPoint uses GetValueForIndex; both compare
      // against DBNull.Value.
      return ( m_Values[ m_nIndex ] == System.DBNull.Value );
    }


    // ----------------------------------------------------------
    public virtual bool IsFirst( )
    {
      return ( m_nIndex == 0 );
    }


    // ----------------------------------------------------------
    public virtual bool IsLast( )
    {
      // With an empty value list and the default index of -1, this is true, since -1 equals Count
      // - 1.
      return ( m_nIndex == ( m_Values.Count - 1 ) );
    }


    // ----------------------------------------------------------
    public virtual bool IsFirstOrLast( )
    {
      return ( IsFirst() || IsLast() );
    }

  }
}
