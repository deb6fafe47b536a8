/*
 * Places and draws the depth (z) axis of a 3D chart. The constructor and
 * CreateNonSerializedObjects fix its scale mode, the four axes it can sync its position to, and
 * the walls it may sit on. CalculateCenterAndDimensions fills m_CenterVector and
 * m_DimensionsVector, which the begin/end vectors and every tick, text, label and const line
 * renderer read, so it must run before them to give current values. Each renderer maps a scale
 * value to z with GetValueCoordinate and drops any z that IsCoordinateInRuler rejects. Drawing
 * goes through the shared scene Line and Quad2S objects. GetSeriesBeginEnd gives data points the z
 * span of their series slot.
 */
using System;
using Xceed.Chart.Utilities;
using Xceed.Chart.Standard;
using Xceed.Chart.GLCore;

namespace Xceed.Chart.Core
{
  [Serializable]
  [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	internal class NDepthAxis : Axis
	{
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public NDepthAxis()
      : base()
    {
      // The four sync positions below are added in the order Bottom, Top, Left, Right, and
      // GetActiveXAxis/GetActiveYAxis later query this list.
      this.ScaleMode = AxisScaleMode.Dimension;      
      this.m_AxisOrientation = AxisOrientation.Depth;

      NAxisPosition pos;

      pos = new NAxisPosition();
      pos.m_SyncAxisId = ChartAxis.BottomAxis;
      this.m_arrAxisPositions.Add(pos);

      pos = new NAxisPosition();
      pos.m_SyncAxisId = ChartAxis.TopAxis;
      this.m_arrAxisPositions.Add(pos);

      pos = new NAxisPosition();
      pos.m_SyncAxisId = ChartAxis.LeftAxis;
      this.m_arrAxisPositions.Add(pos);

      pos = new NAxisPosition();
      pos.m_SyncAxisId = ChartAxis.RightAxis;
      this.m_arrAxisPositions.Add(pos);
    }

    public override void CreateNonSerializedObjects()
    {
      base.CreateNonSerializedObjects();

      // Clearing first stops repeated calls from adding duplicates, so the allowed list ends up
      // holding exactly Left, Right and Floor.
      this.m_arrAllowedWalls.Clear();
      this.m_arrAllowedWalls.Add(ChartWallType.Left);
      this.m_arrAllowedWalls.Add(ChartWallType.Right);
      this.m_arrAllowedWalls.Add(ChartWallType.Floor);
    }

    /// <summary>
    /// A ruler starting at 0 percent or ending at 100 percent snaps to the chart's outer z bounds
    /// instead of the ruler's own begin or end. Example: begin 10 and end -10 give a z dimension of
    /// 20 and a center z of 0. GetBeginVector then returns z 10 and GetEndVector returns z -10.
    /// </summary>
    internal override void CalculateCenterAndDimensions()
    {
				// Determine begin and end of axis
      float fAxisBegin = this.m_AxisRuler.m_nPositionStartPercent == 0 ?
        this.m_Chart.OuterBeginZ : this.m_AxisRuler.m_fBegin;

      float fAxisEnd   = this.m_AxisRuler.m_nPositionEndPercent == 100?
        this.m_Chart.OuterEndZ : this.m_AxisRuler.m_fEnd;

				// Setup dimensions of tickmark elements
			this.m_DimensionsVector.x = this.m_fWidth;
			this.m_DimensionsVector.y = this.m_fWidth;
			// This is stored as begin minus end, so adding half of it to the center lands on
			// fAxisBegin and subtracting half lands on fAxisEnd.
			this.m_DimensionsVector.z = (fAxisBegin - fAxisEnd);

      this.m_CenterVector.z = fAxisBegin - (this.m_DimensionsVector.z / 2.0f);

      // The predefined position seeds x and y from the chart box. Positions with no case here keep
      // the previous center x and y.
      switch(this.m_PredefinedPos)
      {
        case AxisPredefinedPosition.BottomRight:
        {
          this.m_CenterVector.x = this.m_Chart.OuterEndX;
          this.m_CenterVector.y = this.m_Chart.OuterBeginY;
          break;
        }

        case AxisPredefinedPosition.TopRight:
        {
          this.m_CenterVector.x = this.m_Chart.OuterEndX;
          this.m_CenterVector.y = this.m_Chart.EndY;
          break;
        }

        case AxisPredefinedPosition.TopLeft:
        {
          this.m_CenterVector.x = this.m_Chart.OuterBeginX;
          this.m_CenterVector.y = this.m_Chart.EndY;
          break;
        }
      }
      
      // An active sync position overrides the predefined y here, and x below. Its stored value
      // goes through the synced axis's ClampToScale and is mapped to that axis's coordinate, so
      // the depth axis follows a value on another axis.
      NAxisPosition pos = m_arrAxisPositions.GetActiveYAxis();

      if(pos != null)
      {
        Axis syncAxis = this.m_Chart.Axis(pos.m_SyncAxisId);
      
        double val = pos.m_dValue;
        syncAxis.ClampToScale(ref val);

        this.m_CenterVector.y = syncAxis.GetValueCoordinate(val);
      }

      pos = this.m_arrAxisPositions.GetActiveXAxis();

      if(pos != null)
      {
        Axis syncAxis = this.m_Chart.Axis(pos.m_SyncAxisId);

        double val = pos.m_dValue;
        syncAxis.ClampToScale(ref val);

        this.m_CenterVector.x = syncAxis.GetValueCoordinate(val);
      }

      // The position offset is added last, so it shifts y whether the predefined placement or a
      // synced placement set it.
      this.m_CenterVector.y += this.m_fPositionOffset;
    }

    internal override GLVector GetBeginVector()
    {
      GLVector vecBegin = this.m_CenterVector;
      vecBegin.z += (this.m_DimensionsVector.z / 2.0f);

      return vecBegin;
    }

    internal override GLVector GetEndVector()
    {
      GLVector vecEnd = this.m_CenterVector;
      vecEnd.z -= (this.m_DimensionsVector.z / 2.0f);

      return vecEnd;
    }

    internal override void RenderText(int nIndex, double dValue, string sText, float fOffset)
    {
      GLVector textPos;

      textPos.x = this.m_CenterVector.x;
      textPos.y = this.m_CenterVector.y + fOffset;
      textPos.z = this.GetValueCoordinate(dValue);
			
				// Check dimension ranges
			if (!this.IsCoordinateInRuler(textPos.z)) 
      {
				return;
			}
        
      // Staggering cycles labels through m_nStaggerLevels rows. With 3 levels and an offset of 2,
      // indices 0, 1, 2, 3 shift by 0, 2, 4, 0. Bottom placements shift down and top placements
      // shift up. The level count must be nonzero, because integer modulo by zero throws.
      if(this.m_bStaggerTexts)
      {
        switch(this.m_PredefinedPos)
        {
          case AxisPredefinedPosition.BottomRight:
          {
            textPos.y -= (this.m_fStaggerOffset * (nIndex % (this.m_nStaggerLevels)));
            break;
          }

          case AxisPredefinedPosition.TopRight:
          case AxisPredefinedPosition.TopLeft:
          {
            textPos.y += (this.m_fStaggerOffset * (nIndex % (this.m_nStaggerLevels)));
            break;
          }
        }
      }

      this.m_Text.Render(this.m_Scene, this.m_Chart.Camera, textPos, sText);
    }

    /// <summary>
    /// Each in-ruler major tick is a segment parallel to y at the tick's z. With the Outside style,
    /// ticks start at the axis center. Otherwise the offset is half the width, so a width of 4
    /// starts them 2 units out in x and y, on the axis surface. Inner and outer ticks are each
    /// skipped when their line properties cannot render or their length is not positive.
    /// </summary>
    internal override void RenderMajorTicks()
    {
      float offset = (this.m_AxisStyle == AxisStyle.Outside?
        0.0f : this.m_fWidth/2.0f);
      
        // Update pointers
      GLVector MajorTickVecInner1 = new GLVector();
      GLVector MajorTickVecInner2 = new GLVector();     
      
      MajorTickVecInner1.x = this.m_CenterVector.x + offset;
      MajorTickVecInner2.x = MajorTickVecInner1.x;
      
      GLVector MajorTickVecOuter1 = new GLVector();
      GLVector MajorTickVecOuter2 = new GLVector();
        
      MajorTickVecOuter1.x = MajorTickVecInner1.x;
      MajorTickVecOuter2.x = MajorTickVecInner1.x;

      // BottomRight points inner ticks toward +y and outer ticks toward -y, and the top placements
      // mirror this. Any other position draws no major ticks.
      switch(m_PredefinedPos)
      {
        case AxisPredefinedPosition.BottomRight:
        {
          MajorTickVecInner1.y = this.m_CenterVector.y + offset;            
          MajorTickVecInner2.y = MajorTickVecInner1.y + this.m_fInnerTickLength;
          
          MajorTickVecOuter1.y = this.m_CenterVector.y - offset;
          MajorTickVecOuter2.y = MajorTickVecOuter1.y - this.m_fOuterTickLength;

          break;
        }
        
        case AxisPredefinedPosition.TopRight:
        case AxisPredefinedPosition.TopLeft:
        {
          MajorTickVecInner1.y = this.m_CenterVector.y - offset;            
          MajorTickVecInner2.y = MajorTickVecInner1.y - this.m_fInnerTickLength; 

          MajorTickVecOuter1.y = this.m_CenterVector.y + offset;
          MajorTickVecOuter2.y = MajorTickVecOuter1.y + this.m_fOuterTickLength;

          break;
        }
        
        default:
        {
          return;
        }
      }
        
				// Update major inner tickmarks
      if(this.m_InnerTickLineProps.CanRender() && (this.m_fInnerTickLength > 0.0f))
      {				
        this.m_InnerTickLineProps.Activate(this.m_Scene);

        for(int i = 0; i < Scale.m_arrMajorTicks.Count; ++i)
        {
          float fCoord = this.GetValueCoordinate(CommonFunctions.ToDouble(Scale.m_arrMajorTicks[i]));

          if(this.IsCoordinateInRuler(fCoord))
          {
            MajorTickVecInner1.z = fCoord;
            MajorTickVecInner2.z = fCoord;
            
            this.m_Chart.GetScene().Line.v1 = MajorTickVecInner1;
            this.m_Chart.GetScene().Line.v2 = MajorTickVecInner2;

            this.m_Chart.GetScene().Line.RenderBorderOverlap();
          }
        }
      }

				// Update major outer tickmarks
      if(this.m_OuterTickLineProps.CanRender() && (this.m_fOuterTickLength > 0.0f))
      {
        this.m_OuterTickLineProps.Activate(this.m_Scene);

        for(int i = 0; i < Scale.m_arrMajorTicks.Count; ++i)
        {
          float fCoord = this.GetValueCoordinate(CommonFunctions.ToDouble(Scale.m_arrMajorTicks[i]));

          if(this.IsCoordinateInRuler(fCoord)) 
          {
            MajorTickVecOuter1.z = fCoord;
            MajorTickVecOuter2.z = fCoord;
                
            this.m_Chart.GetScene().Line.v1 = MajorTickVecOuter1;
            this.m_Chart.GetScene().Line.v2 = MajorTickVecOuter2;

            this.m_Chart.GetScene().Line.RenderBorderOverlap();
          }
        }
      }
    }

    /// <summary>
    /// Minor ticks are drawn only on the outer side, using the same surface offset as major ticks.
    /// They use RenderBorder where major ticks use RenderBorderOverlap.
    /// </summary>
    internal override void RenderMinorTicks()
    {
      if(!this.m_MinorTickLineProps.CanRender())
      {
        return;
      }

      if(this.m_fMinorTickLength <= 0.0f)
      {
        return;
      }

      float fCoord;
      float offset = (this.m_AxisStyle == AxisStyle.Outside ? 0.0f : this.m_fWidth / 2.0f);

      // Initialize update pointers
      GLVector MinorTickVec1 = new GLVector();
      GLVector MinorTickVec2 = new GLVector();

      MinorTickVec1.x = this.m_CenterVector.x + offset;
      MinorTickVec2.x = MinorTickVec1.x;

      switch(this.m_PredefinedPos)
      {
        case AxisPredefinedPosition.BottomRight:
        {
          MinorTickVec1.y = this.m_CenterVector.y - offset;
          MinorTickVec2.y = MinorTickVec1.y - this.m_fMinorTickLength;
          
          break;
        }
        case AxisPredefinedPosition.TopRight:
        case AxisPredefinedPosition.TopLeft:
        {
          MinorTickVec1.y = this.m_CenterVector.y + offset;
          MinorTickVec2.y = MinorTickVec1.y + this.m_fMinorTickLength;
          
          break;
        }
        default:
        {
          return;
        }
      }
        
      this.m_MinorTickLineProps.Activate(this.m_Chart.GetScene());

      for(int i = 0; i < Scale.m_arrMinorTicks.Count; ++i)
      {
        fCoord = this.GetValueCoordinate(CommonFunctions.ToDouble(Scale.m_arrMinorTicks[i]));

        if(this.IsCoordinateInRuler(fCoord))
        {
          MinorTickVec1.z = fCoord;
          MinorTickVec2.z = fCoord;
          
          this.m_Chart.GetScene().Line.v1 = MinorTickVec1;
          this.m_Chart.GetScene().Line.v2 = MinorTickVec2;

          this.m_Chart.GetScene().Line.RenderBorder();
        }
      }
    }

    /// <summary>
    /// Border render mode draws const line outlines, and every other mode fills their polygons. In
    /// either pass, a line needs an in-scale value and an in-ruler z. The scene arrays are flushed
    /// once, after whichever loop ran.
    /// </summary>
    internal override void RenderConstLines()
    {
				// Initialize update pointers
      GLVector v1 = new GLVector();
      GLVector v2 = new GLVector();

      v1.x = v2.x = this.m_CenterVector.x;
      
      if(this.m_RenderMode == RenderMode.Border)
      {            
        for(int i = 0; i < this.m_AxisConstlines.Count; ++i)
        {
          AxisConstLine cl = this.m_AxisConstlines[i];

          if(cl.m_LineProps.CanRender() && this.IsValueInScale(cl.m_dValue))
          {
            v1.z = v2.z = this.GetValueCoordinate(cl.m_dValue);
						
            if(IsCoordinateInRuler(v1.z))
            {
              this.GetLineYCoords(cl, ref v1, ref v2);

              this.RenderConstLineBorders(cl, ref v1, ref v2);              
            }
          }
        }
      }
      else
      {
        for(int i = 0; i < this.m_AxisConstlines.Count; ++i)
        {
          AxisConstLine cl = this.m_AxisConstlines[i];
        
          // The fill pass skips lines with style None and lines whose fill effect reports
          // MustBeSkippedInPass for the current mode.
          if(cl.Style != ConstLineStyle.None && !cl.m_FillEffect.MustBeSkippedInPass(this.m_RenderMode) && IsValueInScale(cl.m_dValue))
          {
            v1.z = v2.z = this.GetValueCoordinate(cl.m_dValue);

            if(this.IsCoordinateInRuler(v1.z))
            {
              this.GetLineYCoords(cl, ref v1, ref v2);

              this.RenderConstLinePolygons(cl, ref v1, ref v2);       
            }
          }
        }
      }

      this.m_Scene.FlushArrays();
    }

    /// <summary>
    /// Each label with non-empty text, an in-scale value and an in-ruler z is placed around the
    /// axis center by a polar offset in the x-y plane. Angle 0 with offset 10 moves it +10 in x,
    /// and angle 90 moves it +10 in y.
    /// </summary>
    internal override void RenderCustomLabels()
    {
      float offset_x,offset_y;
      double angle;
      AxisLabel label;

      GLVector pos = new GLVector();

      for(int i = 0; i < this.m_AxisCustomLabels.Count; ++i)
      {
        label = this.m_AxisCustomLabels[i];

        if(label.m_sText.Length != 0)
        {        
          if(this.IsValueInScale(label.m_dValue))
          {
            pos.z = this.GetValueCoordinate(label.m_dValue);
            
            if(this.IsCoordinateInRuler(pos.z))
            {
              angle = GLUtils.Degree2Rad(label.m_nAngle);

              offset_x = (float)System.Math.Cos(angle) * label.m_fOffset;
              offset_y = (float)System.Math.Sin(angle) * label.m_fOffset;

              pos.x = this.m_CenterVector.x + offset_x;
              
              pos.y = this.m_CenterVector.y + offset_y;        
            
              label.TextProps.Render(this.m_Scene, this.m_Chart.Camera, pos, label.m_sText);
            }
          }
        }
      }
    }

    /// <summary>
    /// Draws a leader from the axis center to the same point RenderCustomLabels computes, with z
    /// unchanged. It is drawn only when the label's line properties can render.
    /// </summary>
    internal override void RenderCustomLabelsLines()
    {
      AxisLabel label;
      float offset_x,offset_y;
      double angle;
      GLLine gl = this.m_Scene.Line;

      for(int i = 0; i < this.m_AxisCustomLabels.Count; ++i)
      {
        label = this.m_AxisCustomLabels[i];

        if(label.LineProps.CanRender() && label.m_sText.Length != 0)
        {        
          if(this.IsValueInScale(label.m_dValue))
          {
            gl.v1.z = this.GetValueCoordinate(label.m_dValue);
            
            if(this.IsCoordinateInRuler(gl.v1.z))
            {
              gl.v1.x = this.m_CenterVector.x;
              gl.v1.y = this.m_CenterVector.y;
              
              angle = GLUtils.Degree2Rad(label.m_nAngle);

              offset_x = (float)System.Math.Cos(angle) * label.m_fOffset;
              offset_y = (float)System.Math.Sin(angle) * label.m_fOffset;

              gl.v2.x = gl.v1.x + offset_x;
              gl.v2.y = gl.v1.y + offset_y;
              gl.v2.z = gl.v1.z;
              
              label.LineProps.Activate(this.m_Scene);

              gl.RenderBorder();
            }
          }
        }
      }
    }

    /// <summary>
    /// Series n covers scale values n-0.5 to n+0.5, so series 2 maps 1.5 and 2.5. When the scale
    /// total is 0, the full chart depth from BeginZ to EndZ is used. The swap leaves rfBegin not
    /// less than rfEnd, which data points rely on when they shrink the span toward its center.
    /// </summary>
    internal void GetSeriesBeginEnd(int nSeries, ref float rfBegin, ref float rfEnd)
    {
      if(this.Scale.GetTotal() == 0)
      {
        rfBegin = this.m_Chart.BeginZ;
        rfEnd   = this.m_Chart.EndZ;
      }
      else
      {
        rfBegin = this.GetValueCoordinate(nSeries - 0.5);
        rfEnd   = this.GetValueCoordinate(nSeries + 0.5);
      }
      
      if(rfBegin < rfEnd)
      {
        float t = rfBegin;
        rfBegin = rfEnd;
        rfEnd   = t;
      }
    }

    /// <summary>
    /// With begin/end enabled and a VerticalAxis named by m_BeginEndAxisId, each value passes
    /// through ClampToScale, is mapped by that axis's ruler, and the coordinate then passes through
    /// ClampToRuler. If the named axis is not a VerticalAxis, the y fields are left unchanged.
    /// Without begin/end, the line spans BeginY to EndY.
    /// </summary>
    protected void GetLineYCoords(AxisConstLine cl, ref GLVector vecBegin, ref GLVector vecEnd)
    {
      if(cl.m_bEnableBeginEnd)
      {
        Axis endAxis = this.m_Chart.Axis(cl.m_BeginEndAxisId);

        if (endAxis is VerticalAxis)
        {
          double val = cl.m_dBeginValue;

          endAxis.ClampToScale(ref val);

          vecBegin.y = endAxis.Ruler.GetValueCoordinate(val);

          val = cl.m_dEndValue;

          endAxis.ClampToScale(ref val);

          vecEnd.y   = endAxis.Ruler.GetValueCoordinate(val);

          endAxis.ClampToRuler(ref vecBegin.y);
          endAxis.ClampToRuler(ref vecEnd.y);
        }
      }
      else
      {
        vecBegin.y = this.m_Chart.BeginY;
        vecEnd.y   = this.m_Chart.EndY;
      }
    }

    /// <summary>
    /// A Line style draws one segment at the axis x, held inside BeginX..EndX so that an axis
    /// placed beyond the plot still draws on its edge. A Plane style draws the outline of the quad
    /// across the full chart width.
    /// </summary>
    protected void RenderConstLineBorders(AxisConstLine cl, ref GLVector v1, ref GLVector v2)
    {
      cl.m_LineProps.Activate(this.m_Scene);
      
      switch(cl.Style)
      {
        case ConstLineStyle.Line:
        {
          float x = this.m_CenterVector.x;
          
          if(x < this.m_Chart.BeginX)
          {
            x = this.m_Chart.BeginX;
          }
          else if(x > this.m_Chart.EndX)
          {
            x = this.m_Chart.EndX;
          }

          this.m_Scene.Line.v1.SetXYZ(x, v1.y, v1.z);
          this.m_Scene.Line.v2.SetXYZ(x, v2.y, v2.z);

          this.m_Scene.Line.RenderBorder();

          break;
        }
        case ConstLineStyle.Plane:
        {          
          this.SetQuadCoordinates(ref v1, ref v2);
    
          this.m_Scene.Quad2S.RenderBorder();
          
          break;
        }
      }
    }

    /// <summary>
    /// If a current texture exists after the fill effect is activated, its generation planes come
    /// from quad corners v1, v4 and v2.
    /// </summary>
    protected void RenderConstLinePolygons(AxisConstLine cl, ref GLVector v1, ref GLVector v2)
    {
      cl.m_FillEffect.Activate(this.m_Scene);
      cl.m_LineProps.ActivateOffset(this.m_Scene);

			this.SetQuadCoordinates(ref v1, ref v2);

      if(this.m_Scene.CurrentTexture != null)
      {
        this.m_Scene.CurrentTexture.SetTextureGenerationPlanes(ref this.m_Scene.Quad2S.v1, ref this.m_Scene.Quad2S.v4, ref this.m_Scene.Quad2S.v2);
      }
      
      this.m_Scene.Quad2S.Render();
    }

    /// <summary>
    /// The quad spans the full chart x range. v1 and v2 take the first vector's y/z and v3 and v4
    /// the second's, in the order BeginX, EndX, EndX, BeginX.
    /// </summary>
    protected void SetQuadCoordinates(ref GLVector v1, ref GLVector v2)
    {
      this.m_Scene.Quad2S.v1.SetXYZ(this.m_Chart.BeginX, v1.y, v1.z);
      this.m_Scene.Quad2S.v2.SetXYZ(this.m_Chart.EndX, v1.y, v1.z);
      this.m_Scene.Quad2S.v3.SetXYZ(this.m_Chart.EndX, v2.y, v2.z);
      this.m_Scene.Quad2S.v4.SetXYZ(this.m_Chart.BeginX, v2.y, v2.z);      
    }
    
		/// <summary>
		/// Each displayed series inflates its own copy of rMin/rMax. The narrowest resulting span
		/// that is positive and below 10 wins, and if none qualifies the inputs come back
		/// unchanged. For example, spans 4 and 2 yield the span-2 result, while a span of 0 or 12
		/// is ignored.
		/// </summary>
		private void ApplyEqualMinMaxInflate(ref double rMin, ref double rMax)
		{
			double dPrevMin = rMin;
			double dPrevMax = rMax;
			
			double dMin, dMax, dInflate;

			double dSmallestInflate = 10;

			SeriesCollection series = this.m_Chart.Series;

			for(int i = series.GetFirstDisplayed(); i != -1; i = series.GetNextDisplayed(i))
			{
				dMin = rMin;
				dMax = rMax;

				series[i].GetEqualMinMaxInflate(ref dMin, ref dMax);

				dInflate = dMax - dMin;

				if(dInflate > 0 && dInflate < dSmallestInflate)
				{
					dPrevMin = dMin;
					dPrevMax = dMax;
					
					dSmallestInflate = dInflate;
				}
			}

			rMin = dPrevMin;
			rMax = dPrevMax;
		}
	}
}
