// The library's start: builds a chart control with a cartesian, a pie and a polar chart from
// its own data, refreshes it and prints what the renderer stand-in recorded. With "editors" it
// also opens a form with the design-time editors and controls.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Xceed.Chart.Core;
using Xceed.Chart.GLCore;
using Xceed.Chart.Standard;

namespace ChartExample
{
	static class Program
	{
		[STAThread]
		static void Main( string[] args )
		{
			// Builds the three charts and their decorations, then Refresh draws them once; the
			// loop below prints each call the scene recorded during that Refresh.
			ChartControlBase control = BuildControl();
			control.Refresh();
			foreach( string sCall in control.m_Scene.m_arrCalls )
				Console.WriteLine( sCall );

			// A plain repaint, as OnPaint does: the legend keeps the items Refresh gave it.
			( (GLDevice)control.m_Scene ).Refresh();
			// ItemTexts casts every legend entry to LegendDataItem, so the legend must hold only
			// such items by this point.
			Console.WriteLine( "after a repaint, legend items: " + string.Join( ", ", ItemTexts( control.m_Legends[ 0 ].m_DataItems ) ) );

			// Only the first argument is checked, for an exact, case-sensitive "editors"; any
			// other arguments are ignored.
			if( args.Length > 0 && args[ 0 ] == "editors" )
				Editors.Show( control );
		}

		/// <summary>
		/// Returns the items' texts in list order; an empty list gives an empty array, and an entry
		/// that isn't a LegendDataItem throws InvalidCastException.
		/// </summary>
		static string[] ItemTexts( IList items )
		{
			string[] arrTexts = new string[ items.Count ];
			for( int i = 0; i < items.Count; i++ )
				arrTexts[ i ] = ( (LegendDataItem)items[ i ] ).m_sText;
			return arrTexts;
		}

		/// <summary>
		/// Fills the chart the new control already holds at index 0 with the cartesian series, then
		/// appends the pie and polar charts as charts 1 and 2, adds two watermarks and one label,
		/// and returns the control without refreshing it.
		/// </summary>
		internal static ChartControlBase BuildControl()
		{
			ChartControlBase control = new ChartControlBase();
			control.Size = new Size( 400, 300 );
			BuildCartesianChart( control.m_Charts[ 0 ] );
			control.m_Charts.Add( BuildPieChart() );
			control.m_Charts.Add( BuildPolarChart() );

			// The first watermark carries a 32 by 32 bitmap at (10, 10) and leaves m_bFront unset;
			// the second is a blue fill with alpha 128 at (350, 250), marked as a front watermark.
			Watermark behind = new Watermark();
			behind.m_FillEffect.m_Image = new Bitmap( 32, 32 );
			behind.m_Rect = new Rectangle( 10, 10, 32, 32 );
			control.m_Watermarks.Add( behind );
			Watermark front = new Watermark();
			front.m_FillEffect = new FillEffect( Color.FromArgb( 128, Color.Blue ) );
			front.m_Rect = new Rectangle( 350, 250, 40, 40 );
			front.m_bFront = true;
			control.m_Watermarks.Add( front );
			ChartLabel label = new ChartLabel();
			label.m_sText = "Example chart";
			label.m_Position = new PointF( 150, 10 );
			control.m_Labels.Add( label );
			return control;
		}

		/// <summary>
		/// Creates a T, names it, appends the values in the order given, adds it to the chart and
		/// returns it typed, so callers can set fields of the concrete series. DBNull.Value entries
		/// are stored as they are.
		/// </summary>
		static T AddSeries<T>( Chart chart, string sName, params object[] values ) where T : Series, new()
		{
			T series = new T();
			series.m_sName = sName;
			series.m_Values.AddRange( values );
			chart.Series.Add( series );
			return series;
		}

		/// <summary>
		/// The mode is set after the values are added; the mode of each line in turn decides how it
		/// joins the lines added before it.
		/// </summary>
		static LineSeries AddLine( Chart chart, string sName, MultiLineMode mode, params object[] values )
		{
			LineSeries line = AddSeries<LineSeries>( chart, sName, values );
			line.m_MultiLineMode = mode;
			return line;
		}

		static void BuildCartesianChart( Chart chart )
		{
			// A Series-mode line starts a group; the lines after it join it as their mode says.
			AddLine( chart, "Stacked 1", MultiLineMode.Series, 1.0, 2.0, 3.0 ).m_Markers.m_bVisible = true;
			AddLine( chart, "Stacked 2", MultiLineMode.Stacked, 4.0, 5.0, 6.0 ).m_DataLabels.m_bVisible = true;
			AddLine( chart, "Percent 1", MultiLineMode.Series, 1.0, 3.0, 2.0 );
			AddLine( chart, "Percent 2", MultiLineMode.StackedPercent, 3.0, 1.0, 2.0 );
			AddLine( chart, "Empty normal", MultiLineMode.Series, 2.0, DBNull.Value, 4.0 );
			// All three empty-point lines have DBNull.Value as their middle value; the two
			// Overlaped ones differ only in the appearance mode chosen for that point.
			AddLine( chart, "Empty different", MultiLineMode.Overlaped, 3.0, DBNull.Value, 1.0 ).m_EmptyDataPointsAppearance.m_Mode = EmptyDataPointsAppearanceMode.DifferentAppearance;
			AddLine( chart, "Empty marker", MultiLineMode.Overlaped, 1.0, DBNull.Value, 2.0 ).m_EmptyDataPointsAppearance.m_Mode = EmptyDataPointsAppearanceMode.Marker;

			// Values are the begin values 1, 6 and 2, and the end values 4, 3 and 5, so the second
			// bar runs from 6 down to 3.
			FloatBarSeries floatBar = AddSeries<FloatBarSeries>( chart, "Float bar", 1.0, 6.0, 2.0 );
			floatBar.m_EndValues.AddRange( new object[] { 4.0, 3.0, 5.0 } );
			floatBar.m_DataLabels.m_bVisible = true;

			// Values are the highs 5, 4 and 6 and m_LowValues the lows 3, 5 and 2; on the second
			// point the low is above the high.
			HighLowSeries highLow = AddSeries<HighLowSeries>( chart, "High-low", 5.0, 4.0, 6.0 );
			highLow.m_LowValues.AddRange( new object[] { 3.0, 5.0, 2.0 } );

			// The middle Z value is DBNull.Value; m_bUseZValues turns the Z values on for this
			// series.
			PointSeries points = AddSeries<PointSeries>( chart, "Points", 2.0, 3.0, 4.0 );
			points.m_ZValues.AddRange( new object[] { 0.0, DBNull.Value, 2.0 } );
			points.m_bUseZValues = true;

			// Inverts the left axis' ruler, and the bottom axis staggers its texts over two
			// levels.
			chart.Axis( ChartAxis.LeftAxis ).m_AxisRuler.m_bInverted = true;
			Axis bottomAxis = chart.Axis( ChartAxis.BottomAxis );
			bottomAxis.m_bStaggerTexts = true;
			bottomAxis.m_nStaggerLevels = 2;

			// A const line at 1, drawn only from 1 to 4 because begin and end are enabled, and a
			// plane-style const line at 2.
			AxisConstLine limitedLine = new AxisConstLine();
			limitedLine.m_dValue = 1;
			limitedLine.m_bEnableBeginEnd = true;
			limitedLine.m_dBeginValue = 1;
			limitedLine.m_dEndValue = 4;
			bottomAxis.m_AxisConstlines.Add( limitedLine );
			AxisConstLine plane = new AxisConstLine();
			plane.m_dValue = 2;
			plane.m_Style = ConstLineStyle.Plane;
			bottomAxis.m_AxisConstlines.Add( plane );

			// A custom label "Peak" at value 2, turned by 60.
			AxisLabel customLabel = new AxisLabel();
			customLabel.m_sText = "Peak";
			customLabel.m_dValue = 2;
			customLabel.m_nAngle = 60;
			bottomAxis.m_AxisCustomLabels.Add( customLabel );
		}

		/// <summary>
		/// Hides every axis in the chart, the polar one included; Chart.Render and
		/// Chart.RenderTexts skip hidden axes.
		/// </summary>
		static void HideCartesianAxes( Chart chart )
		{
			foreach( Axis axis in chart.Axes )
				axis.m_bVisible = false;
		}

		static Chart BuildPieChart()
		{
			Chart chart = new Chart();
			HideCartesianAxes( chart );
			// Four values, but only two detachments: 5.0 for the first slice and DBNull.Value for
			// the second; the third and fourth slices get none.
			PieSeries pie = AddSeries<PieSeries>( chart, "Pie", 1.0, 1.0, 2.0, 0.0 );
			pie.m_Detachments.AddRange( new object[] { 5.0, DBNull.Value } );
			pie.m_LabelMode = PieLabelMode.Spider;
			pie.m_DataLabels.m_bVisible = true;
			return chart;
		}

		static Chart BuildPolarChart()
		{
			Chart chart = new Chart();
			HideCartesianAxes( chart );
			// Values 10, 20 and 15 at angles 0, 90 and 200, with the polar axis starting at 30;
			// GetAxis's result is cast to PolarAxis, so the chart must hold one.
			PolarSeries polar = AddSeries<PolarSeries>( chart, "Polar", 10.0, 20.0, 15.0 );
			polar.m_Angles.AddRange( new object[] { 0.0, 90.0, 200.0 } );
			polar.m_Markers.m_bVisible = true;
			( (PolarAxis)chart.Axes.GetAxis( AxisType.Polar ) ).m_fBeginAngle = 30;
			return chart;
		}
	}
}
