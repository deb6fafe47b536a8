/*
 * A chart owns its series and six axes, and Axis(id) indexes the axis list directly, so an id is a
 * position in the order the constructor adds the axes. Render always recomputes the axes first,
 * then activates the camera, draws const lines and series in a fill pass and a border pass, and
 * then draws the axis lines and ticks; RenderTexts reads the ticks that calculation left. The
 * chart finds its control by walking parents through ConvertTo, so GetControl, GetScene and
 * PopulateLegend need the back-pointers in place, and those are set through ReflectorReplicator.
 */
using System;
using System.Globalization;
using Xceed.Chart.GLCore;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// A 3D chart: its series and axes inside a box of width, height and depth, with the front at
	/// BeginZ and the back at EndZ; the Outer values include the walls.
	/// </summary>
	internal class Chart : IRebindable, IRebindableParent
	{
		internal bool m_bVisible = true;
		internal SeriesCollection m_Series = new SeriesCollection();
		internal AxisCollection m_Axes = new AxisCollection();
		internal GLCamera m_Camera = new GLCamera();
		internal float m_fWidth = 100;
		internal float m_fHeight = 60;
		internal float m_fDepth = 30;
		internal float m_fWallWidth = 2;
		[NonSerialized]
		internal IRebindableParent m_Parent;

		public Chart()
		{
			// Only the left, bottom and depth axes are made visible here; the third axis (a second
			// VerticalAxis), the top axis and the polar axis keep whatever visibility their
			// constructors give them.
			VerticalAxis leftAxis = new VerticalAxis();
			leftAxis.m_bVisible = true;
			NHorizontalAxis bottomAxis = new NHorizontalAxis();
			bottomAxis.m_PredefinedPos = AxisPredefinedPosition.FrontBottom;
			bottomAxis.m_bVisible = true;
			NHorizontalAxis topAxis = new NHorizontalAxis();
			topAxis.m_PredefinedPos = AxisPredefinedPosition.FrontTop;
			NDepthAxis depthAxis = new NDepthAxis();
			depthAxis.m_PredefinedPos = AxisPredefinedPosition.BottomRight;
			depthAxis.m_bVisible = true;

			m_Axes.Add( leftAxis );
			m_Axes.Add( bottomAxis );
			m_Axes.Add( new VerticalAxis() );
			m_Axes.Add( topAxis );
			m_Axes.Add( depthAxis );
			m_Axes.Add( new PolarAxis() );
		}

		#region IRebindable's methods

		/// <summary>
		/// m_Parent is set before the replicator runs, and ClearBackpointers clears it only after
		/// the replicator has run.
		/// </summary>
		public virtual void UpdateBackpointers( IRebindableParent parent )
		{
			m_Parent = parent;
			new ReflectorReplicator().UpdateBackpointers( this, parent );
		}

		public virtual void ClearBackpointers()
		{
			new ReflectorReplicator().ClearBackpointers( this );
			m_Parent = null;
		}

		public virtual void CreateNonSerializedObjects()
		{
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
		/// Returns this chart when it is of the asked type, otherwise asks the parent; at the top
		/// of the chain, with no parent, the answer is null.
		/// </summary>
		public object ConvertTo( Type type )
		{
			if( type.IsInstanceOfType( this ) )
				return this;
			return ( m_Parent == null ) ? null : m_Parent.ConvertTo( type );
		}

		internal bool Visible
		{
			get { return m_bVisible; }
			set { m_bVisible = value; }
		}

		internal SeriesCollection Series
		{
			get { return m_Series; }
		}

		internal AxisCollection Axes
		{
			get { return m_Axes; }
		}

		internal GLCamera Camera
		{
			get { return m_Camera; }
		}

		internal float BeginX { get { return 0; } }
		internal float EndX { get { return m_fWidth; } }
		internal float BeginY { get { return 0; } }
		internal float EndY { get { return m_fHeight; } }
		/// <summary>
		/// The front of the box is at z = depth and the back at z = 0; with the defaults BeginZ is
		/// 30, OuterBeginZ is 32 and OuterEndZ is -2.
		/// </summary>
		internal float BeginZ { get { return m_fDepth; } }
		internal float EndZ { get { return 0; } }
		internal float OuterBeginX { get { return -m_fWallWidth; } }
		internal float OuterEndX { get { return m_fWidth + m_fWallWidth; } }
		internal float OuterBeginY { get { return -m_fWallWidth; } }
		internal float OuterBeginZ { get { return m_fDepth + m_fWallWidth; } }
		internal float OuterEndZ { get { return -m_fWallWidth; } }

		internal Axis Axis( int nAxisId )
		{
			return m_Axes[ nAxisId ];
		}

		/// <summary>
		/// Throws when m_Parent is null or when the chain holds no ChartControlBase.
		/// </summary>
		internal ChartControlBase GetControl()
		{
			return (ChartControlBase)m_Parent.ConvertTo( typeof( ChartControlBase ) );
		}

		internal ChartControlScene GetScene()
		{
			return GetControl().m_Scene;
		}

		/// <summary>
		/// Rulers from the box, scales from the displayed series, the room the series ask for at
		/// the ends, then each axis' place.
		/// </summary>
		internal void CalculateAxes()
		{
			// Ranges start at 0 and are widened by each series' GetValueRange through ref. Polar
			// series feed only the polar range, pie series are left out, and every other series
			// widens the shared range and sets the category count to its longest Values list.
			int nCategories = 0;
			double dMin = 0, dMax = 0, dPolarMin = 0, dPolarMax = 0;
			for( int i = m_Series.GetFirstDisplayed(); i != -1; i = m_Series.GetNextDisplayed( i ) )
			{
				Series series = (Series)m_Series[ i ];
				if( series is PolarSeries )
					series.GetValueRange( ref dPolarMin, ref dPolarMax );
				else if( !( series is PieSeries ) )
				{
					nCategories = Math.Max( nCategories, series.m_Values.Count );
					series.GetValueRange( ref dMin, ref dMax );
				}
			}

			// Polar: the ruler runs from 0 to half the smaller of width and height, which is 30
			// for 100 by 60. Depth: from BeginZ to EndZ, on a scale of 0 to the count of all
			// series, hidden ones included. Horizontal axes, the top one included: 0 to the
			// category count. Anything else is treated as vertical.
			foreach( Axis axis in m_Axes )
			{
				if( axis is PolarAxis )
				{
					axis.Ruler.SetSpan( 0, Math.Min( m_fWidth, m_fHeight ) / 2 );
					axis.Scale.Calculate( dPolarMin, dPolarMax );
				}
				else if( axis is NDepthAxis )
				{
					axis.Ruler.SetSpan( BeginZ, EndZ );
					axis.Scale.Calculate( 0, m_Series.Count );
				}
				else if( axis is NHorizontalAxis )
				{
					axis.Ruler.SetSpan( BeginX, EndX );
					axis.Scale.Calculate( 0, nCategories );
				}
				else
				{
					axis.Ruler.SetSpan( BeginY, EndY );
					axis.Scale.Calculate( dMin, dMax );
				}

				// Each displayed series reports the room it needs on this axis, and the reports
				// are merged; begin is lowered and end raised by the scale margin plus the size
				// margin. For example, begin 0 with a scale margin of 0.5 and a size margin of 0.1
				// becomes -0.6.
				NInflateInfo inflate = new NInflateInfo();
				for( int i = m_Series.GetFirstDisplayed(); i != -1; i = m_Series.GetNextDisplayed( i ) )
				{
					NInflateInfo seriesInflate = new NInflateInfo();
					( (Series)m_Series[ i ] ).Inflate( axis, seriesInflate );
					inflate.AccumulateMinMax( seriesInflate );
				}
				if( inflate.HasInflate() )
				{
					double dMinInflate = 0, dMaxInflate = 0;
					inflate.GetSizeMinMaxInflate( axis, ref dMinInflate, ref dMaxInflate );
					axis.Scale.m_dBegin -= inflate.m_dScaleMin + dMinInflate;
					axis.Scale.m_dEnd += inflate.m_dScaleMax + dMaxInflate;
				}
				// Runs last, so the center and dimensions use the final span and the inflated
				// scale.
				axis.CalculateCenterAndDimensions();
			}
		}

		/// <summary>
		/// The 3D part: const lines and series in the fill pass, then in the border pass; then the
		/// axes' lines, ticks and custom label lines.
		/// </summary>
		internal void Render( ChartControlScene scene )
		{
			// A hidden chart draws nothing and also skips CalculateAxes, so its axes keep their
			// last values.
			if( !m_bVisible )
				return;
			CalculateAxes();
			m_Camera.Activate();

			// Every const line and series is drawn in the Normal pass before any is drawn in the
			// Border pass. The mode is set on hidden axes too, but only visible axes draw their
			// const lines.
			foreach( RenderMode mode in new RenderMode[] { RenderMode.Normal, RenderMode.Border } )
			{
				foreach( Axis axis in m_Axes )
				{
					axis.m_RenderMode = mode;
					if( axis.m_bVisible )
						axis.RenderConstLines();
				}
				for( int i = m_Series.GetFirstDisplayed(); i != -1; i = m_Series.GetNextDisplayed( i ) )
				{
					Series series = (Series)m_Series[ i ];
					series.m_RenderMode = mode;
					series.Render( scene );
				}
			}

			foreach( Axis axis in m_Axes )
			{
				if( !axis.m_bVisible )
					continue;
				GLVector begin = axis.GetBeginVector(), end = axis.GetEndVector();
				// An axis whose two ends are equal draws no line but still gets its ticks and
				// custom label lines.
				if( !begin.Equals( end ) )
				{
					axis.m_LineProps.Activate( scene );
					scene.Line.v1 = begin;
					scene.Line.v2 = end;
					scene.Line.RenderBorder();
				}
				axis.RenderMajorTicks();
				axis.RenderMinorTicks();
				axis.RenderCustomLabelsLines();
			}
		}

		/// <summary>
		/// The axes' tick texts just outside their outer ticks and their custom labels, then the
		/// series' data labels.
		/// </summary>
		internal void RenderTexts( ChartControlScene scene )
		{
			// Reads the major ticks left by the last CalculateAxes, so it must run after Render.
			// Texts on the four top positions get a positive offset and all others a negative one;
			// with the defaults the offset is 0.5 + 2 + 1 = 3.5. "0.##" under the invariant
			// culture prints 3 as "3", 2.5 as "2.5" and 1.234 as "1.23".
			foreach( Axis axis in m_Axes )
			{
				if( !axis.m_bVisible )
					continue;
				bool bTop = axis.m_PredefinedPos == AxisPredefinedPosition.FrontTop || axis.m_PredefinedPos == AxisPredefinedPosition.BackTop
					|| axis.m_PredefinedPos == AxisPredefinedPosition.TopRight || axis.m_PredefinedPos == AxisPredefinedPosition.TopLeft;
				float fOffset = axis.m_fWidth / 2 + axis.m_fOuterTickLength + 1;
				for( int i = 0; i < axis.Scale.m_arrMajorTicks.Count; i++ )
				{
					double dValue = CommonFunctions.ToDouble( axis.Scale.m_arrMajorTicks[ i ] );
					axis.RenderText( i, dValue, dValue.ToString( "0.##", CultureInfo.InvariantCulture ), bTop ? fOffset : -fOffset );
				}
				axis.RenderCustomLabels();
			}
			for( int i = m_Series.GetFirstDisplayed(); i != -1; i = m_Series.GetNextDisplayed( i ) )
				( (Series)m_Series[ i ] ).RenderDataLabels( scene );
		}

		/// <summary>
		/// One item per displayed series, with its name and fill, into the control's first legend
		/// when that legend populates itself.
		/// </summary>
		internal void PopulateLegend()
		{
			// Only the first legend is filled, and items are appended without clearing, so each
			// call adds the series again. The series' data point is cloned, then prepared for
			// index 0 and given its fill appearance, and the clone's fill effect becomes the
			// item's colour.
			LegendCollection legends = GetControl().m_Legends;
			if( legends.Count == 0 || !legends[ 0 ].m_bAutoPopulate )
				return;
			for( int i = m_Series.GetFirstDisplayed(); i != -1; i = m_Series.GetNextDisplayed( i ) )
			{
				Series series = (Series)m_Series[ i ];
				NDataPoint dataPoint = (NDataPoint)series.m_DataPoint.Clone();
				dataPoint.PrepareForCalculation( 0 );
				dataPoint.DetermineFillAppearance();
				legends[ 0 ].m_DataItems.Add( new LegendDataItem( series.m_sName, dataPoint.m_FillEffect ) );
			}
		}
	}
}
