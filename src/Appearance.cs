using System.Collections;
using System.ComponentModel;
using System.Drawing;
using Xceed.Chart.Standard;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// How a series' data points get their fill and line: the series' own, per data point, or
	/// from a predefined list of colours.
	/// </summary>
	[TypeConverter( typeof( NAppearanceConverter ) )]
	internal class Appearance
	{
		static readonly Color[] s_arrPredefinedColors = { Color.Red, Color.Green, Color.Blue, Color.Orange, Color.Purple, Color.Teal };

		internal AppearanceFillMode m_FillMode = AppearanceFillMode.Default;
		internal AppearanceLineMode m_LineMode = AppearanceLineMode.Default;
		internal ArrayList m_arrFillEffects = new ArrayList();
		internal ArrayList m_arrLineProps = new ArrayList();

		public AppearanceFillMode FillMode
		{
			get { return m_FillMode; }
			set { m_FillMode = value; }
		}

		public AppearanceLineMode LineMode
		{
			get { return m_LineMode; }
			set { m_LineMode = value; }
		}

		[Category( "Data Series" )]
		public ArrayList FillEffects
		{
			get { return m_arrFillEffects; }
		}

		[Category( "Data Series" )]
		public ArrayList LineProperties
		{
			get { return m_arrLineProps; }
		}

		internal FillEffect GetFillEffectForIndex( int nIndex )
		{
			if( m_FillMode == AppearanceFillMode.Predefined )
				return new FillEffect( GetPredefinedColor( nIndex ) );
			return (FillEffect)GetEntry( m_arrFillEffects, nIndex );
		}

		internal LineProperties GetLinePropsForIndex( int nIndex )
		{
			if( m_LineMode == AppearanceLineMode.Predefined )
				return new LineProperties( GetPredefinedColor( nIndex ), 1 );
			return (LineProperties)GetEntry( m_arrLineProps, nIndex );
		}

		static Color GetPredefinedColor( int nIndex )
		{
			return s_arrPredefinedColors[ nIndex % s_arrPredefinedColors.Length ];
		}

		/// <summary>
		/// The entry at the index, the last one past the end, null for an empty list.
		/// </summary>
		static object GetEntry( ArrayList arrEntries, int nIndex )
		{
			if( arrEntries.Count == 0 )
				return null;
			return arrEntries[ System.Math.Min( nIndex, arrEntries.Count - 1 ) ];
		}

		public override string ToString()
		{
			return m_FillMode + ", " + m_LineMode;
		}
	}
}
