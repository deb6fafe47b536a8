/*
 * A TypedArrayList of ChartLabel; Render draws each label's text in list order at its Position,
 * taken as (x, y, 0), through the label's own text properties.
 */
using Xceed.Chart.GLCore;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
	internal class LabelCollection : TypedArrayList
	{
		public LabelCollection() : base( typeof( ChartLabel ) )
		{
		}

		internal void Render( ChartControlScene scene )
		{
			foreach( ChartLabel label in this )
			{
				GLVector pos = new GLVector();
				pos.SetXYZ( label.m_Position.X, label.m_Position.Y, 0 );
				label.m_TextProps.Render( scene, null, pos, label.m_sText );
			}
		}
	}
}
