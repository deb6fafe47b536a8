using System;
using Xceed.Chart.GLCore;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// The radial value axis of polar series; its ruler runs from the centre outwards.
	/// </summary>
	internal class PolarAxis : Axis
	{
		internal float m_fBeginAngle;

		/// <summary>
		/// The point at the value's radius and the angle in degrees, in the XY plane.
		/// </summary>
		internal GLVector GetValueVector( double dValue, double dAngle )
		{
			float fRadius = GetValueCoordinate( dValue ) - m_AxisRuler.m_fBegin;
			double dRad = GLUtils.Degree2Rad( dAngle );
			GLVector vec = new GLVector();
			vec.x = (float)( fRadius * Math.Cos( dRad ) );
			vec.y = (float)( fRadius * Math.Sin( dRad ) );
			return vec;
		}
	}
}
