namespace Xceed.Chart.Core
{
	internal enum BarStyle { Bar, Cylinder, Cone, InvertedCone, Pyramid, InvertedPyramid, Ellipsoid, SmoothEdgeBar, CutEdgeBar }

	internal enum PointStyle { Bar, Cylinder, Cone, InvertedCone, Pyramid, InvertedPyramid, Sphere, Ellipse, Cross, DiagonalCross, Star }

	internal enum VerticalOrientation { Up, Down }

	internal enum EmptyDataPointsAppearanceMode { Normal, DifferentAppearance, Marker }

	/// <summary>
	/// Default: the series' own fill; Series: none given per point; DataPoints: the per-point
	/// list; Predefined: colours from a fixed list by index.
	/// </summary>
	internal enum AppearanceFillMode { Default, Series, DataPoints, Predefined }

	internal enum AppearanceLineMode { Default, Series, DataPoints, Predefined }

	internal enum VerticalAlign { Center, Top, Bottom }

	/// <summary>
	/// Normal is the fill pass, Border the outline pass.
	/// </summary>
	internal enum RenderMode { Normal, Border }

	internal enum AxisScaleMode { Numeric, Dimension }

	internal enum AxisOrientation { Horizontal, Depth }

	internal enum AxisPredefinedPosition { FrontBottom, FrontTop, BackTop, BottomRight, TopRight, TopLeft }

	internal enum AxisStyle { Axis, Outside }

	internal enum ChartWallType { Left, Right, Floor, Back, Front }

	/// <summary>
	/// In the order of the ChartAxis ids, so (int)PredefinedAxes.Left == ChartAxis.LeftAxis.
	/// </summary>
	internal enum PredefinedAxes { Left, Bottom, Right, Top, Back }

	internal enum ConstLineStyle { None, Line, Plane }

	internal enum AxisType { Polar }

	internal enum SeriesType { Line, FloatBar, HighLow, Pie, Point, Polar }

	internal enum StackMode { None, Stack, StackPercent }

	internal enum MultiLineMode { Series, Overlaped, Stacked, StackedPercent }

	internal enum LineSeriesStyle { Line, Tape, Tube, Ellipsoid }

	internal enum PieStyle { Pie, SmoothEdgePie, Torus }

	internal enum PieLabelMode { Center, Rim, Spider }

	/// <summary>
	/// In the order of the legend control's combo.
	/// </summary>
	internal enum PredefinedLegendStyle { Top, Bottom, Left, Right, TopRight, TopLeft }

	internal enum LegendLayout { Row, Column }

	internal enum CursorType { Default, Hand }
}
