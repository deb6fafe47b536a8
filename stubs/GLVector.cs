// Stand-in for the OpenGL layer: a 3D vector as the renderer takes it. No OpenGL is called.
using System.Globalization;

namespace Xceed.Chart.GLCore
{
	internal struct GLVector
	{
		public float x;
		public float y;
		public float z;

		public void SetXYZ( float fX, float fY, float fZ )
		{
			x = fX;
			y = fY;
			z = fZ;
		}

		public override string ToString()
		{
			return string.Format( CultureInfo.InvariantCulture, "({0:0.##},{1:0.##},{2:0.##})", x, y, z );
		}
	}
}
