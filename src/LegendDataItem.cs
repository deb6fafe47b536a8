/*
 * One legend entry, made of a text, a fill and text properties. The parameterless constructor
 * gives empty text and a new FillEffect; the other stores the given fill as it is, and a null fill
 * there makes Legend.Render skip activating one.
 */
using Xceed.Chart.Standard;

namespace Xceed.Chart.Core
{
	internal class LegendDataItem
	{
		internal string m_sText = "";
		internal FillEffect m_FillEffect = new FillEffect();
		internal TextProperties m_TextProps = new TextProperties();

		public LegendDataItem()
		{
		}

		public LegendDataItem( string sText, FillEffect fill )
		{
			m_sText = sText;
			m_FillEffect = fill;
		}

		public string Text
		{
			get { return m_sText; }
			set { m_sText = value; }
		}

		public FillEffect FillEffect
		{
			get { return m_FillEffect; }
			set { m_FillEffect = value; }
		}
	}
}
