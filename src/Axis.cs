/*
 * An axis pairs a scale of values with a ruler of coordinates: values reach coordinates through
 * the ruler, and the clamping and range tests accept begin and end in either order. Its
 * back-pointers to the chart and the scene are not serialized; UpdateBackpointers derives them
 * from the parent, ClearBackpointers drops them, and CreateNonSerializedObjects rebuilds the list
 * of allowed walls. Chart.CalculateAxes sets the ruler span and the scale, then calls
 * CalculateCenterAndDimensions, and Chart.Render and RenderTexts call the virtual render hooks,
 * which are empty in this class.
 */
using System;
using System.Collections;
using Xceed.Chart.GLCore;
using Xceed.Chart.Standard;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// Base of the chart's axes: a scale of values mapped onto a ruler of coordinates. Only the
	/// horizontal and depth axes have geometry; the render and layout methods do nothing here.
	/// </summary>
	internal class Axis : IRebindable
	{
		internal bool m_bVisible;
		internal AxisOrientation m_AxisOrientation;
		internal NAxisPositionCollection m_arrAxisPositions;
		/// <summary>
		/// Not serialized; CreateNonSerializedObjects recreates it, and the constructor calls that
		/// method so the list exists from the start.
		/// </summary>
		[NonSerialized]
		internal ArrayList m_arrAllowedWalls;
		internal AxisRuler m_AxisRuler;
		internal AxisScale m_Scale;
		internal AxisScaleMode m_ScaleMode;
		[NonSerialized]
		internal Chart m_Chart;
		/// <summary>
		/// Set only by UpdateBackpointers; null before that call and after ClearBackpointers.
		/// </summary>
		[NonSerialized]
		internal ChartControlScene m_Scene;
		[NonSerialized]
		internal IRebindableParent m_Parent;
		internal GLVector m_DimensionsVector;
		internal GLVector m_CenterVector;
		internal float m_fWidth;
		internal float m_fPositionOffset;
		internal float m_fStaggerOffset;
		internal AxisPredefinedPosition m_PredefinedPos;
		internal bool m_bStaggerTexts;
		internal int m_nStaggerLevels;
		internal TextProperties m_Text;
		internal AxisStyle m_AxisStyle;
		internal float m_fInnerTickLength;
		internal float m_fOuterTickLength;
		internal float m_fMinorTickLength;
		internal LineProperties m_LineProps;
		internal LineProperties m_InnerTickLineProps;
		internal LineProperties m_OuterTickLineProps;
		internal LineProperties m_MinorTickLineProps;
		/// <summary>
		/// Set by Chart.Render before each pass, Normal first and Border second, so the render
		/// hooks can tell which pass they are drawing.
		/// </summary>
		internal RenderMode m_RenderMode;
		internal AxisConstLineCollection m_AxisConstlines;
		internal AxisLabelCollection m_AxisCustomLabels;

		/// <summary>
		/// Defaults: width 1, stagger offset 4 with one level, inner and outer ticks 2 long, minor
		/// ticks 1 long, and a numeric AxisScale until ScaleMode is set.
		/// </summary>
		public Axis()
		{
			m_arrAxisPositions = new NAxisPositionCollection();
			m_AxisRuler = new AxisRuler( this );
			m_Scale = new AxisScale();
			m_fWidth = 1;
			m_fStaggerOffset = 4;
			m_nStaggerLevels = 1;
			m_Text = new TextProperties();
			m_fInnerTickLength = 2;
			m_fOuterTickLength = 2;
			m_fMinorTickLength = 1;
			m_LineProps = new LineProperties();
			m_InnerTickLineProps = new LineProperties();
			m_OuterTickLineProps = new LineProperties();
			m_MinorTickLineProps = new LineProperties();
			m_AxisConstlines = new AxisConstLineCollection();
			m_AxisCustomLabels = new AxisLabelCollection();
			CreateNonSerializedObjects();
		}

		#region IRebindable's methods

		/// <summary>
		/// The parent must lead to a Chart through ConvertTo, and that chart to a ChartControlBase;
		/// otherwise m_Chart or the control is null and this call throws.
		/// </summary>
		public virtual void UpdateBackpointers( IRebindableParent parent )
		{
			m_Parent = parent;
			m_Chart = (Chart)parent.ConvertTo( typeof( Chart ) );
			m_Scene = m_Chart.GetScene();
		}

		public virtual void ClearBackpointers()
		{
			m_Parent = null;
			m_Chart = null;
			m_Scene = null;
		}

		public virtual void CreateNonSerializedObjects()
		{
			m_arrAllowedWalls = new ArrayList();
		}

		public virtual IRebindableParent GetParent()
		{
			return m_Parent;
		}

		public virtual void SetParent( IRebindableParent parent )
		{
			m_Parent = parent;
		}

		#endregion

		/// <summary>
		/// A dimension scale counts categories or series; a numeric scale holds values.
		/// </summary>
		internal AxisScaleMode ScaleMode
		{
			get { return m_ScaleMode; }
			// Setting the mode always replaces m_Scale with a fresh scale, even when the mode is
			// unchanged, so anything set on the old scale is lost.
			set
			{
				m_ScaleMode = value;
				m_Scale = ( value == AxisScaleMode.Dimension ) ? new AxisScaleDimension() : new AxisScale();
			}
		}

		internal AxisScale Scale
		{
			get { return m_Scale; }
		}

		internal AxisRuler Ruler
		{
			get { return m_AxisRuler; }
		}

		internal virtual void CalculateCenterAndDimensions()
		{
		}

		internal virtual GLVector GetBeginVector()
		{
			return new GLVector();
		}

		internal virtual GLVector GetEndVector()
		{
			return new GLVector();
		}

		internal virtual void RenderText( int nIndex, double dValue, string sText, float fOffset )
		{
		}

		internal virtual void RenderMajorTicks()
		{
		}

		internal virtual void RenderMinorTicks()
		{
		}

		internal virtual void RenderConstLines()
		{
		}

		internal virtual void RenderCustomLabels()
		{
		}

		internal virtual void RenderCustomLabelsLines()
		{
		}

		internal float GetValueCoordinate( double dValue )
		{
			return m_AxisRuler.GetValueCoordinate( dValue );
		}

		/// <summary>
		/// Works with a reversed scale as well: with begin 10 and end 0, the value 12 becomes
		/// Max(0, Min(10, 12)) = 10, and the value -3 becomes 0.
		/// </summary>
		internal void ClampToScale( ref double dValue )
		{
			dValue = Math.Max( Math.Min( m_Scale.m_dBegin, m_Scale.m_dEnd ), Math.Min( Math.Max( m_Scale.m_dBegin, m_Scale.m_dEnd ), dValue ) );
		}

		internal void ClampToRuler( ref float fCoord )
		{
			fCoord = Math.Max( Math.Min( m_AxisRuler.m_fBegin, m_AxisRuler.m_fEnd ), Math.Min( Math.Max( m_AxisRuler.m_fBegin, m_AxisRuler.m_fEnd ), fCoord ) );
		}

		/// <summary>
		/// Both ends count as inside, whichever of them is larger.
		/// </summary>
		internal bool IsCoordinateInRuler( float fCoord )
		{
			return fCoord >= Math.Min( m_AxisRuler.m_fBegin, m_AxisRuler.m_fEnd ) && fCoord <= Math.Max( m_AxisRuler.m_fBegin, m_AxisRuler.m_fEnd );
		}

		internal bool IsValueInScale( double dValue )
		{
			return dValue >= Math.Min( m_Scale.m_dBegin, m_Scale.m_dEnd ) && dValue <= Math.Max( m_Scale.m_dBegin, m_Scale.m_dEnd );
		}

		/// <summary>
		/// The ruler length of one scale unit; 0 for an empty scale.
		/// </summary>
		internal float GetCellSize()
		{
			// The sign of the total is dropped, so a ruler 100 long with a total of 5 or of -5
			// gives a cell of 20.
			double dTotal = m_Scale.GetTotal();
			return ( dTotal == 0 ) ? 0 : (float)( m_AxisRuler.GetSize() / Math.Abs( dTotal ) );
		}
	}
}
