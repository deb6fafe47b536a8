// Stand-in for the OpenGL layer's helpers: only the angle conversion the axes use.
using System;

namespace Xceed.Chart.GLCore
{
	internal static class GLUtils
	{
		internal static double Degree2Rad( double dDegree )
		{
			return dDegree * Math.PI / 180.0;
		}
	}
}
