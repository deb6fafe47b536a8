using System;
using System.ComponentModel;
using System.Globalization;
using Xceed.Chart.GLCore;
using Xceed.Chart.Standard;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// A series of a chart: its values, its appearance settings and a prototype data point of its
	/// kind, which is cloned and calculated for every value when the series renders.
	/// </summary>
	internal abstract class Series : SeriesBase, IRebindable, IRebindableParent
	{
		internal DataSeries m_Values = new DataSeries();
		[NonSerialized]
		internal Chart m_Chart;
		[NonSerialized]
		internal NHorizontalAxis m_HorizontalAxis;
		[NonSerialized]
		internal VerticalAxis m_VerticalAxis;
		[NonSerialized]
		internal NDepthAxis m_DepthAxis;
		[NonSerialized]
		internal IRebindableParent m_Parent;
		internal RenderMode m_RenderMode;
		internal Appearance m_Appearance = new Appearance();
		internal EmptyDataPointsAppearance m_EmptyDataPointsAppearance = new EmptyDataPointsAppearance();
		internal Markers m_Markers = new Markers();
		internal DataLabels m_DataLabels = new DataLabels();
		internal Interactivity m_Interactivity = new Interactivity();
		internal NDataPoint m_DataPoint;

		#region IRebindable's methods

		public virtual void UpdateBackpointers( IRebindableParent parent )
		{
			m_Parent = parent;
			m_Chart = (Chart)parent.ConvertTo( typeof( Chart ) );
			m_HorizontalAxis = (NHorizontalAxis)m_Chart.Axis( ChartAxis.BottomAxis );
			m_VerticalAxis = (VerticalAxis)m_Chart.Axis( ChartAxis.LeftAxis );
			m_DepthAxis = (NDepthAxis)m_Chart.Axis( ChartAxis.DepthAxis );
			new ReflectorReplicator().UpdateBackpointers( this, parent );
		}

		public virtual void ClearBackpointers()
		{
			new ReflectorReplicator().ClearBackpointers( this );
			m_Parent = null;
			m_Chart = null;
			m_HorizontalAxis = null;
			m_VerticalAxis = null;
			m_DepthAxis = null;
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

		public object ConvertTo( Type type )
		{
			if( type.IsInstanceOfType( this ) )
				return this;
			return ( m_Parent == null ) ? null : m_Parent.ConvertTo( type );
		}

		internal DataSeries Values
		{
			get { return m_Values; }
		}

		public Appearance Appearance
		{
			get { return m_Appearance; }
		}

		public EmptyDataPointsAppearance EmptyDataPointsAppearance
		{
			get { return m_EmptyDataPointsAppearance; }
		}

		public Markers Markers
		{
			get { return m_Markers; }
		}

		public DataLabels DataLabels
		{
			get { return m_DataLabels; }
		}

		[Browsable( false )]
		public Interactivity Interactivity
		{
			get { return m_Interactivity; }
		}

		internal int GetSeriesIndex()
		{
			return m_Chart.Series.IndexOf( this );
		}

		internal virtual bool SupportsMarkers()
		{
			return false;
		}

		/// <summary>
		/// Sets the prototype data point; it starts with the series' own fill and line, which an
		/// empty point in Marker mode keeps.
		/// </summary>
		protected void SetDataPoint( NDataPoint dataPoint, FillEffect fill, LineProperties line )
		{
			m_DataPoint = dataPoint;
			m_DataPoint.m_FillEffect = fill;
			m_DataPoint.m_LineProps = line;
		}

		/// <summary>
		/// Widens the range with the values this series shows on its value axis.
		/// </summary>
		internal virtual void GetValueRange( ref double rdMin, ref double rdMax )
		{
			m_Values.GetRange( ref rdMin, ref rdMax );
		}

		/// <summary>
		/// Asks for the room this series needs at the ends of the axis.
		/// </summary>
		internal virtual void Inflate( Axis axis, NInflateInfo info )
		{
		}

		internal virtual NDataPoint CalculateDataPoint( int nIndex )
		{
			NDataPoint dataPoint = (NDataPoint)m_DataPoint.Clone();
			dataPoint.PrepareForCalculation( nIndex );
			dataPoint.Calculate();
			return dataPoint;
		}

		/// <summary>
		/// One render pass (m_RenderMode): each data point's body and marker, the empty marker of
		/// empty points in Marker mode, and the segment from the previous point.
		/// </summary>
		internal virtual void Render( ChartControlScene scene )
		{
			NSegment segment = CreateSegment();
			if( segment != null )
			{
				segment.UpdateBackpointers( this );
				segment.m_FillEffect = m_DataPoint.m_FillEffect;
				segment.m_LineProps = m_DataPoint.m_LineProps;
			}

			NDataPoint prevDataPoint = null;
			for( int i = 0; i < m_Values.Count; i++ )
			{
				NDataPoint dataPoint = CalculateDataPoint( i );
				if( dataPoint.DetermineAppearance() )
				{
					bool bCanRender = dataPoint.CanRenderDataPoint();
					if( !dataPoint.m_bMustSkipDataPoint && bCanRender )
						RenderDataPoint( scene, dataPoint );
					if( !dataPoint.m_bMustSkipMarker && bCanRender )
						RenderMarker( scene, dataPoint, m_Markers );
					if( m_EmptyDataPointsAppearance.Mode == EmptyDataPointsAppearanceMode.Marker && dataPoint.IsDataPointEmpty() && !dataPoint.m_bMustSkipEmptyMarker )
						RenderMarker( scene, dataPoint, m_EmptyDataPointsAppearance.m_Markers );
				}

				if( segment != null && prevDataPoint != null )
				{
					segment.SetCurPrevDataPoints( dataPoint, prevDataPoint );
					if( segment.CanRenderSegment() && segment.DetermineAppearance() )
						RenderSegment( scene, segment );
				}
				prevDataPoint = dataPoint;
			}
		}

		internal virtual NSegment CreateSegment()
		{
			return null;
		}

		internal virtual void RenderDataPoint( ChartControlScene scene, NDataPoint dataPoint )
		{
		}

		/// <summary>
		/// A line between the two points' centres, in the Border pass.
		/// </summary>
		internal virtual void RenderSegment( ChartControlScene scene, NSegment segment )
		{
			GLVector v1 = new GLVector(), v2 = new GLVector();
			segment.m_PrevDataPoint.GetCenter( ref v1 );
			segment.m_CurDataPoint.GetCenter( ref v2 );
			RenderLine( scene, v1, v2, segment.m_LineProps );
		}

		/// <summary>
		/// Draws a primitive filled in the Normal pass and outlined in the Border pass.
		/// </summary>
		protected void RenderPrimitive( ChartControlScene scene, GLAxisParallelPrimitive primitive, GLVector center, GLVector size, FillEffect fill, LineProperties line )
		{
			if( primitive == null )
				return;
			if( m_RenderMode == RenderMode.Normal )
			{
				fill.Activate( scene );
				primitive.Render( center, size );
			}
			else if( line != null && line.CanRender() )
			{
				line.Activate( scene );
				primitive.RenderBorder( center, size );
			}
		}

		/// <summary>
		/// A line from v1 to v2, drawn in the Border pass.
		/// </summary>
		protected void RenderLine( ChartControlScene scene, GLVector v1, GLVector v2, LineProperties line )
		{
			if( m_RenderMode != RenderMode.Border || line == null || !line.CanRender() )
				return;
			line.Activate( scene );
			scene.Line.v1 = v1;
			scene.Line.v2 = v2;
			scene.Line.RenderBorder();
		}

		protected void RenderMarker( ChartControlScene scene, NDataPoint dataPoint, Markers markers )
		{
			GLVector center = new GLVector();
			dataPoint.GetCenter( ref center );
			GLVector size = new GLVector();
			size.x = size.y = markers.m_fSize;
			size.z = markers.m_bAutoDepth ? dataPoint.GetMarkerDepth() : markers.Depth;
			RenderPrimitive( scene, scene.GetPrimitiveFromPointStyle( markers.m_Style ), center, size, markers.m_FillEffect, markers.m_LineProps );
		}

		/// <summary>
		/// The texts pass: the data label of every point that can show one.
		/// </summary>
		internal virtual void RenderDataLabels( ChartControlScene scene )
		{
			if( !m_DataLabels.m_bVisible )
				return;
			for( int i = 0; i < m_Values.Count; i++ )
			{
				NDataPoint dataPoint = CalculateDataPoint( i );
				if( dataPoint.CanRenderDataPoint() && dataPoint.CanRenderDataLabel() )
					RenderDataLabel( scene, dataPoint, GetLabelText( i ) );
			}
		}

		internal virtual void RenderDataLabel( ChartControlScene scene, NDataPoint dataPoint, string sText )
		{
			GLVector end = dataPoint.GetLabelEndVector();
			RenderLabelArrow( scene, dataPoint.GetLabelBeginVector(), end );
			m_DataLabels.m_Text.Render( scene, m_Chart.Camera, end, sText );
		}

		protected void RenderLabelArrow( ChartControlScene scene, GLVector v1, GLVector v2 )
		{
			m_DataLabels.m_LineProps.Activate( scene );
			scene.Line.v1 = v1;
			scene.Line.v2 = v2;
			scene.Line.RenderBorder();
		}

		protected string GetLabelText( int nIndex )
		{
			return CommonFunctions.ToDouble( m_Values[ nIndex ] ).ToString( "0.##", CultureInfo.InvariantCulture );
		}
	}
}
