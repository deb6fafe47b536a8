/*
 * Builds a 400x300 control, finds its first chart, and adds typed series filled with values. A
 * refresh returns the scene's list of recorded call strings, which can be filtered by prefix.
 */
using System.Collections.Generic;
using System.Drawing;
using Xceed.Chart.Core;

namespace Chart.Tests
{
	/// <summary>
	/// Builds controls and series the way the example does, and reads what the renderer recorded.
	/// </summary>
	static class TestChart
	{
		internal static ChartControlBase NewControl()
		{
			ChartControlBase control = new ChartControlBase();
			control.Size = new Size( 400, 300 );
			return control;
		}

		internal static Xceed.Chart.Core.Chart FirstChart( ChartControlBase control )
		{
			return control.m_Charts[ 0 ];
		}

		internal static T Add<T>( ChartControlBase control, params object[] values ) where T : Series, new()
		{
			T series = new T();
			// Only the main values are filled here; callers add end values, angles or detachments
			// themselves.
			series.m_Values.AddRange( values );
			FirstChart( control ).Series.Add( series );
			return series;
		}

		internal static List<string> Refresh( ChartControlBase control )
		{
			control.Refresh();
			return control.m_Scene.m_arrCalls;
		}

		internal static List<string> Matching( List<string> calls, string sStart )
		{
			// Prefix matching keeps the calls in the order they were recorded, so tests can index
			// into the result.
			return calls.FindAll( delegate( string s ) { return s.StartsWith( sStart ); } );
		}
	}
}
