/*
 * Places and draws a horizontal chart axis in 3D scene space. The constructor registers three sync
 * positions, and CalculateCenterAndDimensions derives the axis center and its extent along x from
 * the ruler and chart bounds. The render and begin/end vector methods then read the m_CenterVector
 * and m_DimensionsVector it stores. Ticks, labels and const lines all map a value to x through
 * GetValueCoordinate and skip anything whose coordinate falls outside the ruler. Const lines get
 * their heights from GetLineYCoords, then go to the border or polygon routine according to the
 * render mode. Both routines share the scene's Quad2S, filled by SetQuadCoordinates.
 */
#region Using directives

using System;
using System.ComponentModel;

using Xceed.Chart.GLCore;
using Xceed.Chart.Utilities; 
    
using Xceed.Chart.Standard;

#endregion

namespace Xceed.Chart.Core
{
	[Serializable]
	[System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)] 
	internal class NHorizontalAxis : Axis
	{
		#region Constructors

		[ EditorBrowsable(EditorBrowsableState.Never) ]
		public NHorizontalAxis()
		{
			ScaleMode = AxisScaleMode.Dimension;

			m_AxisOrientation = AxisOrientation.Horizontal;
			// Sync positions are added in the order Left, Back, Top, and GetActiveYAxis and
			// GetActiveZAxis later choose from this list.
			NAxisPosition Pos = new NAxisPosition();
			Pos.m_SyncAxisId = (int)PredefinedAxes.Left;
			m_arrAxisPositions.Add( Pos );
			Pos = new NAxisPosition();
			Pos.m_SyncAxisId = (int)PredefinedAxes.Back;
			m_arrAxisPositions.Add( Pos );
			Pos = new NAxisPosition();
			Pos.m_SyncAxisId = (int)PredefinedAxes.Top;
			m_arrAxisPositions.Add( Pos );
		}


		#endregion //Constructors

		#region Public Methods

		public override void CreateNonSerializedObjects()
		{
			base.CreateNonSerializedObjects();

			// The list is cleared first so that calling this more than once does not add Back,
			// Front and Floor twice.
			m_arrAllowedWalls.Clear();
			m_arrAllowedWalls.Add( ChartWallType.Back );
			m_arrAllowedWalls.Add( ChartWallType.Front );
			m_arrAllowedWalls.Add( ChartWallType.Floor );
		}

		#endregion //Public Methods

		#region Internal Methods

		internal override void CalculateCenterAndDimensions()
		{
			// A ruler starting at 0 percent uses the chart's outer begin instead of m_fBegin, and
			// one ending at 100 percent uses the outer end. A full ruler therefore spans
			// OuterBeginX to OuterEndX, while a start of 20 percent begins at the ruler's own
			// m_fBegin.
			float fBeginX = ( m_AxisRuler.m_nPositionStartPercent == 0 ? m_Chart.OuterBeginX : m_AxisRuler.m_fBegin );
			float fEndX = ( m_AxisRuler.m_nPositionEndPercent == 100 ? m_Chart.OuterEndX : m_AxisRuler.m_fEnd );

			m_DimensionsVector.x = fEndX - fBeginX;
			// The y and z extents both equal the axis width, so the axis is a box with a square
			// cross-section.
			m_DimensionsVector.y = m_fWidth;
			m_DimensionsVector.z = m_fWidth;

			m_CenterVector.x = fBeginX + ( m_DimensionsVector.x / 2 );

			// Any predefined position other than these three leaves y and z at their previous
			// values.
			switch ( m_PredefinedPos )
			{
				case AxisPredefinedPosition.FrontBottom:
					m_CenterVector.y = m_Chart.OuterBeginY;
					m_CenterVector.z = m_Chart.OuterBeginZ;
					break;

				case AxisPredefinedPosition.BackTop:
					m_CenterVector.y = m_Chart.EndY;
					m_CenterVector.z = m_Chart.OuterEndZ;
					break;

				case AxisPredefinedPosition.FrontTop:
					m_CenterVector.y = m_Chart.EndY;
					m_CenterVector.z = m_Chart.OuterBeginZ;
					break;
			}

			// An active Y sync position overrides the y chosen above. Its value is first clamped
			// to that axis's scale, so a value past the scale's end puts the axis at the scale
			// edge. Z below works the same way.
			NAxisPosition TheAxisPosition = m_arrAxisPositions.GetActiveYAxis();
			if ( TheAxisPosition != null )
			{
				Axis YAxis = m_Chart.Axis( TheAxisPosition.m_SyncAxisId );
				double dValue = TheAxisPosition.m_dValue;
				YAxis.ClampToScale( ref dValue );
				m_CenterVector.y = YAxis.GetValueCoordinate( dValue );
			}

			TheAxisPosition = m_arrAxisPositions.GetActiveZAxis();
			if ( TheAxisPosition != null )
			{
				Axis ZAxis = m_Chart.Axis( TheAxisPosition.m_SyncAxisId );
				double dValue = TheAxisPosition.m_dValue;
				ZAxis.ClampToScale( ref dValue );
				m_CenterVector.z = ZAxis.GetValueCoordinate( dValue );
			}


			// The offset is added after any sync, so it shifts both predefined and synced
			// placement.
			m_CenterVector.y += m_fPositionOffset;
		}

		internal override GLVector GetBeginVector()
		{
			// The begin vector is the center minus half the x extent. With fBeginX 10 and fEndX
			// 90, the center is 50 and the extent 80, so begin is 10 and end is 90.
			GLVector vecBegin = m_CenterVector;
			vecBegin.x -= ( m_DimensionsVector.x / 2 );
			return vecBegin;
		}

		internal override GLVector GetEndVector()
		{
			GLVector vecEnd = m_CenterVector;
			vecEnd.x += ( m_DimensionsVector.x / 2 );
			return vecEnd;
		}

		internal override void RenderText( int nIndex, double dValue, string sText, float fOffset )
		{
			GLVector RenderPos;
			// x comes from the value, y is the axis center plus the caller's offset, and z is
			// moved 0.5 past the axis center.
			RenderPos.x = GetValueCoordinate( dValue );
			RenderPos.y = m_CenterVector.y + fOffset;
			RenderPos.z = m_CenterVector.z + 0.5f;

			//Don't render if out of ruler region.
            if ( !IsCoordinateInRuler( RenderPos.x ) )
				return;

			// Staggering cycles labels through m_nStaggerLevels rows, so that value must not be
			// zero here or the modulo throws. With 3 levels, index 4 gives 4 % 3 = 1, which shifts
			// the label by one stagger offset: down at FrontBottom, up at the top positions. Any
			// other position returns without drawing.
			if ( m_bStaggerTexts )
			{
				switch ( m_PredefinedPos )
				{
					case AxisPredefinedPosition.FrontBottom:
						RenderPos.y -= m_fStaggerOffset * ( nIndex % m_nStaggerLevels );
						break;

					case AxisPredefinedPosition.FrontTop:
					case AxisPredefinedPosition.BackTop:
                        RenderPos.y += m_fStaggerOffset * ( nIndex % m_nStaggerLevels );
						break;

					default:
						return;
				}
			}

			m_Text.Render( m_Scene, m_Chart.Camera, RenderPos, sText );
		}

		internal override void RenderMajorTicks()
		{
			float fCoord;
			// With AxisStyle.Axis the axis has thickness, so ticks start half a width out from the
			// center, at its surface. Other styles start ticks at the center line.
			float fBorderShift = ( m_AxisStyle == AxisStyle.Axis ? m_fWidth / 2f : 0f );
			GLVector MajorTickVecInner1 = new GLVector();
			GLVector MajorTickVecInner2 = new GLVector();
			GLVector MajorTickVecOuter1 = new GLVector();
			GLVector MajorTickVecOuter2 = new GLVector();


			MajorTickVecInner1.z = m_CenterVector.z + fBorderShift;
			MajorTickVecInner2.z = MajorTickVecInner1.z;
			MajorTickVecOuter1.z = MajorTickVecInner1.z;
			MajorTickVecOuter2.z = MajorTickVecInner1.z;


			// Inner ticks point into the plot and outer ticks point away: up and down respectively
			// for FrontBottom, reversed for the top positions. Other positions draw nothing.
			switch ( m_PredefinedPos )
			{
				case AxisPredefinedPosition.FrontBottom:
					MajorTickVecInner1.y = m_CenterVector.y + fBorderShift;
					MajorTickVecInner2.y = MajorTickVecInner1.y + m_fInnerTickLength;

					MajorTickVecOuter1.y = m_CenterVector.y - fBorderShift;
					MajorTickVecOuter2.y = MajorTickVecOuter1.y - m_fOuterTickLength;
					break;

				case AxisPredefinedPosition.FrontTop:
				case AxisPredefinedPosition.BackTop:
                    MajorTickVecInner1.y = m_CenterVector.y - fBorderShift;
					MajorTickVecInner2.y = MajorTickVecInner1.y - m_fInnerTickLength;

					MajorTickVecOuter1.y = m_CenterVector.y + fBorderShift;
					MajorTickVecOuter2.y = MajorTickVecOuter1.y + m_fOuterTickLength;
					break;

				default:
					return;
			}

			// Each pass activates its line properties once, then draws only the major ticks whose
			// coordinate lies inside the ruler.
			if ( m_InnerTickLineProps.CanRender() == true && m_fInnerTickLength > 0 )
			{
				m_InnerTickLineProps.Activate( m_Chart.GetScene() );
				for ( int Step = 0; Step < Scale.m_arrMajorTicks.Count; Step++ )
				{
					fCoord = this.GetValueCoordinate( CommonFunctions.ToDouble( Scale.m_arrMajorTicks[ Step ] ) );
					if ( IsCoordinateInRuler( fCoord ) )
					{
                        MajorTickVecInner1.x = fCoord;
						MajorTickVecInner2.x = fCoord;

						m_Chart.GetScene().Line.v1 = MajorTickVecInner1;
						m_Chart.GetScene().Line.v2 = MajorTickVecInner2;
						m_Chart.GetScene().Line.RenderBorderOverlap();
					}
				}
			}

			if ( m_OuterTickLineProps.CanRender() == true && m_fOuterTickLength > 0 )
			{
				m_OuterTickLineProps.Activate( m_Chart.GetScene() );
				for ( int Step = 0; Step < Scale.m_arrMajorTicks.Count; Step++ )
				{
					fCoord = this.GetValueCoordinate( CommonFunctions.ToDouble( Scale.m_arrMajorTicks[ Step ] ) );
					if ( IsCoordinateInRuler( fCoord ) )
					{
						MajorTickVecOuter1.x = fCoord;
						MajorTickVecOuter2.x = fCoord;

						m_Chart.GetScene().Line.v1 = MajorTickVecOuter1;
						m_Chart.GetScene().Line.v2 = MajorTickVecOuter2;
						m_Chart.GetScene().Line.RenderBorderOverlap();
					}
				}
			}
		}

		internal override void RenderMinorTicks()
		{
			//Check if they can be rendered, and if they are even visible.
			if ( m_MinorTickLineProps.CanRender() == false )
				return;

			// A zero or negative length means nothing to draw. Minor ticks are drawn only on the
			// outer side, using the same direction rules as the outer major ticks.
			if ( m_fMinorTickLength <= 0 )
				return;

			float fCoord;
			float fBorderShift = ( m_AxisStyle == AxisStyle.Axis ? m_fWidth / 2f : 0f );
			GLVector MinorTickVec1 = new GLVector();
			GLVector MinorTickVec2 = new GLVector();

			MinorTickVec1.z = m_CenterVector.z + fBorderShift;
			MinorTickVec2.z = MinorTickVec1.z;

			switch ( m_PredefinedPos )
			{
				case AxisPredefinedPosition.FrontBottom:
					MinorTickVec1.y = m_CenterVector.y - fBorderShift;
					MinorTickVec2.y = MinorTickVec1.y - m_fMinorTickLength;
					break;

				case AxisPredefinedPosition.FrontTop:
				case AxisPredefinedPosition.BackTop:
					MinorTickVec1.y = m_CenterVector.y + fBorderShift;
					MinorTickVec2.y = MinorTickVec1.y + m_fMinorTickLength;
					break;

				default:
					return;
			}

			m_MinorTickLineProps.Activate( m_Chart.GetScene() );
			for ( int Step = 0; Step < Scale.m_arrMinorTicks.Count; Step++ )
			{
				fCoord = GetValueCoordinate( CommonFunctions.ToDouble( Scale.m_arrMinorTicks[ Step ] ) );

				if ( IsCoordinateInRuler( fCoord ) )
				{
					MinorTickVec1.x = fCoord;
					MinorTickVec2.x = fCoord;

					m_Chart.GetScene().Line.v1 = MinorTickVec1;
					m_Chart.GetScene().Line.v2 = MinorTickVec2;
					m_Chart.GetScene().Line.RenderBorderOverlap();
				}
			}

		}

		internal override void RenderConstLines()
		{
			GLVector vecBegin = new GLVector();
			GLVector vecEnd = new GLVector();

			// Normal mode draws only the outlines. Every other mode draws the filled polygons, and
			// fills whose effect must be skipped in that pass are left out.
			if ( m_RenderMode == RenderMode.Normal )
			{
				//First render the borders
				for ( int n = 0; n < m_AxisConstlines.Count; n++ )
				{
					AxisConstLine cl = m_AxisConstlines[ n ];

					//Check if they can be rendered, and if they are even visible
					if ( cl.m_LineProps.CanRender() == false || ( IsValueInScale( cl.m_dValue ) == false ) )
						continue;

					// x is set on both ends before GetLineYCoords, which fills in only y.
					vecBegin.x = vecEnd.x = GetValueCoordinate( cl.m_dValue );
					if ( IsCoordinateInRuler( vecBegin.x ) == false )
						continue;

					this.GetLineYCoords( cl, ref vecBegin, ref vecEnd );
					RenderConstLineBorders( cl, ref vecBegin, ref vecEnd );
				}
			}
			else
			{
				//Now render the polygons.
				for ( int n = 0; n < m_AxisConstlines.Count; n++ )
				{
					AxisConstLine cl = m_AxisConstlines[ n ];

					//Check if they can be rendered, and if they are even visible
					if ( ( cl.Style == ConstLineStyle.None ) || cl.m_FillEffect.MustBeSkippedInPass( m_RenderMode ) || ( IsValueInScale( cl.m_dValue ) == false ) )
						continue;

					vecBegin.x = vecEnd.x = GetValueCoordinate( cl.m_dValue );
					if ( IsCoordinateInRuler( vecBegin.x ) == false )
						continue;

					this.GetLineYCoords( cl, ref vecBegin, ref vecEnd );
					RenderConstLinePolygons( cl, ref vecBegin, ref vecEnd );
				}
			}

			//Flush the arrays so it doesn't mess up texturecoordinates when building the fonts.
			m_Scene.FlushArrays();
		}

		internal override void RenderCustomLabels()
		{
			float fOffsetX, fOffsetY;
			double dAngle;
			GLVector Pos = new GLVector();
			AxisLabel label;

			for ( int n = 0; n < m_AxisCustomLabels.Count; n++ )
			{
				label = m_AxisCustomLabels[ n ];
				// Labels with empty text are skipped.
				if ( label.m_sText.Length == 0 )
					continue;

				//Check if it's even visible.
				if ( IsValueInScale( label.m_dValue ) == false )
					continue;

				Pos.x = this.GetValueCoordinate( label.m_dValue );
				//Don't render the text if outside ruler region.
                if ( IsCoordinateInRuler( Pos.x ) == false )
					continue;

				// The angle is in degrees. An angle of 90 with offset 10 gives (0, 10), placing
				// the label 10 above the axis center at the value's x. The ruler check runs before
				// the offset is applied, so an offset can carry the label past the ruler.
				dAngle = GLUtils.Degree2Rad( label.m_nAngle );
				fOffsetX = (float)System.Math.Cos( dAngle ) * label.m_fOffset;
				fOffsetY = (float)System.Math.Sin( dAngle ) * label.m_fOffset;

				Pos.x += fOffsetX;
				Pos.y = m_CenterVector.y + fOffsetY;
				Pos.z = m_CenterVector.z;

				label.TextProps.Render( m_Scene, m_Chart.Camera, Pos, label.m_sText );
			}
		}

		internal override void RenderCustomLabelsLines()
		{
			float fOffsetX, fOffsetY;
			double dAngle;
			// The scene's shared line object is reused for every label, so each iteration
			// overwrites both endpoints before rendering.
			GLLine Line = m_Scene.Line;
			AxisLabel label;

			for ( int n = 0; n < m_AxisCustomLabels.Count; n++ )
			{
				label = m_AxisCustomLabels[ n ];

				if ( !( label.LineProps.CanRender() && label.m_sText.Length > 0 ) )
					continue;

				if ( IsValueInScale( label.m_dValue ) == false )
					continue;

				Line.v1.x = this.GetValueCoordinate( label.m_dValue );

				//Don't render the text if outside ruler region.
				if ( IsCoordinateInRuler( Line.v1.x ) == false )
					continue;

				Line.v1.y = m_CenterVector.y;
				Line.v1.z = m_CenterVector.z;

				// The same cosine and sine offset as RenderCustomLabels is used, so the leader
				// line runs from the axis point to exactly where that label is anchored.
				dAngle = GLUtils.Degree2Rad( label.m_nAngle );
				fOffsetX = (float)System.Math.Cos( dAngle ) * label.m_fOffset;
				fOffsetY = (float)System.Math.Sin( dAngle ) * label.m_fOffset;

				Line.v2.x = Line.v1.x + fOffsetX;
				Line.v2.y = Line.v1.y + fOffsetY;
				Line.v2.z = m_CenterVector.z;

				label.LineProps.Activate( m_Scene );
				Line.RenderBorder();
			}
		}

		/// <summary>
		/// Category n spans n - 0.5 to n + 0.5, so category 2 covers 1.5 to 2.5. When the scale
		/// total is zero, the whole chart width from BeginX to EndX is returned. The final swap
		/// keeps begin no greater than end when the scale runs backwards.
		/// </summary>
		internal void GetCategoryBeginEnd( int nCategory, ref float rfBegin, ref float rfEnd )
		{
			//In the case of a Normal Category scale, there is no scaling.
			//The Total is zero.
			if ( Scale.GetTotal() == 0 )
			{
				rfBegin = m_Chart.BeginX;
				rfEnd = m_Chart.EndX;
			}
			else
			{
				rfBegin = GetValueCoordinate( nCategory - 0.5 );
				rfEnd = GetValueCoordinate( nCategory + 0.5 );
			}

			if ( rfBegin > rfEnd )
			{
				float fTemp = rfBegin;
				rfBegin = rfEnd;
				rfEnd = fTemp;
			}
		}

		#endregion //Internal Methods

		#region Protected Methods

		protected void GetLineYCoords( AxisConstLine cl, ref GLVector vecBegin, ref GLVector vecEnd )
		{
			// With begin and end enabled, the line spans only the given values of a vertical
			// reference axis; both values are clamped to its scale and ruler, and a reference
			// axis that is not vertical leaves the heights unchanged.
			if ( cl.m_bEnableBeginEnd == true )
			{
				Axis refAxis = m_Chart.Axis( cl.m_BeginEndAxisId );
				if ( refAxis is VerticalAxis )
				{
					double dTemp = cl.m_dBeginValue;
					refAxis.ClampToScale( ref dTemp );
					vecBegin.y = refAxis.GetValueCoordinate( dTemp );

					dTemp = cl.m_dEndValue;
					refAxis.ClampToScale( ref dTemp );
					vecEnd.y = refAxis.GetValueCoordinate( dTemp );

					refAxis.ClampToRuler( ref vecBegin.y );
					refAxis.ClampToRuler( ref vecEnd.y );
				}
			}
			else
			{
				// Without begin and end values, the line spans the chart's full height from BeginY
				// to EndY.
				vecBegin.y = m_Chart.BeginY;
				vecEnd.y = m_Chart.EndY;
			}
		}

		protected void RenderConstLineBorders( AxisConstLine cl, ref GLVector v1, ref GLVector v2 )
		{
			cl.m_LineProps.Activate( m_Scene );

			switch ( cl.Style )
			{
				case ConstLineStyle.Line:
					{
						// z is kept within EndZ to BeginZ. A value below EndZ moves to just past
						// it by s_fStippleFixPL, and one above BeginZ moves to BeginZ.
						float ZValue=m_CenterVector.z;
						if (ZValue<m_Chart.EndZ)
							ZValue=m_Chart.EndZ+Xceed.Chart.Standard.CommonFunctions.s_fStippleFixPL;
						else
							if (ZValue>m_Chart.BeginZ)
							ZValue=m_Chart.BeginZ;

						m_Scene.Line.v1.SetXYZ( v1.x, v1.y, ZValue );
						m_Scene.Line.v2.SetXYZ( v2.x, v2.y, ZValue );
						m_Scene.Line.RenderBorder();
					}
					break;

				case ConstLineStyle.Plane:
					// A plane stretches across the chart's full depth between the two heights,
					// using the shared Quad2S.
					SetQuadCoordinates( ref v1, ref v2 );
					m_Scene.Quad2S.RenderBorder();
					break;
			}
		}

		protected void RenderConstLinePolygons( AxisConstLine cl, ref GLVector v1, ref GLVector v2 )
		{
			// The fill is activated before the line offset. When a texture is active, its
			// generation planes come from quad corners v1, v4 and v2, so SetQuadCoordinates has to
			// run first.
			cl.m_FillEffect.Activate( m_Scene );
			cl.m_LineProps.ActivateOffset( m_Scene );

			SetQuadCoordinates( ref v1, ref v2 );
			if ( m_Scene.CurrentTexture != null )
			{
				m_Scene.CurrentTexture.SetTextureGenerationPlanes( ref m_Scene.Quad2S.v1, ref m_Scene.Quad2S.v4, ref m_Scene.Quad2S.v2 );
			}

            m_Scene.Quad2S.Render();
		}

		protected void SetQuadCoordinates( ref GLVector v1, ref GLVector v2 )
		{
			// Corners go in order: begin point at BeginZ, begin at EndZ, end at EndZ, end at
			// BeginZ.
			m_Scene.Quad2S.v1.SetXYZ( v1.x, v1.y, m_Chart.BeginZ );
			m_Scene.Quad2S.v2.SetXYZ( v1.x, v1.y, m_Chart.EndZ );
			m_Scene.Quad2S.v3.SetXYZ( v2.x, v2.y, m_Chart.EndZ );
			m_Scene.Quad2S.v4.SetXYZ( v2.x, v2.y, m_Chart.BeginZ );
		}


		/// <summary>
		/// Each displayed series inflates its own copy of the incoming min and max, and the
		/// narrowest positive range below 10 wins. If none qualifies, rMin and rMax are unchanged.
		/// For example, with rMin = rMax = 5, series giving 4 to 6 (delta 2) and 4.5 to 5.5 (delta
		/// 1) produce 4.5 to 5.5.
		/// </summary>
		private void ApplyEqualMinMaxInflate( ref TypedArrayList arrSeries, ref double rMin, ref double rMax )
		{
			double dTempMin, dTempMax; //For each serie.
			double rOverallMin = rMin, rOverallMax = rMax; //The smallest min-max
			double delta, rSmallestDelta = 10; //the smallest delta of each max-min.

			SeriesCollection series = m_Chart.Series;
			SeriesBase serie;

			int nIndex = series.GetFirstDisplayed();
			while ( nIndex != -1 )
			{
				dTempMin = rMin;
				dTempMax = rMax;

				serie = series[nIndex];

				serie.GetEqualMinMaxInflate( ref dTempMin, ref dTempMax );

				delta = dTempMax - dTempMin;

				if ( ( delta > 0 ) && ( delta < rSmallestDelta ) )
				{
					rOverallMin = dTempMin;
					rOverallMax = dTempMax;
					rSmallestDelta = delta;
				}

				// GetNextDisplayed returns -1 after the last displayed series, which ends the
				// loop.
				nIndex = series.GetNextDisplayed( nIndex );
			}

			rMin = rOverallMin;
			rMax = rOverallMax;

		}


		#endregion //Protected Methods
	}

}
